/*
 * Shared base for the ribbon XML readers and writers. A missing attribute reads as an empty
 * string, which the typed readers map to -1, null, false or a given default. ReadControl sends
 * child elements to a reader by element name, and WriteControl sends components to a writer by
 * type. Command binding runs through ReadCommandAttributes and WriteCommandAttributes: Tag holds
 * the attribute string, and the UI command manager holds the link from component to command.
 * DemandComponent supplies the find-by-id-or-create step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Xml;

using OblaLio.UICommands;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace OblaLio.Ribbon.V16
{
    using IComponent = System.ComponentModel.IComponent;
    public abstract class ItemXml
    {
        /// <summary>
        /// Turns the manager's EmptyCommand into null, so callers can use null checks and ??.
        /// </summary>
        protected static UICommand GetCommand(IComponent component)
        {
            UICommand command = UICommandManager.Instance.GetUICommand(component);
            if (command != UICommandCollection.EmptyCommand)
                return command;
            else
                return null;
        }

        /// <summary>
        /// Never returns null. A node without attributes, or without this one, yields an empty
        /// string, which the typed readers treat as absent.
        /// </summary>
        protected static string ReadAttribute(XmlNode node, string attributeName)
        {
            if (node.Attributes == null)
                return string.Empty;

            XmlAttribute attribute = node.Attributes[attributeName];
            if (attribute != null)
                return attribute.Value;
            else
                return string.Empty;
        }

        /// <summary>
        /// Convert.ToInt32 parses with the current culture and throws FormatException or
        /// OverflowException on bad text.
        /// </summary>
        protected static int ReadSizeAttribute(XmlNode node, string attributeName, int defaultValue = -1)
        {
            string text = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(text))
                return defaultValue;
            else
                return Convert.ToInt32(text);
        }

        protected static int ReadIntegerAttribute(XmlNode node, string attributeName)
        {
            string text = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(text))
                return -1;
            else
                return Convert.ToInt32(text);
        }

        /// <summary>
        /// Parses with the invariant culture, so "1.5" reads as 1.5 in any locale. An absent
        /// attribute gives null.
        /// </summary>
        protected static double? ReadDoubleAttribute(XmlNode node, string attributeName)
        {
            string text = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(text))
                return null;
            else
                return Convert.ToDouble(text, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Only "True" in any case gives true. An absent attribute, "yes" or "1" all give false.
        /// </summary>
        protected static bool ReadBooleanAttribute(XmlNode node, string attributeName)
        {
            string text = ReadAttribute(node, attributeName);
            return EqualNames(text, bool.TrueString);
        }

        /// <summary>
        /// An absent attribute keeps defaultValue, which lets readers preserve a reused item's
        /// current setting.
        /// </summary>
        protected static bool ReadBooleanAttribute(XmlNode node, string attributeName, bool defaultValue)
        {
            string text = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(text))
                return defaultValue;
            else
                return EqualNames(text, bool.TrueString);
        }

        protected static Color? ReadColorAttribute(XmlNode node, string attributeName)
        {
            string text = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(text))
                return null;
            else
                return StringHelper.ConvertFromInvariantStringTo<Color>(text);
        }

        /// <summary>
        /// Names match ignoring case. Comments, text or whitespace nodes and unknown names create
        /// nothing. Nested readers call back through here for their own children.
        /// </summary>
        protected static void ReadControl(SubItemsCollection parentSubItems, XmlNode node)
        {
            if (node.NodeType == XmlNodeType.Comment)
                return;

            string elementName = node.Name;
            if (EqualNames(elementName, "container"))
                new ContainerXml().Read(parentSubItems, node);

            else if (EqualNames(elementName, "controlContainer"))
                new ControlContainerXml().Read(parentSubItems, node);

            else if (EqualNames(elementName, "button"))
                new ButtonXml().Read(parentSubItems, node);

            else if (EqualNames(elementName, "colorButton"))
                new ColorButtonXml().Read(parentSubItems, node);

            else if (EqualNames(elementName, "comboBox"))
                new ComboBoxXml().Read(parentSubItems, node);

            else if (EqualNames(elementName, "textBox"))
                new TextBoxXml().Read(parentSubItems, node);

            else if (EqualNames(elementName, "spinBox"))
                new SpinBoxXml().Read(parentSubItems, node);

            else if (EqualNames(elementName, "slider"))
                new SliderXml().Read(parentSubItems, node);

            else if (EqualNames(elementName, "label"))
                new LabelXml().Read(parentSubItems, node);

            else if (EqualNames(elementName, "separator"))
                new SeparatorXml().Read(parentSubItems, node);

            else if (EqualNames(elementName, "spacer"))
                new SpacerXml().Read(parentSubItems, node);

            else if (EqualNames(elementName, "galleryContainer"))
                new GalleryContainerXml().Read(parentSubItems, node);

            else if (EqualNames(elementName, "checkBox"))
                new CheckBoxXml().Read(parentSubItems, node);

            else if (EqualNames(elementName, "radioButton"))
                new RadioButtonXml().Read(parentSubItems, node);
        }

        /// <summary>
        /// Compares against the member's name, for example eButtonStyle.Default matches "default".
        /// </summary>
        protected static bool EqualNames(string name, Enum value)
        {
            return EqualNames(name, Enum.GetName(value.GetType(), value));
        }

        /// <summary>
        /// nameA must not be null. Callers pass ReadAttribute results, which never are.
        /// </summary>
        protected static bool EqualNames(string nameA, string nameB)
        {
            return nameA.Equals(nameB, StringComparison.InvariantCultureIgnoreCase);
        }

        protected static IComponent FindRibbonItem(string name)
        {
            return RibbonManager.Instance.FindRibbonItem(name);
        }

        /// <summary>
        /// The first matching test writes. A ControlContainerItem writes only when it hosts a
        /// TextBoxX, a radio-style CheckBoxItem is written as a radio button, and unmatched
        /// components write nothing.
        /// </summary>
        protected static void WriteControl(XmlWriter writer, IComponent component)
        {
            if (component is ButtonItem)
                new ButtonXml().Write(writer, component);

            else if (component is GalleryContainer)
                new GalleryContainerXml().Write(writer, component);

            else if (component is ItemContainer)
                new ContainerXml().Write(writer, component);

            else if (component is ComboBoxItem)
                new ComboBoxXml().Write(writer, component);

            else if (component is TextBoxItem)
                new TextBoxXml().Write(writer, component);

            else if (component is ControlContainerItem)
            {
                ControlContainerItem controlItem = component as ControlContainerItem;

                if (controlItem.Control is TextBoxX)
                    new TextBoxXml().Write(writer, controlItem.Control as TextBoxX);
            }

            else if (component is LabelItem)
                new LabelXml().Write(writer, component);

            else if (component is CheckBoxItem)
            {
                CheckBoxItem checkBox = component as CheckBoxItem;
                if (checkBox.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                    new RadioButtonXml().Write(writer, component);
                else
                    new CheckBoxXml().Write(writer, component);
            }
        }

        /// <summary>
        /// Mirrors ReadCommandAttributes: it writes the bound command's name, and writes Tag as
        /// commandAttributes when Tag is a non-empty string.
        /// </summary>
        protected static void WriteCommandAttributes(XmlWriter writer, IComponent component)
        {
            UICommand command = GetCommand(component);
            if (command != null)
                writer.WriteAttributeString("command", command.CommandName);

            BaseItem item = component as BaseItem;
            if (item != null)
            {
                string commandAttributes = item.Tag as string;
                if (!string.IsNullOrEmpty(commandAttributes))
                    writer.WriteAttributeString("commandAttributes", commandAttributes);
            }
        }

        protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component)
        {
            return ReadCommandAttributes(node, component, string.Empty);
        }

        protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component, string defaultAttributes)
        {
            BaseItem buttonItem = component as BaseItem;
            if (buttonItem != null)
            {
                string attributes = ReadAttribute(node, "commandAttributes");
                // Appends defaultAttributes unless the text already ends with it as a whole word;
                // the leading spaces stop partial matches. Example with default "X": "a X" stays
                // "a X", "a" becomes "a X", "aX" becomes "aX X", and an empty value becomes "X"
                // after Trim.
                if (StringHelper.IsSignificant(defaultAttributes) && !(" " + attributes).EndsWith(" " + defaultAttributes.Trim(), StringComparison.Ordinal))
                {
                    attributes = attributes + " " + defaultAttributes;
                    attributes = attributes.Trim();
                }
                if (StringHelper.IsSignificant(attributes))
                    buttonItem.Tag = attributes;
            }

            string commandName = ReadAttribute(node, "command");
            // Without a command attribute, no command is looked up and command stays null. With
            // one, an existing binding on the component is kept, and only otherwise is the named
            // command set.
            UICommand command = !string.IsNullOrEmpty(commandName) ? GetCommand(component) ?? UICommandManager.Instance.SetUICommand(component, commandName) : null;

            // Label wins over text, and the text is assigned only when no command resolved.
            if (buttonItem != null && command == null)
            {
                string label = ReadAttribute(node, "label");
                if (string.IsNullOrEmpty(label))
                    label = ReadAttribute(node, "text");

                if (StringHelper.IsSignificant(label))
                    buttonItem.Text = label;
            }

            return command;
        }

        protected static void ReadCanCustomizeAttribute(XmlNode node, IComponent component)
        {
            BaseItem item = component as BaseItem;
            if (item != null)
                item.CanCustomize = ReadBooleanAttribute(node, "canCustomize", item.CanCustomize);
        }

        /// <summary>
        /// An item found by id but of another type fails the cast, so a new item with the same name
        /// is appended. A found item is returned as it is and is not moved into parentSubItems.
        /// </summary>
        protected static TBaseItem DemandComponent<TBaseItem>(SubItemsCollection parentSubItems, XmlNode node) 
            where TBaseItem : BaseItem, new()
        {
            string id = ReadAttribute(node, "id");

            TBaseItem item = FindRibbonItem(id) as TBaseItem;
            if (item == null)
            {
                item = new TBaseItem();
                item.Name = id;
                parentSubItems.Add(item);
            }
            return item;
        }
    }
}
