/*
 * Holds an integer X/Y pair and converts it to and from an XML element that carries the values in
 * its X and Y attributes. LuckyWheel uses it for its offsets and sizes.
 */
using System.Linq;
using System.Xml;

namespace Obremex.LuckyDraw
{
    public class LuckyPosition
    {
        public int X { get; set; }
        public int Y { get; set; }

        /// <summary>
        /// Looks up the child element called name under node. A missing child, or a missing or
        /// non-integer attribute, leaves that coordinate at 0, so the result is never null.
        /// </summary>
        public static LuckyPosition LoadFromXml(XmlNode node,string name)
        {
            LuckyPosition lp = new LuckyPosition();
            XmlNode subnode = node.SelectSingleNode(name);
            if (subnode == null) return lp;
            XmlAttribute xmlA;
            xmlA = subnode.Attributes["X"];
            if (xmlA != null)
            {
                int i = 0;
                if (int.TryParse(xmlA.Value, out i))
                {
                    lp.X = i;
                }
            }
            xmlA = subnode.Attributes["Y"];
            if (xmlA != null)
            {
                int i = 0;
                if (int.TryParse(xmlA.Value, out i))
                {
                    lp.Y = i;
                }
            }
            return lp;
        }

        /// <summary>
        /// Only builds the element; the caller appends it, as LuckyWheel.SaveToXml does.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document,string name)
        {
            XmlNode node = document.CreateElement(name);
            XmlAttribute xmlA;

            xmlA = document.CreateAttribute("X");
            xmlA.Value = X.ToString();
            node.Attributes.Append(xmlA);

            xmlA = document.CreateAttribute("Y");
            xmlA.Value = Y.ToString();
            node.Attributes.Append(xmlA);

            return node;
        }
    }
}
