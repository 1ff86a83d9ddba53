/*
 * Provides the shared static machinery for reading and writing ribbon items as XML. ReadControl
 * maps an element name to the matching per-type reader, and container readers call it again for
 * each child, so an element tree is read depth-first into nested SubItems collections.
 * WriteControl does the reverse, choosing a writer by component type. The attribute helpers turn
 * missing attributes into empty strings or caller-chosen defaults. DemandComponent finds an item
 * by id through RibbonManager or creates and appends one, and the command helpers bind items to
 * UICommandManager commands and their attribute strings through the item's Tag.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using System.Drawing;
using DevComponents.DotNetBar.Controls;
using OblaLio.Ribbon.V21;
namespace OblaLio.Ribbon.V22
{
	using IComponent = System.ComponentModel.IComponent;
	public abstract class ItemXml
	{
		protected ItemXml()
		{
		}

		protected static UICommand GetCommand(IComponent component)
		{
			UICommand command = UICommandManager.Instance.GetUICommand(component);
			// The EmptyCommand sentinel is turned into null, so callers can test for a missing
			// command with null checks and ??.
			if (command != UICommandCollection.EmptyCommand)
			{
				return command;
			}
			return null;
		}

		
		protected static string ReadAttribute(XmlNode node, string attributeName)
		{
			// Never returns null, which EqualNames relies on because it calls Equals on its first
			// argument. Non-element nodes such as text have no attribute collection.
			if (node.Attributes == null)
			{
				return string.Empty;
			}
			XmlAttribute xmlAttribute = node.Attributes[attributeName];
			if (xmlAttribute != null)
			{
				return xmlAttribute.Value;
			}
			return string.Empty;
		}

		protected static int ReadSizeAttribute(XmlNode node, string attributeName, int defaultValue = -1)
		{
			string value = ItemXml.ReadAttribute(node, attributeName);
			if (string.IsNullOrEmpty(value))
			{
				return defaultValue;
			}
			// Convert.ToInt32 parses with the current culture and throws on non-numeric or
			// out-of-range text; ReadIntegerAttribute behaves the same.
			return Convert.ToInt32(value);
		}

		protected static int ReadIntegerAttribute(XmlNode node, string attributeName)
		{
			string value = ItemXml.ReadAttribute(node, attributeName);
			if (string.IsNullOrEmpty(value))
			{
				return -1;
			}
			return Convert.ToInt32(value);
		}

		protected static double? ReadDoubleAttribute(XmlNode node, string attributeName)
		{
			string value = ItemXml.ReadAttribute(node, attributeName);
			if (string.IsNullOrEmpty(value))
			{
				return null;
			}
			// The invariant culture makes a value such as 1.5 parse the same under any locale.
			return new double?(Convert.ToDouble(value, CultureInfo.InvariantCulture));
		}

		protected static bool ReadBooleanAttribute(XmlNode node, string attributeName)
		{
			// Only a case-insensitive true yields true; an absent value, 1 or yes all give false.
			return ItemXml.EqualNames(ItemXml.ReadAttribute(node, attributeName), "true");
		}

		protected static bool ReadBooleanAttribute(XmlNode node, string attributeName, bool defaultValue)
		{
			string value = ItemXml.ReadAttribute(node, attributeName);
			// An absent or empty value uses the default, but any other present value except true
			// gives false. For example, True gives true and no gives false.
			if (string.IsNullOrEmpty(value))
			{
				return defaultValue;
			}
			return ItemXml.EqualNames(value, "true");
		}

		protected static Color? ReadColorAttribute(XmlNode node, string attributeName)
		{
			string value = ReadAttribute(node, attributeName);
			if (string.IsNullOrEmpty(value))
			{
				return null;
			}
			return StringHelper.ConvertFromInvariantStringTo<Color>(value);
		}

		protected static void ReadControl(SubItemsCollection parentSubItems, XmlNode node)
		{
			// Comment nodes are skipped and element names match case-insensitively. Text,
			// whitespace and unrecognised elements fall through every test and are ignored.
			if (node.NodeType == XmlNodeType.Comment)
			{
				return;
			}
			string name = node.Name;
			if (ItemXml.EqualNames(name, "container"))
			{
				new ContainerXml().Read(parentSubItems, node);
				return;
			}
			if (ItemXml.EqualNames(name, "controlContainer"))
			{
				new ControlContainerXml().Read(parentSubItems, node);
				return;
			}
			if (ItemXml.EqualNames(name, "button"))
			{
				new ButtonXml().Read(parentSubItems, node);
				return;
			}
			if (ItemXml.EqualNames(name, "colorButton"))
			{
				new ColorButtonXml().Read(parentSubItems, node);
				return;
			}
			if (ItemXml.EqualNames(name, "comboBox"))
			{
				new ComboBoxXml().Read(parentSubItems, node);
				return;
			}
			if (ItemXml.EqualNames(name, "textBox"))
			{
				new TextBoxXml().Read(parentSubItems, node);
				return;
			}
			if (ItemXml.EqualNames(name, "spinBox"))
			{
				new SpinBoxXml().Read(parentSubItems, node);
				return;
			}
			if (ItemXml.EqualNames(name, "slider"))
			{
				new SliderXml().Read(parentSubItems, node);
				return;
			}
			if (ItemXml.EqualNames(name, "label"))
			{
				new LabelXml().Read(parentSubItems, node);
				return;
			}
			if (ItemXml.EqualNames(name, "separator"))
			{
				new SeparatorXml().Read(parentSubItems, node);
				return;
			}
			if (ItemXml.EqualNames(name, "spacer"))
			{
				new SpacerXml().Read(parentSubItems, node);
				return;
			}
			if (ItemXml.EqualNames(name, "galleryContainer"))
			{
				new GalleryContainerXml().Read(parentSubItems, node);
				return;
			}
			if (ItemXml.EqualNames(name, "checkBox"))
			{
				new CheckBoxXml().Read(parentSubItems, node);
				return;
			}
			if (ItemXml.EqualNames(name, "radioButton"))
			{
				new RadioButtonXml().Read(parentSubItems, node);
				return;
			}
		}

		protected static bool EqualNames(string name, Enum value)
		{
			// Compares against the enum member's name: eOrientation.Vertical becomes Vertical, so
			// vertical in the XML matches.
			return ItemXml.EqualNames(name, Enum.GetName(value.GetType(), value));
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
			// Order matters: GalleryContainer is tested before ItemContainer, so a gallery
			// container that is also an ItemContainer gets its own writer. A component that
			// matches no branch writes nothing.
			if (component is ButtonItem)
			{
				new ButtonXml().Write(writer, component);
				return;
			}
			if (component is GalleryContainer)
			{
				new GalleryContainerXml().Write(writer, component);
				return;
			}
			if (component is ItemContainer)
			{
				new ContainerXml().Write(writer, component);
				return;
			}
			if (component is ComboBoxItem)
			{
				new ComboBoxXml().Write(writer, component);
				return;
			}
			if (component is TextBoxItem)
			{
				new TextBoxXml().Write(writer, component);
				return;
			}
			// A control container is written as the TextBoxX it hosts, through the text box
			// writer; a container hosting any other control writes nothing.
			ControlContainerItem controlContainerItem = component as ControlContainerItem;
			if (controlContainerItem != null)
			{
				TextBoxX textBoxX = controlContainerItem.Control as TextBoxX;
				if (textBoxX != null)
				{
					new TextBoxXml().Write(writer, textBoxX);
					return;
				}
			}
			if (component is LabelItem)
			{
				new LabelXml().Write(writer, component);
				return;
			}
			CheckBoxItem checkBoxItem = component as CheckBoxItem;
			if (checkBoxItem != null)
			{
				// A check box styled as a radio button is written as a radioButton element.
				if (checkBoxItem.CheckBoxStyle == eCheckBoxStyle.RadioButton)
				{
					new RadioButtonXml().Write(writer, component);
					return;
				}
				new CheckBoxXml().Write(writer, component);
				return;
			}
		}

		protected static void WriteCommandAttributes(XmlWriter writer, IComponent component)
		{
			UICommand command = ItemXml.GetCommand(component);
			if (command != null)
			{
				writer.WriteAttributeString("command", command.CommandName);
			}
			BaseItem baseItem = component as BaseItem;
			if (baseItem != null)
			{
				// Only a string Tag is written as commandAttributes; a Tag of any other type is
				// skipped.
				string attributes = baseItem.Tag as string;
				if (!string.IsNullOrEmpty(attributes))
				{
					writer.WriteAttributeString("commandAttributes", attributes);
				}
			}
		}

		protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component)
		{
			return ItemXml.ReadCommandAttributes(node, component, string.Empty);
		}

		protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component, string defaultAttributes)
		{
			BaseItem baseItem = component as BaseItem;
			if (baseItem != null)
			{
				string commandAttributes = ItemXml.ReadAttribute(node, "commandAttributes");
				// Defaults are appended after the XML value. For example, bold with the default
				// italic gives bold italic, and no XML value gives just italic after Trim. Tag is
				// replaced only when the result is significant.
				if (StringHelper.IsSignificant(defaultAttributes))
				{
					commandAttributes = commandAttributes + " " + defaultAttributes;
					commandAttributes = commandAttributes.Trim();
				}
				if (StringHelper.IsSignificant(commandAttributes))
				{
					baseItem.Tag = commandAttributes;
				}
			}
			string commandName = ItemXml.ReadAttribute(node, "command");
			// A command already bound to the component is kept even if the XML names another;
			// otherwise the named command is bound. With no command attribute, the result is null.
			UICommand uicommand = ((!string.IsNullOrEmpty(commandName)) ? (ItemXml.GetCommand(component) ?? UICommandManager.Instance.SetUICommand(component, commandName)) : null);
			// Label text is applied only when no command is bound, and label takes precedence over
			// text.
			if (baseItem != null && uicommand == null)
			{
				string label = ItemXml.ReadAttribute(node, "label");
				if (string.IsNullOrEmpty(label))
				{
					label = ItemXml.ReadAttribute(node, "text");
				}
				if (StringHelper.IsSignificant(label))
				{
					baseItem.Text = label;
				}
			}
			return uicommand;
		}

		protected static void ReadCanCustomizeAttribute(XmlNode node, IComponent component)
		{
			BaseItem baseItem = component as BaseItem;
			if (baseItem != null)
			{
				baseItem.CanCustomize = ItemXml.ReadBooleanAttribute(node, "canCustomize", baseItem.CanCustomize);
			}
		}

		protected static TBaseItem DemandComponent<TBaseItem>(SubItemsCollection parentSubItems, XmlNode node) where TBaseItem : BaseItem, new()
		{
			string name = ItemXml.ReadAttribute(node, "id");
			// An item found under the id is returned as it is, wherever it sits. If none exists,
			// or the found item is of another type, a new one is created, named and appended to
			// the end of parentSubItems.
			TBaseItem tbaseItem = ItemXml.FindRibbonItem(name) as TBaseItem;
			if (tbaseItem == null)
			{
				tbaseItem = (Activator.CreateInstance<TBaseItem>());
				((BaseItem)tbaseItem).Name = name;
				parentSubItems.Add(tbaseItem);
			}
			return tbaseItem;
		}
	}
}
