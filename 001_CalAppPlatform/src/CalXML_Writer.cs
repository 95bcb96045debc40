using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Collections.ObjectModel;
using System.Text;
using System.IO.Compression;

namespace CalAppPlatform
{
    /// <summary>
    /// Saves serializable objects as XML files, optionally encrypted and gzip-compressed behind a
    /// signature header, and loads them back. Machine-specific folder paths become placeholders on
    /// write and are restored on read.
    /// </summary>
    public static class CalXML_Writer
    {
        /// <summary>
        /// The file write locker.  We don't want to overlap reads and writes to the same file.
        /// </summary>
		private static Dictionary<string, object> FileWriteLocker = new Dictionary<string, object>();

        #region Signatures & Seeds

        /// <summary>
        /// Instructs encryption routine to use block encryption with the v5 Serialization seed
        /// </summary>
        const string BINARYv5 = "CalMANv5BINARY";
        
        /// <summary>
        /// CalMANv5XML - Default EncryptFile FileXml Option w/ PreLUTFile decoding to temp file
        /// </summary>
        const string SEEDv5 = "CalMANv5XML";

        /// <summary>
        /// CalMANv5_3DX - LUT encryption signature a/w DecryptToFile and IPacker methods
        /// </summary>
        const string LUTv5 = "CalMANv5_3DX";
        
		/// <summary>
        /// CalMANv5FEATURES - Instructs encryption routine to use block encryption, with the v5 Encryption seed
        /// </summary>
        const string FEATURESv5 = "CalMANv5FEATURES";

        /// <summary>
        /// Signatures are written and matched as ASCII text right after the optional FF FE byte
        /// pair, so changing one orphans files already written with it.
        /// </summary>
        const string SIGNATUREv5 = "<CalMANv5>";
        const string SIGNATUREv5c = "<CalMANc5>";
        const string SIGNATUREvLUT = "<LUT>\0\0";

        /// <summary>
        /// Instructs encryption routine to use block encryption with the v4 Serialization seed, left for legacy support
        /// </summary>
        private const string BINARYv4 = "CalMANv4BINARY";
        
		/// <summary>
        /// CalMANv4XML - Default EncryptFile FileXml Option w/ PreLUTFile decoding to temp file, left for legacy support
        /// </summary>
        private const string SEEDv4 = "CalMANv4XML";
		
		/// <summary>
        /// CalMANv4FEATURES - Instructs encryption routine to use block encryption, with the v4 Encryption seed
        /// left for legacy support
        /// </summary>
        private const string FEATURESv4 = "CalMANv4FEATURES";

        const string SIGNATUREv4 = "<CalMANv4>";


        /// <summary>
        /// CalMANv3XML - Default EncryptFile FileXml Option w/ PreLUTFile decoding to temp file, left for legacy support
        /// </summary>
        const string SEEDv3 = "CalMANv3XML";
		
		/// <summary>
        /// CalMANv3FEATURES - Instructs encryption routine to use block encryption, with the v3 Encryption seed
        /// left for legacy support
        /// </summary>
        const string FEATURESv3 = "CalMANv3FEATURES";

        const string SIGNATUREv3 = "<CalMANv3>";

        /// <summary>
        /// Order matters when detecting: the first signature found in the header wins, so the v5
        /// tags are tested before older ones.
        /// </summary>
        static ReadOnlyCollection<string> AllSignatures = new ReadOnlyCollection<string>(
            new string[] {
                SIGNATUREv5,
                SIGNATUREv5c, 
                SIGNATUREv4,
                SIGNATUREv3,
                SIGNATUREvLUT,
            }
        );

        /// <summary>
        /// Twice the longest signature length, so the header buffer covers a signature written as
        /// two bytes per character. The longest here is 10 characters, giving 20 bytes.
        /// </summary>
        static readonly int MaxSignatureBytes = AllSignatures.Max( sig => sig.Length ) * 2; // unicode

        #endregion
        
		#region Special Path Escaping

