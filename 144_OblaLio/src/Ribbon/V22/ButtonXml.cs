/*
 * Builds or updates a ribbon ButtonItem from a button XML element and writes a button back out as
 * XML. Read calls CreateButton, which reuses the item already registered under the element's id or
 * creates one and places it in the parent collection through InsertItem, then applies the
 * element's attributes. The element's children are then read recursively into the button's own
 * SubItems through ItemXml.ReadControl. Write emits a button element and recurses into sub-items
 * through ItemXml.WriteControl.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
namespace OblaLio.Ribbon.V22
{
	using IComponent = System.ComponentModel.IComponent;
	public class ButtonXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			ButtonItem button = ButtonXml.CreateButton(parentSubItems, node);
			foreach (XmlNode childNode in node.ChildNodes)
			{
				ItemXml.ReadControl(button.SubItems, childNode);
			}
		}

		private static void InsertItem(SubItemsCollection parentSubItems, XmlNode node, ButtonItem button)
		{
			// -1 means no match, and the button is then appended. Only ButtonItem siblings are
			// candidates, and names compare case-sensitively. For example, with siblings [A,
			// container, B] and insertBefore="B", the index is 2, so the new button lands between
			// the container and B.
			int insertIndex = -1;
			string insertBefore = ItemXml.ReadAttribute(node, "insertBefore");
			if (!string.IsNullOrEmpty(insertBefore))
			{
				for (int i = 0; i < parentSubItems.Count; i++)
				{
					ButtonItem buttonItem = parentSubItems[i] as ButtonItem;
					if (buttonItem != null && buttonItem.Name == insertBefore)
					{
						insertIndex = i;
						break;
					}
				}
			}
			if (insertIndex == -1)
			{
				parentSubItems.Add(button);
				return;
			}
			parentSubItems.Insert(insertIndex, button);
		}

		private static ButtonItem CreateButton(SubItemsCollection parentSubItems, XmlNode node)
		{
			string name = ItemXml.ReadAttribute(node, "id");
			// An existing item with this id is reused and stays where it is. If the id belongs to
			// an item that is not a ButtonItem, a new button is created instead.
			ButtonItem buttonItem = ItemXml.FindRibbonItem(name) as ButtonItem;
			if (buttonItem == null)
			{
				// An absent maximumLength reads as -1, so only a positive value produces a
				// TruncatedButtonItem with that text limit.
				int maximumLength = ItemXml.ReadIntegerAttribute(node, "maximumLength");
				if (maximumLength > 0)
				{
					buttonItem = new TruncatedButtonItem
					{
						Name = name,
						MaxTextLength = maximumLength
					};
				}
				else
				{
					buttonItem = new ButtonItem
					{
						Name = name
					};
				}
				ButtonXml.InsertItem(parentSubItems, node, buttonItem);
			}
			string size = ItemXml.ReadAttribute(node, "size");
			if (!string.IsNullOrEmpty(size))
			{
				if (ItemXml.EqualNames(size, "large"))
				{
					buttonItem.ImagePosition = eImagePosition.Top;
					// Order matters for Tag: a tag attribute replaces the large-image marker set
					// here, and a significant commandAttributes value in ReadCommandAttributes
					// replaces both.
					buttonItem.Tag = UICommandFormatAttributes.LargeImage;
				}
				else if (ItemXml.EqualNames(size, "small"))
				{
					buttonItem.ImagePosition = eImagePosition.Left;
				}
			}
			string tag = ItemXml.ReadAttribute(node, "tag");
			if (!string.IsNullOrEmpty(tag))
			{
				buttonItem.Tag = tag;
			}
			ItemXml.ReadCanCustomizeAttribute(node, buttonItem);
			ItemXml.ReadCommandAttributes(node, buttonItem);
			string style = ItemXml.ReadAttribute(node, "style");
			if (!string.IsNullOrEmpty(style))
			{
				if (ItemXml.EqualNames(style, eButtonStyle.Default))
				{
					buttonItem.ButtonStyle = eButtonStyle.Default;
				}
				else if (ItemXml.EqualNames(style, eButtonStyle.ImageAndText))
				{
					buttonItem.ButtonStyle = eButtonStyle.ImageAndText;
				}
				else if (ItemXml.EqualNames(style, eButtonStyle.TextOnlyAlways))
				{
					buttonItem.ButtonStyle = eButtonStyle.TextOnlyAlways;
				}
			}
			// isGroup defaults to false rather than to the current value, so re-reading an
			// existing button without the attribute clears BeginGroup. wordWrap and the
			// expand/collapse flags keep their current values instead.
			buttonItem.BeginGroup = ItemXml.ReadBooleanAttribute(node, "isGroup", false);
			buttonItem.RibbonWordWrap = ItemXml.ReadBooleanAttribute(node, "wordWrap", buttonItem.RibbonWordWrap);
			// -1 marks an absent attribute, so an explicit -1 in the XML also leaves the padding
			// unchanged.
			int paddingVertical = ItemXml.ReadSizeAttribute(node, "imagePaddingVertical", -1);
			if (paddingVertical != -1)
			{
				buttonItem.ImagePaddingVertical = paddingVertical;
			}
			int paddingHorizontal = ItemXml.ReadSizeAttribute(node, "imagePaddingHorizontal", -1);
			if (paddingHorizontal != -1)
			{
				buttonItem.ImagePaddingHorizontal = paddingHorizontal;
			}
			buttonItem.AutoExpandOnClick = ItemXml.ReadBooleanAttribute(node, "autoExpandOnClick", buttonItem.AutoExpandOnClick);
			buttonItem.AutoCollapseOnClick = ItemXml.ReadBooleanAttribute(node, "autoCollapseOnClick", buttonItem.AutoCollapseOnClick);
			return buttonItem;
		}

		public void Write(XmlWriter writer, IComponent component)
		{
			ButtonItem buttonItem = component as ButtonItem;
			using (new XmlWriteElement(writer, "button"))
			{
				writer.WriteAttributeString("id", buttonItem.Name);
				writer.WriteAttributeString("label", buttonItem.Text);
				if (buttonItem.ButtonStyle != eButtonStyle.Default)
				{
					writer.WriteAttributeString("style", buttonItem.ButtonStyle.ToString().ToLower());
				}
				if (buttonItem.BeginGroup)
				{
					writer.WriteAttributeString("isGroup", "true");
				}
				if (buttonItem.Image != null)
				{
					// Size is inferred from image width: under 32 pixels writes small, exactly 32
					// writes large, and wider images write no size.
					if (buttonItem.Image.Width < 32)
					{
						writer.WriteAttributeString("size", "small");
					}
					else if (buttonItem.Image.Width == 32)
					{
						writer.WriteAttributeString("size", "large");
					}
				}
				ItemXml.WriteCommandAttributes(writer, buttonItem);
				foreach (BaseItem subItem in buttonItem.SubItems)
				{
					ItemXml.WriteControl(writer, subItem);
				}
			}
		}
	}
}
