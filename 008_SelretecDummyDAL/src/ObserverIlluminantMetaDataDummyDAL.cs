/*
 * Implements IObserverIlluminantMetaDataDAL without keeping any data: Get always returns a new
 * empty list and never null, while Insert, Update and Delete each return the exact object they
 * were passed.
 */
namespace Selretec.DummyDAL
{
    using Selretec.IDAL;
    using Selretec.Rest.DTO;
    using ServiceStack.OrmLite;
    using System.Collections.Generic;

    public class ObserverIlluminantMetaDataDummyDAL : IObserverIlluminantMetaDataDAL
    {
        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }

        public List<ObserverIlluminantMetaData> Get(ObserverIlluminantMetaData observerIlluminantMetaData)
        {
            List<ObserverIlluminantMetaData> observerIlluminantMetaDataList = new List<ObserverIlluminantMetaData>();
            return observerIlluminantMetaDataList;
        }
        /// <summary>
        /// No id or CreatedDate is assigned and the object is not stored, so a following Get will
        /// not return it.
        /// </summary>
        public ObserverIlluminantMetaData Insert(ObserverIlluminantMetaData observerIlluminantMetaData)
        {
            return observerIlluminantMetaData;
        }
        public ObserverIlluminantMetaData Update(ObserverIlluminantMetaData observerIlluminantMetaData)
        {
            return observerIlluminantMetaData;
        }
        public ObserverIlluminantMetaData Delete(ObserverIlluminantMetaData observerIlluminantMetaData)
        {
            return observerIlluminantMetaData;
        }
    }
}
