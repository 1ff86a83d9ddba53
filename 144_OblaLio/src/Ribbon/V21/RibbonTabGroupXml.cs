/*
 * Reads and writes ribbon tab groups (RibbonTabItemGroup). A tab group is found by id or, if
 * missing, built with a fixed style and added to the ribbon control's TabGroups. Its title and
 * command attributes are then applied on every read. Write emits a "tabGroup" element with the id,
 * label and command attributes.
 */
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
namespace OblaLio.Ribbon.V21
{
	using IComponent = System.ComponentModel.IComponent;
	public class RibbonTabGroupXml : ItemXml
	{
		public void Read(XmlNode node)
		{
			CreateTabGroup(node);
		}

		private static RibbonTabItemGroup CreateTabGroup(XmlNode node)
		{
			string controlName = ReadAttribute(node, "id");
			// Lookup by id means a repeated tabGroup element updates the existing group instead of
			// adding a second one.
			RibbonTabItemGroup ribbonTabItemGroup = FindRibbonItem(controlName) as RibbonTabItemGroup;
			if (ribbonTabItemGroup == null)
			{
				ribbonTabItemGroup = new RibbonTabItemGroup();
				ribbonTabItemGroup.Name = controlName;
				// The style below is set only on creation; reading an existing group keeps
				// whatever style it already has.
				ribbonTabItemGroup.Style.BackColor = Color.FromArgb(174, 109, 148);
				ribbonTabItemGroup.Style.BackColor2 = Color.FromArgb(144, 72, 123);
				ribbonTabItemGroup.Style.BackColorGradientAngle = 90;
				ribbonTabItemGroup.Style.BorderBottom = eStyleBorderType.Solid;
				ribbonTabItemGroup.Style.BorderBottomWidth = 1;
				ribbonTabItemGroup.Style.BorderColor = Color.FromArgb(154, 58, 59);
				ribbonTabItemGroup.Style.BorderLeft = eStyleBorderType.Solid;
				ribbonTabItemGroup.Style.BorderLeftWidth = 1;
				ribbonTabItemGroup.Style.BorderRight = eStyleBorderType.Solid;
				ribbonTabItemGroup.Style.BorderRightWidth = 1;
				ribbonTabItemGroup.Style.BorderTop = eStyleBorderType.Solid;
				ribbonTabItemGroup.Style.BorderTopWidth = 1;
				ribbonTabItemGroup.Style.CornerType = eCornerType.Rounded;
				ribbonTabItemGroup.Style.TextAlignment = eStyleTextAlignment.Center;
				ribbonTabItemGroup.Style.TextColor = Color.White;
				ribbonTabItemGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
				ribbonTabItemGroup.Style.TextShadowColor = Color.Black;
				ribbonTabItemGroup.Style.TextShadowOffset = new Point(1, 1);
				RibbonManager.Instance.RibbonControl.TabGroups.Add(ribbonTabItemGroup);
			}
			// The title is overwritten on each read, so the last definition for an id decides the
			// label.
			ribbonTabItemGroup.GroupTitle = ReadAttribute(node, "label");
			ItemXml.ReadCommandAttributes(node, ribbonTabItemGroup);
			return ribbonTabItemGroup;
		}

		public void Write(XmlWriter writer, IComponent component)
		{
			// The cast throws InvalidCastException if the component is not a RibbonTabItemGroup.
			RibbonTabItemGroup ribbonTabItemGroup = (RibbonTabItemGroup)component;
			using (new XmlWriteElement(writer, "tabGroup"))
			{
				writer.WriteAttributeString("id", ribbonTabItemGroup.Name);
				writer.WriteAttributeString("label", ribbonTabItemGroup.GroupTitle);
				WriteCommandAttributes(writer, ribbonTabItemGroup);
			}
		}
	}
}
