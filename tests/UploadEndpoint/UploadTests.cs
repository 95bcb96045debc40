using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace Tests.UploadEndpoint
{
    // Runs Util_UploadEndpoint's Main against stubs/UploadEndpoint (python3, HTTPS on 127.0.0.1).
    public class UploadTests : IDisposable
    {
        const string RegistryKey = @"HKEY_CURRENT_USER\SOFTWARE\Northwind Screens, Inc\Calman";
        static readonly string CacheFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Northwind Screens\Calman\cache");
        /// <summary>
        /// A unique folder per instance keeps inputs and received files of different tests apart.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "UploadTests-" + Guid.NewGuid().ToString("N"));
        Process endpoint;
        int port;

        public UploadTests()
        {
            Directory.CreateDirectory(folder);
            Registry.SetValue(RegistryKey, "ue_delay_time", 0);
        }

        public void Dispose()
        {
            StopEndpoint();
            Registry.SetValue(RegistryKey, "ue_delay_time", 0);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// On the first start port is still 0; the real port is then read from the last word of the
        /// script's first output line, and a restart passes that same port again.
        /// </summary>
        void StartEndpoint(int delay)
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "UploadEndpoint", "upload_endpoint.py");
            var info = new ProcessStartInfo("python3", $"\"{script}\" \"{folder}\" {port} {delay}")
            { UseShellExecute = false, RedirectStandardOutput = true };
            endpoint = Process.Start(info);
            port = int.Parse(endpoint.StandardOutput.ReadLine().Split(' ').Last());
        }

        void StopEndpoint()
        {
            if (endpoint == null) return;
            // Kill and then WaitForExit, so the process has exited before the next start or before
            // Dispose deletes the folder.
            endpoint.Kill();
            endpoint.WaitForExit();
            endpoint = null;
        }

        /// <summary>
        /// Writes a minimal event JSON and runs the entry point with the input, URL, client
        /// certificate and password; the note is inserted raw, so it must not contain quotes or
        /// backslashes.
        /// </summary>
        string Upload(string type, string note)
        {
            string input = Path.Combine(folder, type + ".json");
            File.WriteAllText(input, "{\"type\":\"" + type + "\",\"version\":\"2\",\"payload\":{\"note\":\"" + note + "\"}}");
            Assembly.Load("Util_UploadEndpoint").EntryPoint.Invoke(null, new object[] { new[] {
                "-i", input, "-u", $"https://127.0.0.1:{port}/ds.php", "-c", Path.Combine(folder, "client.pfx"), "-p", "test" } });
            return input;
        }

        /// <summary>
        /// Reads every received file; Directory.GetFiles throws if the received folder does not
        /// exist yet.
        /// </summary>
        string[] Received() => Directory.GetFiles(Path.Combine(folder, "received")).Select(File.ReadAllText).ToArray();

        static string[] Cached(string type) =>
            Directory.Exists(CacheFolder) ? Directory.GetFiles(CacheFolder, type + "-*.json") : new string[0];

        [Fact]
        public void UploadStoresEventAndDeletesInput()
        {
            StartEndpoint(0);
            // A non-ASCII note checks that the text arrives unchanged; the input file must be gone
            // after a successful upload.
            string input = Upload("upload_test", "Grüße – 5 µs");
            Assert.Contains(Received(), r => r.Contains("\"type\":\"upload_test\"") && r.Contains("Grüße – 5 µs"));
            Assert.False(File.Exists(input));
        }

        [Fact]
        public void FailedUploadIsCachedAndSentOnNextRun()
        {
            // A unique type keeps cached files from earlier runs or other tests from matching.
            string type = "retry_" + Guid.NewGuid().ToString("N");
            StartEndpoint(0);
            // Starting and then stopping fixes a port on which nothing listens, so the upload
            // fails and the event is cached while the input is still deleted.
            StopEndpoint();
            string input = Upload(type, "offline");
            Assert.False(File.Exists(input));
            Assert.Single(Cached(type));

            StartEndpoint(0);
            // This upload of another type is what sends the cached event.
            Upload("after_" + type, "online");
            Assert.Contains(Received(), r => r.Contains(type) && r.Contains("offline"));
            Assert.Empty(Cached(type));
        }

        [Fact]
        public void ServerDelayHoldsBackTheNextUpload()
        {
            string type = "delayed_" + Guid.NewGuid().ToString("N");
            // The endpoint runs with a delay of 3600, so the second upload is cached instead of
            // sent.
            StartEndpoint(3600);
            Upload("first_" + type, "sent");
            System.Threading.Thread.Sleep(1100); // a zero delay would have passed by now
            Upload(type, "held back");
            Assert.Contains(Received(), r => r.Contains("\"first_" + type + "\""));
            Assert.DoesNotContain(Received(), r => r.Contains("\"" + type + "\""));
            string cached = Assert.Single(Cached(type));
            // The held-back file is deleted here, since nothing later in this test sends it.
            File.Delete(cached);
        }
    }
}
