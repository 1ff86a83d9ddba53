/*
 * Base for the element readers and writers: shared helpers read attributes with defaults, compare
 * names ignoring case, send an element to the reader for its name, and send an item to the writer
 * for its type. Readers fetch or create items through DemandComponent, which looks the id up
 * through RibbonManager, then apply command attributes that bind a UICommand, store
 * commandAttributes in Tag and set Text from label. WriteCommandAttributes writes the command name
 * and a string Tag, which ReadCommandAttributes reads back.
 */
#region Using directives

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using OblaLio.UICommands;

using System;
using System.ComponentModel;
using System.Xml;

#endregion

namespace OblaLio.Ribbon.V9
{
    using IComponent = System.ComponentModel.IComponent;
    public abstract class ItemXml
    {
        /// <summary>
        /// Turns the manager's shared EmptyCommand, compared by reference, into null, so callers
        /// only test for null.
        /// </summary>
        static protected UICommand GetCommand(IComponent component)
        {
            UICommand command = UICommandManager.Instance.GetUICommand(component);
            if (!object.ReferenceEquals(command, UICommandCollection.EmptyCommand))
                return command;
            return null;
        }

        static protected string ReadAttribute(XmlNode node, string attributeName)
        {
            // Attributes is null for nodes such as text or comments, so a missing collection and a
            // missing attribute both yield an empty string.
            if (node.Attributes == null)
            {
                return string.Empty;
            }
            XmlAttribute attribute = node.Attributes[attributeName];
            if (attribute == null)
            {
                return string.Empty;
            }
            return attribute.Value;
        }

        static protected int ReadSizeAttribute(XmlNode node, string attributeName)
        {
            string attribute = ReadAttribute(node, attributeName);
            if (String.IsNullOrEmpty(attribute))
            {
                return -1;
            }
            // A missing or empty attribute gives -1; otherwise Convert.ToInt32 parses it, e.g.
            // "12" gives 12, and throws FormatException on non-numeric text or OverflowException
            // outside the int range.
            return Convert.ToInt32(attribute);
        }

        static protected bool ReadBooleanAttribute(XmlNode node, string attributeName)
        {
            // Only "true" in any case gives true; a missing attribute, "false", "1" or "yes" all
            // give false.
            return EqualNames(ReadAttribute(node, attributeName), "true");
        }

        static protected bool ReadBooleanAttribute(XmlNode node, string attributeName, bool defaultValue)
        {
            string attribute = ReadAttribute(node, attributeName);
            if (String.IsNullOrEmpty(attribute))
            {
                // An empty or missing attribute keeps defaultValue; any other text that is not
                // "true" gives false, even when defaultValue is true.
                return defaultValue;
            }
            return EqualNames(attribute, "true");
        }

        static protected void ReadControl(SubItemsCollection parentSubItems, XmlNode node)
        {
            // Comment nodes are skipped, and any other name that matches no branch, such as
            // "#text" for text nodes, is ignored.
            if (node.NodeType == XmlNodeType.Comment)
            {
                return;
            }

            string name = node.Name;
            // Names match case-insensitively, so "Button" and "button" are read alike;
            // parentSubItems is passed on unchanged for the reader to add new items to.
            if (EqualNames(name, "container"))
            {
                ContainerXml containerXml = new ContainerXml();
                containerXml.Read(parentSubItems, node);
            }
            else if (EqualNames(name, "button"))
            {
                ButtonXml buttonXml = new ButtonXml();
                buttonXml.Read(parentSubItems, node);
            }
            else if (EqualNames(name, "colorButton"))
            {
                ColorButtonXml colorButtonXml1 = new ColorButtonXml();
                colorButtonXml1.Read(parentSubItems, node);
            }
            else if (EqualNames(name, "comboBox"))
            {
                ComboBoxXml comboBoxXml1 = new ComboBoxXml();
                comboBoxXml1.Read(parentSubItems, node);
            }
            else if (EqualNames(name, "textBox"))
            {
                TextBoxXml textBoxXml1 = new TextBoxXml();
                textBoxXml1.Read(parentSubItems, node);
            }
            else if (EqualNames(name, "label"))
            {
                LabelXml labelXml1 = new LabelXml();
                labelXml1.Read(parentSubItems, node);
            }
            else if (EqualNames(name, "galleryContainer"))
            {
                GalleryContainerXml galleryContainerXml1 = new GalleryContainerXml();
                galleryContainerXml1.Read(parentSubItems, node);
            }
            else if (EqualNames(name, "checkBox"))
            {
                CheckBoxXml checkBoxXml1 = new CheckBoxXml();
                checkBoxXml1.Read(parentSubItems, node);
            }
        }

        static protected bool EqualNames(string name, Enum value)
        {
            // Compares against the enum member's name, so for example "textonlyalways" equals
            // eButtonStyle.TextOnlyAlways.
            return EqualNames(name, Enum.GetName(value.GetType(), value));
        }

        static protected bool EqualNames(string nameA, string nameB)
        {
            // Calls nameA.Equals, so nameA must not be null; ReadAttribute gives an empty string
            // rather than null for a missing attribute, so its results can be passed here
            // directly.
            return nameA.Equals(nameB, StringComparison.InvariantCultureIgnoreCase);
        }

        static protected IComponent FindRibbonItem(string name)
        {
            return RibbonManager.Instance.FindRibbonItem(name);
        }

