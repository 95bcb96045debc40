/*
 * Command-line uploader that posts JSON events to an HTTPS endpoint, attaching a client
 * certificate when one is loaded. Main parses options, can wrap a binary file as a base64 event
 * through SendBinary, and sends an input JSON file through SendJsonString. Each accepted send
 * stores a server-chosen delay in the registry as a Unix time, and until that time passes, or when
 * a send fails, CacheJsonFile moves the JSON into the cache folder. After a successful send, every
 * cached .json file is resent and deleted once it is accepted.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Security;
using System.Text;
using Newtonsoft.Json;
using CommandLine;
using Newtonsoft.Json.Linq;
using System.Security.Principal;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace Util_UploadEndpoint
{
    class Program
    {
        public class Options
        {
            [Option('v', "verbose", Required = false, HelpText = "Set output to verbose messages.")]
            public bool Verbose { get; set; }

            [Option('i', "input", Required = false, HelpText = "Input JSON file to upload to server.")]
            public string InputFile { get; set; }

            [Option('u', "uri", Required = false, HelpText = "URI for endpoint.")]
            public string Uri { get; set; }

            [Option('c', "cert", Required = false, HelpText = "PVK Certificate filename to use.")]
            public string CertFile { get; set; }

            [Option('p', "pwd", Required = false, HelpText = "PVK certificate password.")]
            public string Password { get; set; }

            [Option('f', "file", Required = false, HelpText = "File to upload to the server.")]
            public string BinaryFile { get; set; }

            [Option('e', "event", Required = false, HelpText = "Event name for this package.")]
            public string EventName { get; set; }
        }

        public string MainRegistryKey = @"HKEY_CURRENT_USER\SOFTWARE\Example Corp\Calman";

        static void Main(string[] args)
        {
            foreach (var arg in args)
            {
                Console.WriteLine(arg);
            }
            Console.WriteLine("Send data to the endpoint");

            // The lambda runs only when parsing succeeds; on bad arguments the library prints its
            // help text and nothing is sent.
            CommandLine.Parser.Default.ParseArguments<Options>(args).WithParsed<Options>(o =>
            {
                if (o.Verbose)
                {
                    // Replacing the listeners with one that writes to the console makes Trace
                    // output visible only in verbose mode.
                    Trace.Listeners.Clear();
                    Trace.Listeners.Add(new TextWriterTraceListener(Console.Out));
                }
                // The options win over the fixed settings.
                string uri = o.Uri ?? Config.Uri;
                string certFile = o.CertFile ?? Config.CertFile;
                X509Certificate2 cert = null;
                // Config.CertFile is never null, so a certificate load is always attempted; a
                // missing file or wrong password makes the constructor throw and ends the run
                // before anything is sent.
                if (certFile != null)
                {
                    cert = GetCertFromFile(certFile, o.Password ?? Config.Password);
                }
                
                // The binary and JSON uploads are independent and can both run in one call, but an
                // early return here also skips the -i handling below.
                if (o.BinaryFile != null)
                { 
                    if (o.EventName == null)
                    {
                        Console.WriteLine("Event Name must be specified '-e'");
                        return;
                    }

                    if (!File.Exists(o.BinaryFile))
                    {
                        Console.WriteLine("File Not Found:  " + o.BinaryFile);
                        return;
                    }

                    // A failed binary upload is only reported; it is not cached, and processing
                    // moves on to the input file.
                    if(!SendBinary(uri, o.BinaryFile, o.EventName, cert))
                    {
                        Console.WriteLine("Failed to upload file: " + o.BinaryFile);
                    }
                }

                if (o.InputFile != null)
                {
                    if (!File.Exists(o.InputFile))
                    {
                        Console.WriteLine("File Not Found:  " + o.InputFile);
                        return;
                    }

                    string contents = File.ReadAllText(o.InputFile);
                    // Invalid JSON throws here. If the document has no "type" field, ourType is
                    // null and the cache file name later starts with "-".
                    dynamic obj = JsonConvert.DeserializeObject(contents);
                    string ourType = obj.type;

                    try
                    {
                        // The try covers inputs without a payload object: the assignment then
                        // throws and the original contents are sent unchanged.
                        if (Config.ServerType == "STAGING")
                        {
                            obj.payload.debugbuild = "1";
                            contents = JsonConvert.SerializeObject(obj);
                        }
                    }
                    catch (System.Exception)
                    {
                        Console.WriteLine("Unable to write to payload/debugbuild");
                    }

                    // Seconds since the Unix epoch in UTC, the same scale SendJsonString uses when
                    // it writes ue_delay_time.
                    int currentTimestamp = (int)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
                    int delayUntilSecs = 0;
                    try
                    {
                        // GetValue returns the default 0 when the value is absent but null when
                        // the key itself is absent; casting null, or a non-integer value, to int
                        // throws, and the catch turns that into 0.
                        delayUntilSecs = (int)Registry.GetValue(Config.RegistryKey, "ue_delay_time", 0);
                    }
                    catch (System.Exception)
                    {
                        delayUntilSecs = 0;
                    }    
                    // Example: a send at time 1000 whose reply has delay_for_secs 600 stores 1600,
                    // so runs before 1600 cache the event and later runs send it.
                    if(delayUntilSecs == 0 || delayUntilSecs < currentTimestamp)
                    {
                        if (!SendJsonString(uri, cert, contents))
                        {
                            // Returning here means cached files are not retried until a later send
                            // succeeds.
                            CacheJsonFile(o.InputFile, ourType, contents);
                            return;
                        }
                        //JSON file successfully sent, so delete original file and any cached files
                        try
                        {
                            File.Delete(o.InputFile);
                        }
                        catch { }
                        try
                        {
                            // Each cached file is deleted only after the server accepts it, so
                            // rejected files stay for the next run. An exception such as a missing
                            // cache folder stops the loop and is only printed. Each accepted
                            // resend also moves ue_delay_time forward, but the loop does not check
                            // it.
                            foreach ( string s in Directory.EnumerateFiles(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Config.CacheFolder), "*.json", SearchOption.AllDirectories) )
                            {
                                Console.WriteLine("Uploading file: " + s);
                                string sContents = File.ReadAllText(s);
                                if (SendJsonString(uri, cert, sContents))
                                {
                                    File.Delete(s);
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }
                    else //Ignore this event, save it to be sent later
                    {
                        CacheJsonFile(o.InputFile, ourType, contents);
                    }
                }
            });
        }

        /// <summary>
        /// Lowercase hex SHA-256 of the UTF-8 bytes, always 64 characters, for example "abc" gives
        /// a string beginning "ba7816bf".
        /// </summary>
        public static string sha256_hash(string value)
        {
            using (SHA256 hash = SHA256.Create())
            {
                return String.Concat(hash.ComputeHash(Encoding.UTF8.GetBytes(value)).Select(item => item.ToString("x2")));
            }
        }

        private static bool SendBinary(string uri, string binaryFile,string eventName, X509Certificate2 cert)
        {
            int timestamp = (int)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
            var encodedBytes = Convert.ToBase64String(File.ReadAllBytes(binaryFile));
            // The checksum below is taken over the plain base64 text, not this URL-encoded form,
            // so the receiver has to URL-decode the blob before verifying it.
            var base64Uri = WebUtility.UrlEncode(encodedBytes);
            dynamic obj = new JObject();
            obj.type = eventName;
            obj.version = "2";
            obj.guid = Guid.NewGuid().ToString();
            obj.timestamp = timestamp;
            obj.payload = new JObject();
            // Fixed at "0"; the staging switch in Main applies only to -i input files, not to
            // binary events.
            obj.payload.debugbuild = "0";
            obj.payload.blob_checksum_type = "sha256";
            obj.payload.blob_checksum = sha256_hash(encodedBytes);
            obj.payload.blob = base64Uri;
            obj.payload.filename = Path.GetFileName(binaryFile);

            string contents = JsonConvert.SerializeObject(obj);

            // Binary events are never cached, so a failure here is lost apart from the console
            // message.
            if (!SendJsonString(uri, cert, contents))
            {
                Console.WriteLine("Failed to send");
                return false;
            }
            
            return true;
        }
        /// <summary>
        /// Saves the event into the cache folder so that a later successful send in Main can upload
        /// it, then removes the original input file.
        /// </summary>
        private static void CacheJsonFile(string inputfile, string ourType, string serializedContents)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            //Find our cached file name and save it off
            folderPath = Path.Combine(folderPath, Config.CacheFolder);
            //Make sure the directory exists 
            Directory.CreateDirectory(folderPath);
            try
            {
                DirectoryInfo di = new DirectoryInfo(folderPath);
                DirectorySecurity ds = di.GetAccessControl();

                // Add the FileSystemAccessRule to the security settings. 
                ds.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));

                // Set the new access settings.
                di.SetAccessControl(ds);
            }
            catch (System.Exception)
            {
                Console.WriteLine("Failed to modify folder permisisons");
            }

            try
            {
                // A new GUID in each name keeps repeated events of the same type from overwriting
                // one another.
                folderPath = Path.Combine(folderPath, ourType + "-" + Guid.NewGuid().ToString() + ".json");
                File.WriteAllText(folderPath, serializedContents);
                // The delete follows the write inside one try, so if the write fails the input
                // file is kept and nothing is lost; all errors here are swallowed.
                File.Delete(inputfile);
            }
            catch { }
        }

        /// <summary>
        /// PersistKeySet keeps the imported private key in the key store instead of removing it
        /// when the certificate object is released.
        /// </summary>
        private static X509Certificate2 GetCertFromFile(string certPath, string certPassword)
        {
            // Mono's X509Certificate2 is immutable, so Import throws there; the constructor loads the same.
            X509Certificate2 certificate = new X509Certificate2(certPath, certPassword, X509KeyStorageFlags.PersistKeySet);
            return certificate;
        }

        private static void SendJson(string uri, string filename, X509Certificate2 cert)
        {
            WebClient webClient = new WebClient();
            
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            
            Console.WriteLine("Uploading {0} to {1} ...", filename, uri);
            try
            {
                webClient.Headers.Add("Content-Type", "multipart/form-data");
              
                Console.Write("Resulting Request Headers: ");
                Console.WriteLine(webClient.Headers.ToString());
                
                byte[] rawResult = webClient.UploadFile(uri, "POST", filename);
                Console.WriteLine("\nResponse Received. The contents of the file uploaded are:\n{0}", System.Text.Encoding.ASCII.GetString(rawResult));
            }
            catch (WebException webEx)
            {
                Console.WriteLine(webEx.ToString());
            }
        }

        /// <summary>
        /// WebClient that attaches the given certificate to each request it creates, so the TLS
        /// handshake can present it; with a null certificate no client certificate is sent.
        /// </summary>
        public class CertificateWebClient : WebClient
        {
            readonly X509Certificate2 certificate;
            public CertificateWebClient(X509Certificate2 cert) : base()
            {
                certificate = cert;
            }
            protected override WebRequest GetWebRequest(Uri address)
            {
                var webRequest = (HttpWebRequest)base.GetWebRequest(address);
                if (certificate != null)
                {
                    webRequest.ClientCertificates.Add(certificate);
                }
                return webRequest;
            }
        }

        /// <summary>
        /// Posts the JSON body and returns true only when the reply parses as JSON with error equal
        /// to 0, recording the next allowed send time at that point. Only WebException is caught,
        /// so a reply that is not JSON, a missing delay_for_secs or a registry write failure throws
        /// to the caller.
        /// </summary>
        private static bool SendJsonString(string uri, X509Certificate2 cert, string json)
        {
            bool bRetval = false;
            try
            {
                CertificateWebClient wcertificateClient = new CertificateWebClient(cert);

                // These ServicePointManager settings are process-wide and stay in force for every
                // later request in this run.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback((sender, certificate, chain, errors) =>
                    {
                    //Accept only certificates issued by our own intermediate CA for the requested host
                    if (certificate != null && certificate.Issuer.Contains("CN=Example_Intermediate_Apps_CA_2025")
                        && (errors & (SslPolicyErrors.RemoteCertificateNameMismatch | SslPolicyErrors.RemoteCertificateNotAvailable)) == 0)
                        {
                            return true;
                        }
                        return false;
                    }
                );
                wcertificateClient.Headers.Add("Content-Type", "application/json");
               
                // UploadData sends a POST by default; the body is the UTF-8 encoding of the JSON
                // text.
                byte[] rawResult = wcertificateClient.UploadData(uri, System.Text.Encoding.UTF8.GetBytes(json));

                var resultString = System.Text.Encoding.ASCII.GetString(rawResult);
                dynamic result = JsonConvert.DeserializeObject(resultString);

                if (result.error == 0)
                {
                    int delayForSecs = (int)result.delay_for_secs;
                    int timestamp = (int)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
                    // Example: a reply with delay_for_secs 3600 at time 5000 stores 8600, and Main
                    // caches new events until then.
                    Registry.SetValue(Config.RegistryKey, "ue_delay_time", timestamp + delayForSecs);
                    bRetval = true;
                }
                // The reply is printed whether or not the server reported an error.
                Console.WriteLine("\nResponse Received. \n{0}", resultString);
            }
            catch (WebException webEx)
            {
                Console.WriteLine(webEx.ToString());
                bRetval = false;
            }
            return bRetval;
        }
    }
}
