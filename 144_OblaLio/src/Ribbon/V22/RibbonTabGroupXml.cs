/*
 * Creates or updates a ribbon tab group from a tabGroup element and writes it back out.
 * CreateTabGroup looks the group up by id through RibbonManager, and only a group it has to create
 * gets the fixed style and is added to the ribbon control's TabGroups.
 */
using System.Drawing;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V22
{
	/// <summary>
	/// Reads a tabGroup element into a ribbon tab group and writes its id, label and command
	/// attributes back out.
	/// </summary>
	public class RibbonTabGroupXml : ItemXml
	{
		public void Read(XmlNode node)
		{
			CreateTabGroup(node);
		}

		private static RibbonTabItemGroup CreateTabGroup(XmlNode node)
		{
			for (; ; )
			{
				string text = ReadAttribute(node, "id");
				RibbonTabItemGroup ribbonTabItemGroup = FindRibbonItem(text) as RibbonTabItemGroup;
				// A group found by id keeps its current style and is not added to TabGroups again.
				if (ribbonTabItemGroup == null)
				{
					ribbonTabItemGroup = new RibbonTabItemGroup();
					ribbonTabItemGroup.Name = text;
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
					ribbonTabItemGroup.Style.CornerType = eCornerType.Square;
					ribbonTabItemGroup.Style.TextAlignment = eStyleTextAlignment.Center;
					ribbonTabItemGroup.Style.TextColor = Color.White;
					ribbonTabItemGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
					ribbonTabItemGroup.Style.TextShadowColor = Color.Black;
					ribbonTabItemGroup.Style.TextShadowOffset = new Point(1, 1);
					RibbonManager.Instance.RibbonControl.TabGroups.Add(ribbonTabItemGroup);
				}
				// GroupTitle is set on every read, so a missing label clears an existing title to
				// an empty string.
				ribbonTabItemGroup.GroupTitle = ReadAttribute(node, "label");
				// When no command is bound, ReadCommandAttributes also sets Text from the same
				// label attribute, and Text is separate from GroupTitle.
				ReadCommandAttributes(node, ribbonTabItemGroup);
				return ribbonTabItemGroup;
			}
		}

		public void Write(XmlWriter writer, System.ComponentModel.IComponent component)
		{
			// This is a direct cast, so any other component type throws InvalidCastException.
			RibbonTabItemGroup ribbonTabItemGroup = (RibbonTabItemGroup)component;
			using (new XmlWriteElement(writer, "tabGroup"))
			{
				// The id, label and command attributes are written, so a round trip keeps them.
				writer.WriteAttributeString("id", ribbonTabItemGroup.Name);
				writer.WriteAttributeString("label", ribbonTabItemGroup.GroupTitle);
				WriteCommandAttributes(writer, ribbonTabItemGroup);
			}
		}
	}
}
