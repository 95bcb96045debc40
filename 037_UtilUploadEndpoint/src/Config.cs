/*
 * Holds the fixed settings the uploader falls back on when no command-line option is given: the
 * endpoint address, the client certificate file and its password, the server type, the registry
 * key that stores the next allowed send time, and the cache folder path relative to the common
 * application data folder.
 */
using CommandLine;
using CommandLine.Text;
using System.Runtime.Versioning;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Util_UploadEndpoint
{
	class Config
	{
		public static string Uri {
			get { return "https://rep.northwind.example/ds.php"; }
		}
		public static string BuildCode {
			get { return "calman-CAL-R2023-11-30-1332-49"; }
		}
		public static string Password {
			get { return "YOUR_PASSWORD_HERE"; }
		}
		public static string CertFile {
			get { return "client_app.pfx"; }
		}
		public static string TTL {
			get { return "31536000"; }
		}
		public static string ServerType {
			// Program compares this with "STAGING"; any other value leaves payload.debugbuild in
			// the input JSON as it is.
			get { return "PRODUCTION"; }
		}
		public static string RegistryKey {
			get { return @"HKEY_CURRENT_USER\SOFTWARE\Northwind Screens, Inc\Calman"; }
		}
		public static string CacheFolder {
			get { return @"Northwind Screens\Calman\cache"; }
		}
	}
}
