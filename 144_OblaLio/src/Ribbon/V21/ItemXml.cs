/*
 * Shared static helpers for the ribbon XML readers and writers: they read typed attribute values,
 * bind UI commands, find or create items by id, and dispatch on element name or component type.
 * ReadControl picks a reader class by element name and WriteControl picks a writer by component
 * type, so nested content recurses through the concrete classes. Items are found by id through
 * RibbonManager, so an element that names an existing item updates it rather than adding a copy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V21
{
	using IComponent = System.ComponentModel.IComponent;
	public abstract class ItemXml
	{
		/// <summary>
		/// The manager's EmptyCommand becomes null here, so callers test for no command with a null
		/// check.
		/// </summary>
		protected static UICommand GetCommand(IComponent component)
		{
			UICommand uicommand = UICommandManager.Instance.GetUICommand(component);
			if (uicommand != UICommandCollection.EmptyCommand)
			{
				return uicommand;
			}
			return null;
		}

		protected static string ReadAttribute(XmlNode node, string attributeName)
		{
			// A node with no attribute collection and a missing attribute both read as an empty
			// string.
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

		/// <summary>
		/// An absent or empty attribute returns defaultValue; other text goes through
		/// Convert.ToInt32, which throws FormatException for text such as "wide".
		/// </summary>
		protected static int ReadSizeAttribute(XmlNode node, string attributeName, int defaultValue = -1)
		{
			string text = ReadAttribute(node, attributeName);
			if (string.IsNullOrEmpty(text))
			{
				return defaultValue;
			}
			return Convert.ToInt32(text);
		}

		protected static int ReadIntegerAttribute(XmlNode node, string attributeName)
		{
			string text = ReadAttribute(node, attributeName);
			if (string.IsNullOrEmpty(text))
			{
				return -1;
			}
			return Convert.ToInt32(text);
		}

		protected static double? ReadDoubleAttribute(XmlNode node, string attributeName)
		{
			string text = ReadAttribute(node, attributeName);
			if (string.IsNullOrEmpty(text))
			{
				return default(double?);
			}
			// Uses the invariant culture, so "1.5" means one and a half under any system locale.
			return new double?(Convert.ToDouble(text, System.Globalization.CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Only "true", in any letter case, gives true; a missing attribute, "yes" and "1" all give
		/// false.
		/// </summary>
		protected static bool ReadBooleanAttribute(XmlNode node, string attributeName)
		{
			return EqualNames(ReadAttribute(node, attributeName), "true");
		}

		/// <summary>
		/// The default applies only to a missing or empty attribute; "false" or "no" give false.
		/// </summary>
		protected static bool ReadBooleanAttribute(XmlNode node, string attributeName, bool defaultValue)
		{
			string text = ReadAttribute(node, attributeName);
			if (string.IsNullOrEmpty(text))
			{
				return defaultValue;
			}
			return EqualNames(text, "true");
		}

		protected static Color? ReadColorAttribute(XmlNode node, string attributeName)
		{
			string text = ReadAttribute(node, attributeName);
			if (string.IsNullOrEmpty(text))
			{
				return default(Color?);
			}
			return new Color?(StringHelper.ConvertFromInvariantStringTo<Color>(text));
		}

		protected static void ReadControl(SubItemsCollection parentSubItems, XmlNode node)
		{
			// Comment nodes and element names that match no case below are skipped without error.
			if (node.NodeType == XmlNodeType.Comment)
			{
				return;
			}
			string name = node.Name;
			if (EqualNames(name, "container"))
			{
				new ContainerXml().Read(parentSubItems, node);
				return;
			}
			if (EqualNames(name, "controlContainer"))
			{
				new ControlContainerXml().Read(parentSubItems, node);
				return;
			}
			if (EqualNames(name, "button"))
			{
				new ButtonXml().Read(parentSubItems, node);
				return;
			}
			if (EqualNames(name, "colorButton"))
			{
				new ColorButtonXml().Read(parentSubItems, node);
				return;
			}
			if (EqualNames(name, "comboBox"))
			{
				new ComboBoxXml().Read(parentSubItems, node);
				return;
			}
			if (EqualNames(name, "textBox"))
			{
				new TextBoxXml().Read(parentSubItems, node);
				return;
			}
			if (EqualNames(name, "spinBox"))
			{
				new SpinBoxXml().Read(parentSubItems, node);
				return;
			}
			if (EqualNames(name, "slider"))
			{
				new SliderXml().Read(parentSubItems, node);
				return;
			}
			if (EqualNames(name, "label"))
			{
				new LabelXml().Read(parentSubItems, node);
				return;
			}
			if (EqualNames(name, "separator"))
			{
				new SeparatorXml().Read(parentSubItems, node);
				return;
			}
			if (EqualNames(name, "spacer"))
			{
				new SpacerXml().Read(parentSubItems, node);
				return;
			}
			if (EqualNames(name, "galleryContainer"))
			{
				new GalleryContainerXml().Read(parentSubItems, node);
				return;
			}
			if (EqualNames(name, "checkBox"))
			{
				new CheckBoxXml().Read(parentSubItems, node);
				return;
			}
			if (EqualNames(name, "radioButton"))
			{
				new RadioButtonXml().Read(parentSubItems, node);
			}
		}

		/// <summary>
		/// Compares with the enum member's name, so eButtonStyle.ImageAndText matches
		/// "imageandtext".
		/// </summary>
		protected static bool EqualNames(string name, Enum value)
		{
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
			// When a component matches more than one test, the order of the tests decides which
			// writer handles it. A CheckBoxItem in RadioButton style is written as radioButton,
			// and a component that matches no test writes nothing.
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
			ControlContainerItem controlContainerItem = component as ControlContainerItem;
			if (controlContainerItem != null)
			{
				// Only a ControlContainerItem that hosts a TextBoxX is written, and the hosted
				// control is passed in place of the item.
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
				if (checkBoxItem.CheckBoxStyle == eCheckBoxStyle.RadioButton)
				{
					new RadioButtonXml().Write(writer, component);
					return;
				}
				new CheckBoxXml().Write(writer, component);
			}
		}

		protected static void WriteCommandAttributes(XmlWriter writer, IComponent component)
		{
			UICommand command = GetCommand(component);
			if (command != null)
			{
				writer.WriteAttributeString("command", command.CommandName);
			}
			BaseItem baseItem = component as BaseItem;
			if (baseItem != null)
			{
				string text = baseItem.Tag as string;
				if (!string.IsNullOrEmpty(text))
				{
					writer.WriteAttributeString("commandAttributes", text);
				}
			}
		}

		protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component)
		{
			return ReadCommandAttributes(node, component, string.Empty);
		}

		protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component, string defaultAttributes)
		{
			BaseItem baseItem = component as BaseItem;
			if (baseItem != null)
			{
				// Example: commandAttributes="a" with defaults "b" gives "a b", and a missing
				// attribute gives " b", which trims to "b". Tag is set only when the result passes
				// StringHelper.IsSignificant; otherwise the existing Tag stays.
				string text = ReadAttribute(node, "commandAttributes");
				if (StringHelper.IsSignificant(defaultAttributes))
				{
					text = text + " " + defaultAttributes;
					text = text.Trim();
				}
				if (StringHelper.IsSignificant(text))
				{
					baseItem.Tag = text;
				}
			}
			string commandValue = ReadAttribute(node, "command");
			// Without a command attribute, no command is bound. With one, a command already bound
			// to the component is kept, even if the attribute names another command.
			UICommand uicommand = string.IsNullOrEmpty(commandValue) ? null : (GetCommand(component) ?? UICommandManager.Instance.SetUICommand(component, commandValue));
			// Text is set only when no command was bound, and label takes precedence over text.
			if (baseItem != null && uicommand == null)
			{
				string labelValue = ReadAttribute(node, "label");
				if (string.IsNullOrEmpty(labelValue))
				{
					labelValue = ReadAttribute(node, "text");
				}
				if (StringHelper.IsSignificant(labelValue))
				{
					baseItem.Text = labelValue;
				}
			}
			return uicommand;
		}

		protected static void ReadCanCustomizeAttribute(XmlNode node, IComponent component)
		{
			BaseItem baseItem = component as BaseItem;
			if (baseItem != null)
			{
				baseItem.CanCustomize = ReadBooleanAttribute(node, "canCustomize", baseItem.CanCustomize);
			}
		}

		/// <summary>
		/// An item found anywhere in the ribbon by id is returned as it is and is not added to
		/// parentSubItems; a new item is appended at the end. An existing item of another type
		/// fails the cast, so a new item with the same name is created.
		/// </summary>
		protected static TBaseItem DemandComponent<TBaseItem>(SubItemsCollection parentSubItems, XmlNode node) where TBaseItem : BaseItem, new()
		{
			string text = ReadAttribute(node, "id");
			TBaseItem tbaseItem = FindRibbonItem(text) as TBaseItem;
			if (tbaseItem == null)
			{
				TBaseItem tbaseItem2 = new TBaseItem();
				tbaseItem2.Name = text;
				tbaseItem = tbaseItem2;
				parentSubItems.Add(tbaseItem);
			}
			return tbaseItem;
		}
	}
}
