/*
 * Supplies the locations the loader works from: XML definition files for meters, sources,
 * displays, charts, colors, gamma, DVDs, features, levels, sounds, images, users and resources,
 * custom variants of several of these, and a set of working folders plus a database connection
 * string.
 */
using System.Collections.Generic;

namespace CalAppPlatform
{
    public interface ILoaderPaths
    {
        /// <summary>
        /// All loaded XML nodes, as string keys mapped to string values, alongside the individual
        /// path properties.
        /// </summary>
        Dictionary<string, string> AllXmlNodes { get; }
        string LoaderFilePath { get; }
        string MetersXmlPath { get; }
        string SerialMetersXmlPath { get; }
        string SourcesXmlPath { get; }
        string DisplaysXmlPath { get; }
        string ChartsXmlPath { get; }
        string ColorsXmlPath { get; }
        string GammaXmlPath { get; }
        string CustomColorsXmlPath { get; }
        string CustomGammaXmlPath { get; }
        string DVDsXMLPath { get; }
        string CustomDVDsXMLPath { get; }
        string FeaturesXmlPath { get; }
        string LevelsXmlPath { get; }
        string CustomColorSetXmlPath { get; }
        string CustomLevelsXmlPath { get; }
        string SoundsXmlPath { get; }
        string ImagesXmlPath { get; }
        string UsersXmlPath { get; }
        string ResourcesXmlPath { get; }

        /// <summary>
        /// The remaining members are directories, settings locations and a connection string rather
        /// than XML definition files.
        /// </summary>
        string CalibratorSafePath { get; }
        string CommonDirPath { get; }
        string CompanySafePath { get; }
        string DB_ConnString { get; }
        string CertDirPath { get; }
        string LanguagesSettingsPath { get; }
        string LoggingPath { get; }
        string DataFolderPath { get; }
        string LutsFolderPath { get; }
        string ProfilesFolderPath { get; }
    }
}
