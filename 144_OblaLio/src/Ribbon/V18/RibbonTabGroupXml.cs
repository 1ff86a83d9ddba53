/*
 * Reads and writes ribbon tab group elements. CreateTabGroup reuses the group found by id, or
 * builds one with a fixed gradient, border and text style and adds it to the ribbon control's tab
 * groups. The title and command attributes are applied on every read, to new and reused groups
 * alike. Write emits only id, label and command attributes.
 */
using System.ComponentModel;
using System.Xml;
using System.Drawing;

using DevComponents.DotNetBar;

using OblaLio.UICommands;
using OblaLio.Ribbon.V16;

namespace OblaLio.Ribbon.V18
{
    using IComponent = System.ComponentModel.IComponent;
    public class RibbonTabGroupXml : ItemXml
    {
        public void Read(XmlNode node)
        {
            CreateTabGroup(node);
        }

        static RibbonTabItemGroup CreateTabGroup(XmlNode node)
        {
            string name = ReadAttribute(node, "id");

            // The style is set only when the group is created; a reused group keeps the style it
            // already has.
            RibbonTabItemGroup tabGroup = FindRibbonItem(name) as RibbonTabItemGroup;
            if(tabGroup == null)
            {
                tabGroup = new RibbonTabItemGroup();
                tabGroup.Name = name;

                tabGroup.Style.BackColor = Color.FromArgb(174, 109, 148);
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
            // This also runs for reused groups, so a missing label attribute sets the title to an
            // empty string.
            tabGroup.GroupTitle = ReadAttribute(node, "label");
            ReadCommandAttributes(node, tabGroup);

            return tabGroup;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            RibbonTabItemGroup tabGroup = (RibbonTabItemGroup)component;

            // The style is not written back.
            using(new XmlWriteElement(writer, "tabGroup"))
            {
                // The label written here is the value Read assigns to GroupTitle, so id and title
                // survive a round trip.
                writer.WriteAttributeString("id", tabGroup.Name);
                writer.WriteAttributeString("label", tabGroup.GroupTitle);
                WriteCommandAttributes(writer, tabGroup);
            }
        }
    }
}
