/*
 * Reads a "button" XML element into a DotNetBar ButtonItem and writes a ButtonItem back out as
 * such an element. Read first gets the button from CreateButton, which reuses a ribbon item with
 * the same id or creates one and places it via InsertItem. CreateButton then applies the size,
 * tag, style, grouping, padding and command attributes. Read then passes each child element to
 * ReadControl, so nested items land in the button's SubItems. Write emits id, label, a non-default
 * style and a size derived from the image width, then writes each sub-item through WriteControl.
 */
using System;
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V18
{
	using IComponent = System.ComponentModel.IComponent;
	public class ButtonXml : ItemXml
	{

		#region Deserialization

		/// <summary>
		/// The button must exist before the loop, because its SubItems collection is the parent
		/// that every child element is read into.
		/// </summary>
		public void Read(DevComponents.DotNetBar.SubItemsCollection parentSubItems, System.Xml.XmlNode node)
		{
			SubItemsCollection subItems = CreateButton(parentSubItems, node).SubItems;

			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadControl(subItems, childNode);
			}
		}

		/// <summary>
		/// Looks for the first ButtonItem in the parent whose Name equals insertBefore, using an
		/// ordinal, case-sensitive comparison, and inserts the new button at that index. With no
		/// match, or no attribute, the button is appended. Example: for parent [a, b, c] and
		/// insertBefore="b", index becomes 1, giving [a, new, b, c]. Items that are not ButtonItems
		/// are skipped even when their names match.
		/// </summary>
		static void InsertItem(SubItemsCollection parentSubItems, XmlNode node, ButtonItem button)
		{
			int index = -1;
			string before = ReadAttribute(node, "insertBefore");
			if (!String.IsNullOrEmpty(before))
			{
				for (int nChild = 0; nChild < parentSubItems.Count; nChild++)
				{
					var buttonTest = parentSubItems[nChild] as ButtonItem;
					if (buttonTest != null && buttonTest.Name == before)
					{
						index = nChild;
						break;
					}
				}
			}
			if (index == -1)
			{
				parentSubItems.Add(button);
			}
			else
			{
				parentSubItems.Insert(index, button);
			}
		}

		static ButtonItem CreateButton(SubItemsCollection parentSubItems, XmlNode node)
		{
			string componentId = ReadAttribute(node, "id");

			var button = FindRibbonItem(componentId) as ButtonItem;
			// A button already known to the ribbon under this id is reused as it is and not
			// inserted again. All the attributes below are still applied to it.
			if (button == null)
			{
				// ReadIntegerAttribute returns -1 when the attribute is absent, so a missing or
				// zero maximumLength gives a plain ButtonItem.
				int maximumLength = ReadIntegerAttribute(node, "maximumLength");
				if (maximumLength > 0)
				{
					TruncatedButtonItem truncatedButton = new TruncatedButtonItem();
					truncatedButton.Name = componentId;
					button = truncatedButton;
					truncatedButton.MaxTextLength = maximumLength;
				}
				else
				{
					button = new ButtonItem { Name = componentId };
				}
				InsertItem(parentSubItems, node, button);
			}
			string size = ReadAttribute(node, "size");
			if (!string.IsNullOrEmpty(size))
			{
				if (EqualNames(size, "large"))
				{
					button.ImagePosition = eImagePosition.Top;
					// The order matters here: a "tag" attribute at the next step replaces this
					// Tag, and ReadCommandAttributes replaces it again when commandAttributes is
					// present.
					button.Tag = UICommandFormatAttributes.LargeImage;
				}
				else if (EqualNames(size, "small"))
				{
					button.ImagePosition = eImagePosition.Left;
				}
			}
			string tag = ReadAttribute(node, "tag");
			if (!string.IsNullOrEmpty(tag))
			{
				button.Tag = tag;
			}
			ReadCanCustomizeAttribute(node, button);
			ReadCommandAttributes(node, button);

			string style = ReadAttribute(node, "style");
			if (!string.IsNullOrEmpty(style))
			{
				// The style is compared case-insensitively with the enum member names. Any other
				// value leaves ButtonStyle unchanged.
				if (EqualNames(style, eButtonStyle.Default))
				{
					button.ButtonStyle = eButtonStyle.Default;
				}
				else if (EqualNames(style, eButtonStyle.ImageAndText))
				{
					button.ButtonStyle = eButtonStyle.ImageAndText;
				}
				else if (EqualNames(style, eButtonStyle.TextOnlyAlways))
				{
					button.ButtonStyle = eButtonStyle.TextOnlyAlways;
				}
			}
			// isGroup defaults to false, so re-reading an existing button clears BeginGroup unless
			// the attribute is present. wordWrap and autoExpandOnClick keep their current values
			// when absent.
			button.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);
			button.RibbonWordWrap = ReadBooleanAttribute(node, "wordWrap", button.RibbonWordWrap);
			// ReadSizeAttribute returns -1 for an absent attribute, so -1 here means keep the
			// current padding.
			int padding = ReadSizeAttribute(node, "imagePaddingVertical");
			if (padding != -1)
			{
				button.ImagePaddingVertical = padding;
			}
			padding = ReadSizeAttribute(node, "imagePaddingHorizontal");
			if (padding != -1)
			{
				button.ImagePaddingHorizontal = padding;
			}
			button.AutoExpandOnClick = ReadBooleanAttribute(node, "autoExpandOnClick", button.AutoExpandOnClick);
			return button;
		}

		#endregion

		#region Serialization

		public void Write(XmlWriter writer, IComponent component)
		{
			ButtonItem button = component as ButtonItem;
			using (new XmlWriteElement(writer, "button"))
			{
				writer.WriteAttributeString("id", button.Name);
				writer.WriteAttributeString("label", button.Text);
				if (button.ButtonStyle != eButtonStyle.Default)
				{
					// Writes the lower-cased enum name, for example "imageandtext", which the
					// case-insensitive match in CreateButton reads back.
					writer.WriteAttributeString("style", button.ButtonStyle.ToString().ToLower());
				}
				if (button.Image != null)
				{
					// An image narrower than 32 pixels writes "small", exactly 32 writes "large",
					// and any wider image writes no size.
					if (button.Image.Width < 32)
					{
						writer.WriteAttributeString("size", "small");
					}
					else if (button.Image.Width == 32)
					{
						writer.WriteAttributeString("size", "large");
					}
				}
				WriteCommandAttributes(writer, button);
				foreach (BaseItem item in button.SubItems)
				{
					WriteControl(writer, item);
				}
			}
		}

		#endregion
	}
}
