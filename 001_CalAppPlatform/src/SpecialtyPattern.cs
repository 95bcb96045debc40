/*
 * Holds one specialty pattern read from XML: key, names, command string, icon, tooltip and help
 * file, each a plain attribute over a private field. ShortName falls back to Name, and IconPath is
 * derived from Icon for display.
 */
using System.Xml.Serialization;

namespace CalAppPlatform
{
    public class SpecialtyPattern
    {
        private string keyField;

        private string nameField;

        private string commandsField;

        private string iconField;

        private string tooltipField;

        private string helpfileField;

        private string _ShortName;


        [XmlAttribute]
        public string Key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                this.keyField = value;
            }
        }

        [XmlAttribute]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute]
        public string ShortName
        {
            get
            {
                // A null, empty or whitespace-only short name returns Name instead. Because
                // XmlSerializer reads this getter, a pattern without its own short name is written
                // out with Name in the ShortName attribute.
                if ((string.IsNullOrWhiteSpace(_ShortName)))
                {
                    return Name;
                }
                return _ShortName;
            }
            set
            {
                _ShortName = value;
            }
        }

        /// <summary>
        /// The property is named Command but maps to the Commands attribute in XML.
        /// </summary>
        [XmlAttribute("Commands")]
        public string Command
        {
            get
            {
                return this.commandsField;
            }
            set
            {
                this.commandsField = value;
            }
        }

        [XmlAttribute]
        public string Icon
        {
            get
            {
                return this.iconField;
            }
            set
            {
                this.iconField = value;
            }
        }

        [XmlIgnore]
        public string IconPath
        {
            get
            {
                // Builds a relative path under ./Images/Icons/, so icon "grid.png" gives
                // "./Images/Icons/grid.png", and a null icon yields the bare folder path. This
                // property is not serialized.
                return ("./Images/Icons/" + this.iconField);
            }
        }

        [XmlAttribute]
        public string Tooltip
        {
            get
            {
                return this.tooltipField;
            }
            set
            {
                this.tooltipField = value;
            }
        }

        [XmlAttribute]
        public string Helpfile
        {
            get
            {
                return this.helpfileField;
            }
            set
            {
                this.helpfileField = value;
            }
        }
    }
}
