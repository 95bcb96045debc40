/*
 * Hands sample-data-property requests to the ISampleDataPropertyService obtained through
 * ServiceLocator, one static method per operation. Every method performs the lookup itself, sets
 * the service's User to the caller's UserIdentity and then returns what the matching service
 * method gives back. Nothing is cached in the class, so each call uses whatever the locator hands
 * out at that moment.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    public class SampleDataPropertyDALProxy
    {
        public static List<SampleDataProperty> Get(SampleDataProperty sampleDataProperty, UserIdentity user)
        {
            // The cast to ISampleDataPropertyService throws InvalidCastException if the located
            // object has another type.
            ISampleDataPropertyService sampleDataPropertyService = (ISampleDataPropertyService)ServiceLocator.GetInstance(typeof(ISampleDataPropertyService));
            sampleDataPropertyService.User = user;
            return sampleDataPropertyService.Get(sampleDataProperty);
        }

        public static SampleDataProperty Insert(SampleDataProperty sampleDataProperty, UserIdentity user)
        {
            ISampleDataPropertyService sampleDataPropertyService = (ISampleDataPropertyService)ServiceLocator.GetInstance(typeof(ISampleDataPropertyService));
            sampleDataPropertyService.User = user;
            // Insert hands back whatever SampleDataProperty the service returns.
            return sampleDataPropertyService.Insert(sampleDataProperty);
        }

        public static SampleDataProperty Update(SampleDataProperty sampleDataProperty, UserIdentity user)
        {
            ISampleDataPropertyService sampleDataPropertyService = (ISampleDataPropertyService)ServiceLocator.GetInstance(typeof(ISampleDataPropertyService));
            sampleDataPropertyService.User = user;
            return sampleDataPropertyService.Update(sampleDataProperty);
        }

        public static SampleDataProperty Delete(SampleDataProperty sampleDataProperty, UserIdentity user)
        {
            ISampleDataPropertyService sampleDataPropertyService = (ISampleDataPropertyService)ServiceLocator.GetInstance(typeof(ISampleDataPropertyService));
            sampleDataPropertyService.User = user;
            return sampleDataPropertyService.Delete(sampleDataProperty);
        }
    }
}
