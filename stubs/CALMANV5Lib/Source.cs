// Stand-in for the Source coclass of the CALMANV5Lib COM server and its pattern generator. The
// simulated generator is a local 8/10-bit RGB source that draws each commanded patch on the
// stand-in screen, which the stand-in meter measures.
using System;
using System.Collections.Generic;

namespace CALMANV5Lib
{
    public class Source
    {
        private readonly Dictionary<string, string> controls = new Dictionary<string, string>();
        private bool isVideo;

        public int Create(int hardwareID, string sourceKey, string dll, string path, int commPort, string ip, int socketPort)
        {
            SourceID = hardwareID;
            Name = string.IsNullOrEmpty(sourceKey) ? "Stand-in source" : sourceKey;
            IsConnected = true;
            Error = 0;
            return 1;
        }

        public void CancelConnect() { Error = 1; }
        public void Destroy() { IsConnected = false; }

        public string Name { get; private set; }
        public int SourceID { get; private set; }
        public string Version { get { return "1.0"; } }
        public bool IsLicensed { get { return false; } }
        public int Error { get; private set; }
        public int Bits { get { return 10; } }
        public bool IsConnected { get; private set; }
        public bool IsRGB { get { return true; } }
        public bool IsPercent { get { return false; } }
        public bool IsAutomated { get { return true; } }
        public bool IsMessage { get { return false; } }
        public bool IsFullscreen { get; private set; }
        public double Delay { get; private set; }
        public string Patterns { get { return "Window,Field"; } }
        public string Message { get { return ""; } }

        public void SetDelay(double delay) { Delay = delay; }
        public void SetRange(bool video) { isVideo = video; }
        public void EnableFullScreen(bool mode) { IsFullscreen = mode; }

        /// <summary>
        /// Draws a patch: each level becomes a 0..1 signal in the range set by SetRange.
        /// </summary>
        public int CommandRGB(int red, int green, int blue, bool isTenBit, int windowSize)
        {
            if (!IsConnected)
            {
                Error = 2;
                return 0;
            }
            double scale = isTenBit ? 4 : 1;
            double black = isVideo ? 16 * scale : 0, white = isVideo ? 235 * scale : (isTenBit ? 1023 : 255);
            Func<int, double> signal = level => Math.Max(0, Math.Min(1, (level - black) / (white - black)));
            Screen.Red = signal(red);
            Screen.Green = signal(green);
            Screen.Blue = signal(blue);
            return 1;
        }

        /// <summary>Named patterns draw a gray patch at the given level.</summary>
        public int CommandV4(string command, int level, bool isTenBit)
        {
            return CommandRGB(level, level, level, isTenBit, 10);
        }

        public int ANSI_Command(int cols, int rows, bool isInverse) { return IsConnected ? 1 : 0; }
        public int ReSync() { return IsConnected ? 1 : 0; }
        public int SetDVDPlayer(int playerID) { return 0; }

        public int SetColorspace(string bytesAsString, string name) { controls["Colorspace"] = name; return 1; }

        public int SetControlString(string key, string value, bool updateNow) { controls[key] = value; return 1; }
        public string GetControlString(string key)
        {
            return controls.TryGetValue(key, out string value) ? value : "";
        }
        public string GetControlList(string key)
        {
            return key == "PGen" ? string.Join(",", controls.Keys) : "";
        }
    }

    public class SourceClass : Source
    {
    }
}
