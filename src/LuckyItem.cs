using System;
using System.Globalization;
using System.Xml;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 奖项
    /// </summary>
    public class LuckyItem
    {
        public LuckyItem()
        {
            Number = "";
            Name = "";
            CellCount = 1;
            Schema = "None";
            SchemaIndex = "";
            SchemaInput = "";
            Image = new LuckyImage();
            GoalMusic = new LuckyMusic() { Name = "" };
        }

        /// <summary>
        /// 奖项编码
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// 奖项名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 奖项数量
        /// </summary>
        public int LuckyCount { get; set; }

        /// <summary>
        /// 已抽数量; not part of the schema file, it comes from the cache or the results.
        /// </summary>
        public int DidCount { get; set; }

        /// <summary>
        /// 转盘上所占格数
        /// </summary>
        public int CellCount { get; set; }

        /// <summary>
        /// 中奖规则: None, TimeAfter, Index, PressAfter, Input
        /// </summary>
        public string Schema { get; set; }

        public string SchemaIndex { get; set; }

        public string SchemaInput { get; set; }

        public DateTime SchemaTime { get; set; }

        /// <summary>
        /// 奖项图片, a file under Schema\Images\Items
        /// </summary>
        public LuckyImage Image { get; set; }

        /// <summary>
        /// 中奖音乐, a file under Schema\Music\Goal
        /// </summary>
        public LuckyMusic GoalMusic { get; set; }

        /// <summary>
        /// 扇区起止角度, set by Schema.AutoLayout
        /// </summary>
        public float StartAngle { get; set; }

        public float EndAngle { get; set; }

        public static LuckyItem LoadFromXml(XmlNode node)
        {
            LuckyItem item = new LuckyItem();
            XmlAttribute xa;
            xa = node.Attributes["Number"];
            if (xa != null)
            {
                item.Number = xa.Value;
            }
            xa = node.Attributes["Name"];
            if (xa != null)
            {
                item.Name = xa.Value;
            }
            xa = node.Attributes["LuckyCount"];
            if (xa != null)
            {
                item.LuckyCount = int.Parse(xa.Value);
            }
            xa = node.Attributes["CellCount"];
            if (xa != null)
            {
                item.CellCount = int.Parse(xa.Value);
            }
            xa = node.Attributes["Schema"];
            if (xa != null)
            {
                item.Schema = xa.Value;
            }
            xa = node.Attributes["SchemaIndex"];
            if (xa != null)
            {
                item.SchemaIndex = xa.Value;
            }
            xa = node.Attributes["SchemaInput"];
            if (xa != null)
            {
                item.SchemaInput = xa.Value;
            }
            xa = node.Attributes["SchemaTime"];
            if (xa != null)
            {
                item.SchemaTime = DateTime.ParseExact(xa.Value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            item.Image = LuckyImage.LoadFromXml(node, "Image");
            item.GoalMusic = LuckyMusic.LoadFromXml(node, "GoalMusic");
            return item;
        }

        /// <summary>
        /// GoalMusic is always written, because a missing element reads back as the default track.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);
            append_attribute(document, node, "Number", Number);
            append_attribute(document, node, "Name", Name);
            append_attribute(document, node, "LuckyCount", LuckyCount.ToString());
            append_attribute(document, node, "CellCount", CellCount.ToString());
            append_attribute(document, node, "Schema", Schema);
            append_attribute(document, node, "SchemaIndex", SchemaIndex);
            append_attribute(document, node, "SchemaInput", SchemaInput);
            append_attribute(document, node, "SchemaTime", SchemaTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            node.AppendChild(Image.SaveToXml(document, "Image"));
            node.AppendChild(GoalMusic.SaveToXml(document, "GoalMusic"));
            return node;
        }

        private static void append_attribute(XmlDocument document, XmlNode node, string name, string value)
        {
            XmlAttribute xa = document.CreateAttribute(name);
            xa.Value = value;
            node.Attributes.Append(xa);
        }
    }

    /// <summary>
    /// 奖项图片
    /// </summary>
    public class LuckyImage
    {
        public LuckyImage()
        {
            Name = "";
        }

        /// <summary>
        /// 图片文件名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// A missing element or attribute gives an empty name.
        /// </summary>
        public static LuckyImage LoadFromXml(XmlNode node, string name)
        {
            LuckyImage image = new LuckyImage();
            XmlNode subnode = node.SelectSingleNode(name);
            if (subnode != null && subnode.Attributes["Name"] != null)
            {
                image.Name = subnode.Attributes["Name"].Value;
            }
            return image;
        }

        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);
            XmlAttribute xa = document.CreateAttribute("Name");
            xa.Value = Name;
            node.Attributes.Append(xa);
            return node;
        }
    }
}
