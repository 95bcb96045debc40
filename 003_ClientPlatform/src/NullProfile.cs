/*
 * Stands in for a real monitor profile as a fixed, read-only default: each mutating call does
 * nothing, Rename and Save report false, and SaveRamp and SaveDDC_Val report true.
 */
namespace ClientPlatform
{
    /// <summary>
    /// Make profile interface easier to manage with null member
    /// </summary>
    public class NullProfile : IMonitorProfileDBStore, System.ComponentModel.INotifyPropertyChanged
    {
        public string Name { get { return "Default Profile"; } }
        /// <summary>
        /// Builds the ramp anew from RAMP.GetDefaultRamp on each read and casts it to IRamp.
        /// </summary>
        public IRamp LUT_Ramp { get { return (IRamp)RAMP.GetDefaultRamp(); } }
        public bool IsReadonly { get { return true; } }

        public NullProfile(IMonitor parent)
        {
            // Parent is the only state kept, and its private setter fixes it after construction.
            Parent = parent;

        }
        public bool Rename(string newName)
        {
            return false;
        }

        public bool Save()
        {
            return false;
        }
        public void SetICC(ICC_Profile newProfile)
        {
           
        }

        public void ImportICC(byte[] ICC_Bytes)
        {

        }

        public int ProfileID { get { return 0; } }
        public void Select(bool applyDDC)
        {

        }

        public void SelectFromRestore(bool applyDDC)
        {
            
        }


        public bool SaveRamp()
        {
            return true;
        }

        public bool SaveDDC_Val(byte vcpCode, IMonitorDDCSupport ddcObj)
        {
            return true;
        }

        public IMonitor Parent
        {
            get;
            private set;
        }

        /// <summary>
        /// Declared for the interface; nothing in this class raises it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
