/*
 * Reads and writes a combo box item as a "comboBox" element. Read obtains the item through
 * DemandComponent and applies width, item height, font mode and editability from attributes. It
 * then adds one entry per "item" child that has a non-empty label. Write emits the same attributes
 * and one "item" child per entry, in the form Read accepts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using DevComponents.DotNetBar;
using OblaLio.Ribbon.V8;
using DevComponents.DotNetBar.Controls;

namespace OblaLio.Ribbon.V7
{
    using IComponent = System.ComponentModel.IComponent;
    public class ComboBoxXml : ItemXml
    {
        #region Read

        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            ComboBoxItem comboBox = CreateComboBox(parentSubItems, node);
            foreach (XmlNode child in node.ChildNodes)
            {
                // Children with other names, and items whose label is missing or empty, add
                // nothing. Entries are appended in document order.
                if (EqualNames(child.Name, "item"))
                {
                    string label = ReadAttribute(child, "label");
                    if (!string.IsNullOrEmpty(label))
                    {
                        comboBox.Items.Add(label);
                    }
                }
            }
        }

        static ComboBoxItem CreateComboBox(SubItemsCollection parentSubItems, XmlNode node)
        {
            ComboBoxItem comboBox = DemandComponent<ComboBoxItem>(parentSubItems, node);

            ReadCommandAttributes(node, comboBox);
            string width = ReadAttribute(node, "width");
            if (!string.IsNullOrEmpty(width))
            {
                // Convert.ToInt32 throws FormatException on non-numeric text such as "wide". A
                // missing or empty attribute keeps the item's current width.
                comboBox.ComboWidth = Convert.ToInt32(width);
            }
            string itemHeight = ReadAttribute(node, "itemHeight");
            if (!string.IsNullOrEmpty(itemHeight))
            {
                comboBox.ItemHeight = Convert.ToInt32(itemHeight);
            }
            string type = ReadAttribute(node, "type");
            if (!string.IsNullOrEmpty(type))
            {
                // Any non-empty type other than "font" turns font mode off, so the "default" that
                // Write emits reads back as false.
                comboBox.FontCombo = EqualNames(type, "font");
            }
            // Unlike the attributes above, this one is applied on every read. A false result makes
            // the list a non-editable DropDownList.
            bool textEditable = ReadBooleanAttribute(node, "textEditable");
            comboBox.DropDownStyle = textEditable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            return comboBox;
        }

        #endregion

        #region Write

        public void Write(XmlWriter writer, IComponent component)
        {
            ComboBoxItem comboBox = (ComboBoxItem)component;

            using (new XmlWriteElement(writer, "comboBox"))
            {
                writer.WriteAttributeString("id", comboBox.Name);
                writer.WriteAttributeString("width", comboBox.ComboWidth.ToString());
                writer.WriteAttributeString("itemHeight", comboBox.ItemHeight.ToString());
                writer.WriteAttributeString("type", comboBox.FontCombo ? "font" : "default");
                // XmlConvert writes the lower-case "true" or "false".
                writer.WriteAttributeString("textEditable", XmlConvert.ToString(comboBox.DropDownStyle == ComboBoxStyle.DropDown));
                WriteCommandAttributes(writer, comboBox);
                foreach (object item in comboBox.Items)
                {
                    using (new XmlWriteElement(writer, "item"))
                    {
                        writer.WriteAttributeString("label", Convert.ToString(item));
                    }
                }
            }
        }

        #endregion
    }
}
