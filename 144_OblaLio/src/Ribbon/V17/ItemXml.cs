/*
 * Shared base for the ribbon XML readers and writers. It supplies attribute-parsing helpers that
 * turn a missing attribute into a default, and two dispatchers: ReadControl picks a concrete
 * reader by element name, and WriteControl picks a writer by runtime type. It also holds the
 * command plumbing, which binds items to UICommands and stores commandAttributes in the item's
 * Tag. Readers call DemandComponent or FindRibbonItem first, so an id already registered with
 * RibbonManager updates that item instead of adding a second one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V17
{
    using IComponent = System.ComponentModel.IComponent;
    public abstract class ItemXml
    {
        /// <summary>
        /// A result that is the same object as UICommandCollection.EmptyCommand is returned as
        /// null, so callers can use null checks and the ?? in ReadCommandAttributes.
        /// </summary>
        protected static UICommand GetCommand(IComponent component)
        {
            UICommand uiCommand = UICommandManager.Instance.GetUICommand(component);
            if (!ReferenceEquals(uiCommand, UICommandCollection.EmptyCommand))
                return uiCommand;
            return null;
        }

        protected static string ReadAttribute(XmlNode node, string attributeName)
        {
            // Non-element nodes such as text have no attribute collection. A missing collection
            // and a missing attribute both give an empty string, never null, and the EqualNames
            // callers rely on that.
            if (node.Attributes == null) return string.Empty;
            XmlAttribute attribute = node.Attributes[attributeName];
            if (attribute != null)
                return attribute.Value;
            return string.Empty;
        }

        /// <summary>
        /// Parses the same way as ReadIntegerAttribute but takes a default chosen by the caller.
        /// Both use Convert.ToInt32, which follows the current culture and throws on text that is
        /// not an integer.
        /// </summary>
        protected static int ReadSizeAttribute(XmlNode node, string attributeName, int defaultValue = -1)
        {
            string str = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(str))
                return defaultValue;
            return Convert.ToInt32(str);
        }

        protected static int ReadIntegerAttribute(XmlNode node, string attributeName)
        {
            string str = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(str))
                return -1;
            return Convert.ToInt32(str);            
        }

        protected static double? ReadDoubleAttribute(XmlNode node, string attributeName)
        {
            string str = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(str))
                return null;
            // Parsed with the invariant culture, so "1.5" reads as 1.5 whatever the machine's
            // decimal separator.
            return Convert.ToDouble(str, System.Globalization.CultureInfo.InvariantCulture);            
        }

        protected static bool ReadBooleanAttribute(XmlNode node, string attributeName)
        {
            // Only "true", in any letter case, counts as true; "1", "yes" and a missing attribute
            // all give false.
            return EqualNames(ReadAttribute(node, attributeName), "true");
        }

        /// <summary>
        /// Differs from the overload above only when the attribute is missing or empty; then it
        /// returns the supplied default instead of false.
        /// </summary>
        protected static bool ReadBooleanAttribute(XmlNode node, string attributeName, bool defaultValue)
        {
            string str = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(str))
                return defaultValue;
            return EqualNames(str, "true");
        }

        protected static Color? ReadColorAttribute(XmlNode node, string attributeName)
        {
            string str = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(str))
                return null;
            return StringHelper.ConvertFromInvariantStringTo<Color>(str);
        }

        protected static void ReadControl(SubItemsCollection parentSubItems, XmlNode node)
        {
            // Comments are skipped here. Other names that match no branch below, including text
            // nodes, are ignored.
            if (node.NodeType == XmlNodeType.Comment)
                return;

            // Element names are compared case-insensitively, so "Button" and "button" reach the
            // same reader. Each element gets a fresh reader instance.
            string name = node.Name;
            if (EqualNames(name, "container"))
            {
                new ContainerXml().Read(parentSubItems, node);
            }
            else if (EqualNames(name, "controlContainer"))
            {
                new ControlContainerXml().Read(parentSubItems, node);
            }
            else if (EqualNames(name, "button"))
            {
                new ButtonXml().Read(parentSubItems, node);
            }
            else if (EqualNames(name, "colorButton"))
            {
                new ColorButtonXml().Read(parentSubItems, node);
            }
            else if (EqualNames(name, "comboBox"))
            {
                new ComboBoxXml().Read(parentSubItems, node);
            }
            else if (EqualNames(name, "textBox"))
            {
                new TextBoxXml().Read(parentSubItems, node);
            }
            else if (EqualNames(name, "spinBox"))
            {
                new SpinBoxXml().Read(parentSubItems, node);
            }
            else if (EqualNames(name, "slider"))
            {
                new SliderXml().Read(parentSubItems, node);
            }
            else if (EqualNames(name, "label"))
            {
                new LabelXml().Read(parentSubItems, node);
            }
            else if (EqualNames(name, "separator"))
            {
                new SeparatorXml().Read(parentSubItems, node);
            }
            else if (EqualNames(name, "spacer"))
            {
                new SpacerXml().Read(parentSubItems, node);
            }
            else if (EqualNames(name, "galleryContainer"))
            {
                new GalleryContainerXml().Read(parentSubItems, node);
            }
            else if (EqualNames(name, "checkBox"))
            {
                new CheckBoxXml().Read(parentSubItems, node);
            }
            else if (EqualNames(name, "radioButton"))
            {
                new RadioButtonXml().Read(parentSubItems, node);
            }
        }

        protected static bool EqualNames(string name, Enum value)
        {
            // Compares against the enum member's declared name; for example, eOrientation.Vertical
            // matches "vertical".
            return EqualNames(name, Enum.GetName(value.GetType(), value));
        }

        protected static bool EqualNames(string nameA, string nameB)
        {
            return nameA.Equals(nameB, StringComparison.InvariantCultureIgnoreCase);
        }

        protected static IComponent FindRibbonItem(string name)
        {
            return RibbonManager.Instance.FindRibbonItem(name);
        }

        protected static void WriteControl(XmlWriter writer, IComponent component)
        {
            // The first matching type wins. GalleryContainer is tested before ItemContainer, so a
            // component that is both is written as a gallery.
            if (component is ButtonItem)
            {
                new ButtonXml().Write(writer, component);
            }
            else if (component is GalleryContainer)
            {
                new GalleryContainerXml().Write(writer, component);
            }
            else if (component is ItemContainer)
            {
                new ContainerXml().Write(writer, component);
            }
            else if (component is ComboBoxItem)
            {
                new ComboBoxXml().Write(writer, component);
            }
            else if (component is TextBoxItem)
            {
                new TextBoxXml().Write(writer, component);
            }
            else if (component is ControlContainerItem item && item.Control is TextBoxX tx)
            {
                new TextBoxXml().Write(writer, tx);
            }
            else if (component is LabelItem)
            {
                new LabelXml().Write(writer, component);
            }
            else if (component is CheckBoxItem cbi)
            {
                // Check boxes drawn in radio-button style are written as "radioButton" elements,
                // so they read back through RadioButtonXml.
                if (cbi.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                    new RadioButtonXml().Write(writer, component);
                else
                    new CheckBoxXml().Write(writer, component);
            }
        }

        protected static void WriteCommandAttributes(XmlWriter writer, IComponent component)
        {
            UICommand uiCommand = GetCommand(component);
            if (uiCommand != null)
                writer.WriteAttributeString("command", uiCommand.CommandName);

            if (component is BaseItem item)
            {
                // Only string Tags are written. A Tag that is not a string, such as the
                // large-image marker ButtonXml may set, is skipped.
                string tag = item.Tag as string;
                if (!string.IsNullOrEmpty(tag))
                    writer.WriteAttributeString("commandAttributes", tag);
            }
        }

        protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component)
        {
            return ReadCommandAttributes(node, component, string.Empty);
        }

        protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component, string defaultAttributes)
        {
            BaseItem item = component as BaseItem;
            if (item != null)
            {
                string attributes = ReadAttribute(node, "commandAttributes");
                // Defaults are appended after the element's own attributes. Example: "bold" plus
                // the default "italic" gives "bold italic"; an empty element value gives "
                // italic", which Trim reduces to "italic".
                if (StringHelper.IsSignificant(defaultAttributes))
                {
                    attributes += " " + defaultAttributes;
                    attributes = attributes.Trim();
                }
                if (StringHelper.IsSignificant(attributes))
                    item.Tag = attributes;
            }

            string commandId = ReadAttribute(node, "command");
            // A command already bound to the component is reused before a new one is set, so
            // reading the same item again does not rebind it to a different command id.
            UICommand uiCommand = string.IsNullOrEmpty(commandId)
                ? null
                : GetCommand(component) ?? UICommandManager.Instance.SetUICommand(component, commandId);

            // This runs only when no command is bound. "label" takes precedence over "text", and
            // text that StringHelper.IsSignificant rejects leaves the current Text untouched.
            if (item != null && uiCommand == null)
            {
                // SC-640: Allow commandless buttons to define their own text independent of the RIBBON.xml
                string text = ReadAttribute(node, "label");
                if (string.IsNullOrEmpty(text))
                {
                    // Maintain compatibility with '<button text="<blah>" />'
                    text = ReadAttribute(node, "text");
                }
                if (StringHelper.IsSignificant(text))
                {
                    item.Text = text;
                }
            }
            return uiCommand;
        }

        protected static void ReadCanCustomizeAttribute(XmlNode node, IComponent component)
        {
            if (component is BaseItem item)
                item.CanCustomize = ReadBooleanAttribute(node, "canCustomize", item.CanCustomize);
        }

        /// <summary>
        /// The lookup is by id across the whole ribbon. If nothing is found, or the item found is
        /// not a TBaseItem, a new item is created and appended to the given collection. An item
        /// that is found is not moved into this collection.
        /// </summary>
        protected static TBaseItem DemandComponent<TBaseItem>(SubItemsCollection parentSubItems, XmlNode node)
            where TBaseItem : BaseItem, new()
        {
            string name = ReadAttribute(node, "id");
            TBaseItem component = FindRibbonItem(name) as TBaseItem;
            if (component == null)
            {
                component = new TBaseItem
                {
                    Name = name
                };
                parentSubItems.Add(component);
            }
            return component;
        }
    }
}
