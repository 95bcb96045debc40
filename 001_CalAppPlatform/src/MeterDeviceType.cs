/*
 * Describes a meter's type through XML string attributes plus an integer Sync bit mask, and turns
 * that mask into the sync modes a user may choose. GetAvailableSyncModes walks every
 * MeterSyncModes value and keeps those whose bits overlap Sync, putting Off first whenever any bit
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace CalAppPlatform {

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MeterDeviceType {

        private string luminanceField;

        private string tristimulusField;

        private string spectrometerField;

        private string buttonField;

        private string pointerField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Luminance {
            get {
                return this.luminanceField;
            }
            set {
                this.luminanceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Tristimulus {
            get {
                return this.tristimulusField;
            }
            set {
                this.tristimulusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Spectrometer {
            get {
                return this.spectrometerField;
            }
            set {
                this.spectrometerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Button {
            get {
                return this.buttonField;
            }
            set {
                this.buttonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Pointer {
            get {
                return this.pointerField;
            }
            set {
                this.pointerField = value;
            }
        }

        /// <summary>
        /// 0, the default when the attribute is absent, makes GetAvailableSyncModes return an empty
        /// array.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Sync { get; set; }

        public MeterSyncModes[] GetAvailableSyncModes() {
            var list = new List<MeterSyncModes>();
            // Off is offered only when at least one sync bit is set; with Sync = 0 the result is
            // empty.
            if (Sync != 0)
                list.Add(MeterSyncModes.Off);

            // Enum.GetValues yields members in ascending value order, so the result follows that
            // order after Off. A member is kept if any one of its bits is in Sync, so a combined
            // member counts even when only part of it is supported.
            foreach (var val in (MeterSyncModes[])Enum.GetValues(typeof(MeterSyncModes)))
                if ((Sync & (int)val) != 0)
                    list.Add(val);
            
            return list.ToArray();
        }
    }
}
