/*
 * Gives the calibration platform its loader file and data paths through ILoaderPaths, from a node
 * table that the constructor fills. Only four nodes are set: the Meters, Sources and Displays XML
 * under the data folder, and the log folder. Each path property asks Node for its node name, so
 * every other property returns null, and DB_ConnString is null in all cases.
 */
using System.Collections.Generic;
using System.IO;
using CalAppPlatform;

namespace CalPlatformExample
{
    /// <summary>
    /// The host's paths: the loader file and the device-database XML files, named by node and
    /// resolved against the folder of the loader file when relative.
    /// </summary>
    class ExampleLoaderPaths : CalXMLFile, ILoaderPaths
    {
        public ExampleLoaderPaths(string loaderFilePath, string dataFolder, string logFolder)
        {
            // xmlFileInfo and xmlNodes are fields of CalXMLFile; LoaderFilePath reads the first
            // and Node reads the second.
            xmlFileInfo = new FileInfo(loaderFilePath);
            // Keys must match the names that the properties pass to Node exactly, because a
            // default Dictionary compares strings ordinally, so "meters" would not find "Meters".
            xmlNodes = new Dictionary<string, string>
            {
                { "Meters", Path.Combine(dataFolder, "Meters.xml") },
                { "Sources", Path.Combine(dataFolder, "Sources.xml") },
                { "Displays", Path.Combine(dataFolder, "Displays.xml") },
                { "Logging", logFolder },
            };
        }

        string Node(string name)
        {
            string path;
            // TryGetValue avoids a KeyNotFoundException for nodes that are not in the table. Such
            // nodes, for example SerialMeters or Charts, give null instead of a path, and only
            // found values go through ResolvePathFromXML.
            return xmlNodes.TryGetValue(name, out path) ? ResolvePathFromXML(path) : null;
        }

        public string LoaderFilePath { get { return xmlFileInfo.FullName; } }
        public string MetersXmlPath { get { return Node("Meters"); } }
        public string SerialMetersXmlPath { get { return Node("SerialMeters"); } }
        public string SourcesXmlPath { get { return Node("Sources"); } }
        public string DisplaysXmlPath { get { return Node("Displays"); } }
        public string ChartsXmlPath { get { return Node("Charts"); } }
        public string ColorsXmlPath { get { return Node("Colors"); } }
        public string GammaXmlPath { get { return Node("Gamma"); } }
        public string CustomColorsXmlPath { get { return Node("CustomColors"); } }
        public string CustomGammaXmlPath { get { return Node("CustomGamma"); } }
        public string DVDsXMLPath { get { return Node("DVDs"); } }
        public string CustomDVDsXMLPath { get { return Node("CustomDVDs"); } }
        public string FeaturesXmlPath { get { return Node("Features"); } }
        public string LevelsXmlPath { get { return Node("Levels"); } }
        public string CustomColorSetXmlPath { get { return Node("CustomColorSet"); } }
        public string CustomLevelsXmlPath { get { return Node("CustomLevels"); } }
        public string SoundsXmlPath { get { return Node("Sounds"); } }
        public string ImagesXmlPath { get { return Node("Images"); } }
        public string UsersXmlPath { get { return Node("Users"); } }
        public string ResourcesXmlPath { get { return Node("Resources"); } }
        public string CalibratorSafePath { get { return Node("CalibratorSafe"); } }
        public string CommonDirPath { get { return Node("CommonDir"); } }
        public string CompanySafePath { get { return Node("CompanySafe"); } }
        /// <summary>
        /// No connection string is supplied; this property returns null whatever the node table
        /// holds.
        /// </summary>
        public string DB_ConnString { get { return null; } }
        public string CertDirPath { get { return Node("CertDir"); } }
        public string LanguagesSettingsPath { get { return Node("LanguagesSettings"); } }
        /// <summary>
        /// Returns the log folder itself, not a file; Program adds example.log to it.
        /// </summary>
        public string LoggingPath { get { return Node("Logging"); } }
        public string DataFolderPath { get { return Node("DataFolder"); } }
        public string LutsFolderPath { get { return Node("LutsFolder"); } }
        public string ProfilesFolderPath { get { return Node("ProfilesFolder"); } }
    }
}