	    /// <summary>
	    /// These escaped folder paths are computed once per process and used in the StringBuilder
	    /// overloads and the line-by-line write path.
	    /// </summary>
	    static string xmlEncCommonApplicationData = SecurityElement.Escape( Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) );
	    static string xmlEncProgramFiles = SecurityElement.Escape( Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) );
        static string xmlEncMyDocuments = SecurityElement.Escape(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
		#endregion		

        /// <summary>
        /// Writes the file to XML.
        /// </summary>
        /// <param name="xmlFile">The XML file.</param>
        /// <param name="xmlSerializableObject">The XML serializable object.</param>
        /// <returns>Returns true if successful</returns>
        public static bool WriteCompressedXMLString(
            FileInfo xmlFile,
            object xmlSerializableObject
        ) {

            // The compressed form always encrypts too, because only the encrypted header can carry
            // the compressed signature that tells the reader to gunzip.
            return WriteXMLString(
                xmlFile: xmlFile,
                xmlSerializableObject: xmlSerializableObject,
                doEncryption: true,
                compress: true
            );
        }

        /// <summary>
        /// Never compresses; use WriteCompressedXMLString for the compressed form.
        /// </summary>
        public static bool WriteXMLString(string path, object xmlSerializableObject, bool doEncryption = true) {
            return WriteXMLString(new FileInfo(path), xmlSerializableObject, doEncryption: doEncryption, compress: false);
        }

        /// <summary>
        /// Writes the file to XML.
        /// </summary>
        /// <param name="xmlFile">The XML file.</param>
        /// <param name="xmlSerializableObject">The XML serializable object.</param>
        /// <returns>Returns true if successful</returns>
        public static bool WriteXMLString(
            FileInfo xmlFile,
            object xmlSerializableObject,
            bool doEncryption = true
        ) {
            return WriteXMLString(
                xmlFile: xmlFile,
                xmlSerializableObject: xmlSerializableObject,
                doEncryption: doEncryption,
                compress: false
            );
        }
        /// <summary>
        /// Serializes the raw data to raw XML.
        /// </summary>
        /// <param name="xmlFile">The XML file.</param>
        /// <param name="xmlSerializableObject">The XML serializable object.</param>
        /// <returns>true if write was successful</returns>
        private static bool WriteXMLString(
            FileInfo xmlFile,
            object xmlSerializableObject,
            bool doEncryption,
            bool compress
        ) {
            // A null object throws ArgumentException rather than ArgumentNullException, so callers
            // catching by type need the broader catch.
            if (xmlFile == null) { throw new ArgumentNullException("xmlFile"); }
            if (xmlSerializableObject == null) { throw new ArgumentException("xmlSerializableObject"); }

            bool writeResult = false;

            try {
                if (!xmlFile.Directory.Exists) {
                    xmlFile.Directory.Create();
                }
                // Compacts the large object heap before the big byte and string buffers of a large
                // save are allocated.
                System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
                GC.Collect(2, GCCollectionMode.Forced, true);
                // Three separate temp files hold the stages: raw XML, path-escaped XML and gzip
                // output. The finally block deletes all of them whichever stage fails.
                var rawXML_Path = Path.GetTempFileName();
                var processedXML_Path = Path.GetTempFileName();
                var gzippedXML_Path = Path.GetTempFileName();
                try {
                    // Serialises writers of the same target path in this process; readers take the
                    // same lock in GetXmlString.
                    lock (GetLockObj(xmlFile.FullName)) {
                        WriteRawXML(xmlSerializableObject, rawXML_Path);
                        if (doEncryption) {
                            // Paths are escaped before compressing or encrypting, because the
                            // placeholders must be inside the payload that readers decode.
                            ProcesssRawXml(rawXML_Path, processedXML_Path, xmlFile.Directory);
                            if (compress) {
                                CompressXML(processedXML_Path, gzippedXML_Path);
                                writeResult = EncryptFile(xmlFile.FullName, gzippedXML_Path, compress);
                            } else {
                                writeResult = EncryptFile(xmlFile.FullName, processedXML_Path, compress);
                            }
                        } else {
                            // Unencrypted output is the escaped text written straight to the
                            // destination, with no signature header.
                            ProcesssRawXml(rawXML_Path, xmlFile.FullName, xmlFile.Directory);
                            writeResult = true;
                        }
                    }
                } catch (Exception ex) {
                    AppLogger.WriteExceptionMessage(ex);
                    // 71 is the error code these methods report for an archiving failure.
                    DllMessages.ReportErrorAsync(xmlFile, 71 /*Archiving Failure*/);
                    return false;
                } finally {
                    if (File.Exists(rawXML_Path)) {
                        File.Delete(rawXML_Path);
                    }
                    if (File.Exists(processedXML_Path)) {
                        File.Delete(processedXML_Path);
                    }
                    if (File.Exists(gzippedXML_Path)) {
                        File.Delete(gzippedXML_Path);
                    }
                }
            } catch (Exception ex) {
                AppLogger.WriteExceptionMessage(ex);
                DllMessages.ReportErrorAsync(xmlFile, 71 /*Archiving Failure*/);
                return false;
            }
            return writeResult;
        }

        /// <summary>
        /// Serialises the object to a temp file as UTF-16 with a byte order mark; ProcesssRawXml
        /// reads it back with the same encoding.
        /// </summary>
        private static void WriteRawXML(object xmlSerializableObject, string rawXML_Path) {
            lock (GetLockObj(rawXML_Path)) {
                try {
                    if (File.Exists(rawXML_Path)) {
                        File.Delete(rawXML_Path);
                    }
                } catch (Exception ex) {
                    AppLogger.WriteExceptionMessage(ex);
                    DllMessages.ReportErrorAsync(rawXML_Path, 71 /*Archiving Failure*/);
                }
                // Guaranteed to always use Unicode encoding.
                using (StreamWriter writer = new StreamWriter(rawXML_Path, false, encoding: Encoding.Unicode)) {
						XmlSerializer x = new XmlSerializer(xmlSerializableObject.GetType());
                        x.Serialize(writer, xmlSerializableObject);
                        writer.Flush();
                }
            }
            System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
            GC.Collect(2, GCCollectionMode.Forced, true);
        }

        /// <summary>
        /// Rewrites the file line by line, replacing known folder paths with placeholders and
        /// stripping the target directory. It works per line, so a path split across lines is not
        /// replaced.
        /// </summary>
        private static void ProcesssRawXml(string rawPath, string processedPath, DirectoryInfo finalLocalDirectory) {
            using (StreamReader reader = new StreamReader(rawPath, Encoding.Unicode)) {// still encoding to Pie :)
                using (StreamWriter writer = new StreamWriter(processedPath, false, Encoding.Unicode)) {// still encoding to Pie :)
                    string line = reader.ReadLine();
				    // still going to check for path because not every use of this is encrypted, and we want to clean up the paths stored in the file
                    while (line != null) {
                        // The target folder is removed from every line. For example, with the file
                        // in C:\Data, "C:\Data\a.xml" becomes "\a.xml".
                        var newLine = AddEscapeSpecialPathInXML(line, finalLocalDirectory);
                        writer.WriteLine(newLine);
				        line = reader.ReadLine();
                    }
                    writer.Flush();
                    writer.Close();
                }
            }
            System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
            GC.Collect(2, GCCollectionMode.Forced, true);
        }

        /// <summary>
        /// Writes nothing if the input is hidden or ends in ".gz"; the encrypt step then reads the
        /// empty temp file.
        /// </summary>
        private static void CompressXML(string processedPath, string outputPath) {
            FileInfo fileToCompress = new FileInfo(processedPath);
            using (FileStream originalFileStream = fileToCompress.OpenRead()) {
                if ((File.GetAttributes(fileToCompress.FullName) & FileAttributes.Hidden) != FileAttributes.Hidden & fileToCompress.Extension != ".gz") {
                    using (FileStream compressedFileStream = new FileStream(outputPath, FileMode.Create)) {
                        using (GZipStream compressionStream = new GZipStream(compressedFileStream, CompressionMode.Compress)) {
                            originalFileStream.CopyTo(compressionStream);
                        }
                        compressedFileStream.Close();
                    }
                }
            }
            System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
            GC.Collect(2, GCCollectionMode.Forced, true);
        }

        /// <summary>
        /// Output layout: bytes FF FE, then the ASCII signature, then the encrypted payload.
        /// GetByteDataFromEncryptedFile skips exactly 2 + signature length bytes.
        /// </summary>
        public static bool EncryptFile(string destinationPath, string dataPath, bool isCompressed) {
            FileInfo data = new FileInfo(dataPath);
            byte[] payload = new byte[data.Length];

            using (var fs = data.OpenRead()) {
                // A single Read call that assumes the whole file arrives at once and fits in an
                // int-sized length.
                fs.Read(payload, 0, (int)data.Length);
            }

            try {
                // A failed delete is only logged. The FileMode.OpenOrCreate open below then
                // overwrites from the start without truncating, so a longer old file leaves
                // trailing bytes.
                if (File.Exists(destinationPath)) {
                    File.Delete(destinationPath);
                }
            } catch (Exception e) {
                AppLogger.WriteExceptionMessage(e);
            }

            try {
                using (var destinationFs = new FileStream(destinationPath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None)) {

                    // Force Unicode encoding with a FF FE BOM
                    destinationFs.WriteByte(0xFF);
                    destinationFs.WriteByte(0xFE);

                    string signature = isCompressed ? SIGNATUREv5c : SIGNATUREv5;

                    byte[] mySep = new System.Text.ASCIIEncoding().GetBytes(signature);
                    // The seed is chosen by the signature, so reading back with GetSeed on the
                    // stored signature gives the same key.
                    string seed = GetSeed(signature);

                    destinationFs.Write(mySep, 0, mySep.Length);
                    payload = Crypto.Encrypt(seed, payload);

                    destinationFs.Write(payload, 0, payload.Length);
                    destinationFs.Flush();
                    destinationFs.Close();
                }
            } catch (Exception ex) {
                AppLogger.WriteExceptionMessage(ex);
                DllMessages.ReportErrorAsync(destinationPath, 71 /*Archiving Failure*/);
                return false;
            }
            System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
            GC.Collect(2, GCCollectionMode.Forced, true);
            return true;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public static T GetSerializedData<T>(string path) {
            return (T)GetSerializedData(typeof(T), path);
        }

        /// <summary>
        /// Gets the XML File and ReSerializes the binary data back to a <see cref="T:System.Type"/>.
        /// <param name="deserializeType">The type of object to be deserialized.</param>
        /// <param name="Path">The fully qualified path to the file to deserialize.</param>
        /// </summary>
        /// <returns>An object generated from teh raw XML file.</returns>
        [System.Diagnostics.DebuggerNonUserCode]
        public static object GetSerializedData(Type deserializeType, string Path) {
            string StrXML = GetXmlString(Path);
		    try {
			    return XML_StringToObject(deserializeType, StrXML);
		    } catch (Exception e) {
                // Puts the path and at most the first 75 characters of the XML into the exception
                // text to help identify the file.
                if (StrXML != null && StrXML.Length > 75) StrXML = StrXML.Substring(0, 75);
                throw new Exception(Path + "\n" + StrXML, e);
		    }
        }
        
        /// <summary>
        /// Reads the stream as plain XML, with no decryption, decompression or placeholder
        /// restoring.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
		public static T GetSerializedData<T>(Stream stream) {
			//Do not catch exception, intentionally meant to pass along the microsoft exception
            var serializer = new XmlSerializer(typeof(T));
		    return (T)serializer.Deserialize(stream);
        }

        /// <summary>
        /// Converts a XML string to state object.
        /// </summary>
        /// <param name="deserializeType">Type of the deserialize.</param>
        /// <param name="rawXML">The raw XML.</param>
        [System.Diagnostics.DebuggerNonUserCode]
        public static object XML_StringToObject(Type deserializeType, string rawXML) {
            // Use Xml Serializer to decode the XML to an Object
            XmlSerializer x = new XmlSerializer(deserializeType);

            object result = null;

            // An empty or whitespace string returns null instead of throwing.
            if (!String.IsNullOrWhiteSpace(rawXML)) {
                using (StringReader sr = new StringReader(rawXML)) {
                    result = x.Deserialize(sr);

                }
            }
            return result;
        }

        /// <summary>
        /// Converts an XML Serializable object to the raw XML.
        /// </summary>
        /// <param name="serializeObj">The serialize obj.</param>
        public static string XML_SerializableObjectToString(object serializeObj) {
            string XmlString;
            // Goes through a temp file; OpenText reads it back assuming UTF-8, which matches
            // XmlSerializer's default stream encoding.
            FileInfo f = new FileInfo(Path.GetTempFileName());
            XmlSerializer x = new XmlSerializer(serializeObj.GetType());
            using (var output = f.OpenWrite()) {
                x.Serialize(output, serializeObj);
            }
            using (var f2 = f.OpenText()) {
                XmlString = f2.ReadToEnd();
            }
            f.Delete();
            return XmlString;
        }

        public static void XML_SerializableObjectToSream(object serializeObj, StringWriter outputWriter) {
            
            XmlSerializer x = new XmlSerializer(serializeObj.GetType());
                x.Serialize(outputWriter, serializeObj);
            }
        
        public static void XML_SerializableObjectToStream(object serializeObj, Stream outputStream) {
            XmlSerializer x = new XmlSerializer(serializeObj.GetType());
            x.Serialize(outputStream, serializeObj);
            }
        
        /// <summary>
        /// Restores placeholders to real folders, using the WrtApi folders when that API is
        /// supported.
        /// </summary>
        private static string EscapeSpecialPathFromXML(string storedPath) {
            string result = storedPath;
            if (WrtApi.Supported) {
                result = result.Replace("%ALLUSERSPROFILE%", SecurityElement.Escape(WrtApi.LocalFodler)); // WRT API path
                result = result.Replace("%PROGRAMFILES%", SecurityElement.Escape(WrtApi.AppFolder) ); // WRT API path
                result = result.Replace("%PERSONALFOLDER%", SecurityElement.Escape(Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            } else {
                result = result.Replace("%ALLUSERSPROFILE%", SecurityElement.Escape(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)) );
                result = result.Replace("%PROGRAMFILES%", SecurityElement.Escape(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)));
                result = result.Replace("%PERSONALFOLDER%", SecurityElement.Escape(Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            }
            return result;
        }

        /// <summary>
        /// Uses the cached escaped folders and never the WrtApi ones, unlike the string overload.
        /// </summary>
        private static StringBuilder EscapeSpecialPathFromXML(StringBuilder storedPath) {
            storedPath = storedPath.Replace("%ALLUSERSPROFILE%", xmlEncCommonApplicationData);
            storedPath = storedPath.Replace("%PROGRAMFILES%", xmlEncProgramFiles);
            storedPath = storedPath.Replace("%PERSONALFOLDER%", xmlEncMyDocuments);
            return storedPath;
        }


        /// <summary>
        /// Order matters: the common folders are replaced before the target directory is stripped,
        /// so a target under one of them keeps its placeholder.
        /// </summary>
        private static string AddEscapeSpecialPathInXML(string XmlDocs, DirectoryInfo path) {
            // Replace the ProgramData directory with a special
            // tag.  This is useful when we have XML data that is shared between
            // 2.0, 3.0, 4.0 and 5.0.  The only difference will be the local path
            // where the application is run from.
            if (!String.IsNullOrWhiteSpace(xmlEncCommonApplicationData)) {
                XmlDocs = XmlDocs.Replace(xmlEncCommonApplicationData, "%ALLUSERSPROFILE%");
            }

            // Use SecurityElement.Escape to get the escaped path.
            if (!String.IsNullOrWhiteSpace(xmlEncProgramFiles)) {
                XmlDocs = XmlDocs.Replace(xmlEncProgramFiles, "%PROGRAMFILES%");
            }
            if (!String.IsNullOrWhiteSpace(xmlEncMyDocuments)) {
                XmlDocs = XmlDocs.Replace(xmlEncMyDocuments, "%PERSONALFOLDER%");
            }

            // Remove the current directory from our string
            // so that the XML shows relative paths
            if (!String.IsNullOrWhiteSpace(path.FullName)) {
                XmlDocs = XmlDocs.Replace(path.FullName, "");
            }
            return XmlDocs;
        }

        private static StringBuilder AddEscapeSpecialPathInXML(StringBuilder xmlDocs, DirectoryInfo path) {
            if (WrtApi.Supported) {
                xmlDocs = xmlDocs.Replace(SecurityElement.Escape(WrtApi.LocalFodler), "%ALLUSERSPROFILE%"); // WRT API path
                xmlDocs = xmlDocs.Replace(SecurityElement.Escape(WrtApi.AppFolder), "%PROGRAMFILES%"); // WRT API path
                xmlDocs = xmlDocs.Replace(SecurityElement.Escape(Environment.GetFolderPath(Environment.SpecialFolder.Personal)), "%PERSONALFOLDER%");
            } else {
                xmlDocs = xmlDocs.Replace(SecurityElement.Escape(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)), "%ALLUSERSPROFILE%");
                xmlDocs = xmlDocs.Replace(SecurityElement.Escape(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)), "%PROGRAMFILES%");
                xmlDocs = xmlDocs.Replace(SecurityElement.Escape(Environment.GetFolderPath(Environment.SpecialFolder.Personal)), "%PERSONALFOLDER%");
            }

            // Remove the current directory from our string
            // so that the XML shows relative paths
            xmlDocs = xmlDocs.Replace(path.FullName, "");
            return xmlDocs;
        }
        /// <summary>
        /// Gets the XML string.
        /// </summary>
        /// <param name="PathToXml">The path to XML.</param>
        public static string GetXmlString(string PathToXml) {
            // Compacts the large object heap before the whole file is loaded into a StringBuilder.
            System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
            GC.Collect(2, GCCollectionMode.Forced, true);

            lock (GetLockObj(PathToXml)) {

                bool isUnicodeEncrypted;

                FileInfo XmlFile = new FileInfo(PathToXml);

                if (File.Exists(XmlFile.FullName)) {

                    try {
                         StringBuilder sb;
                         // The stream may be a decrypted or gunzipped memory stream, or the plain
                         // file.
                         using(Stream dataStream = GetRawFileStream(PathToXml, out isUnicodeEncrypted)) {
			                 sb = GetSpecialEscaped(dataStream);
                         }
		                 if (sb != null)
                            return sb.ToString();
                            else
                            return null;
                    } catch (OutOfMemoryException memEx) {
                        AppLogger.LogMessage(LoggingCategory.DotNetException, "Out of memory opening file: " + PathToXml);
                        AppLogger.WriteExceptionMessage(memEx);
                        // Rethrowing with "throw memEx" resets the stack trace to this point.
                        throw memEx;
                    }
                }
                // Reached only when the file does not exist.
                throw new FileNotFoundException("No XML Available '" + PathToXml + "'", XmlFile.FullName);
            }
        }

		
        /// <summary>
        /// Reads as UTF-8, but StreamReader detects a byte order mark, so UTF-16 payloads written
        /// with one still decode. Every line, including the last, ends with a newline.
        /// </summary>
        private static StringBuilder GetSpecialEscaped(Stream data) {
            StringBuilder sb = new StringBuilder();
                using (StreamReader reader = new StreamReader(data, Encoding.UTF8)) {
                    string line = reader.ReadLine();
                    
                    while (line != null) {
				        sb.AppendLine(line);
                        line = reader.ReadLine();
                    }

                return EscapeSpecialPathFromXML(sb);
                }
		}

        /// <summary>
        /// Checks the @file to see if it is encrypted, and then returns a stream to decrypted contents if it is.
        /// </summary>
        /// <param name="PathToXML">The @file to decrypt, if it is a decrypted file do nothing.</param>
        public static Stream GetRawFileStream(string PathToXML, out bool isUnicodeEncrypted) {
            string xmlSignature;
            FileInfo xmlFile = new FileInfo(PathToXML);
            // The signature must appear within the first MaxSignatureBytes + 2 bytes of the file
            // to be detected.
            if (CheckForEncrypted(xmlFile, signature: out xmlSignature, isEncryptedUnicode: out isUnicodeEncrypted)) {
                byte[] encryptedPayload = GetByteDataFromEncryptedFile(xmlFile, isUnicode: isUnicodeEncrypted, signature: xmlSignature);
                var payloadStream = new MemoryStream(Crypto.Decrypt(GetSeed(xmlSignature), encryptedPayload));
                // Only the compressed v5 signature is decompressed; every other signature returns
                // the decrypted bytes directly.
                return ((xmlSignature == SIGNATUREv5c) ? new GZipStream(payloadStream, CompressionMode.Decompress) : payloadStream as Stream);
		    }

            return xmlFile.OpenRead();
	    }

        /// <summary>
        /// The skip assumes one byte per signature character plus 2 for FF FE. For example,
        /// "&lt;CalMANv5&gt;" with the byte order mark skips 12 bytes.
        /// </summary>
        private static byte[] GetByteDataFromEncryptedFile(FileInfo xmlFile, bool isUnicode, string signature) {
            int skip = signature.Length;
            if (isUnicode) {
                skip += 2;
            }
            var encryptedPayload = new byte[xmlFile.Length - skip];
            using (FileStream encryptedFileStream = xmlFile.OpenRead()) {
                encryptedFileStream.Seek(skip, SeekOrigin.Begin);
                encryptedFileStream.Read(encryptedPayload, 0, encryptedPayload.Length);
            }
            return encryptedPayload;
        }

        /// <summary>
        /// Checks if the file is encrypted or not.
        /// </summary>
        /// <param name="file">The file.</param>
        private static bool CheckForEncrypted(FileInfo file, out string signature, out bool isEncryptedUnicode) {
            signature = null;
            // Only an exact leading FF FE marks the file as Unicode; anything else is read as
            // ASCII from byte 0.
            isEncryptedUnicode = true; // assume true, set to false when the file has no unicode BOM
            if (!file.Exists)
                return false;

            // Read the signature header into memory
            byte[] fileData = new byte[MaxSignatureBytes + 2];
            using (FileStream myFs = file.OpenRead()) {
                myFs.Read(fileData, 0, fileData.Length);
            }

            string fileString; // Extract everything after the Pie Characters
            if (fileData[0] == (byte)0xff && fileData[1] == (byte)0xfe) {
                byte[] fileDataShortened = new byte[fileData.Length - 2];
                Array.Copy(fileData, 2, fileDataShortened, 0, fileDataShortened.Length);
                fileString = new System.Text.ASCIIEncoding().GetString(fileDataShortened);
            }
            else {
                fileString = new System.Text.ASCIIEncoding().GetString(fileData);
                isEncryptedUnicode = false;
            }

            foreach (var sig in AllSignatures) {
                // Uses Contains rather than a prefix match, so a signature anywhere in the header
                // counts.
                if (fileString.Contains(sig)) {
                    signature = sig;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null for an unknown signature; callers only pass signatures taken from
        /// AllSignatures.
        /// </summary>
        private static string GetSeed(string signature) {
            switch (signature) {
                case SIGNATUREv5:
                case SIGNATUREv5c:
                    return SEEDv5;
                case SIGNATUREvLUT:
                    return LUTv5;
                case SIGNATUREv4:
                    return SEEDv4;
                case SIGNATUREv3:
                    return SEEDv3;
                default:
                    return null;
            }
        }

        /// <summary>
        /// One lock object per exact path string; different spellings of one file get different
        /// locks. Entries are never removed.
        /// </summary>
        private static object GetLockObj(string path) {
            // The Dictionary is read and written only under its own lock, since other threads may
            // be adding to it.
            lock (FileWriteLocker) {
                if (!FileWriteLocker.ContainsKey(path)) {
                    FileWriteLocker.Add(path, new object());
                }
                return FileWriteLocker[path];
            }
        }

        /// <summary>
        /// Writes the decrypted, decompressed payload, without restoring placeholders. Returns
        /// false on any failure and never throws.
        /// </summary>
        public static bool DecryptTo(string PathToXML, string OutputPath) {
            try {
                bool isUnicode;
                using (Stream DataStream = GetRawFileStream(PathToXML, out isUnicode)) {

                    using (FileStream fs = new FileStream(OutputPath, FileMode.Create)) {
                        DataStream.CopyTo(fs);
                        fs.Flush();
                    }
                }

                return true;
            } catch {
                return false;//to prevent this exception from bubbling up, this is only for special cases when we can't use the path because the method is not available.
            }
        }
    }
}
