/*
 * Reads and writes ribbon button elements. Read looks a button up by id across the ribbon and
 * creates and inserts one only when none exists. It then applies the size, tag, command, style,
 * grouping and padding attributes in place, and recurses into child elements so nested controls
 * become sub items. Write emits a button element with id, label, style, size and command
 * attributes, followed by each sub item.
 */
using System;
using System.ComponentModel;
using System.Xml;

using DevComponents.DotNetBar;

using OblaLio.UICommands;

namespace OblaLio.Ribbon.V16
{
    using IComponent = System.ComponentModel.IComponent;
    public class ButtonXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            ButtonItem button = CreateButton(parentSubItems, node);

            foreach (XmlNode child in node.ChildNodes)
                ReadControl(button.SubItems, child);
        }

        /// <summary>
        /// Matches the first ButtonItem whose name equals insertBefore exactly, with case counting.
        /// Example: parent [a, b, c] with insertBefore="b" gives [a, new, b, c]. A missing
        /// attribute or an unmatched name appends at the end.
        /// </summary>
        static void InsertItem(SubItemsCollection parentSubItems, XmlNode node, ButtonItem button)
        {
            int index = -1;

            string buttonToInsertBefore = ReadAttribute(node, "insertBefore");
            if (!string.IsNullOrEmpty(buttonToInsertBefore))
            {
                for (int i = 0; i < parentSubItems.Count; i++)
                {
                    ButtonItem item = parentSubItems[i] as ButtonItem;
                    if (item != null && item.Name == buttonToInsertBefore)
                    {
                        index = i;
                        break;
                    }
                }
            }

            if(index == -1)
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
            string id = ReadAttribute(node, "id");

            // An existing button is updated in place and never re-inserted, so insertBefore and
            // maximumLength take effect only on creation.
            ButtonItem button = FindRibbonItem(id) as ButtonItem;
            if (button == null)
            {
                // An absent attribute reads as -1, so only a positive value selects the truncating
                // button.
                int maximumLength = ReadIntegerAttribute(node, "maximumLength");
                if (maximumLength > 0)
                {
                    button = new TruncatedButtonItem();
                    button.Name = id;
                    ((TruncatedButtonItem)button).MaxTextLength = maximumLength;
                }
                else
                {
                    button = new ButtonItem();
                    button.Name = id;
                }
                InsertItem(parentSubItems, node, button);
            }

            string size = ReadAttribute(node, "size");
            if (!string.IsNullOrEmpty(size))
            {
                if (EqualNames(size, "large"))
                {
                    button.ImagePosition = eImagePosition.Top;
                    // Tag is set up to three times, in this order: LargeImage, then the tag
                    // attribute, then any significant commandAttributes. Each later value replaces
                    // the earlier one.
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
                // Matches enum names ignoring case, so the lower-case name that Write emits reads
                // back. Any other text leaves ButtonStyle unchanged.
                if (EqualNames(style, eButtonStyle.Default))
                    button.ButtonStyle = eButtonStyle.Default;
                else if (EqualNames(style, eButtonStyle.ImageAndText))
                    button.ButtonStyle = eButtonStyle.ImageAndText;
                else if (EqualNames(style, eButtonStyle.TextOnlyAlways))
                    button.ButtonStyle = eButtonStyle.TextOnlyAlways;
            }

            // An absent isGroup resets BeginGroup to false on a reused button, while absent
            // wordWrap and autoExpandOnClick keep their current values.
            button.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);
            button.RibbonWordWrap = ReadBooleanAttribute(node, "wordWrap", button.RibbonWordWrap);

            // -1 marks an absent value, so an explicit "-1" is also ignored. Non-numeric text
            // throws FormatException.
            int verticalPadding = ReadSizeAttribute(node, "imagePaddingVertical");
            if (verticalPadding != -1)
                button.ImagePaddingVertical = verticalPadding;

            int horizontalPadding = ReadSizeAttribute(node, "imagePaddingHorizontal");
            if (horizontalPadding != -1)
                button.ImagePaddingHorizontal = horizontalPadding;

            button.AutoExpandOnClick = ReadBooleanAttribute(node, "autoExpandOnClick", button.AutoExpandOnClick);

            return button;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            ButtonItem button = component as ButtonItem;
            using (new XmlWriteElement(writer, "button"))
            {
                writer.WriteAttributeString("id", button.Name);
                writer.WriteAttributeString("label", button.Text);
                if (button.ButtonStyle != eButtonStyle.Default)
                    writer.WriteAttributeString("style", button.ButtonStyle.ToString().ToLower());
                if (button.Image != null)
                {
                    // Size is inferred from image width: below 32 writes small, exactly 32 writes
                    // large, and wider images write no size.
                    if (button.Image.Width < 32)
                        writer.WriteAttributeString("size", "small");
                    else if (button.Image.Width == 32)
                        writer.WriteAttributeString("size", "large");
                }
                WriteCommandAttributes(writer, button);

                foreach (BaseItem child in button.SubItems)
                    ItemXml.WriteControl(writer, child);
            }
        }
    }
}
