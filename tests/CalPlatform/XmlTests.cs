/*
 * Round-trips a small meters model through CalXML_Writer in encrypted, compressed and plain form.
 * The headers are checked by reading raw bytes, and the content is checked by reading the files
 * back. It also deserialises display-database XML text to check how attributes map onto the
 * models.
 */
using System;
using System.IO;
using System.Text;
using CalAppPlatform;
using Xunit;

namespace Tests.CalPlatform
{
    public class XmlTests
    {
        static MetersRoot Meters()
        {
            // The key SecretMeter is a marker for checking whether the written file exposes
            // readable content.
            return new MetersRoot { Key = "Meters", Device = new[] { new MeterDeviceInfo { Key = "SecretMeter", MeterTypeID = 7 } } };
        }

        [Fact]
        public void EncryptedAndCompressedFilesReadBack()
        {
            string plain = Path.GetTempFileName(), zipped = Path.GetTempFileName();
            try
            {
                Assert.True(CalXML_Writer.WriteXMLString(plain, Meters()));
                Assert.True(CalXML_Writer.WriteCompressedXMLString(new FileInfo(zipped), Meters()));
                byte[] raw = File.ReadAllBytes(plain);
                // Ten ASCII bytes read from offset 2 must form the encrypted-file header; the
                // compressed file uses a different header.
                Assert.Equal("<CalMANv5>", Encoding.ASCII.GetString(raw, 2, 10));
                // Decoding the whole file as UTF-16 and not finding the marker shows the body is
                // not stored as plain UTF-16 text.
                Assert.DoesNotContain("SecretMeter", Encoding.Unicode.GetString(raw));
                Assert.Equal("<CalMANc5>", Encoding.ASCII.GetString(File.ReadAllBytes(zipped), 2, 10));
                // Reading the encrypted file back must restore the nested MeterTypeID of 7.
                Assert.Equal(7, CalXML_Writer.GetSerializedData<MetersRoot>(plain).Device[0].MeterTypeID);
                Assert.Contains("SecretMeter", CalXML_Writer.GetXmlString(zipped));
            }
            finally
            {
                File.Delete(plain);
                File.Delete(zipped);
            }
        }

        [Fact]
        public void UnencryptedWriteReportsSuccess()
        {
            string file = Path.GetTempFileName();
            try
            {
                // With doEncryption false the file must begin with an XML declaration; any leading
                // U+FEFF is trimmed before the check.
                Assert.True(CalXML_Writer.WriteXMLString(file, Meters(), doEncryption: false));
                Assert.StartsWith("<?xml", File.ReadAllText(file).TrimStart('\uFEFF'));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void DeviceDatabaseModelsReadTheirAttributes()
        {
            var displays = (DisplaysRoot)CalXML_Writer.XML_StringToObject(typeof(DisplaysRoot),
                "<DisplaysRoot><Device Key='Mon' Value='3'><Setup RGB='RGB' />" +
                "<Datapoints><Datapoint Key='p' Value='10001' Range='None'><PostProcessing><PPStep Name='Smooth' Enabled='true' /></PostProcessing></Datapoint></Datapoints>" +
                "<Memories><Memory Key='User 1' Value='4' /></Memories></Device></DisplaysRoot>");
            DisplayDeviceInfo display = displays.Device[0];
            DatapointSetDescription points = display.DatapointsOriginal[0];
            Assert.Equal(NominalRanges.None, points.SupportedRanges);
            // A datapoint Value of 10001 reads as a mask with bits 0 and 16, the same layout as
            // the hex masks in the level tests.
            Assert.Equal(new[] { 0, 16 }, points.DataPoint_8Bit_BitArray.GetActiveBitIndexes());
            Assert.Equal("Smooth", points.PostProcessing[0].Name);
            Assert.True(points.PostProcessing[0].Enabled);
            // The single memory entry has Value 4, which the init object is expected to expose as
            // Memory.
            Assert.Equal(4, new DisplayInitObject("Mon", 1, display).Memory);
        }

        [Fact]
        public void KeyValueNodeQuotesBothSides()
        {
            // Both key and value are wrapped in single quotes around " = ".
            Assert.Equal("'Gamma' = '2.4'", new XmlKeyValueNode("Gamma", "2.4").ToString());
        }
    }
}
