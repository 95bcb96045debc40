/*
 * Holds fixed two-level lookup tables that turn string codes into integer values and back, grouped
 * under category keys such as IDS_COL_ILLUMINANT. The static constructor fills the shared
 * dictionary once, one category per Set method, before any public method runs. GetIntValue and
 * GetStringValue both find the category first and then look inside it, returning -1 or null on a
 * miss instead of throwing, while GetDictionaryValue hands out a whole category. Integer values
 * repeat across categories: 1001 is both csid_XYZ_X and IDS_JUDGE_ICN. So a lookup always needs
 * the category key.
 */
using System.Collections.Generic;
using System.Linq;

namespace Selretec.Constants
{
    public static class CalculateColorIntegerMapping
    {
        /// <summary>
        /// Maps a category key to its table of string code to integer. Only the static constructor
        /// writes to it; after that the public methods only read it.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, int>> CalculateColorIntegerValue = new Dictionary<string, Dictionary<string, int>>();

        /// <summary>
        /// Each Set method calls Dictionary.Add, which throws on a duplicate key. An exception here
        /// fails type initialization, and every later use of the class then throws
        /// TypeInitializationException.
        /// </summary>
        static CalculateColorIntegerMapping()
        {
            SetBusinessUnit();
            SetSoftwareVariation();
            SetDataType();
            SetObserverIlluminant();
            SetObserver();
            SetIlluminant();
            SetCalcColorListItem();
            SetSpectralListItem();
            SetOtherListItem();
        }

        /// <summary>
        /// Two-step lookup. For example, GetIntValue("IDS_COL_OBSERVER", "IDS_OBS_10") finds the
        /// observer table and returns 2. A null key or stringCode makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public static int GetIntValue(string key, string stringCode)
        {
            if (!CalculateColorIntegerValue.ContainsKey(key))
            {
                // -1 means an unknown category or code. IDS_SOFT_VARI_NONE is also stored as -1,
                // so for that category the result alone can't tell a miss from that entry.
                return -1;
            }

            var d = CalculateColorIntegerValue[key];
            if (!d.ContainsKey(stringCode))
            {
                return -1;
            }

            return d[stringCode];
        }

        /// <summary>
        /// Reverse lookup of a code by its integer. For example, ("IDS_COL_ILLUMINANT", 40) returns
        /// "IDS_ILL_USER1". Null means the category or the value is absent.
        /// </summary>
        public static string GetStringValue(string key, int integerValue)
        {
            if (!CalculateColorIntegerValue.ContainsKey(key))
            {
                return null;
            }

            var d = CalculateColorIntegerValue[key];
            if (!d.ContainsValue(integerValue))
            {
                return null;
            }

            // Scans the category linearly. Values within each shown category are distinct, so at
            // most one key matches. If a duplicate value were added, the key returned would depend
            // on the dictionary's enumeration order.
            var result =
                d.Where(dict => dict.Value == integerValue)
                    .Select(dict => dict.Key)
                    .FirstOrDefault();
            return result;
        }

        /// <summary>
        /// Returns the stored inner dictionary itself. Any change a caller makes to it is seen by
        /// every later GetIntValue and GetStringValue call.
        /// </summary>
        public static Dictionary<string, int> GetDictionaryValue(string key)
        {
            if (!CalculateColorIntegerValue.ContainsKey(key))
            {
                return null;
            }

            var d = CalculateColorIntegerValue[key];

            return d;
        }

        private static void SetBusinessUnit()
        {
            var dict = new Dictionary<string, int>();
            dict.Add("IDS_BU_NONE", 0);
            dict.Add("IDS_BU_OBJECT", 1);
            dict.Add("IDS_BU_LIGHT", 2);
            dict.Add("IDS_BU_COMMON", 3);
            
            CalculateColorIntegerValue.Add("IDS_COL_BUSINESSUNIT", dict);
            return;
        }

