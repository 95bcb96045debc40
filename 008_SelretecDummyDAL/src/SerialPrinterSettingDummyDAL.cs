/*
 * Implements ISerialPrinterSettingDAL without a data store: Get always returns a new empty list
 * whatever the filter, and Insert, Update and Delete return the passed object with nothing changed
 * or saved.
 */
namespace Selretec.DummyDAL
{
    using Selretec.IDAL;
    using Selretec.Rest.DTO;
    using ServiceStack.OrmLite;
    using System.Collections.Generic;

    public class SerialPrinterSettingDummyDAL : ISerialPrinterSettingDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }


        public List<SerialPrinterSetting> Get(SerialPrinterSetting serialPrinterSetting)
        {
            List<SerialPrinterSetting> serialPrinterSetupInfoList = new List<SerialPrinterSetting>();
            return serialPrinterSetupInfoList;
        }
        /// <summary>
        /// No id or timestamps are set here, so the returned object is exactly what the caller
        /// passed.
        /// </summary>
        public SerialPrinterSetting Insert(SerialPrinterSetting serialPrinterSetting)
        {
            return serialPrinterSetting;
        }
        public SerialPrinterSetting Update(SerialPrinterSetting serialPrinterSetting)
        {
            return serialPrinterSetting;
        }
        public SerialPrinterSetting Delete(SerialPrinterSetting serialPrinterSetting)
        {
            return serialPrinterSetting;
        }
    }
}
