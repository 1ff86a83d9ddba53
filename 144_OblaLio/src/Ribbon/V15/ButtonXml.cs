/*
 * Builds ribbon buttons from XML nodes and writes them back out as "button" elements. Read either
 * reuses the item already registered under the node's id or creates a new one and places it among
 * its parent's sub-items. It then applies the node's attributes to that item and reads each child
 * node recursively into the button's own sub-items. Write emits the id, the label, a non-default
 * style, a size derived from the image width, the command attributes and then every sub-item.
 */
namespace OblaLio.Ribbon.V15
{
    using DevComponents.DotNetBar;
    using OblaLio.UICommands;
    using System;
    using System.Xml;

    public class ButtonXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            // The button's sub-items collection becomes the parent for the child nodes, so nested
            // nodes end up under this button rather than beside it.
            SubItemsCollection subItems = CreateButton(parentSubItems, node).SubItems;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                ItemXml.ReadControl(subItems, childNode);
            }
        }

        private static void InsertItem(SubItemsCollection parentSubItems, XmlNode node, ButtonItem button)
        {
            // -1 means no sibling matched, and the button is then appended. Only ButtonItem
            // siblings are compared, so a matching name on another item type is ignored, and the
            // first match wins. Example: with siblings [a, b, c] and insertBefore="b", the index
            // is 1 and the new button sits between a and b.
            int index = -1;
            string insertBefore = ItemXml.ReadAttribute(node, "insertBefore");
            if (!string.IsNullOrEmpty(insertBefore))
            {
                for (int i = 0; i < parentSubItems.Count; i++)
                {
                    ButtonItem item = parentSubItems[i] as ButtonItem;
                    if ((item != null) && (item.Name == insertBefore))
                    {
                        index = i;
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

        private static ButtonItem CreateButton(SubItemsCollection parentSubItems, XmlNode node)
        {
            string name = ItemXml.ReadAttribute(node, "id");
            // An item already known under this id is updated in place and is not inserted again,
            // so reading the same id twice changes one button rather than adding a second.
            ButtonItem ribbonItem = ItemXml.FindRibbonItem(name) as ButtonItem;
            if (ribbonItem == null)
            {
                // A positive maximumLength selects a TruncatedButtonItem with that text limit;
                // zero or less gives a plain ButtonItem.
                int maximumLength = ItemXml.ReadIntegerAttribute(node, "maximumLength");
                if (maximumLength > 0)
                {
                    TruncatedButtonItem truncatedItem = new TruncatedButtonItem();
                    truncatedItem.Name = name;
                    ribbonItem = truncatedItem;
                    truncatedItem.MaxTextLength = maximumLength;
                }
                else
                {
                    ButtonItem plainItem = new ButtonItem();
                    plainItem.Name = name;
                    ribbonItem = plainItem;
                }
                InsertItem(parentSubItems, node, ribbonItem);
            }
            string size = ItemXml.ReadAttribute(node, "size");
            if (!string.IsNullOrEmpty(size))
            {
                if (ItemXml.EqualNames(size, "large"))
                {
                    ribbonItem.ImagePosition = eImagePosition.Top;
                    // Tag set here is replaced below if the node also has a tag attribute, so an
                    // explicit tag wins over the large-image marker.
                    ribbonItem.Tag = UICommandFormatAttributes.LargeImage;
                }
                else if (ItemXml.EqualNames(size, "small"))
                {
                    ribbonItem.ImagePosition = eImagePosition.Left;
                }
            }
            string tag = ItemXml.ReadAttribute(node, "tag");
            if (!string.IsNullOrEmpty(tag))
            {
                ribbonItem.Tag = tag;
            }
            ItemXml.ReadCanCustomizeAttribute(node, ribbonItem);
            ItemXml.ReadCommandAttributes(node, ribbonItem);
            string style = ItemXml.ReadAttribute(node, "style");
            if (!string.IsNullOrEmpty(style))
            {
                // Only these three style names are recognised; any other value leaves the current
                // ButtonStyle.
                if (ItemXml.EqualNames(style, eButtonStyle.Default))
                {
                    ribbonItem.ButtonStyle = eButtonStyle.Default;
                }
                else if (ItemXml.EqualNames(style, eButtonStyle.ImageAndText))
                {
                    ribbonItem.ButtonStyle = eButtonStyle.ImageAndText;
                }
                else if (ItemXml.EqualNames(style, eButtonStyle.TextOnlyAlways))
                {
                    ribbonItem.ButtonStyle = eButtonStyle.TextOnlyAlways;
                }
            }
            // isGroup defaults to false, so a reused button loses an earlier group break unless
            // the node repeats it. wordWrap and autoExpandOnClick instead fall back to the item's
            // current values.
            ribbonItem.BeginGroup = ItemXml.ReadBooleanAttribute(node, "isGroup", false);
            ribbonItem.RibbonWordWrap = ItemXml.ReadBooleanAttribute(node, "wordWrap", ribbonItem.RibbonWordWrap);
            // -1 marks "not given", so padding is only set when the attribute supplies some other
            // value.
            int imagePaddingVertical = ItemXml.ReadSizeAttribute(node, "imagePaddingVertical", -1);
            if (imagePaddingVertical != -1)
            {
                ribbonItem.ImagePaddingVertical = imagePaddingVertical;
            }
            int imagePaddingHorizontal = ItemXml.ReadSizeAttribute(node, "imagePaddingHorizontal", -1);
            if (imagePaddingHorizontal != -1)
            {
                ribbonItem.ImagePaddingHorizontal = imagePaddingHorizontal;
            }
            ribbonItem.AutoExpandOnClick = ItemXml.ReadBooleanAttribute(node, "autoExpandOnClick", ribbonItem.AutoExpandOnClick);
            return ribbonItem;
        }

        public void Write(XmlWriter writer, System.ComponentModel.IComponent component)
        {
            ButtonItem item = component as ButtonItem;
            using (new XmlWriteElement(writer, "button"))
            {
                writer.WriteAttributeString("id", item.Name);
                writer.WriteAttributeString("label", item.Text);
                if (item.ButtonStyle != eButtonStyle.Default)
                {
                    writer.WriteAttributeString("style", item.ButtonStyle.ToString().ToLower());
                }
                if (item.Image != null)
                {
                    // Image width 0x20 (32) maps back to the size that Read understands: narrower
                    // images write small, exactly 32 writes large, and wider images write no size
                    // attribute.
                    if (item.Image.Width < 0x20)
                    {
                        writer.WriteAttributeString("size", "small");
                    }
                    else if (item.Image.Width == 0x20)
                    {
                        writer.WriteAttributeString("size", "large");
                    }
                }
                WriteCommandAttributes(writer, item);
                foreach (BaseItem subItem in item.SubItems)
                {
                    ItemXml.WriteControl(writer, subItem);
                }
            }
        }
    }
}