        /// <summary>
        /// The first matching type wins, so the order of these tests decides which writer handles
        /// an item that matches more than one; an item of no listed type writes nothing.
        /// </summary>
        static protected void WriteControl(XmlWriter writer, IComponent component)
        {
            ButtonItem buttonItem = component as ButtonItem;
            if (buttonItem != null)
            {
                ButtonXml button = new ButtonXml();
                button.Write(writer, component);
            }
            else
            {
                GalleryContainer galleryContainer = component as GalleryContainer;
                if (galleryContainer != null)
                {
                    GalleryContainerXml gallery = new GalleryContainerXml();
                    gallery.Write(writer, component);
                }
                else
                {
                    ItemContainer itemContainer = component as ItemContainer;
                    if (itemContainer != null)
                    {
                        ContainerXml container = new ContainerXml();
                        container.Write(writer, component);
                    }
                    else
                    {
                        ComboBoxItem comboBoxItem = component as ComboBoxItem;
                        if (comboBoxItem != null)
                        {
                            ComboBoxXml comboBox = new ComboBoxXml();
                            comboBox.Write(writer, component);
                        }

                        else if (component is TextBoxItem)
                        {
                            TextBoxXml textBox = new TextBoxXml();
                            textBox.Write(writer, component);
                        }
                        else
                        {
                            // A ControlContainerItem is written only when it hosts a TextBoxX, and
                            // TextBoxXml.Write then receives the hosted control rather than the
                            // container item.
                            ControlContainerItem ccItem = component as ControlContainerItem;
                            if (ccItem != null)
                            {
                                TextBoxX tx = ccItem.Control as TextBoxX;
                                if (tx != null)
                                {
                                    TextBoxXml textBox = new TextBoxXml();
                                    textBox.Write(writer, tx);
                                }
                            }
                            else
                            {
                                LabelItem labelItem = component as LabelItem;
                                if (labelItem != null)
                                {
                                    LabelXml label = new LabelXml();
                                    label.Write(writer, component);
                                }

                                else
                                {
                                    CheckBoxItem checkBoxItem = component as CheckBoxItem;
                                    if (checkBoxItem != null)
                                    {
                                        CheckBoxXml checkBox = new CheckBoxXml();
                                        checkBox.Write(writer, component);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        static protected void WriteCommandAttributes(XmlWriter writer, IComponent component)
        {
            UICommand command = GetCommand(component);
            if (command != null)
            {
                writer.WriteAttributeString("command", command.CommandName);
            }

            BaseItem baseItem = component as BaseItem;
            if (baseItem != null)
            {
                // Only a non-empty string Tag is written back; a Tag holding any other object is
                // left out.
                string tag = baseItem.Tag as string;
                if (!string.IsNullOrEmpty(tag))
                {
                    writer.WriteAttributeString("commandAttributes", tag);
                }
            }
        }

        static protected UICommand ReadCommandAttributes(XmlNode node, IComponent component)
        {
            return ReadCommandAttributes(node, component, string.Empty);
        }

        /// <summary>
        /// defaultAttributes is appended after the XML value with a space and the result trimmed;
        /// e.g. no commandAttributes and a default of "F" gives " F", trimmed to "F". An empty
        /// result leaves Tag untouched.
        /// </summary>
        static protected UICommand ReadCommandAttributes(XmlNode node, IComponent component, string defaultAttributes)
        {
            BaseItem baseItem = component as BaseItem;
            if (baseItem != null)
            {
                string attribute = ReadAttribute(node, "commandAttributes");
                if (!string.IsNullOrEmpty(defaultAttributes))
                {
                    attribute += " " + defaultAttributes;
                    attribute = attribute.Trim();
                }
                if (!string.IsNullOrEmpty(attribute))
                {
                    baseItem.Tag = attribute;
                }
            }

            string command = ReadAttribute(node, "command");
            UICommand uICommand = GetCommand(component);
            // An existing command binding is kept even if the XML names a different command; only
            // an unbound component with a non-empty command attribute gets one.
            if (uICommand == null && !string.IsNullOrEmpty(command))
            {
                uICommand = UICommandManager.Instance.SetUICommand(component, command);
            }

            if (baseItem != null)
            {
                // Text is set after the command is bound, so a non-empty label is the last value
                // this method assigns to Text; an empty label leaves Text as it was.
                string label = ReadAttribute(node, "label");
                if (!string.IsNullOrEmpty(label))
                {
                    baseItem.Text = label;
                }
            }
            return uICommand;
        }

        static protected void ReadCanCustomizeAttribute(XmlNode node, IComponent component)
        {
            BaseItem baseItem = component as BaseItem;
            if (baseItem != null)
            {
                baseItem.CanCustomize = ReadBooleanAttribute(node, "canCustomize", baseItem.CanCustomize);
            }
        }

        static protected TBaseItem DemandComponent<TBaseItem>(SubItemsCollection parentSubItems, XmlNode node) where TBaseItem : BaseItem, new()
        {
            string name = ReadAttribute(node, "id");
            // The lookup casts with as, so an item found under this id but of another type counts
            // as not found, and a new TBaseItem is created with the same name.
            TBaseItem item = FindRibbonItem(name) as TBaseItem;
            if (item == null)
            {
                item = new TBaseItem();
                item.Name = name;
                // Only new items are added to parentSubItems, so a null parent works only when the
                // id already names an item of this type; found items stay where they are and are
                // not moved.
                parentSubItems.Add(item);
            }
            return item;
        }
    }

}
