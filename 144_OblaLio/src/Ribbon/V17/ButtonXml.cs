/*
 * Builds or updates a ribbon button from a "button" XML element, and writes one back out. Read
 * gets the button from CreateButton, which reuses an item already registered under the element's
 * id or creates one and places it with InsertItem. CreateButton then applies the element's
 * attributes. Read then passes each child element to the shared ReadControl dispatcher, which
 * reads it into the button's own sub-items. Write emits the id, label, style, size and command
 * data, then recurses into the sub-items through WriteControl.
 */
using System;
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V17
{
    using IComponent = System.ComponentModel.IComponent;
    public class ButtonXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            SubItemsCollection subItems = CreateButton(parentSubItems, node).SubItems;
            foreach (XmlNode childNode in node.ChildNodes)
                ReadControl(subItems, childNode);
        }

        private static void InsertItem(SubItemsCollection parentSubItems, XmlNode node, ButtonItem button)
        {
            // -1 means no match. A missing insertBefore attribute, or a name that no ButtonItem in
            // the collection carries, both leave it at -1, so the button is appended at the end.
            int buttonItemIndex = -1;

            string buttonItemToInsertBefore = ReadAttribute(node, "insertBefore");
            if (!string.IsNullOrEmpty(buttonItemToInsertBefore))
            {
                for (var i = 0; i < parentSubItems.Count; ++i)
                {
                    // Only ButtonItems are compared, so separators, containers and other item
                    // kinds are skipped even if their Name matches. Example: with [Open,
                    // separator, Save], insertBefore="Save" gives index 2, so the new button lands
                    // between the separator and Save.
                    ButtonItem buttonItem = parentSubItems[i] as ButtonItem;
                    if (buttonItem == null) continue;
                    if (buttonItem.Name != buttonItemToInsertBefore) continue;
                    buttonItemIndex = i;
                    break;
                }
            }

            if (buttonItemIndex == -1)
            {
                parentSubItems.Add(button);
            }
            else
            {
                parentSubItems.Insert(buttonItemIndex, button);
            }
        }

        private static ButtonItem CreateButton(SubItemsCollection parentSubItems, XmlNode node)
        {
            string name = ReadAttribute(node, "id");
            // A button found this way keeps its current position and is not inserted again, but
            // every attribute step below still applies to it.
            ButtonItem button = FindRibbonItem(name) as ButtonItem;

            if (button == null)
            {
                // ReadIntegerAttribute returns -1 when the attribute is missing, so both a missing
                // value and an explicit 0 fall through to a plain ButtonItem.
                int maximumLength = ReadIntegerAttribute(node, "maximumLength");
                if (maximumLength > 0)
                {
                    button = new TruncatedButtonItem
                    {
                        Name = name,
                        MaxTextLength = maximumLength,
                    };
                }
                else
                {
                    button = new ButtonItem
                    {
                        Name = name
                    };
                }
                InsertItem(parentSubItems, node, button);
            }

            string size = ReadAttribute(node, "size");
            if (!string.IsNullOrEmpty(size))
            {
                if (EqualNames(size, "large"))
                {
                    button.ImagePosition = eImagePosition.Top;
                    button.Tag = UICommands.UICommandFormatAttributes.LargeImage;
                }
                else if (EqualNames(size, "small"))
                {
                    button.ImagePosition = eImagePosition.Left;
                }
            }

            // Tag is set in sequence. The large-size marker comes first, then a literal "tag"
            // attribute replaces it, and ReadCommandAttributes may replace it again with the
            // commandAttributes text.
            string tag = ReadAttribute(node, "tag");
            if (!string.IsNullOrEmpty(tag))
                button.Tag = tag;

            ReadCanCustomizeAttribute(node, button);
            ReadCommandAttributes(node, button);

            string style = ReadAttribute(node, "style");
            if (!string.IsNullOrEmpty(style))
            {
                if (EqualNames(style, eButtonStyle.Default))
                    button.ButtonStyle = eButtonStyle.Default;
                else if (EqualNames(style, eButtonStyle.ImageAndText))
                    button.ButtonStyle = eButtonStyle.ImageAndText;
                else if (EqualNames(style, eButtonStyle.TextOnlyAlways))
                    button.ButtonStyle = eButtonStyle.TextOnlyAlways;
            }

            // Unlike the other flags here, isGroup falls back to false rather than to the current
            // value. Re-reading a reused button without this attribute therefore clears its group
            // break.
            button.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);
            button.RibbonWordWrap = ReadBooleanAttribute(node, "wordWrap", button.RibbonWordWrap);
            // -1 is the "absent" sentinel, so an explicit -1 in the XML is ignored too and the
            // current padding stays.
            var imagePaddingVertical = ReadSizeAttribute(node, "imagePaddingVertical", -1);
            if (imagePaddingVertical != -1)
                button.ImagePaddingVertical = imagePaddingVertical;
            var imagePaddingHorizontal = ReadSizeAttribute(node, "imagePaddingHorizontal", -1);
            if (imagePaddingHorizontal != -1)
                button.ImagePaddingHorizontal = imagePaddingHorizontal;
            button.AutoExpandOnClick = ReadBooleanAttribute(node, "autoExpandOnClick", button.AutoExpandOnClick);

            return button;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            ButtonItem buttonItem = component as ButtonItem;
            using (XmlWriteElement element = new XmlWriteElement(writer, "button"))
            {
                writer.WriteAttributeString("id", buttonItem.Name);
                writer.WriteAttributeString("label", buttonItem.Text);
                // The style name is lowercased, and the case-insensitive EqualNames match in
                // CreateButton accepts it when it is read back in.
                if (buttonItem.ButtonStyle != eButtonStyle.Default)
                    writer.WriteAttributeString("style", buttonItem.ButtonStyle.ToString().ToLower());
                if (buttonItem.Image != null)
                {
                    // Size is inferred from the image width. Under 32 pixels gives "small",
                    // exactly 32 gives "large", and wider images get no size attribute.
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

                foreach (BaseItem subItem in buttonItem.SubItems)
                    WriteControl(writer, subItem);
            }
        }
    }
}
