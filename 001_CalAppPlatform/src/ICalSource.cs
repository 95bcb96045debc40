using System;
using System.ComponentModel;

namespace CalAppPlatform
{
    /// <summary>
    /// Contract for any test-pattern generator, whether driven by DLL, EXE, serial port or socket.
    /// </summary>
    public interface ICalSource : IDisposable, INotifyPropertyChanged
    {
        string Name { get;}
        int SourceID { get;}
        string Version { get;}
        bool IsLicensed { get;}
        //
        // Summary:
        //     Last error or 0 if not error is presnet
        int Error { get;}
        /// <summary>
        /// Bit depth of the source, which decides how levels passed to CommandRGB are scaled and
        /// rounded.
        /// </summary>
        int Bits { get;}
        //
        // Summary:
        //     Source is capable of using RGB controls (as opposed the 'changer' mechanisms)
        bool IsRGB { get;}
        //
        // Summary:
        //     Source supports percent bits (usually not via NIST CCSS)
        bool IsPercent { get;}
        //
        // Summary:
        //     Source supports infrared mechanics (for calibrating cameras and theromal imaging)
        bool IsIR { get;}
        //
        // Summary:
        //     Tells if this source is in DVD mode
        bool IsDVD { get;}
        //
        // Summary:
        //     Indicates if a source is connected and ready
        bool IsConnected { get;}
        //
        // Summary:
        //     Sources that support custom ire controls
        bool IsAutomated { get;}
        //
        // Summary:
        //     Indicates this source used NIST CCSS via EXE
        bool IsEXE { get;}
        //
        // Summary:
        //     Indicates source uses NIST CCSS via Serial port communication
        bool IsSerial { get;}
        //
        // Summary:
        //     Indicates source uses a socket connection (either via NIST CCSS or non NIST communication)
        bool IsSocket { get;}
        //
        // Summary:
        //     Indicates source uses non-NIST external comunication
        bool IsMessage { get;}
        string Message { get;}
        string Patterns { get;}
        bool IsLocal { get;}
        bool IsFullscreen { get;}
        void SetDelay(double delay);
        /// <summary>
        /// True selects the video level range, false the full PC range, matching NominalRanges.
        /// </summary>
        void SetRange(bool isVideo);
        void EnableFullScreen(bool mode);
        /// <summary>
        /// Levels are in the source's bit depth, or 10-bit when isTenBit is set; windowSize gives
        /// the pattern window size.
        /// </summary>
        bool CommandRGB(int redLevel, int greenLevel, int blueLevel, bool isTenBit, int windowSize);
        bool CommandV4(string command, int level, bool isTenBit);
        //
        // Summary:
        //     Send ANSI command for IS
        bool ANSI_Command(int cols, int rows, bool isInverse);
        //
        // Summary:
        //     Re-sync encoder in cases where a source is experiencing 16-235 encoding errors(especcially present with certain DVD players)
        bool ReSync();
        //
        // Summary:
        //     Set DVD Player to use on this source
        bool SetDVDPlayer(int playerID);
        //
        // Summary:
        //     Set Colorspace used on a specific IS
        bool SetColorspace(string bytesAsString, string name);
        //
        // Summary:
        //     Set controles not directly supported by Cal (without recompilaion). Allows passing information directly to the IO layer via string Key of the XML atribute
        bool SetControlValue(string key, double value);
        //
        // Summary:
        //     Set controles not directly supported by Cal (without recompilaion). Allows passing information directly to the IO layer via string Key of the XML atribute
        bool SetControlString(string key, string value, bool updateNow);
        //
        // Summary:
        //     Retrives controls not directly supported by Cal (without recompilaion). Allows passing information directly to the IO layer via string Key of the XML atribute
        double GetControlValue(string key);
        //
        // Summary:
        //     Retrives controls not directly supported by Cal (without recompilaion). Allows passing information directly to the IO layer via string Key of the XML atribute
        string GetControlString(string key);
        //
        // Summary:
        //     List comma delimited controls. Key must be 'PGen' which is supported as the only option so far
        string GetControlList(string key);
    }
}
