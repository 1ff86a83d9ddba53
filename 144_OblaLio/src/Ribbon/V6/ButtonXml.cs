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
			SubItemsCollection subItems = ButtonXml.CreateButton(parentSubItems, node).SubItems;
			foreach (XmlNode xmlNode in node.ChildNodes)
			{
				ItemXml.ReadControl(subItems, xmlNode);
			}
		}
		/// <summary>
		/// Style and size values that are not recognised leave the button as it is. "large" puts
		/// the image on top, "small" on the left.
		/// </summary>
		private static ButtonItem CreateButton(SubItemsCollection parentSubItems, XmlNode node)
		{
			ButtonItem buttonItem = ItemXml.DemandComponent<ButtonItem>(parentSubItems, node);
			ItemXml.ReadCommandAttributes(node, buttonItem);
			string text = ItemXml.ReadAttribute(node, "style");
			bool flag = !string.IsNullOrEmpty(text);
			if (flag)
			{
				bool flag2 = ItemXml.EqualNames(text, eButtonStyle.Default);
				if (flag2)
				{
					buttonItem.ButtonStyle = eButtonStyle.Default;
				}
				else
				{
					bool flag3 = ItemXml.EqualNames(text, eButtonStyle.ImageAndText);
					if (flag3)
					{
						buttonItem.ButtonStyle = eButtonStyle.ImageAndText;
					}
					else
					{
						bool flag4 = ItemXml.EqualNames(text, eButtonStyle.TextOnlyAlways);
						if (flag4)
						{
							buttonItem.ButtonStyle = eButtonStyle.TextOnlyAlways;
						}
					}
				}
			}
			string text2 = ItemXml.ReadAttribute(node, "size");
			bool flag5 = !string.IsNullOrEmpty(text2);
			if (flag5)
			{
				bool flag6 = ItemXml.EqualNames(text2, "large");
				if (flag6)
				{
					buttonItem.ImagePosition = eImagePosition.Top;
				}
				else
				{
					bool flag7 = ItemXml.EqualNames(text2, "small");
					if (flag7)
					{
						buttonItem.ImagePosition = eImagePosition.Left;
					}
				}
			}
			// Falls back to the button's current value when the attribute is absent.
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
				// Default is not written. Other styles are written lowercase and read back
				// case-insensitively.
				bool flag = buttonItem.ButtonStyle != eButtonStyle.Default;
				if (flag)
				{
					writer.WriteAttributeString("style", buttonItem.ButtonStyle.ToString().ToLower());
				}
				bool flag2 = buttonItem.Image != null;
				if (flag2)
				{
					// Size comes from the image width: under 32 is small, exactly 32 is large, and
					// wider images get no size attribute.
					bool flag3 = buttonItem.Image.Width < 32;
					if (flag3)
					{
						writer.WriteAttributeString("size", "small");
					}
					else
					{
						bool flag4 = buttonItem.Image.Width == 32;
						if (flag4)
						{
							writer.WriteAttributeString("size", "large");
						}
					}
				}
				ItemXml.WriteCommandAttributes(writer, buttonItem);
				// Sub-items are written recursively, mirroring Read, which reads each child
				// element into this button's SubItems.
				foreach (BaseItem component2 in buttonItem.SubItems)
				{
					ItemXml.WriteControl(writer, component2);
				}
			}
		}
	}
}
