/*
 * Describes one wheel's look and motion (colors, radius, pointer, circle and dot layout) and maps
 * it to one XML element. Scalar settings travel as attributes of that element, while each
 * LuckyPosition travels as a child element named after its property, so LoadFromXml must be given
 * an element shaped like the one SaveToXml builds. Name, Remark, ExistImage, image and IsRolled
 * are neither read nor written by either method.
 */
using System.Xml;
using System.Drawing;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 转盘
    /// </summary>
    public class LuckyWheel
    {
        /// <summary>
        /// The constructor fills DotOffset, PointerOffset and PointerSize but leaves CircleOffset
        /// and DotSize null, which is why SaveToXml tests each position for null before writing it.
        /// </summary>
        public LuckyWheel()
        {
            DotOffset = new LuckyPosition();
            PointerOffset = new LuckyPosition();
            PointerSize = new LuckyPosition();
        }

        public string Name { get; set; }

        public Color BackgroundColor { get; set; }

        public Color BackgroundColor2 { get; set; }

        /// <summary>
        /// 有:Slow Normal Fast
        /// </summary>
        public string TurnSpeed { get; set; }

        /// <summary>
        /// 转盘半径
        /// </summary>
        public int DiskRadius { get; set; }

        #region 指针

        public string PointerName { get; set; }

        /// <summary>
        /// 指针偏移
        /// </summary>
        public LuckyPosition PointerOffset { get; set; }

        /// <summary>
        /// 指针伸长比例设置1f++++++原始大小
        /// </summary>
        public LuckyPosition PointerSize { get; set; }

        #endregion

        #region 圆圈

        public Color CircleColor { get; set; }
        public string CircleName { get; set; }

        #endregion

        #region 圆点

        public string DotName { get; set; }
        /// <summary>
        /// 每个圆圈圆点数
        /// </summary>
        public int DotCount { get; set; }
        /// <summary>
        /// 圆点偏移
        /// </summary>
        public LuckyPosition DotOffset { get; set; }
        /// <summary>
        /// 圆圈偏移
        /// </summary>
        public LuckyPosition CircleOffset { get; set; }
        /// <summary>
        /// 缩放大小1f原始大小
        /// </summary>
        public LuckyPosition DotSize { get; set; }

        #endregion

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 是否存在有转盘图片
        /// </summary>
        public bool ExistImage { get; set; }

        /// <summary>
        /// 当前图片
        /// </summary>
        public Image image { get; set; }
        /// <summary>
        /// 是否已转过,到达终点状态
        /// </summary>
        public bool IsRolled { get; set; }

        /// <summary>
        /// Reads settings from node's own attributes and child elements. An absent attribute keeps
        /// the default (empty color, zero or null string), while every position is replaced by a
        /// LuckyPosition, so after loading none of the five positions is null.
        /// </summary>
        public static LuckyWheel LoadFromXml(XmlNode node)
        {
            LuckyWheel lo = new LuckyWheel();
            XmlAttribute xmlA;
            // Colors are read from InnerText in HTML form, the form ColorTranslator.ToHtml writes
            // in SaveToXml; an empty color saved as an empty string reads back as Color.Empty.
            xmlA = node.Attributes["BackgroundColor"];
            if (xmlA != null)
            {
                lo.BackgroundColor = ColorTranslator.FromHtml(xmlA.InnerText);
            }
            xmlA = node.Attributes["BackgroundColor2"];
            if (xmlA != null)
            {
                lo.BackgroundColor2 = ColorTranslator.FromHtml(xmlA.InnerText);
            }

            xmlA = node.Attributes["DiskRadius"];
            if (xmlA != null)
            {
                int intValue = 170;
                int.TryParse(xmlA.Value, out intValue);
                lo.DiskRadius = intValue;
            }

            // WheelManager.Start turns Slow, Normal, Fast and VeryFast into 1, 3, 5 and 10 degrees
            // per pass and runs any other value, null included, as Slow.
            xmlA = node.Attributes["TurnSpeed"];
            if (xmlA != null)
            {
                lo.TurnSpeed = xmlA.Value;
            }

            xmlA = node.Attributes["PointerName"];
            if (xmlA != null)
            {
                lo.PointerName = xmlA.Value;
            }

            lo.PointerSize = LuckyPosition.LoadFromXml(node, "PointerSize");
            lo.PointerOffset = LuckyPosition.LoadFromXml(node, "PointerOffset");

            xmlA = node.Attributes["CircleName"];
            if (xmlA != null)
            {
                lo.CircleName = xmlA.Value;
            }

            xmlA = node.Attributes["DotName"];
            if (xmlA != null)
            {
                lo.DotName = xmlA.Value;
            }

            // DotCount comes through a shared XML helper with 0 as the fallback, while the other
            // numbers are parsed inline.
            lo.DotCount = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(node, "DotCount", 0);

            lo.DotOffset = LuckyPosition.LoadFromXml(node, "DotOffset");
            lo.CircleOffset = LuckyPosition.LoadFromXml(node, "CircleOffset");

            xmlA = node.Attributes["CircleColor"];
            if (xmlA != null)
            {
                lo.CircleColor = ColorTranslator.FromHtml(xmlA.InnerText);
            }

            lo.DotSize = LuckyPosition.LoadFromXml(node, "DotSize");

            return lo;
        }

        /// <summary>
        /// Builds a new element called name without attaching it; the caller appends it. Every
        /// scalar setting is written each time, nested positions only when set. The order of
        /// attributes and children does not matter to LoadFromXml, which looks each one up by name.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);

            XmlAttribute xmlA;
            xmlA = document.CreateAttribute("BackgroundColor");
            xmlA.Value = ColorTranslator.ToHtml(BackgroundColor);
            node.Attributes.Append(xmlA);

            xmlA = document.CreateAttribute("BackgroundColor2");
            xmlA.Value = ColorTranslator.ToHtml(BackgroundColor2);
            node.Attributes.Append(xmlA);

            xmlA = document.CreateAttribute("DiskRadius");
            xmlA.Value = DiskRadius.ToString();
            node.Attributes.Append(xmlA);

            xmlA = document.CreateAttribute("TurnSpeed");
            xmlA.Value = TurnSpeed;
            node.Attributes.Append(xmlA);

            xmlA = document.CreateAttribute("PointerName");
            xmlA.Value = PointerName;
            node.Attributes.Append(xmlA);

            if (PointerSize != null)
            {
                XmlNode xmlN = PointerSize.SaveToXml(document, "PointerSize");
                node.AppendChild(xmlN);
            }
            if (PointerOffset != null)
            {
                XmlNode xmlN = PointerOffset.SaveToXml(document, "PointerOffset");
                node.AppendChild(xmlN);
            }

            xmlA = document.CreateAttribute("CircleName");
            xmlA.Value = CircleName;
            node.Attributes.Append(xmlA);
            xmlA = document.CreateAttribute("DotName");
            xmlA.Value = DotName;
            node.Attributes.Append(xmlA);
            if (DotSize != null)
            {
                XmlNode xmlN = DotSize.SaveToXml(document, "DotSize");
                node.AppendChild(xmlN);
            }

            // Written through the same helper family that LoadFromXml reads it with, keeping the
            // attribute name DotCount on both sides.
            Obremex.CommonLib.IO.Xml.WriteIntAttributeValue(document, node, "DotCount", DotCount);

            if (DotOffset != null)
            {
                XmlNode xmlN = DotOffset.SaveToXml(document, "DotOffset");
                node.AppendChild(xmlN);
            }
            if (CircleOffset != null)
            {
                XmlNode xmlN = CircleOffset.SaveToXml(document, "CircleOffset");
                node.AppendChild(xmlN);
            }
            xmlA = document.CreateAttribute("CircleColor");
            xmlA.Value = ColorTranslator.ToHtml(CircleColor);
            node.Attributes.Append(xmlA);

            return node;
        }
    }
}
