/*
 * Reads a button element, with any nested controls, into a ButtonItem and writes one back out.
 * Read creates or reuses the item through CreateButton and then passes each child node to
 * ReadControl with the button's SubItems as parent, so nested elements become sub-items and nested
 * buttons recurse; Write mirrors this by sending each sub-item to WriteControl.
 */
#region Using directives

using DevComponents.DotNetBar;

using OblaLio.UICommands;

using System.ComponentModel;
using System.Drawing;
using System.Xml;

#endregion

namespace OblaLio.Ribbon.V9
{
    using IComponent = System.ComponentModel.IComponent;
    public class ButtonXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            ButtonItem item = CreateButton(parentSubItems, node);
            SubItemsCollection subItems = item.SubItems;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                ReadControl(subItems, childNode);
            }
        }

        static private ButtonItem CreateButton(SubItemsCollection parentSubItems, XmlNode node)
        {
            ButtonItem item = DemandComponent<ButtonItem>(parentSubItems, node);

            string size = ReadAttribute(node, "size");
            if (!string.IsNullOrEmpty(size))
            {
                // Tag can be set three times, each overwriting the last: by size large, by tag,
                // then by a non-empty commandAttributes inside ReadCommandAttributes. For example
                // size="large" tag="t" leaves Tag as "t".
                if (EqualNames(size, "large"))
                {
                    item.ImagePosition = eImagePosition.Top;
                    item.Tag = UICommandFormatAttributes.LargeImage;
                }
                else if (EqualNames(size, "small"))
                {
                    item.ImagePosition = eImagePosition.Left;
                }
            }

            string tag = ReadAttribute(node, "tag");
            if (!string.IsNullOrEmpty(tag))
            {
                item.Tag = tag;
            }

            ReadCanCustomizeAttribute(node, item);
            ReadCommandAttributes(node, item);

            string style = ReadAttribute(node, "style");
            if (!string.IsNullOrEmpty(style))
            {
                // Style values match eButtonStyle member names in any case, so the lower-case form
                // Write produces, such as "imageandtext", reads back; other values leave
                // ButtonStyle unchanged.
                if (EqualNames(style, eButtonStyle.Default))
                {
                    item.ButtonStyle = eButtonStyle.Default;
                }
                else if (EqualNames(style, eButtonStyle.ImageAndText))
                {
                    item.ButtonStyle = eButtonStyle.ImageAndText;
                }
                else if (EqualNames(style, eButtonStyle.TextOnlyAlways))
                {
                    item.ButtonStyle = eButtonStyle.TextOnlyAlways;
                }
            }
            // isGroup defaults to false, so a reused item loses BeginGroup unless the attribute
            // says true; wordWrap and autoExpandOnClick default to the current value and change
            // only when present.
            item.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);
            item.RibbonWordWrap = ReadBooleanAttribute(node, "wordWrap", item.RibbonWordWrap);

            int imagePaddingVertical = ReadSizeAttribute(node, "imagePaddingVertical");
            // ReadSizeAttribute returns -1 for a missing attribute, so only an explicit value is
            // applied, and a non-numeric one throws.
            if (imagePaddingVertical != -1)
            {
                item.ImagePaddingVertical = imagePaddingVertical;
            }

            int imagePaddingHorizontal = ReadSizeAttribute(node, "imagePaddingHorizontal");
            if (imagePaddingHorizontal != -1)
            {
                item.ImagePaddingHorizontal = imagePaddingHorizontal;
            }

            item.AutoExpandOnClick = ReadBooleanAttribute(node, "autoExpandOnClick", item.AutoExpandOnClick);

            return item;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            ButtonItem item = component as ButtonItem;

            using (XmlWriteElement el = new XmlWriteElement(writer, "button"))
            {
                writer.WriteAttributeString("id", item.Name);
                writer.WriteAttributeString("label", item.Text);

                if (item.ButtonStyle != eButtonStyle.Default)
                {
                    writer.WriteAttributeString("style", item.ButtonStyle.ToString().ToLower());
                }

                if (item.BeginGroup)
                {
                    writer.WriteAttributeString("isGroup", "true");
                }

                if (item.Image != null)
                {
                    // Size comes from the image width: under 32 pixels writes small, exactly 32
                    // writes large, and a wider image or no image writes no size.
                    if (item.Image.Width < 32)
                    {
                        writer.WriteAttributeString("size", "small");
                    }
                    else if (item.Image.Width == 32)
                    {
                        writer.WriteAttributeString("size", "large");
                    }
                }

                WriteCommandAttributes(writer, item);

                foreach (BaseItem subItem in item.SubItems)
                {
                    WriteControl(writer, subItem);
                }
            }
        }
    }
}
