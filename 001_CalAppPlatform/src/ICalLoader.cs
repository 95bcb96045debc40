using System;

namespace CalAppPlatform
{
    /// <summary>
    /// Programmable device interface that must be implemented by each device in order to run in our environment
    /// </summary>
    public interface ICalLoader : IDisposable
    {
        /// <summary>
        /// Loader metadata and object encryption used by the host environment.
        /// </summary>
        string LoaderXMLPath { get; }
        string UserName { get; }
        uint CounterStart { get; }
        uint CounterReport { get; }
        uint CounterEnd { get; }
        /// <summary>
        /// EncryptObject and DecryptObject are counterparts: one returns bytes from a string
        /// buffer, the other a string from bytes.
        /// </summary>
        byte[] EncryptObject(string passphrase, string signature, string key, string buffer);
        string DecryptObject(string passphrase, string signature, string key, byte[] buffer);
        string Version { get; }
    }
}
