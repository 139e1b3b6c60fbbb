namespace Obremex.LuckyDraw
{
    using System.Collections.Generic;
    using System.Xml;

    public class LuckyAssignRange
    {
        public LuckyAssignRange()
        {
            this.LuckyNames = new List<string>();
        }

        /// <summary>
        /// The names are copied into the clone's own list, so adding names to the clone leaves the
        /// original unchanged.
        /// </summary>
        public LuckyAssignRange Clone()
        {
            LuckyAssignRange range = new LuckyAssignRange();
            range.LuckyNames.AddRange(this.LuckyNames);
            range.IsGoalAfterRemove = this.IsGoalAfterRemove;
            range.IsOnlyRollInSelection = this.IsOnlyRollInSelection;
            range.LuckyItemName = this.LuckyItemName;
            return range;
        }

        /// <summary>
        /// Missing attributes keep their defaults: a null item name and both flags false. A flag is
        /// true only for exactly "1", so "true" reads as false. Name elements without a Value
        /// attribute are skipped.
        /// </summary>
        public static LuckyAssignRange LoadFromXml(XmlNode node)
        {
            LuckyAssignRange range = new LuckyAssignRange();
            XmlAttribute attribute = node.Attributes["LuckyItemName"];
            if (attribute != null)
            {
                range.LuckyItemName = attribute.Value;
            }
            XmlAttribute attribute2 = node.Attributes["IsOnlyRollInSelection"];
            if (attribute2 != null)
            {
                range.IsOnlyRollInSelection = attribute2.Value == "1";
            }
            XmlAttribute attribute3 = node.Attributes["IsGoalAfterRemove"];
            if (attribute3 != null)
            {
                range.IsGoalAfterRemove = attribute3.Value == "1";
            }
            foreach (XmlNode node2 in node.SelectNodes("Name"))
            {
                XmlAttribute attribute4 = node2.Attributes["Value"];
                if (attribute4 != null)
                {
                    range.LuckyNames.Add(attribute4.Value);
                }
            }
            return range;
        }

        /// <summary>
        /// Flags are written as "1" or "0" to match LoadFromXml. SchemaManager.LoadLuckyAssignRange
        /// reads only "AssignRange" elements, so name must be "AssignRange" for the output to load
        /// back.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);
            XmlAttribute node2 = document.CreateAttribute("LuckyItemName");
            node2.Value = this.LuckyItemName;
            node.Attributes.Append(node2);
            XmlAttribute attribute = document.CreateAttribute("IsOnlyRollInSelection");
            attribute.Value = this.IsOnlyRollInSelection ? "1" : "0";
            node.Attributes.Append(attribute);
            XmlAttribute attribute2 = document.CreateAttribute("IsGoalAfterRemove");
            attribute2.Value = this.IsGoalAfterRemove ? "1" : "0";
            node.Attributes.Append(attribute2);
            if (this.LuckyNames != null)
            {
                foreach (string str in this.LuckyNames)
                {
                    XmlNode newChild = document.CreateElement("Name");
                    XmlAttribute attribute3 = document.CreateAttribute("Value");
                    attribute3.Value = str;
                    newChild.Attributes.Append(attribute3);
                    node.AppendChild(newChild);
                }
            }
            return node;
        }

        public string LuckyItemName { get; set; }

        public bool IsOnlyRollInSelection { get; set; }

        public bool IsGoalAfterRemove { get; set; }

        public List<string> LuckyNames { get; set; }
    }
}
