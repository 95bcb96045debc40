/*
 * Maps measurement command ids and bank ids to group id strings. GetGroupId is static and turns
 * one command id into one group id. GetGroupTrait is an instance method that lists the group ids
 * making up a bank. Neither method keeps state. The two share the IDS_GROUPID_ strings, so the SCI
 * and SCE ids returned by GetGroupId are the same ones listed for IDS_BANK_SCIE.
 */
using System.Collections.Generic;

namespace Selretec.Utilities
{
    public class GroupTraitService
    {
        public static string GetGroupId(string commandId)
        {
            // Any command id without a case, including null, is returned unchanged; for example
            // "IDS_REF_SCI" becomes "IDS_GROUPID_SCI" but "Other" stays "Other".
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

        public List<string> GetGroupTrait(string bankId)
        {
            List<string> traitLst = new List<string>();

            switch (bankId)
            {
                case "IDS_BANK_SINGLE":
                    // The single bank returns null rather than a list, whereas an unknown or null
                    // bank id falls through to the empty list, so callers must tell these two
                    // results apart.
                    return null;
                case "IDS_BANK_TRIPLE":
                    {
                        traitLst.Add("IDS_GROUPID_DEGREE_25");
                        traitLst.Add("IDS_GROUPID_DEGREE_45");
                        traitLst.Add("IDS_GROUPID_DEGREE_75");
                        break;
                    }
                case "IDS_BANK_SCIE":
                    {
                        traitLst.Add("IDS_GROUPID_SCI");
                        traitLst.Add("IDS_GROUPID_SCE");
                        break;
                    }
                case "IDS_BANK_CUT":
                    {
                        traitLst.Add("IDS_GROUPID_UV100");
                        traitLst.Add("IDS_GROUPID_UV0");
                        break;
                    }
                case "IDS_BANK_OPACITY":
                    {
                        traitLst.Add("IDS_GROUPID_OPA_WHITE");
                        traitLst.Add("IDS_GROUPID_OPA_BLACK");
                        break;
                    }
                case "IDS_BANK_ADJ":
                    {
                        // IDS_BANK_ADJ repeats the two IDS_BANK_CUT ids in the same order and
                        // appends IDS_GROUPID_UVADJ.
                        traitLst.Add("IDS_GROUPID_UV100");
                        traitLst.Add("IDS_GROUPID_UV0");
                        traitLst.Add("IDS_GROUPID_UVADJ");
                        break;
                    }
            }
            return traitLst;
        }

    }
}
