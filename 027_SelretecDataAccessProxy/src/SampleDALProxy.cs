/*
 * Relays sample get, insert, update and delete calls to an ISampleService resolved by
 * ServiceLocator. Each method sets the service's User to the given identity before calling it and
 * returns the service's result directly, so the proxy adds no checks or conversion of its own.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    public class SampleDALProxy
    {
        public static List<Sample> Get(Sample sample, UserIdentity user)
        {
            ISampleService sampleService = (ISampleService)ServiceLocator.GetInstance(typeof(ISampleService));
            sampleService.User = user;
            // Get takes a Sample rather than an id, so the DTO's contents are what the service
            // receives as the query.
            return sampleService.Get(sample);
        }

        public static Sample Insert(Sample sample, UserIdentity user)
        {
            ISampleService sampleService = (ISampleService)ServiceLocator.GetInstance(typeof(ISampleService));
            sampleService.User = user;
            return sampleService.Insert(sample);
        }

        public static Sample Update(Sample sample, UserIdentity user)
        {
            ISampleService sampleService = (ISampleService)ServiceLocator.GetInstance(typeof(ISampleService));
            sampleService.User = user;
            return sampleService.Update(sample);
        }

        public static Sample Delete(Sample sample, UserIdentity user)
        {
            ISampleService sampleService = (ISampleService)ServiceLocator.GetInstance(typeof(ISampleService));
            sampleService.User = user;
            return sampleService.Delete(sample);
        }
    }
}
