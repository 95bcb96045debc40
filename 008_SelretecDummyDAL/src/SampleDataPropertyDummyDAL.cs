/*
 * Satisfies ISampleDataPropertyDAL without storing anything: Get returns a new empty list on every
 * call, and Insert, Update and Delete return their argument unchanged, so nothing written is ever
 * seen by a later Get.
 */
using Selretec.IDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;
using System.Web;

namespace Selretec.DummyDAL
{
    public class SampleDataPropertyDummyDAL : ISampleDataPropertyDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }
        public List<SampleDataProperty> Get(SampleDataProperty sampleDataProperty)
        {
            // Empty, never null, whatever the filter.
            List<SampleDataProperty> lstSampleProperty = new List<SampleDataProperty>();

            return lstSampleProperty;
        }

        public SampleDataProperty Insert(SampleDataProperty sampleDataProperty)
        {
            return sampleDataProperty;
        }

        public SampleDataProperty Update(SampleDataProperty sampleDataProperty)
        {
            return sampleDataProperty;
        }

        public SampleDataProperty Delete(SampleDataProperty sampleDataProperty)
        {
            return sampleDataProperty;
        }
    }
}
