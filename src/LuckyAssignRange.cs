/*
 * Holds one assignment range: a prize item name, two flags and a list of names, stored as XML.
 * LoadFromXml reads the three attributes and the Value of each child Name element, and SaveToXml
 * writes the same shape under a caller-chosen element name, so its output can be read back. Clone
 * gives a copy with its own name list.
 */
namespace Obremex.LuckyDraw
{
    using System.Collections.Generic;
    using System.Xml;

    public class LuckyAssignRange
    {
        public LuckyAssignRange()
        {
            // Starting with an empty list lets Clone and LoadFromXml add names without a null
            // check.
            this.LuckyNames = new List<string>();
        }

        public LuckyAssignRange Clone()
        {
            LuckyAssignRange range = new LuckyAssignRange();
            // The clone gets a new list filled from this one, so adding or removing names on
            // either leaves the other unchanged.
            range.LuckyNames.AddRange(this.LuckyNames);
            range.IsGoalAfterRemove = this.IsGoalAfterRemove;
            range.IsOnlyRollInSelection = this.IsOnlyRollInSelection;
            range.LuckyItemName = this.LuckyItemName;
            return range;
        }

        /// <summary>
        /// A missing attribute keeps the default: null item name, false flags.
        /// </summary>
        public static LuckyAssignRange LoadFromXml(XmlNode node)
        {
            LuckyAssignRange range = new LuckyAssignRange();
            XmlAttribute itemName = node.Attributes["LuckyItemName"];
            if (itemName != null)
            {
                range.LuckyItemName = itemName.Value;
            }
            XmlAttribute onlyRollInSelection = node.Attributes["IsOnlyRollInSelection"];
            if (onlyRollInSelection != null)
            {
                // Only the exact text "1" gives true; "true", "yes" or "0" all give false,
                // matching the "1"/"0" that SaveToXml writes.
                range.IsOnlyRollInSelection = onlyRollInSelection.Value == "1";
            }
            XmlAttribute goalAfterRemove = node.Attributes["IsGoalAfterRemove"];
            if (goalAfterRemove != null)
            {
                range.IsGoalAfterRemove = goalAfterRemove.Value == "1";
            }
            // The relative path selects only direct child Name elements; one without a Value
            // attribute is skipped rather than added as null.
            foreach (XmlNode nameNode in node.SelectNodes("Name"))
            {
                XmlAttribute value = nameNode.Attributes["Value"];
                if (value != null)
                {
                    range.LuckyNames.Add(value.Value);
                }
            }
            return range;
        }

        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            // Passing "AssignRange" as the name gives the element that
            // SchemaManager.LoadLuckyAssignRange looks for under its LuckyAssign root.
            XmlNode node = document.CreateElement(name);
            XmlAttribute itemName = document.CreateAttribute("LuckyItemName");
            itemName.Value = this.LuckyItemName;
            node.Attributes.Append(itemName);
            XmlAttribute onlyRollInSelection = document.CreateAttribute("IsOnlyRollInSelection");
            onlyRollInSelection.Value = this.IsOnlyRollInSelection ? "1" : "0";
            node.Attributes.Append(onlyRollInSelection);
            XmlAttribute goalAfterRemove = document.CreateAttribute("IsGoalAfterRemove");
            goalAfterRemove.Value = this.IsGoalAfterRemove ? "1" : "0";
            node.Attributes.Append(goalAfterRemove);
            // The list has a public setter, so it may be null; then the element gets only its
            // attributes and no Name children.
            if (this.LuckyNames != null)
            {
                foreach (string luckyName in this.LuckyNames)
                {
                    XmlNode nameNode = document.CreateElement("Name");
                    XmlAttribute value = document.CreateAttribute("Value");
                    value.Value = luckyName;
                    nameNode.Attributes.Append(value);
                    node.AppendChild(nameNode);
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
