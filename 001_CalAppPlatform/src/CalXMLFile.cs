/*
 * Base for classes loaded from an XML file. It keeps that file's location and a map of node names
 * to text, and turns relative paths read from the file into full ones.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace CalAppPlatform
{
    public abstract class CalXMLFile
    {
        protected FileInfo xmlFileInfo;
        protected Dictionary<string, string> xmlNodes;

        /// <summary>
        /// A rooted path comes back unchanged, while a relative one such as "sub\a.xml" is joined
        /// to the folder of xmlFileInfo, which must be set first.
        /// </summary>
        protected string ResolvePathFromXML(string storedPath)
        {
            string resolvedPath = storedPath;
            if (!Path.IsPathRooted(resolvedPath))
            {
                resolvedPath = Path.Combine(this.xmlFileInfo.DirectoryName, resolvedPath);
            }
            return resolvedPath;
        }
        public Dictionary<string, string> AllXmlNodes
        {
            get
            {
                return xmlNodes;
            }
        }
    }
}
