using System;
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V21
{
	using IComponent = System.ComponentModel.IComponent;
	/// <summary>
	/// Reads and writes ribbon button elements, including their nested child controls.
	/// </summary>
	public class ButtonXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			for (; ; )
			{
				SubItemsCollection subItems = CreateButton(parentSubItems, node).SubItems;
				foreach (object obj in node.ChildNodes)
				{
					ReadControl(subItems, (XmlNode)obj);
				}
				return;
			}
		}

		private static void InsertItem(SubItemsCollection parentSubItems, XmlNode node, ButtonItem button)
		{
			for (; ; )
			{
				int num = -1;
				string text = ReadAttribute(node, "insertBefore");
				if (!string.IsNullOrEmpty(text))
				{
					// Only ButtonItem siblings are matched by name; when no match is found, the
					// button is appended at the end.
					for (int i = 0; i < parentSubItems.Count; i++)
					{
						ButtonItem buttonItem = parentSubItems[i] as ButtonItem;
						if (buttonItem != null && buttonItem.Name == text)
						{
							num = i;
							break;
						}
					}
				}
				if (num == -1)
				{
					parentSubItems.Add(button);
					return;
				}
				parentSubItems.Insert(num, button);
				return;
			}
		}

		private static ButtonItem CreateButton(SubItemsCollection parentSubItems, XmlNode node)
		{
			for (; ; )
			{
				string text = ReadAttribute(node, "id");
				ButtonItem buttonItem = FindRibbonItem(text) as ButtonItem;
				if (buttonItem == null)
				{
					// A positive maximumLength makes a TruncatedButtonItem; this type is chosen
					// only when the button is first created.
					int num = ReadIntegerAttribute(node, "maximumLength");
					if (num > 0)
					{
						TruncatedButtonItem truncatedButtonItem = new TruncatedButtonItem();
						truncatedButtonItem.Name = text;
						buttonItem = truncatedButtonItem;
						((TruncatedButtonItem)buttonItem).MaxTextLength = num;
					}
					else
					{
						ButtonItem buttonItem2 = new ButtonItem();
						buttonItem2.Name = text;
						buttonItem = buttonItem2;
					}
					InsertItem(parentSubItems, node, buttonItem);
				}
				string text2 = ReadAttribute(node, "size");
				if (!string.IsNullOrEmpty(text2))
				{
					if (EqualNames(text2, "large"))
					{
						buttonItem.ImagePosition = eImagePosition.Top;
						// The Tag set for large buttons is replaced by a tag attribute, and then
						// by commandAttributes if there are any.
						buttonItem.Tag = UICommandFormatAttributes.LargeImage;
					}
					else if (EqualNames(text2, "small"))
					{
						buttonItem.ImagePosition = eImagePosition.Left;
					}
				}
				string text3 = ReadAttribute(node, "tag");
				if (!string.IsNullOrEmpty(text3))
				{
					buttonItem.Tag = text3;
				}
				ReadCanCustomizeAttribute(node, buttonItem);
				ReadCommandAttributes(node, buttonItem);
				string text4 = ReadAttribute(node, "style");
				if (!string.IsNullOrEmpty(text4))
				{
					if (EqualNames(text4, eButtonStyle.Default))
					{
						buttonItem.ButtonStyle = eButtonStyle.Default;
					}
					else if (EqualNames(text4, eButtonStyle.ImageAndText))
					{
						buttonItem.ButtonStyle = eButtonStyle.ImageAndText;
					}
					else if (EqualNames(text4, eButtonStyle.TextOnlyAlways))
					{
						buttonItem.ButtonStyle = eButtonStyle.TextOnlyAlways;
					}
				}
				// isGroup falls back to false rather than the current value, so rereading without
				// it clears an existing group start.
				buttonItem.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);
				buttonItem.RibbonWordWrap = ReadBooleanAttribute(node, "wordWrap", buttonItem.RibbonWordWrap);
				// -1 stands for "not given", so an explicit -1 padding cannot be set from XML.
				int num2 = ReadSizeAttribute(node, "imagePaddingVertical", -1);
				if (num2 != -1)
				{
					buttonItem.ImagePaddingVertical = num2;
				}
				int num3 = ReadSizeAttribute(node, "imagePaddingHorizontal", -1);
				if (num3 != -1)
				{
					buttonItem.ImagePaddingHorizontal = num3;
				}
				buttonItem.AutoExpandOnClick = ReadBooleanAttribute(node, "autoExpandOnClick", buttonItem.AutoExpandOnClick);
				buttonItem.AutoCollapseOnClick = ReadBooleanAttribute(node, "autoCollapseOnClick", buttonItem.AutoCollapseOnClick);
				return buttonItem;
			}
		}

		public void Write(XmlWriter writer, IComponent component)
		{
			for (; ; )
			{
				ButtonItem buttonItem = component as ButtonItem;
				using (new XmlWriteElement(writer, "button"))
				{
					writer.WriteAttributeString("id", buttonItem.Name);
					writer.WriteAttributeString("label", buttonItem.Text);
					if (buttonItem.ButtonStyle != eButtonStyle.Default)
					{
						// Lower-cased style names still read back, because EqualNames ignores
						// letter case.
						writer.WriteAttributeString("style", buttonItem.ButtonStyle.ToString().ToLower());
					}
					if (buttonItem.BeginGroup)
					{
						writer.WriteAttributeString("isGroup", "true");
					}
					if (buttonItem.Image != null)
					{
						// Images wider than 32 pixels write no size, so on reading the image
						// position stays as it is.
						if (buttonItem.Image.Width < 32)
						{
							writer.WriteAttributeString("size", "small");
						}
						else if (buttonItem.Image.Width == 32)
						{
							writer.WriteAttributeString("size", "large");
						}
					}
					WriteCommandAttributes(writer, buttonItem);
					foreach (BaseItem control in buttonItem.SubItems)
					{
						WriteControl(writer, control);
					}
				}
				return;
			}
		}
	}
}
