/*
 * Reads and writes ribbon tab groups as tabGroup XML elements. Reading looks up an existing ribbon
 * item by the id attribute. If no tab group with that id is found, it creates one with fixed
 * colors, borders and text style and adds it to the ribbon's tab groups. The label and command
 * attributes are then applied in either case. Writing emits the group's name as id, its title as
 * label, and its command attributes.
 */
using System.Xml;
using System.ComponentModel;

using DevComponents.DotNetBar;
using System.Drawing;

namespace OblaLio.Ribbon.V17
{
    using IComponent = System.ComponentModel.IComponent;
    public class RibbonTabGroupXml : ItemXml
    {
        public void Read(XmlNode node)
        {
            // The group that was found or created is discarded here; the effect of reading is that
            // the group is registered on the ribbon.
            CreateTabGroup(node);
        }

        static RibbonTabItemGroup CreateTabGroup(XmlNode node)
        {
            var name = ReadAttribute(node, "id");
            var group = FindRibbonItem(name) as RibbonTabItemGroup;
            // The as-cast also yields null when an item with this name exists but is not a tab
            // group, and in that case a new group is created under the same name.
            if (group == null)
            {
                group = new RibbonTabItemGroup();
                group.Name = name;
                group.Style.BackColor = Color.FromArgb(174, 109, 148);
                group.Style.BackColor2 = Color.FromArgb(144, 72, 123);
                group.Style.BackColorGradientAngle = 90;

                group.Style.BorderBottom = eStyleBorderType.Solid;
                group.Style.BorderBottomWidth = 1;
                group.Style.BorderColor = Color.FromArgb(154, 58, 59);
                group.Style.BorderLeft = eStyleBorderType.Solid;
                group.Style.BorderLeftWidth = 1;
                group.Style.BorderRight = eStyleBorderType.Solid;
                group.Style.BorderRightWidth = 1;
                group.Style.BorderTop = eStyleBorderType.Solid;
                group.Style.BorderTopWidth = 1;
                group.Style.CornerType = eCornerType.Square;

                group.Style.TextAlignment = eStyleTextAlignment.Center;
                group.Style.TextColor = Color.White;
                group.Style.TextLineAlignment = eStyleTextAlignment.Near;
                group.Style.TextShadowColor = Color.Black;
                group.Style.TextShadowOffset = new Point(1, 1);

                RibbonManager.Instance.RibbonControl.TabGroups.Add(group);
            }
            // Applied on every read, so reading the same id again updates the title of the
            // existing group instead of adding a duplicate.
            group.GroupTitle = ReadAttribute(node, "label");
            ReadCommandAttributes(node, group);
            return group;
        }

        /// <summary>
        /// The id, label and command attributes are written.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            // The cast throws InvalidCastException if the component is not a RibbonTabItemGroup.
            var group = (RibbonTabItemGroup)component;
            using (new XmlWriteElement(writer, "tabGroup"))
            {
                // Attributes.
                writer.WriteAttributeString("id", group.Name);
                writer.WriteAttributeString("label", group.GroupTitle);
                WriteCommandAttributes(writer, group);
            }
        }
    }
}
