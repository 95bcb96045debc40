/*
 * Declares a stored monitor profile with its parent, ID, name and ramp. It can be renamed, saved,
 * given an ICC profile directly or from raw bytes, and selected, and it reports property changes
 * through INotifyPropertyChanged.
 */
using System;
using System.ComponentModel;

namespace ClientPlatform
{
    public interface IMonitorProfileDBStore : INotifyPropertyChanged
    {
        IMonitor Parent { get; }
        int ProfileID { get; }

        string Name { get; }
        IRamp LUT_Ramp { get; }

        bool SaveRamp();

        bool IsReadonly { get; }

        bool Rename(String newName);
        bool Save();
        void SetICC(ICC_Profile newProfile);

        void ImportICC(byte[] ICC_Bytes);

        bool SaveDDC_Val(byte vcpCode, IMonitorDDCSupport ddcObj);

        /// <summary>
        /// Both selection paths take a flag that decides whether capability values are applied.
        /// </summary>
        void Select(bool applyDDC);
        void SelectFromRestore(bool applyDDC);
    }

}
