/*
 * Supplies an Observer data layer that persists nothing: Get gives an empty list and the other
 * three methods return their argument without changes.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class ObserverDummyDAL : IObserverDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<Observer> Get(Observer observer) 
        {
            List<Observer> lstObserver = new List<Observer>();
            // Ignores the observer argument.
            return lstObserver;
        }

        public Observer Update(Observer observer) 
        {
            return observer;
        }

        public Observer Insert(Observer observer) 
        {
            // Insert leaves the key as the caller set it.
            return observer;
        }

        public Observer Delete(Observer observer) 
        {
            return observer;
        }
    }
}
