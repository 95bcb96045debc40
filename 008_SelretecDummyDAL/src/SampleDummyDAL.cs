/*
 * Satisfies ISampleDAL with no storage: Get returns a fresh empty list and each write method
 * returns the Sample it was given untouched, so callers see writes succeed while Get still finds
 * nothing.
 */
using Selretec.IDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;
using System.Web;

namespace Selretec.DummyDAL
{
    public class SampleDummyDAL : ISampleDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }
        public List<Sample> Get(Sample sample)
        {
            List<Sample> lstSampleProperty = new List<Sample>();

            return lstSampleProperty;
        }

        public Sample Insert(Sample sample)
        {
            return sample;
        }

        public Sample Update(Sample sample)
        {
            return sample;
        }

        public Sample Delete(Sample sample)
        {
            return sample;
        }
    }
}
