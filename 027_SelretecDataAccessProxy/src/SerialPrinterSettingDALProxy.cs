/*
 * Forwards serial-printer-setting operations to an ISerialPrinterSettingService resolved from
 * ServiceLocator. For get, insert, update and delete alike, the method resolves the service, puts
 * the caller's identity on its User property, and passes the SerialPrinterSetting straight to the
 * service method of the same name. Results come back untouched: a list from Get and a single
 * setting from the other three.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    public class SerialPrinterSettingDALProxy
    {
        public static List<SerialPrinterSetting> Get(SerialPrinterSetting serialPrinterSetting, UserIdentity user)
        {
            ISerialPrinterSettingService serialPrinterSettingService = (ISerialPrinterSettingService)ServiceLocator.GetInstance(typeof(ISerialPrinterSettingService));
            // User is set ahead of the call because the identity reaches the service only through
            // this property, not as an argument.
            serialPrinterSettingService.User = user;
            return serialPrinterSettingService.Get(serialPrinterSetting);
        }

        public static SerialPrinterSetting Insert(SerialPrinterSetting serialPrinterSetting, UserIdentity user)
        {
            ISerialPrinterSettingService serialPrinterSettingService = (ISerialPrinterSettingService)ServiceLocator.GetInstance(typeof(ISerialPrinterSettingService));
            serialPrinterSettingService.User = user;
            return serialPrinterSettingService.Insert(serialPrinterSetting);
        }

        public static SerialPrinterSetting Update(SerialPrinterSetting serialPrinterSetting, UserIdentity user)
        {
            ISerialPrinterSettingService serialPrinterSettingService = (ISerialPrinterSettingService)ServiceLocator.GetInstance(typeof(ISerialPrinterSettingService));
            serialPrinterSettingService.User = user;
            return serialPrinterSettingService.Update(serialPrinterSetting);
        }

        public static SerialPrinterSetting Delete(SerialPrinterSetting serialPrinterSetting, UserIdentity user)
        {
            // A null or mistyped locator result fails here, before any delete is attempted.
            ISerialPrinterSettingService serialPrinterSettingService = (ISerialPrinterSettingService)ServiceLocator.GetInstance(typeof(ISerialPrinterSettingService));
            serialPrinterSettingService.User = user;
            return serialPrinterSettingService.Delete(serialPrinterSetting);
        }
    }
}
