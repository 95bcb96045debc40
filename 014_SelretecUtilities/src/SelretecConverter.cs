/*
 * Converts between string dictionaries and JSON text with Json.NET.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Selretec.Utilities
{
    public static class SelretecConverter
    {
        public static string ConvertDictionaryToJson(Dictionary<string, string> dic)
        {
            if (dic != null && dic.Count > 0)
            {
                return JsonConvert.SerializeObject(dic);
            }
            // An empty or null dictionary gives an empty string, not "{}", and
            // ConvertJsonToDictionary turns that empty string back into a new empty dictionary.
            return string.Empty;
        }

        public static Dictionary<string, string> ConvertJsonToDictionary(string jsonValue)
        {
            if (!string.IsNullOrEmpty(jsonValue))
            {
                return JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonValue);   
            }
            return new Dictionary<string, string>();
        }
    }
}
