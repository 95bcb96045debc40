using System;

namespace CalAppPlatform
{
    /// <summary>
    /// Obsolete.  Do not implement this interface if you are a new developer.
    /// </summary>
    public interface ICalLicensing
    {
        /// <summary>
        /// Legacy licensing API; methods take a device serial number.
        /// </summary>
        string ReadCatFileXML(string catFilePath);
        bool LicenseAdd(string license, string serialNumber);
        string LicenseEnum(string serialNumber);
        void LicenseErase(string serialNumber);
        string LicenseInformation(string serialNumber);
        string LicenseLicenses(string serialNumber);
        string LicenseDevices { get; }
        string LicensedClientList { get; }
        string LicenseCachePath { get; set; }

        /// <summary>
        /// Raised when the license state changes.
        /// </summary>
        event EventHandler LicenseChange;
    }
}
