/*
 * Holds the file name of one music track and reads or writes it as a single XML element whose Name
 * attribute carries it.
 */
using System.Xml;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 音乐
    /// </summary>
    public class LuckyMusic
    {
        /// <summary>
        /// 音乐文件名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 从XML载入
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static LuckyMusic LoadFromXml(XmlNode node, string name)
        {
            LuckyMusic music = new LuckyMusic();
            XmlNode subnode = node.SelectSingleNode(name);
            // A missing element gives the default track name, while an element without a Name
            // attribute leaves Name null.
            if (subnode == null)
            {
                music.Name = "仙境.mp3";
                return music;
            }
            XmlAttribute xa = subnode.Attributes["Name"];
            if (xa != null)
            {
                music.Name = xa.Value;
            }
            return music;
        }

        /// <summary>
        /// 保存至XML
        /// </summary>
        /// <param name="document"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            // The element is created from the document but not attached; the caller appends it.
            XmlElement node = document.CreateElement(name);
            XmlAttribute xa = document.CreateAttribute("Name");
            xa.Value = Name;
            node.Attributes.Append(xa);
            return node;
        }
    }
}