        private static void SetSoftwareVariation()
        {
            var dict = new Dictionary<string, int>();

            // The values are not consecutive: after -1 and 0 they rise in steps of 10, from 10 to
            // 50, so they can't serve as list indexes.
            dict.Add("IDS_SOFT_VARI_NONE", -1);
            dict.Add("IDS_SOFT_VARI_ALL", 0);
            dict.Add("IDS_SOFT_VARI_1", 10);
            dict.Add("IDS_SOFT_VARI_2", 20);
            dict.Add("IDS_SOFT_VARI_3", 30);
            dict.Add("IDS_SOFT_VARI_4", 40);
            dict.Add("IDS_SOFT_VARI_5", 50);

            CalculateColorIntegerValue.Add("IDS_COL_SOFTWARE_VARIATION", dict);
        }

        private static void SetDataType()
        {
            var dict = new Dictionary<string, int>();

            dict.Add("IDS_DATA_SPECTRAL_LIGHT", 0);
            dict.Add("IDS_DATA_SPECTRAL_OBJECT", 1);
            dict.Add("IDS_DATA_XYZ", 2);
            dict.Add("IDS_DATA_OTHER", 3);

            CalculateColorIntegerValue.Add("IDS_COL_MEASUREDATATYPE", dict);
        }

        private static void SetObserverIlluminant()
        {
            var dict = new Dictionary<string, int>();

            dict.Add("IDS_OBSILL_PRIMARY", 0);
            dict.Add("IDS_OBSILL_SECONDARY", 1);
            dict.Add("IDS_OBSILL_TERITORY", 2);

            CalculateColorIntegerValue.Add("IDS_COL_OBSILLUM", dict);
        }

        private static void SetObserver()
        {
            var dict = new Dictionary<string, int>();

            dict.Add("IDS_OBS_NONE", 0);
            dict.Add("IDS_OBS_02", 1);
            dict.Add("IDS_OBS_10", 2);

            CalculateColorIntegerValue.Add("IDS_COL_OBSERVER", dict);
        }

        private static void SetIlluminant()
        {
            var dict = new Dictionary<string, int>();

            // Entries 0 through 16 are consecutive; the three USER entries jump to 40, 41 and 42.
            dict.Add("IDS_ILL_NONE", 0);
            dict.Add("IDS_ILL_A", 1);
            dict.Add("IDS_ILL_C", 2);
            dict.Add("IDS_ILL_D50", 3);
            dict.Add("IDS_ILL_D65", 4);
            dict.Add("IDS_ILL_F2", 5);
            dict.Add("IDS_ILL_F6", 6);
            dict.Add("IDS_ILL_F7", 7);
            dict.Add("IDS_ILL_F8", 8);
            dict.Add("IDS_ILL_F10", 9);
            dict.Add("IDS_ILL_F11", 10);
            dict.Add("IDS_ILL_F12", 11);
            dict.Add("IDS_ILL_D55", 12);
            dict.Add("IDS_ILL_D75", 13);
            dict.Add("IDS_ILL_U50", 14);
            dict.Add("IDS_ILL_ID50", 15);
            dict.Add("IDS_ILL_ID65", 16);
            dict.Add("IDS_ILL_USER1", 40);
            dict.Add("IDS_ILL_USER2", 41);
            dict.Add("IDS_ILL_USER3", 42);
            
            CalculateColorIntegerValue.Add("IDS_COL_ILLUMINANT", dict);
        }

        private static void SetCalcColorListItem()
        {
            var dict = new Dictionary<string, int>();


            dict.Add("csid_Lab_L", 1101);
            dict.Add("csid_Lab_a", 1102);
            dict.Add("csid_Lab_b", 1103);
            // The DL, Da and Db codes are the negatives of the L, a and b codes, for example -1101
            // against 1101. Both signs live in the same table, so both can be looked up there.
            dict.Add("csid_Lab_DL", -1101);
            dict.Add("csid_Lab_Da", -1102);
            dict.Add("csid_Lab_Db", -1103);
            dict.Add("csid_Delta_E1976", -6000);
            dict.Add("csid_Delta_CMC", -6001);
            dict.Add("csid_Delta_E1994", -6002);
            dict.Add("csid_Delta_E2000", -6003);
            dict.Add("csid_Delta_EH", -6004);
            dict.Add("csid_Delta_EDIN99", -6005);
            dict.Add("csid_Delta_DIN6175_Ec", -6301);
            dict.Add("csid_Delta_DIN6175_Ep", -6302);
            dict.Add("csid_XYZ_X", 1001);
            dict.Add("csid_XYZ_Y", 1002);
            dict.Add("csid_XYZ_Z", 1003);
            dict.Add("csid_Yxy_Lv", 1301);
            dict.Add("csid_Yxy_x", 1302);
            dict.Add("csid_Yxy_y", 1303);
            dict.Add("csid_YuvD_u", 1502);
            dict.Add("csid_YuvD_v", 1503);
            dict.Add("csid_Tduv_JIS_T", 2164);
            dict.Add("csid_Tduv_JIS_duv", 2165);
            dict.Add("csid_Dominant_Wavelength", 3051);
            dict.Add("csid_Excitation_Purity", 3052);


            CalculateColorIntegerValue.Add("IDS_COL_CALCCOLORLISTITEM", dict);
        }

