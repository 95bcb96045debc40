/*
 * Loads instrument command maps from XML files into a shared static dictionary and answers lookups
 * against it. A ReadIDMap overload must run first. The named overload clears the cache and loads
 * one file under the instrument name; the parameterless one clears it and loads every XML file
 * under its relative name. The folder is IDMap under the base directory, or under bin when the
 * instrument is not stand-alone. The cache lookups return 0 on success and -1221 when the cache is
 * null or a key or command is missing, passing results through ref parameters; the classes at the
 * end define the XML shape the serializer reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Selretec.Constants;
using Selretec.Rest.DTO;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Selretec.Utilities;

namespace Selretec.Instrument.CS100P
{
    public static class IDMapParser
    {

        /// <summary>
        /// Keyed by instrument name or by file path relative to the map folder, depending on which
        /// ReadIDMap filled it; it starts as null.
        /// </summary>
        public static Dictionary<string, IDMapReadData> IDMapReadDataBaseDict { get; set; }

        public static int ReadIDMap(string instrumentName)
        {
            int returnCode = 0;
            try
            {
                //Sync單機或插件都會把IDMap一起複製到執行目錄下，這個是**目前的複製設定
                string instrumentId = instrumentName + ".xml";
                string idmapDir = String.Empty;
                if (ConfigurationHelper.IsInstrumentStandAlone())
                {
                    idmapDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IDMap", instrumentId);
                }
                else
                {
                    idmapDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin", "IDMap", instrumentId);
                }

                // A missing file returns -1221 before the cache is touched, so maps loaded earlier
                // stay available.
                if (!File.Exists(idmapDir))
                {
                    return -1221;
                }

                // Clearing happens before parsing, so this overload leaves at most one instrument
                // in the cache, and a parse failure after this point leaves the cache empty.
                if (IDMapReadDataBaseDict != null)
                {
                    IDMapReadDataBaseDict.Clear();
                }
                else
                {
                    IDMapReadDataBaseDict = new Dictionary<string, IDMapReadData>();
                }

                StreamReader streamReader = new StreamReader(idmapDir, System.Text.Encoding.UTF8);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(IDMapReadData));
                // DTDs are prohibited and no resolver is set, so the reader neither processes DTDs
                // nor fetches external entities.
                XmlReader xmlReader = XmlReader.Create(streamReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                IDMapReadData newIDMapReadDataBase = (IDMapReadData)xmlSerializer.Deserialize(xmlReader);
                streamReader.Close();
                // Add would throw on an existing key, but the clear above keeps the dictionary
                // empty at this point.
                IDMapReadDataBaseDict.Add(instrumentName, newIDMapReadDataBase);

            }
            catch
            {
                // Any exception, including one from a malformed file, yields -1220.
                return -1220;
            }
            return returnCode;
        }

        public static int ReadIDMap()
        {
            int returnCode = 0;

            try
            {
                string idmapDir = String.Empty;
                if (ConfigurationHelper.IsInstrumentStandAlone())
                {
                    idmapDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IDMap");
                }
                else
                {
                    idmapDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin", "IDMap");
                }

                // Files in subfolders are included; a missing folder throws and ends up as -1220
                // in the catch below.
                var xmlFiles = Directory.GetFiles(idmapDir, "*.xml", SearchOption.AllDirectories);

                // An empty folder returns -1220 without clearing, so the previous cache is kept.
                if (xmlFiles.Count() <= 0)
                {
                    return -1220;
                }

                if (IDMapReadDataBaseDict != null)
                {
                    IDMapReadDataBaseDict.Clear();
                }
                else
                {
                    IDMapReadDataBaseDict = new Dictionary<string, IDMapReadData>();
                }

                // One failing file aborts the loop and returns -1220, leaving the cache with only
                // the files read before it.
                for (int i = 0; i < xmlFiles.Count(); i++)
                {
                    StreamReader streamReader = new StreamReader(xmlFiles[i], System.Text.Encoding.UTF8);
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(IDMapReadData));
                    XmlReader xmlReader = XmlReader.Create(streamReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                    IDMapReadData newIDMapReadDataBase = (IDMapReadData)xmlSerializer.Deserialize(xmlReader);
                    streamReader.Close();

                    var keyName = xmlFiles[i].Replace(idmapDir + Path.DirectorySeparatorChar, "");
                    keyName = keyName.Replace(".xml", "");
                    IDMapReadDataBaseDict.Add(keyName, newIDMapReadDataBase);

                }



            }
            catch
            {
                return -1220;
            }

            return returnCode;
        }

        /// <summary>
        /// 取得IDMap指令資料
        /// </summary>
        /// <param name="idMapCommandData">IDMap指令資料</param>
        /// <returns></returns>
        public static int GetIDMapCommand(string instrumentName, ref List<Command> idMapCommandData)
        {
            // Returns -1221 when nothing is loaded, the instrument is unknown, or its command list
            // is null or empty.
            if (IDMapReadDataBaseDict == null || !IDMapReadDataBaseDict.ContainsKey(instrumentName) || IDMapReadDataBaseDict[instrumentName].Commands == null || IDMapReadDataBaseDict[instrumentName].Commands.Count <= 0)
            {
                return -1221;
            }

            int returnCode = 0;

            // The cached list itself is handed out, so any change the caller makes to it changes
            // the cache.
            idMapCommandData = IDMapReadDataBaseDict[instrumentName].Commands;

            return returnCode;
        }

        /// <summary>
        /// 將IDMap type轉換為System type名稱
        /// </summary>
        /// <param name="dataType">System type名稱</param>
        /// <param name="strDataType">IDMap type</param>
        public static int GetSystemDataType(ref string dataType, string strDataType)
        {
            int returnCode = 0;
            // dataType is cleared first, so an unknown IDMap type returns -1200 with an empty
            // string; for example uint16_km gives UInt16, while uchar8_km gives String and
            // uchar16_km gives Char.
            dataType = string.Empty;
            switch (strDataType)
            {
                case "uint32_km":
                    dataType = "UInt32";
                    break;
                case "uint8_km":
                    dataType = "Byte";
                    break;
                case "uchar16_km":
                    dataType = "Char";
                    break;
                case "float64_km":
                    dataType = "Double";
                    break;
                case "float32_km":
                    dataType = "Single";
                    break;
                case "int32_km":
                    dataType = "Int32";
                    break;
                case "uint64_km":
                    dataType = "UInt64";
                    break;
                case "uint16_km":
                    dataType = "UInt16";
                    break;
                case "uchar8_km":
                    dataType = "String";
                    break;
                case "User":
                    dataType = "User";
                    break;
                case "String":
                    dataType = "String";
                    break;
                case "int8_km":
                    dataType = "SByte";
                    break;
                default:
                    returnCode = -1200;
                    break;
            }
            return returnCode;
        }

        /// <summary>
        /// 取得命令資料筆數
        /// </summary>
        /// <param name="commandNum">命令資料筆數</param>
        /// <returns></returns>
        public static int GetCommandNum(string instrumentName, ref int commandNum)
        {
            // A null dictionary or an unknown instrumentName returns -1221.
            IDMapReadData idMapReadData;
            if (IDMapReadDataBaseDict == null || !IDMapReadDataBaseDict.TryGetValue(instrumentName, out idMapReadData))
            {
                return -1221;
            }
            // commandNum is left unchanged on failure; on success it counts every command, even
            // when there are zero.
            commandNum = idMapReadData.Commands.Count();
            return 0;
        }

        public static int GetCommandList(string instrumentName, ref List<string> commandList)
        {
            int returnCode = 0;

            IDMapReadData idMapReadData;
            if (IDMapReadDataBaseDict == null || !IDMapReadDataBaseDict.TryGetValue(instrumentName, out idMapReadData))
            {
                return -1221;
            }
            // Names are appended to the caller's list without clearing it.
            foreach (var command in idMapReadData.Commands)
            {
                commandList.Add(command.Name);
            }

            // The count covers the whole list, so -1221 means the list is still empty after
            // appending, and entries passed in by the caller count toward success.
            if (commandList.Count <= 0)
            {
                returnCode = -1221;
            }

            return returnCode;
        }

        /// <summary>
        /// 取得IDmap裡command的列表(包含內容）
        /// </summary>
        /// <param name="commandDict">command名稱與內容</param>
        /// <returns></returns>
        public static int GetCommandDict(string instrumentName, ref Dictionary<string, string> commandDict)
        {
            int returnCode = 0;

            IDMapReadData idMapReadData;
            if (IDMapReadDataBaseDict == null || !IDMapReadDataBaseDict.TryGetValue(instrumentName, out idMapReadData))
            {
                return -1221;
            }
            // Add throws ArgumentException if a command name repeats or is already in commandDict,
            // and that exception is not caught here.
            foreach (var command in idMapReadData.Commands)
            {
                commandDict.Add(command.Name, command.Info);
            }

            // As in GetCommandList, this emptiness check includes entries the caller passed in.
            if (commandDict.Count <= 0)
            {
                returnCode = -1221;
            }

            return returnCode;
        }

        /// <summary>
        /// 取得指令IdMapID列表
        /// </summary>
        /// <param name="command">IDMap指令名稱</param>
        /// <returns></returns>
        public static int GetIdData(string instrumentName, string command, ref List<IDBlock> idBlockData)
        {
            int returnCode = 0;

            IDMapReadData idMapReadData;
            if (IDMapReadDataBaseDict == null || !IDMapReadDataBaseDict.TryGetValue(instrumentName, out idMapReadData))
            {
                return -1221;
            }
            // Only the first command whose name matches exactly is used; the comparison is ordinal
            // and case-sensitive.
            var findCommandList = idMapReadData.Commands.Where(cmd => cmd.Name == command).FirstOrDefault();

            if (findCommandList == null)
            {
                return -1221;
            }

            // idBlockData receives the cached IdBlocks list itself, not a copy.
            idBlockData = findCommandList.IdBlocks;

            return returnCode;
        }

        //取得可用的IDMap檔名列表
        public static int GetIDMapFileNameList(ref List<string> iDMapFileNameList)
        {
            int returnCode = 0;

            if (IDMapReadDataBaseDict == null)
            {
                return -1221;
            }
            // Keys are instrument names or relative file names, depending on which ReadIDMap
            // overload loaded the cache, and they are appended to the caller's list.
            foreach (var row in IDMapReadDataBaseDict.Keys)
            {
                iDMapFileNameList.Add(row);
            }

            if (iDMapFileNameList.Count <= 0)
            {
                returnCode = -1221;
            }

            return returnCode;
        }


        /// <summary>
        /// 檢查是否有IDMap檔案
        /// </summary>
        /// <returns></returns>
        public static int CheckIDMapData()
        {
            int returnCode = 0;

            // Only a null cache counts as missing; an empty dictionary, for example one cleared by
            // a failed load, still returns 0.
            if (IDMapReadDataBaseDict == null)
            {
                returnCode = -1221;
                
            }

            return returnCode;
        }
    }

    #region xml序列化物件


    /// <summary>
    /// The root element Commands holds repeated Command elements directly, without a wrapper
    /// element.
    /// </summary>
    [XmlRoot(ElementName = "Commands")]
    public class IDMapReadData
    {
        [XmlElement(ElementName = "Command")]
        public List<Command> Commands { get; set; }

        /// <summary>
        /// Lists are created in the constructors, which XmlSerializer calls first, so absent
        /// elements leave empty lists rather than null.
        /// </summary>
        public IDMapReadData()
        {
            Commands = new List<Command>();
        }
    }

    //Name為屬性
    public class Command
    {
        /// <summary>
        /// Name is read from an attribute; Info and IdBlocks have no attribute, so they are read as
        /// child elements named after the properties, with IdBlocks wrapping IDBlock items.
        /// </summary>
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }

        public string Info { get; set; }

        public List<IDBlock> IdBlocks { get; set; }
        

        public Command()
        {
            IdBlocks = new List<IDBlock>();
        }
    }

    //Id為屬性
    //Info為Element
    public class IDBlock
    {
        /// <summary>
        /// Id is an int attribute; ReqParam and ResParam are wrapper elements holding Param items.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public int Id { get; set; }

        public string Info { get; set; }

        public List<Param> ReqParam { get; set; }

        public List<Param> ResParam { get; set; }


        public IDBlock()
        {
            ReqParam = new List<Param>();
            ResParam = new List<Param>();
        }
    }

    //Name為屬性
    //Info為Element
    public class Param
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Apart from Name, these members are child elements with the same lowercase names; type
        /// holds an IDMap type name such as uint8_km that GetSystemDataType can map, and min and
        /// max stay as text.
        /// </summary>
        public string type { get; set; }

        public int num { get; set; }

        public string min { get; set; }

        public string max { get; set; }

        public string Info { get; set; }

        /// <summary>
        /// UserStruct is a wrapper element whose items are string elements.
        /// </summary>
        public List<string> UserStruct { get; set; }

        public Param()
        {
            UserStruct = new List<string>();
        }

    }





    #endregion
}
