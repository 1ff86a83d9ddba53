/*
 * Creates or updates a ribbon tab group from XML. A group found by id is reused. Otherwise a new
 * one gets a fixed gradient, border, corner and text style and is added to the ribbon control's
 * TabGroups.
 */
using System.ComponentModel;
using System.Drawing;
using System.Xml;

using DevComponents.DotNetBar;

using OblaLio.Ribbon.V19;
using OblaLio.UICommands;

using static OblaLio.Ribbon.V19.ItemXml;

namespace OblaLio.Ribbon.V20
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// Reads and writes a ribbon tab group element with its id, label and command attributes.
    /// </summary>
    public class RibbonTabGroupXml : ItemXml
    {
        public void Read(XmlNode node)
        {
            CreateTabGroup(node);
        }

        /// <summary>
        /// The styling applies only to newly created groups, so a reused group keeps whatever style
        /// it already has.
        /// </summary>
        static RibbonTabItemGroup CreateTabGroup(XmlNode node)
        {
            var id = ReadAttribute(node, "id");
            var tabGroup = FindRibbonItem(id) as RibbonTabItemGroup;
            if (tabGroup == null)
            {
                tabGroup = new RibbonTabItemGroup();
                tabGroup.Name = id;
                tabGroup.Style.BackColor = Color.FromArgb(174, 109, 148) ;
                tabGroup.Style.BackColor2 = Color.FromArgb(144, 72, 123);
                tabGroup.Style.BackColorGradientAngle = 90;
                tabGroup.Style.BorderBottom = eStyleBorderType.Solid;
                tabGroup.Style.BorderBottomWidth = 1;
                tabGroup.Style.BorderColor = Color.FromArgb(154, 58, 59);
                tabGroup.Style.BorderLeft = eStyleBorderType.Solid;
                tabGroup.Style.BorderLeftWidth = 1;
                tabGroup.Style.BorderRight = eStyleBorderType.Solid;
                tabGroup.Style.BorderRightWidth = 1;
                tabGroup.Style.BorderTop = eStyleBorderType.Solid;
                tabGroup.Style.BorderTopWidth = 1;
                tabGroup.Style.CornerType = eCornerType.Rounded;
                tabGroup.Style.TextAlignment = eStyleTextAlignment.Center;
                tabGroup.Style.TextColor = Color.White;
                tabGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
                tabGroup.Style.TextShadowColor = Color.Black;
                tabGroup.Style.TextShadowOffset = new Point(1, 1);
                RibbonManager.Instance.RibbonControl.TabGroups.Add(tabGroup);
            }
            // The title is set on every read, so a missing label clears the title of a reused
            // group to an empty string.
            tabGroup.GroupTitle = ReadAttribute(node, "label");
            ReadCommandAttributes(node, tabGroup);
            return tabGroup;
        }
        public void Write(XmlWriter writer, IComponent component)
        {
            // The direct cast throws InvalidCastException for any component that is not a
            // RibbonTabItemGroup.
            var tabGroup = (RibbonTabItemGroup)component;
            using (new XmlWriteElement(writer, "tabGroup"))
            {
                writer.WriteAttributeString("id", tabGroup.Name);
                writer.WriteAttributeString("label", tabGroup.GroupTitle);
                WriteCommandAttributes(writer, tabGroup);
            }
        }
    }
}
