/*
 * Starts WinCOM_Bootstrapper with only a loader path set. A loader that does not exist throws
 * DirectoryNotFoundException. An existing but empty file is refused with an ArgumentException
 * whose message starts with "Loader failed". After that refusal, HardwareFactory.GetUIRT is
 * expected to throw NullReferenceException, which shows the failed start left the hardware factory
 * unset.
 */
using System;
using System.IO;
using CalAppPlatform;
using CalWinCOM;
using Xunit;

namespace Tests.CalPlatform
{
    public class PlatformStartTests
    {
        /// <summary>
        /// Reuses CalXMLFile's xmlFileInfo to hold the loader file. Every other path is null, so
        /// the test relies on the bootstrapper stopping at the loader before it reads any of them.
        /// </summary>
        class Paths : CalXMLFile, ILoaderPaths
        {
            public Paths(string loader) { xmlFileInfo = new FileInfo(loader); }
            public string LoaderFilePath { get { return xmlFileInfo.FullName; } }
            public string MetersXmlPath { get { return null; } }
            public string SerialMetersXmlPath { get { return null; } }
            public string SourcesXmlPath { get { return null; } }
            public string DisplaysXmlPath { get { return null; } }
            public string ChartsXmlPath { get { return null; } }
            public string ColorsXmlPath { get { return null; } }
            public string GammaXmlPath { get { return null; } }
            public string CustomColorsXmlPath { get { return null; } }
            public string CustomGammaXmlPath { get { return null; } }
            public string DVDsXMLPath { get { return null; } }
            public string CustomDVDsXMLPath { get { return null; } }
            public string FeaturesXmlPath { get { return null; } }
            public string LevelsXmlPath { get { return null; } }
            public string CustomColorSetXmlPath { get { return null; } }
            public string CustomLevelsXmlPath { get { return null; } }
            public string SoundsXmlPath { get { return null; } }
            public string ImagesXmlPath { get { return null; } }
            public string UsersXmlPath { get { return null; } }
            public string ResourcesXmlPath { get { return null; } }
            public string CalibratorSafePath { get { return null; } }
            public string CommonDirPath { get { return null; } }
            public string CompanySafePath { get { return null; } }
            public string DB_ConnString { get { return null; } }
            public string CertDirPath { get { return null; } }
            public string LanguagesSettingsPath { get { return null; } }
            public string LoggingPath { get { return null; } }
            public string DataFolderPath { get { return null; } }
            public string LutsFolderPath { get { return null; } }
            public string ProfilesFolderPath { get { return null; } }
        }

        [Fact]
        public void BootstrapStopsAtTheLicenceAndLeavesTheFactoryUnset()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ccfx");
            // The file name is a fresh GUID under the temp folder, so nothing exists at that path.
            Assert.Throws<DirectoryNotFoundException>(() => new WinCOM_Bootstrapper(new Paths(missing), "user", DateTime.Now));

            // GetTempFileName creates an empty file, so the loader exists but has no content for
            // the bootstrapper to accept.
            string loader = Path.GetTempFileName();
            try
            {
                var refused = Assert.Throws<ArgumentException>(() => new WinCOM_Bootstrapper(new Paths(loader), "user", DateTime.Now));
                Assert.StartsWith("Loader failed", refused.Message);
                Assert.Throws<NullReferenceException>(() => HardwareFactory.GetUIRT());
            }
            finally
            {
                // The temp file is deleted even when an assertion fails.
                File.Delete(loader);
            }
        }
    }
}
