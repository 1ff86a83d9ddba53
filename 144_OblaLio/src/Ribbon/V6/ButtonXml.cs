/*
 * Maps ribbon buttons to and from XML "button" elements. Read finds or creates the ButtonItem by
 * id and applies its command, style, size and expand attributes. It then passes each child node to
 * the shared ItemXml.ReadControl dispatcher, so nested items land in the button's own SubItems.
 * Write emits the element and recurses through WriteControl for each sub-item, so both directions
 * walk the tree depth-first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Xml;

using OblaLio.UICommands;

namespace OblaLio.Ribbon.V6
{
	using IComponent = System.ComponentModel.IComponent;
	public class ButtonXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			// The button has to exist before its children are read, because their target
			// collection is its SubItems. ReadControl skips child elements whose names it does not
			// recognise.
			SubItemsCollection subItems = ButtonXml.CreateButton(parentSubItems, node).SubItems;
			foreach (XmlNode xmlNode in node.ChildNodes)
			{
				ItemXml.ReadControl(subItems, xmlNode);
			}
		}
		private static ButtonItem CreateButton(SubItemsCollection parentSubItems, XmlNode node)
		{
			ButtonItem buttonItem = ItemXml.DemandComponent<ButtonItem>(parentSubItems, node);
			ItemXml.ReadCommandAttributes(node, buttonItem);
			// Only the three style names below are recognised. Each is compared case-insensitively
			// with the enum member name, so "imageandtext" matches ImageAndText. Any other value
			// leaves the current style unchanged.
			string styleValue = ItemXml.ReadAttribute(node, "style");
			bool hasStyle = !string.IsNullOrEmpty(styleValue);
			if (hasStyle)
			{
				bool isDefault = ItemXml.EqualNames(styleValue, eButtonStyle.Default);
				if (isDefault)
				{
					buttonItem.ButtonStyle = eButtonStyle.Default;
				}
				else
				{
					bool isImageAndText = ItemXml.EqualNames(styleValue, eButtonStyle.ImageAndText);
					if (isImageAndText)
					{
						buttonItem.ButtonStyle = eButtonStyle.ImageAndText;
					}
					else
					{
						bool isTextOnlyAlways = ItemXml.EqualNames(styleValue, eButtonStyle.TextOnlyAlways);
						if (isTextOnlyAlways)
						{
							buttonItem.ButtonStyle = eButtonStyle.TextOnlyAlways;
						}
					}
				}
			}
			// "large" puts the image above the text and "small" puts it to the left. Any other
			// value keeps the current position.
			string sizeValue = ItemXml.ReadAttribute(node, "size");
			bool hasSize = !string.IsNullOrEmpty(sizeValue);
			if (hasSize)
			{
				bool isLarge = ItemXml.EqualNames(sizeValue, "large");
				if (isLarge)
				{
					buttonItem.ImagePosition = eImagePosition.Top;
				}
				else
				{
					bool isSmall = ItemXml.EqualNames(sizeValue, "small");
					if (isSmall)
					{
						buttonItem.ImagePosition = eImagePosition.Left;
					}
				}
			}
			// Because the current value is passed as the default, a missing attribute leaves
			// AutoExpandOnClick as it was.
			buttonItem.AutoExpandOnClick = ItemXml.ReadBooleanAttribute(node, "autoExpandOnClick", buttonItem.AutoExpandOnClick);
			return buttonItem;
		}
		public void Write(XmlWriter writer, IComponent component)
		{
			ButtonItem buttonItem = component as ButtonItem;
			using (new XmlWriteElement(writer, "button"))
			{
				writer.WriteAttributeString("id", buttonItem.Name);
				writer.WriteAttributeString("label", buttonItem.Text);
				// The Default style is left implicit. Other styles are written as the lowercase
				// enum name, which Read matches case-insensitively.
				bool nonDefaultStyle = buttonItem.ButtonStyle != eButtonStyle.Default;
				if (nonDefaultStyle)
				{
					writer.WriteAttributeString("style", buttonItem.ButtonStyle.ToString().ToLower());
				}
				bool hasImage = buttonItem.Image != null;
				if (hasImage)
				{
					// The size is inferred from the image width rather than from ImagePosition. A
					// width of 16 gives "small", 32 gives "large", and 48 writes no size
					// attribute.
					bool isSmallImage = buttonItem.Image.Width < 32;
					if (isSmallImage)
					{
						writer.WriteAttributeString("size", "small");
					}
					else
					{
						bool isLargeImage = buttonItem.Image.Width == 32;
						if (isLargeImage)
						{
							writer.WriteAttributeString("size", "large");
						}
					}
				}
				ItemXml.WriteCommandAttributes(writer, buttonItem);
				foreach (BaseItem component2 in buttonItem.SubItems)
				{
					ItemXml.WriteControl(writer, component2);
				}
			}
		}
	}
}
