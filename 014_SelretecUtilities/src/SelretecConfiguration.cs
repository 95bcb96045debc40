/*
 * Holds process-wide configuration as a string dictionary seeded with built-in entries when the
 * class is first used. GetValue reads entries and SetValue adds or overwrites them, so a SetValue
 * call changes what every later reader, such as ConfigurationHelper, sees for the rest of the
 * process.
 */
using System;
using System.Collections.Generic;

namespace Selretec.Utilities
{
    public static class SelretecConfiguration
    {
        /// <summary>
        /// Keys use the default case-sensitive comparer, so "dalservicemode" does not find
        /// "DALServiceMode".
        /// </summary>
        static private readonly Dictionary<string, string> ConfigDictionary;

        static SelretecConfiguration()
        {
            ConfigDictionary = new Dictionary<string, string>();

            ConfigDictionary.Add("ActiveStorage", "Dummy");
            ConfigDictionary.Add("TenantStorageDllName", "Selretec.DummyDAL.dll");
            ConfigDictionary.Add("DALServiceMode", "DEMO");
            ConfigDictionary.Add("IsDALStandAlone", "true");
            ConfigDictionary.Add("IsBusinessStandAlone", "true");
            ConfigDictionary.Add("IsColorStandAlone", "true");
            ConfigDictionary.Add("IsCommunicationStandAlone", "true");
            ConfigDictionary.Add("IsQueueStandAlone", "true");
            ConfigDictionary.Add("IsUIStandAlone", "true");
            ConfigDictionary.Add("IsInstrumentStandAlone", "true");
            ConfigDictionary.Add("UserId", "3b7717a5-01f9-498a-8c11-9b07b1c59239");
            ConfigDictionary.Add("TenantId", "a55df39e-8c8f-4559-bb57-1b0635bacbe0");
            ConfigDictionary.Add("BusinessServiceMode", "CORE");
            ConfigDictionary.Add("InstrumentServiceMode", "CORE");
            ConfigDictionary.Add("ColorServiceMode", "CORE");
            ConfigDictionary.Add("QueueServiceMode", "CORE");
            ConfigDictionary.Add("CommunicationServiceMode", "CORE");
            ConfigDictionary.Add("StorageConnectionString", "localhost;Database=kmopalpha;Uid=root;Pwd=PASSWORD_PLACEHOLDER");
        }

        public static string GetValue(string key)
        {
            // Null, empty and unknown keys all return an empty string rather than throwing; a key
            // stored through SetValue with a null value returns null.
            if (string.IsNullOrEmpty(key) || !ConfigDictionary.ContainsKey(key))
            {
                return string.Empty;
            }
            return ConfigDictionary[key];
        }

        public static bool SetValue(string key, string value)
        {
            // Only a null or empty key is rejected with false; any other key is added or
            // overwritten and the result is true.
            if (String.IsNullOrEmpty(key))
            {return false;}
            if (!ConfigDictionary.ContainsKey(key))
            {
                ConfigDictionary.Add(key, value);
            }
            else
            {
                ConfigDictionary[key] = value;
            }
            return true;
        }
    }
}
