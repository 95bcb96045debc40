/*
 * Provides a SpecularComponent data layer with no backing store; calls share no state, so a
 * component passed to Insert or Update is never returned by a later Get.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class SpecularComponentDummyDAL : ISpecularComponentDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<SpecularComponent> Get(SpecularComponent specularComponent) 
        {
            List<SpecularComponent> lstSpecularComponent = new List<SpecularComponent>();
            // An empty list, newly built on each call, independent of the argument.
            return lstSpecularComponent;
        }

        public SpecularComponent Update(SpecularComponent specularComponent) 
        {
            return specularComponent;
        }

        public SpecularComponent Insert(SpecularComponent specularComponent) 
        {
            // No key is assigned; the argument comes back as passed.
            return specularComponent;
        }

        public SpecularComponent Delete(SpecularComponent specularComponent) 
        {
            return specularComponent;
        }
    }
}
