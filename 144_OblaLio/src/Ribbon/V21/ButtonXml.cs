/*
 * Reads and writes ribbon buttons as "button" elements. Read gets a button from CreateButton,
 * which reuses an item already registered under the id or makes a new one and places it with
 * InsertItem, and then applies the element's attributes. Each child node then goes to ReadControl,
 * so nested controls end up in the button's sub-items. Write emits the id, label, style, grouping
 * and size, and recurses into the sub-items through WriteControl.
 */
using System;
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V21
{
	using IComponent = System.ComponentModel.IComponent;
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

		/// <summary>
		/// Puts the button before the first ButtonItem sibling whose Name equals insertBefore
		/// exactly, with case counting; a missing attribute or no match appends it. Example: with
		/// siblings a, b, c and insertBefore="b", the index is 1 and the order becomes a, new, b,
		/// c.
		/// </summary>
		private static void InsertItem(SubItemsCollection parentSubItems, XmlNode node, ButtonItem button)
		{
			for (; ; )
			{
				int insertIndex = -1;
				string insertBefore = ReadAttribute(node, "insertBefore");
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
				return;
			}
		}

		private static ButtonItem CreateButton(SubItemsCollection parentSubItems, XmlNode node)
		{
			for (; ; )
			{
				string text = ReadAttribute(node, "id");
				// An item found by id stays where it is; it is not moved, and insertBefore is
				// ignored.
				ButtonItem buttonItem = FindRibbonItem(text) as ButtonItem;
				if (buttonItem == null)
				{
					// A missing maximumLength reads as -1, and any value of 0 or less also gives a
					// plain ButtonItem; a value such as 20 gives MaxTextLength 20.
					int maximumLength = ReadIntegerAttribute(node, "maximumLength");
					if (maximumLength > 0)
					{
						TruncatedButtonItem truncatedButtonItem = new TruncatedButtonItem();
						truncatedButtonItem.Name = text;
						buttonItem = truncatedButtonItem;
						((TruncatedButtonItem)buttonItem).MaxTextLength = maximumLength;
					}
					else
					{
						ButtonItem buttonItem2 = new ButtonItem();
						buttonItem2.Name = text;
						buttonItem = buttonItem2;
					}
					InsertItem(parentSubItems, node, buttonItem);
				}
				string sizeValue = ReadAttribute(node, "size");
				if (!string.IsNullOrEmpty(sizeValue))
				{
					if (EqualNames(sizeValue, "large"))
					{
						buttonItem.ImagePosition = eImagePosition.Top;
						// Tag can be overwritten later: a tag attribute replaces this value, and
						// ReadCommandAttributes replaces it again when commandAttributes is
						// significant.
						buttonItem.Tag = UICommandFormatAttributes.LargeImage;
					}
					else if (EqualNames(sizeValue, "small"))
					{
						buttonItem.ImagePosition = eImagePosition.Left;
					}
				}
				string tagValue = ReadAttribute(node, "tag");
				if (!string.IsNullOrEmpty(tagValue))
				{
					buttonItem.Tag = tagValue;
				}
				ReadCanCustomizeAttribute(node, buttonItem);
				ReadCommandAttributes(node, buttonItem);
				string styleValue = ReadAttribute(node, "style");
				if (!string.IsNullOrEmpty(styleValue))
				{
					// Style names compare case-insensitively with the enum member names, so the
					// lowercased style that Write emits reads back; any other value leaves the
					// style as it is.
					if (EqualNames(styleValue, eButtonStyle.Default))
					{
						buttonItem.ButtonStyle = eButtonStyle.Default;
					}
					else if (EqualNames(styleValue, eButtonStyle.ImageAndText))
					{
						buttonItem.ButtonStyle = eButtonStyle.ImageAndText;
					}
					else if (EqualNames(styleValue, eButtonStyle.TextOnlyAlways))
					{
						buttonItem.ButtonStyle = eButtonStyle.TextOnlyAlways;
					}
				}
				// A missing isGroup resets BeginGroup to false, even on a reused button, while the
				// other attributes below keep the current value when absent; -1 marks a padding
				// that was not given.
				buttonItem.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);
				buttonItem.RibbonWordWrap = ReadBooleanAttribute(node, "wordWrap", buttonItem.RibbonWordWrap);
				int imagePaddingVertical = ReadSizeAttribute(node, "imagePaddingVertical", -1);
				if (imagePaddingVertical != -1)
				{
					buttonItem.ImagePaddingVertical = imagePaddingVertical;
				}
				int imagePaddingHorizontal = ReadSizeAttribute(node, "imagePaddingHorizontal", -1);
				if (imagePaddingHorizontal != -1)
				{
					buttonItem.ImagePaddingHorizontal = imagePaddingHorizontal;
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
						writer.WriteAttributeString("style", buttonItem.ButtonStyle.ToString().ToLower());
					}
					if (buttonItem.BeginGroup)
					{
						writer.WriteAttributeString("isGroup", "true");
					}
					// Size follows the image width: under 32 gives small, exactly 32 gives large,
					// and a wider image, for example 48, writes no size.
					if (buttonItem.Image != null)
					{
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
