/*
 * Reads a button element into a ButtonItem, reusing a ribbon item with the same id or creating and
 * placing a new one. It then applies size, tag, customisation, command, style, grouping, padding
 * and expand/collapse attributes, and reads child elements as nested controls. A maximumLength
 * above zero creates a TruncatedButtonItem with that text limit. Write emits the same element
 * back, with its sub-items written recursively.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;

using OblaLio.UICommands;

using static OblaLio.Ribbon.V19.ItemXml;

namespace OblaLio.Ribbon.V19
{
    using IComponent = System.ComponentModel.IComponent;
    public class ButtonXml : ItemXml
    {
        /// <summary>
        /// Children are read into the button's own SubItems after the button is configured, so
        /// nested controls belong to the button.
        /// </summary>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            var button = CreateButton(parentSubItems, node);
            var subItems = button.SubItems;
            foreach (var entryNode in node.ChildNodes)
                ReadControl(subItems, (XmlNode)entryNode);
        }

        /// <summary>
        /// Only ButtonItem siblings are matched, by exact case-sensitive name, and the first match
        /// wins. For example, insertBefore="paste" with siblings [cut, paste] inserts at index 1. A
        /// missing or unmatched anchor appends at the end.
        /// </summary>
        static void InsertItem(SubItemsCollection parentSubItems, XmlNode node, ButtonItem button)
        {
            var index = -1;
            var anchor = ReadAttribute(node, "insertBefore");
            if (!string.IsNullOrEmpty(anchor))
            {
                for (var i = 0; i < parentSubItems.Count; i++)
                {
                    if (parentSubItems[i] is ButtonItem parentItem && parentItem.Name == anchor)
                    {
                        index = i;
                        break;
                    }
                }
            }
            if (index == -1)
                parentSubItems.Add(button);
            else
                parentSubItems.Insert(index, button);
        }
        static ButtonItem CreateButton(SubItemsCollection parentSubItems, XmlNode node)
        {
            var name = ReadAttribute(node, "id");
            // A found button keeps its place; maximumLength and insertBefore apply only to newly
            // created buttons.
            var button = FindRibbonItem(name) as ButtonItem;
            if (button == null)
            {
                var maximumLength = ReadIntegerAttribute(node, "maximumLength");
                if (maximumLength > 0)
                {
                    var item = new TruncatedButtonItem();
                    item.Name = name;
                    button = item;
                    ((TruncatedButtonItem)button).MaxTextLength = maximumLength;
                }
                else
                {
                    button = new ButtonItem();
                    button.Name = name;
                }
                InsertItem(parentSubItems, node, button);
            }
            // Tag may be set three times in order: LargeImage from size="large", then the tag
            // attribute, then ReadCommandAttributes when commandAttributes or a default is
            // significant. The last one set wins.
            var size = ReadAttribute(node, "size");
            if (!string.IsNullOrEmpty(size))
            {
                if (EqualNames(size, "large"))
                {
                    button.ImagePosition = eImagePosition.Top;
                    button.Tag = UICommandFormatAttributes.LargeImage;
                }
                else if (EqualNames(size, "small"))
                    button.ImagePosition = eImagePosition.Left;
            }
            var tag = ReadAttribute(node, "tag");
            if (!string.IsNullOrEmpty(tag))
                button.Tag = tag;
            ReadCanCustomizeAttribute(node, button);
            ReadCommandAttributes(node, button);
            var style = ReadAttribute(node, "style");
            if (!string.IsNullOrEmpty(style))
            {
                if (EqualNames(style, eButtonStyle.Default))
                    button.ButtonStyle = eButtonStyle.Default;
                else if (EqualNames(style, eButtonStyle.ImageAndText))
                    button.ButtonStyle = eButtonStyle.ImageAndText;
                else if (EqualNames(style, eButtonStyle.TextOnlyAlways))
                    button.ButtonStyle = eButtonStyle.TextOnlyAlways;
            }
            // A missing isGroup resets BeginGroup to false even on a reused button, whereas
            // wordWrap and the expand/collapse flags keep their current values when absent.
            button.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);
            button.RibbonWordWrap = ReadBooleanAttribute(node, "wordWrap", button.RibbonWordWrap);
            // -1 marks an absent attribute, so an explicit value of -1 in the XML is also ignored.
            var imagePaddingVertical = ReadSizeAttribute(node, "imagePaddingVertical");
            if (imagePaddingVertical != -1)
                button.ImagePaddingVertical = imagePaddingVertical;
            var imagePaddingHorizontal = ReadSizeAttribute(node, "imagePaddingHorizontal");
            if (imagePaddingHorizontal != -1)
                button.ImagePaddingHorizontal = imagePaddingHorizontal;
            button.AutoExpandOnClick = ReadBooleanAttribute(node, "autoExpandOnClick", button.AutoExpandOnClick);
            button.AutoCollapseOnClick = ReadBooleanAttribute(node, "autoCollapseOnClick", button.AutoCollapseOnClick);
            return button;
        }

        /// <summary>
        /// The component must be a ButtonItem. The "as" cast gives null for other types, and the
        /// first property access then throws.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            var button = component as ButtonItem;
            using (new XmlWriteElement(writer, "button"))
            {
                writer.WriteAttributeString("id", button.Name);
                writer.WriteAttributeString("label", button.Text);
                if (button.ButtonStyle != eButtonStyle.Default)
                    writer.WriteAttributeString("style", button.ButtonStyle.ToString().ToLower());
                if (button.BeginGroup)
                    writer.WriteAttributeString("isGroup", "true");
                if (button.Image != null)
                {
                    // The size comes from the image width: under 32 writes small, exactly 32
                    // writes large, and wider images write no size.
                    if (button.Image.Width < 32)
                        writer.WriteAttributeString("size", "small");
                    else if (button.Image.Width == 32)
                        writer.WriteAttributeString("size", "large");
                }
                WriteCommandAttributes(writer, button);
                foreach (BaseItem subItem in button.SubItems)
                    WriteControl(writer, subItem);
            }
        }
    }
}
