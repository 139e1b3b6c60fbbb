/*
 * Carries a caption and an optional font and round-trips them through one XML element, with the
 * font stored as a child element named Font.
 */
using System.Xml;
using System.Drawing;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 标题
    /// </summary>
    public class LuckyTitle
    {
        /// <summary>
        /// 标题内容
        /// </summary>
        public string Caption{get;set;}

        /// <summary>
        /// 字体
        /// </summary>
        public LuckyFont Font { get; set; }

        /// <summary>
        /// 从XML载入
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static LuckyTitle LoadFromXml(XmlNode node, string name)
        {
            LuckyTitle title = new LuckyTitle();
            XmlNode subnode = node.SelectSingleNode(name);
            // With no element the placeholder caption is used and Font stays null.
            if (subnode == null)
            {
                title.Caption = "此处输入内容";
                return title;
            }
            XmlAttribute xa = subnode.Attributes["Caption"];
            if (xa != null)
            {
                title.Caption = xa.Value;
            }

            // Read even when the Caption attribute is missing, which leaves Caption null.
            title.Font = LuckyFont.LoadFromXml(subnode, "Font");
            
            return title;
        }

        /// <summary>
        /// 保存至XML
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node= document.CreateElement(name);
            XmlAttribute xa = document.CreateAttribute("Caption");
            xa.Value = Caption;
            node.Attributes.Append(xa);

            // A null font writes no Font child.
            if (this.Font != null)
            {
                XmlNode subnode = Font.SaveToXml(document, "Font");
                node.AppendChild(subnode);
            }

            return node;
        }
    }
}
