/*
 * Reads a tabGroup XML element into a RibbonTabItemGroup on the ribbon and writes one back. The
 * group is looked up by id with FindRibbonItem. Only when none is found is a new group created,
 * given a fixed style and added to the ribbon control's TabGroups. The title and command
 * attributes are applied on every read, so a later element with the same id updates the existing
 * group.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V14;
using OblaLio.UICommands;
using System.Drawing;

namespace OblaLio.Ribbon.V10
{
	using IComponent = System.ComponentModel.IComponent;
	#region RibbonTabGroup
	/// <summary>
	/// Defines group of Ribbon Tabs. These are colored tabs with centered title reside
	/// in specific caption area.
	/// </summary>
	public class RibbonTabGroupXml: ItemXml
	{
		#region IXmlReader Members
		public void Read(XmlNode node)
		{
			CreateTabGroup(node);
		}


		private static RibbonTabItemGroup CreateTabGroup(XmlNode node)
		{
			string id = ReadAttribute(node, "id");

			// Create item if not exist
			RibbonTabItemGroup tabGroup = FindRibbonItem(id) as RibbonTabItemGroup;
			// If an item with this id exists but is not a RibbonTabItemGroup, the as cast yields
			// null and a new group is created.
			if (tabGroup == null)
			{
				tabGroup = new RibbonTabItemGroup();
				tabGroup.Name = id;

				// This style is applied only to newly created groups, so re-reading a node never
				// resets a style that was changed elsewhere.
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
				tabGroup.Style.CornerType = eCornerType.Square;
				tabGroup.Style.TextAlignment = eStyleTextAlignment.Center;
				tabGroup.Style.TextColor = Color.White;
				tabGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
				tabGroup.Style.TextShadowColor = Color.Black;
				tabGroup.Style.TextShadowOffset = new Point(1, 1);

				RibbonManager.Instance.RibbonControl.TabGroups.Add(tabGroup);
			}

			// GroupTitle is assigned from the label attribute on every read, even when the
			// attribute is absent.
			tabGroup.GroupTitle = ReadAttribute(node, "label");
			ReadCommandAttributes(node, tabGroup);
			return tabGroup;
		}
		#endregion

		#region IXmlWriter Members

		public void Write(XmlWriter writer, IComponent component)
		{
			RibbonTabItemGroup tabGroup = (RibbonTabItemGroup)component;
			using (new XmlWriteElement(writer, "tabGroup"))
			{
				writer.WriteAttributeString("id", tabGroup.Name);
				writer.WriteAttributeString("label", tabGroup.GroupTitle);
				WriteCommandAttributes(writer, tabGroup);
			}
		}

		#endregion
	}
	#endregion
}