        private static void SetSpectralListItem()
        {
            var dict = new Dictionary<string, int>();

            // Holds 39 entries from 360 to 740 in steps of 10, each value equal to the number in
            // its key. For example, GetStringValue("IDS_COL_SPECTRALLISTITEM", 550) returns
            // "csid_Reflectance_550nm".
            dict.Add("csid_Reflectance_360nm", 360);
            dict.Add("csid_Reflectance_370nm", 370);
            dict.Add("csid_Reflectance_380nm", 380);
            dict.Add("csid_Reflectance_390nm", 390);
            dict.Add("csid_Reflectance_400nm", 400);
            dict.Add("csid_Reflectance_410nm", 410);
            dict.Add("csid_Reflectance_420nm", 420);
            dict.Add("csid_Reflectance_430nm", 430);
            dict.Add("csid_Reflectance_440nm", 440);
            dict.Add("csid_Reflectance_450nm", 450);
            dict.Add("csid_Reflectance_460nm", 460);
            dict.Add("csid_Reflectance_470nm", 470);
            dict.Add("csid_Reflectance_480nm", 480);
            dict.Add("csid_Reflectance_490nm", 490);
            dict.Add("csid_Reflectance_500nm", 500);
            dict.Add("csid_Reflectance_510nm", 510);
            dict.Add("csid_Reflectance_520nm", 520);
            dict.Add("csid_Reflectance_530nm", 530);
            dict.Add("csid_Reflectance_540nm", 540);
            dict.Add("csid_Reflectance_550nm", 550);
            dict.Add("csid_Reflectance_560nm", 560);
            dict.Add("csid_Reflectance_570nm", 570);
            dict.Add("csid_Reflectance_580nm", 580);
            dict.Add("csid_Reflectance_590nm", 590);
            dict.Add("csid_Reflectance_600nm", 600);
            dict.Add("csid_Reflectance_610nm", 610);
            dict.Add("csid_Reflectance_620nm", 620);
            dict.Add("csid_Reflectance_630nm", 630);
            dict.Add("csid_Reflectance_640nm", 640);
            dict.Add("csid_Reflectance_650nm", 650);
            dict.Add("csid_Reflectance_660nm", 660);
            dict.Add("csid_Reflectance_670nm", 670);
            dict.Add("csid_Reflectance_680nm", 680);
            dict.Add("csid_Reflectance_690nm", 690);
            dict.Add("csid_Reflectance_700nm", 700);
            dict.Add("csid_Reflectance_710nm", 710);
            dict.Add("csid_Reflectance_720nm", 720);
            dict.Add("csid_Reflectance_730nm", 730);
            dict.Add("csid_Reflectance_740nm", 740);

            CalculateColorIntegerValue.Add("IDS_COL_SPECTRALLISTITEM", dict);
        }

        private static void SetOtherListItem()
        {
            var dict = new Dictionary<string, int>();

            // Entries are added out of value order (1000, 1005, 1004, 2005, 1001). Only the
            // key-value pairs matter to the lookups, not the insertion order.
            dict.Add("IDS_LISTITEM_NAME", 1000);
            dict.Add("IDS_LISTITEM_TARGETNO", 1005);
            dict.Add("IDS_LISTITEM_GROUP", 1004);
            dict.Add("IDS_PRO_TIME", 2005);
            dict.Add("IDS_JUDGE_ICN", 1001);

            CalculateColorIntegerValue.Add("IDS_COL_OTHERLISTITEM", dict);
        }
    }
}
