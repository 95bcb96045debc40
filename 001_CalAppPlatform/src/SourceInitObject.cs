/*
 * Builds the runtime connection settings for one source device instance from its XML-loaded
 * SourceDeviceInfo, and identifies that instance by source key plus instance number. The
 * constructor turns the string flags of SourceDeviceSetup into booleans and numbers, fills fixed
 * starting values for the serial group, ID and port, and leaves UserDefaults null. Equality,
 * hashing and ordering use the key and instance number; equality also requires SourceInfo to be
 * null on both sides or set on both. Being a struct, it is copied on assignment, so changing a
 * property on a copy leaves the original untouched.
 */
using System;
using System.Globalization;

namespace CalAppPlatform {
    public struct SourceInitObject : IComparable<SourceInitObject>, ISourceHardwareInit {
        private SourceDeviceInfo source;
        private string key;
        private string path;
        private bool _DVD;
        private bool _IR;
        private bool _EXE;
        private bool _COMM;
        private bool _Addressable;
        private bool _Socket;
        private string _Dll;
        private int _SocketPort;
        private int _CommPort;
        private int _CommGroup;
        private int _CommID;
        private string _IP;
        private double _Delay;

        public SourceDeviceInfo SourceInfo {
            get { return source; }
            set { source = value; }
        }
        public string SourceKey { get { return key; } private set { key = value; } }

        public string Path { get { return path; } private set { path = value; } }
        public bool DVD { get { return _DVD; } private set { _DVD = value; } }
        public bool IR { get { return _IR; } set { _IR = value; } }
        public bool EXE { get { return _EXE; } set { _EXE = value; } }
        public bool COMM { get { return _COMM; } set { _COMM = value; } }
        public bool Addressable { get { return _Addressable; } private set { _Addressable = value; } }
        public bool Socket { get { return _Socket; } set { _Socket = value; } }
        public bool SupportsCalmanDiscovery { get; private set; }
        public string Dll {
            get { return _Dll; }
            private set { _Dll = value; }
        }
        public int SocketPort { get { return _SocketPort; } set { _SocketPort = value; } }
        public int CommPort { get { return _CommPort; } set { _CommPort = value; } }
        public int CommGroup { get { return _CommGroup; } set { _CommGroup = value; } }
        public int CommID { get { return _CommID; } set { _CommID = value; } }
        public string IP { get { return _IP; } set { _IP = value; } }
        public double Delay { get { return _Delay; } set { _Delay = value; } }
        public SourceDeviceUserDefaults UserDefaults;

        public int HadwareID {
            get { return SourceInfo.Value; }
        }

        public int InstanceNumber { get; set; }

        /// <summary>
        /// : this() zeroes all fields first, which a struct constructor needs before it may assign
        /// through the auto-implemented SupportsCalmanDiscovery and InstanceNumber properties.
        /// </summary>
        public SourceInitObject(string sourceKey, int instanceNumber, SourceDeviceInfo sourceInfo) : this() {
            if (string.IsNullOrWhiteSpace(sourceKey))
                throw new ArgumentNullException("sourceKey");
            if (sourceInfo == null)
                throw new ArgumentNullException("sourceInfo");
            
            this.SourceInfo = sourceInfo;
            this.SourceKey = sourceKey;
            this.InstanceNumber = instanceNumber;
            
            // Each flag is set only when bool.TryParse succeeds; a null or non-boolean string
            // leaves it false.
            bool result;
            //DVD
            if (bool.TryParse(sourceInfo.Setup.DVD, out result))
                this.DVD = result;

            //IR
            if (bool.TryParse(sourceInfo.Setup.IR, out result))
                this.IR = result;
            
            //EXE
            if (bool.TryParse(sourceInfo.Setup.Exe, out result))
                EXE = result;

            //Addressable
            if (bool.TryParse(sourceInfo.Setup.Addressable, out result))
                this.Addressable = result;

            //COMM
            this.COMM = sourceInfo.Setup.Comm;

            // The serial group and ID always start at 1 and CommPort at 0; their public setters
            // allow later changes.
            CommGroup = 1;

            CommID = 1;
            
            //SOCKET
            Socket = Convert.ToBoolean(sourceInfo.Setup.Socket, CultureInfo.InvariantCulture);

            SupportsCalmanDiscovery = sourceInfo.Setup.SupportsCalmanDiscovery;
            Dll = sourceInfo.Dll;
            
            //Path
            Path = sourceInfo.Path;
            
            //Port settings.
            CommPort = 0;
            // A blank or null Port gives 0. Any other text must be an integer, for example "5000"
            // gives 5000, or Convert.ToInt32 throws FormatException.
            SocketPort = string.IsNullOrWhiteSpace(sourceInfo.Setup.Port) ? 0 : Convert.ToInt32(sourceInfo.Setup.Port, CultureInfo.InvariantCulture);
            IP = sourceInfo.Setup.Address;
            // Parses with en-US number format, so "0.5" gives 0.5 on any machine; a null Delay
            // gives 0.
            Delay = Convert.ToDouble(sourceInfo.Setup.Delay, CultureInfo.GetCultureInfo("en-US").NumberFormat);
            UserDefaults = null;
        }
        
        public static bool operator ==(SourceInitObject initObject1, SourceInitObject initObject2) {
            if (initObject1.SourceKey == initObject2.SourceKey && initObject1.InstanceNumber == initObject2.InstanceNumber) {
                if (initObject1.SourceInfo != null && initObject2.SourceInfo != null || initObject1.SourceInfo == null && initObject2.SourceInfo == null)
                    return true;
                return false;
            }
            return false;
        }

        public static bool operator !=(SourceInitObject initObject1, SourceInitObject initObject2) { return !(initObject1 == initObject2); }

        /// <summary>
        /// Uses the same two fields as ==, so equal objects hash alike.
        /// </summary>
        public override int GetHashCode() { return this.SourceKey.GetHashCode() ^ InstanceNumber.GetHashCode(); }

        public override bool Equals(object obj) { return obj.GetType() == typeof(SourceInitObject) && this==(SourceInitObject)obj; }

        public int CompareTo(SourceInitObject obj) {
            int stringCompare = string.Compare(SourceKey, obj.SourceKey);
            // Orders by SourceKey with culture-sensitive string.Compare, then by the difference of
            // instance numbers. With the same key, 3 against 1 gives 2, placing 1 first.
            return stringCompare != 0 ? stringCompare : InstanceNumber - obj.InstanceNumber;
        }
    }
}
