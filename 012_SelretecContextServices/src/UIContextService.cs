/*
 * Holds shared static UI state: a window flag, the current user, the startup response and the
 * current target, functionality and node. It also keeps string-keyed dictionaries of grid input
 * and output data, decimal place settings and observer/illuminant settings. Unlike ContextService,
 * nothing here is ThreadStatic, so every thread sees the same values. Each dictionary property's
 * setter replaces the whole backing dictionary.
 */
using Selretec.Rest.DTO;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Selretec.ContextServices
{
    public class UIContextService
    {
        #region Properties

        public static bool NoNeedToCreateNewWindow { get; set; }
        /// <summary>
        /// This is separate from ContextService.UserIdentityObj: it is a plain static shared by all
        /// threads, not a per-thread value.
        /// </summary>
        public static UserIdentity UserIdentityObj { get; set; }

        /// <summary>
        /// Starts as an empty dictionary; the setter can replace it with any value, including null,
        /// which readers then get.
        /// </summary>
        static Dictionary<string, object> contextDictionary = new Dictionary<string, object>();
        public static Dictionary<string, object> ContextDictionary
        {
            get
            {
                return contextDictionary;
            }
            set
            {
                contextDictionary = value;
            }
        }
        public static StartUpResponse StartUpResponseObj { get; set; }
        public static string CurrentTargetId { get; set; }

        public static string CurrentFunctionalityName { get; set; }

        public static string CurrentSelectedNode { get; set; }
        
        static Dictionary<string, CalculateColorMultiInput> windowBasedGridInputData= new Dictionary<string, CalculateColorMultiInput>();

        public static Dictionary<string, CalculateColorMultiInput> WindowBasedGridInputData
        {
            // The getter returns the backing dictionary itself, so callers add and remove entries
            // directly.
            get { return UIContextService.windowBasedGridInputData; }
            set { UIContextService.windowBasedGridInputData = value; }
        }

        static Dictionary<string, CalculateColorMultiOutput> windowBasedGridOutputData = new Dictionary<string, CalculateColorMultiOutput>();

        public static Dictionary<string, CalculateColorMultiOutput> WindowBasedGridOutputData
        {
            get { return windowBasedGridOutputData; }
            set { windowBasedGridOutputData = value; }
        }

               
        /// <summary>
        /// A single value held apart from the WindowBasedGridInputData dictionary; nothing here
        /// links the two.
        /// </summary>
        public static CalculateColorMultiInput  CurrentWindowGridData { get; set; }


        static Dictionary<string, List<DecimalPlaceSetting>> windowBasedDecimalSettings = new Dictionary<string, List<DecimalPlaceSetting>>();

        public static Dictionary<string, List<DecimalPlaceSetting>> WindowBasedDecimalSettings
        {
            get { return UIContextService.windowBasedDecimalSettings; }
            set { UIContextService.windowBasedDecimalSettings = value; }
        }

        static Dictionary<string, ObserverIlluminantSetting> windowBasedObserverIlluminantSettings = new Dictionary<string, ObserverIlluminantSetting>();
        public static Dictionary<string, ObserverIlluminantSetting> WindowBasedObserverIlluminantSettings
        {
            get { return UIContextService.windowBasedObserverIlluminantSettings; }
            set { UIContextService.windowBasedObserverIlluminantSettings = value; }
        }

        #endregion
    }
}
