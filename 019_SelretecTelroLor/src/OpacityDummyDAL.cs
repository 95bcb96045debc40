/*
 * Stands in for the Opacity data layer; nothing is stored, so Get returns an empty list for any
 * filter while Update, Insert and Delete echo their argument.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class OpacityDummyDAL : IOpacityDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<Opacity> Get(Opacity opacity) 
        {
            List<Opacity> lstOpacity = new List<Opacity>();
            // A new list on each call.
            return lstOpacity;
        }

        public Opacity Update(Opacity opacity)  
        {
            return opacity;
        }

        public Opacity Insert(Opacity opacity) 
        {
            // No key is generated on insert.
            return opacity;
        }

        public Opacity Delete(Opacity opacity) 
        {
            return opacity;
        }
    }
}
