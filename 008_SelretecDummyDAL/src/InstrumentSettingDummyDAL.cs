/*
 * Implements IInstrumentSettingDAL with no backing store: Get always returns a new empty list, and
 * Insert, Update and Delete pass their argument straight back untouched, so no call changes what a
 * later call sees.
 */
namespace Selretec.DummyDAL
{
    using Selretec.IDAL;
    using ServiceStack.OrmLite;
    using Selretec.Rest.DTO;
    using System.Collections.Generic;

    public class InstrumentSettingDummyDAL : IInstrumentSettingDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }
        
        /// <summary>
        /// Filter fields are ignored; the list is empty, never null.
        /// </summary>
        public List<InstrumentSetting> Get(InstrumentSetting instrumentSetting)
        {
            List<InstrumentSetting> lstInstrumentSetting = new List<InstrumentSetting>();
            return lstInstrumentSetting;
        }

        public InstrumentSetting Insert(InstrumentSetting instrumentSetting)
        {
            return instrumentSetting;
        }

        public InstrumentSetting Update(InstrumentSetting instrumentSetting)
        {
            return instrumentSetting;
        }

        public InstrumentSetting Delete(InstrumentSetting instrumentSetting)
        {
            return instrumentSetting;
        }
    }
}
