using System;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 字体
    /// </summary>
    public class LuckyFont
    {
        public LuckyFont()
        {
            Name = "宋体";
            Size = 12f;
            Style = FontStyle.Regular;
            Color = Color.Black;
        }

        /// <summary>
        /// 字体名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 字号(磅)
        /// </summary>
        public float Size { get; set; }

        public FontStyle Style { get; set; }

        public Color Color { get; set; }

        /// <summary>
        /// A new Font each call; the caller disposes it.
        /// </summary>
        public Font ToFont()
        {
            return new Font(Name, Size, Style);
        }

        /// <summary>
        /// Returns null when the element is missing. Missing attributes keep the defaults.
        /// </summary>
        public static LuckyFont LoadFromXml(XmlNode node, string name)
        {
            XmlNode subnode = node.SelectSingleNode(name);
            if (subnode == null)
            {
                return null;
            }
            LuckyFont font = new LuckyFont();
            XmlAttribute xa;
            xa = subnode.Attributes["Name"];
            if (xa != null)
            {
                font.Name = xa.Value;
            }
            xa = subnode.Attributes["Size"];
            if (xa != null)
            {
                font.Size = float.Parse(xa.Value, CultureInfo.InvariantCulture);
            }
            xa = subnode.Attributes["Style"];
            if (xa != null)
            {
                font.Style = (FontStyle)Enum.Parse(typeof(FontStyle), xa.Value, true);
            }
            xa = subnode.Attributes["Color"];
            if (xa != null)
            {
                font.Color = ColorTranslator.FromHtml(xa.Value);
            }
            return font;
        }

        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);
            XmlAttribute xa;
            xa = document.CreateAttribute("Name");
            xa.Value = Name;
            node.Attributes.Append(xa);
            xa = document.CreateAttribute("Size");
            xa.Value = Size.ToString(CultureInfo.InvariantCulture);
            node.Attributes.Append(xa);
            xa = document.CreateAttribute("Style");
            xa.Value = Style.ToString();
            node.Attributes.Append(xa);
            xa = document.CreateAttribute("Color");
            xa.Value = ColorTranslator.ToHtml(Color);
            node.Attributes.Append(xa);
            return node;
        }
    }
}
