// Stand-in for the maker's Obremex.CommonLib.IO library (not available here): small file,
// folder and XML attribute helpers over System.IO and System.Xml. Paths are passed to System.IO
// as given.
using System;
using System.Text;
using System.Xml;
using Obremex.CommonLib.App;

namespace Obremex.CommonLib.IO
{
    public static class File
    {
        public static bool WriteFileContent(string path, string content)
        {
            return WriteFileContent(path, content, new UTF8Encoding(false), false);
        }

        // Returns false when the file cannot be written (e.g. no permission).
        public static bool WriteFileContent(string path, string content, Encoding encoding, bool append)
        {
            try
            {
                if (append)
                {
                    System.IO.File.AppendAllText(path, content, encoding);
                }
                else
                {
                    System.IO.File.WriteAllText(path, content, encoding);
                }
                return true;
            }
            catch (Exception e)
            {
                Log.OutputException(e);
                return false;
            }
        }

        public static string readEntireFileContent(string path)
        {
            return System.IO.File.ReadAllText(path, Encoding.UTF8);
        }
    }

    public static class Path
    {
        public static void createFolder(string path)
        {
            System.IO.Directory.CreateDirectory(path);
        }

        // The part after the last '\' or '/', extension included.
        public static string getFullFileName(string path)
        {
            return path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        }
    }

    public static class Xml
    {
        // The attribute as an int, or defaultValue when it is missing or not a number.
        public static int ReadIntAttributeValue(XmlNode node, string name, int defaultValue)
        {
            XmlAttribute attribute = node.Attributes[name];
            int value;
            if (attribute != null && int.TryParse(attribute.Value, out value))
            {
                return value;
            }
            return defaultValue;
        }

        public static void WriteIntAttributeValue(XmlDocument document, XmlNode node, string name, int value)
        {
            XmlAttribute attribute = document.CreateAttribute(name);
            attribute.Value = value.ToString();
            node.Attributes.Append(attribute);
        }
    }
}
