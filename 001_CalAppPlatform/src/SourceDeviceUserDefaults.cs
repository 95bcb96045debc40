/*
 * Stores a user's per-source choices (source ID, delay, window size and two custom values) as an
 * XML-serializable object. It raises PropertyChanged only when a setter receives a value different
 * from the stored one. The second constructor seeds the values from a SourceInitObject; the
 * XmlSerializer uses the parameterless one.
 */
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace CalAppPlatform {
    [XmlRoot]
    public class SourceDeviceUserDefaults : INotifyPropertyChanged {
        [XmlAttribute]
        public int SourceID { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;

        public SourceDeviceUserDefaults() {}
        public SourceDeviceUserDefaults(SourceInitObject sourceInfo) {
            SourceID = sourceInfo.SourceInfo.Value;
            Delay = sourceInfo.Delay;
            // Picks the first size whose Value equals the default size and otherwise falls back to
            // the first entry, so the Sizes list must hold at least one size.
            WindowSize = sourceInfo.SourceInfo.Sizes.Sizes.FirstOrDefault(size => size.Value == sourceInfo.SourceInfo.Sizes.DefaultSize);
            if (this.WindowSize == null)
                this.WindowSize = sourceInfo.SourceInfo.Sizes.Sizes[0];
        }

        private double _Delay;
        [XmlAttribute]
        public double Delay {
            get { return _Delay; }
            set {
                if (value != this._Delay) {
                    this._Delay = value;
                    OnPropertyChanged("Delay");
                }
            }
        }

        private SourceSize _WindowSize;
        [XmlElement]
        public SourceSize WindowSize {
            get { return _WindowSize; }
            set {
                if (value != this._WindowSize) {
                    this._WindowSize = value;
                    OnPropertyChanged("WindowSize");
                }
            }
        }

        /// <summary>
        /// -1 is the starting value for both custom settings and remains until a caller or the XML
        /// sets another.
        /// </summary>
        private double _CustomWindowSize = -1;
        [XmlAttribute]
        public double CustomWindowSize {
            get { return _CustomWindowSize; }
            set {
                if (value != this._CustomWindowSize) {
                    this._CustomWindowSize = value;
                    OnPropertyChanged("CustomWindowSize");
                }
            }
        }

        private double _CustomApl = -1;
        [XmlAttribute]
        public double CustomApl {
            get { return _CustomApl; }
            set {
                if (value != _CustomApl) {
                    _CustomApl = value;
                    OnPropertyChanged("CustomApl");
                }
            }
        }

        protected void OnPropertyChanged(string propertyName) {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null dereference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
