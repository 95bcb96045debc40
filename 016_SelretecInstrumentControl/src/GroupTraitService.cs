/*
 * Translates bank and command identifiers into group identifiers. GetGroupTrait expands a bank id
 * into its ordered list of group ids, and the static GetGroupId maps a single read command onto
 * one of those same group ids.
 */
using System.Collections.Generic;

namespace Selretec.InstrumentControl
{
    public class GroupTraitService
    {
        public List<string> GetGroupTrait(string bankId)
        {
            var groupIdList = new List<string>();
            // Callers must tell three outcomes apart: null for the single bank, a filled list for
            // the known multi-group banks, and an empty list for any other id, including null.
            switch(bankId)
            {
                case "IDS_BANK_SINGLE":
                    return null;
                case "IDS_BANK_SCIE":
                    groupIdList.Add("IDS_GROUPID_SCI");
                    groupIdList.Add("IDS_GROUPID_SCE");
                    break;
                case "IDS_BANK_TRIPLE":
                    groupIdList.Add("IDS_GROUPID_DEGREE_25");
                    groupIdList.Add("IDS_GROUPID_DEGREE_45");
                    groupIdList.Add("IDS_GROUPID_DEGREE_75");
                    break;
                // The cut and adjustment banks share UV100 and UV0; adjustment adds UVADJ as a
                // third group.
                case "IDS_BANK_CUT":
                    groupIdList.Add("IDS_GROUPID_UV100");
                    groupIdList.Add("IDS_GROUPID_UV0");
                    break;
                case "IDS_BANK_OPACITY":
                    groupIdList.Add("IDS_GROUPID_OPA_WHITE");
                    groupIdList.Add("IDS_GROUPID_OPA_BLACK");
                    break;
                case "IDS_BANK_ADJ":
                    groupIdList.Add("IDS_GROUPID_UV100");
                    groupIdList.Add("IDS_GROUPID_UV0");
                    groupIdList.Add("IDS_GROUPID_UVADJ");
                    break;
            }

            return groupIdList;
        }

        public static string GetGroupId(string commandId)
        {
            // Defaulting to the input means unmatched ids, e.g. "IDS_GROUPID_UV0", pass through
            // unchanged and act as their own group id.
            string groupId = commandId;
            switch (commandId)
            {
                case "ReflectanceData25DegreeRead":
                    groupId = "IDS_GROUPID_DEGREE_25";
                    break;
                case "ReflectanceData45DegreeRead":
                    groupId = "IDS_GROUPID_DEGREE_45";
                    break;
                case "ReflectanceData75DegreeRead":
                    groupId = "IDS_GROUPID_DEGREE_75";
                    break;
                case "IDS_REF_SCI":
                    groupId = "IDS_GROUPID_SCI";
                    break;
                case "IDS_REF_SCE":
                    groupId = "IDS_GROUPID_SCE";
                    break;
            }

            return groupId;
        }
    }
}
