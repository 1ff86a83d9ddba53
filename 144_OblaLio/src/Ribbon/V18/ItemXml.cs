/*
 * Base class of the element readers and writers, holding the static helpers they share. The
 * helpers read attributes with defaults, compare names case-insensitively and find or create
 * ribbon items by id through RibbonManager. They also bind commands through UICommandManager.
 * ReadControl dispatches by element name and WriteControl by item type, so container readers and
 * writers recurse back through them. A typical reader calls DemandComponent, sets its own
 * properties, then calls ReadCommandAttributes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V18
{
	using IComponent = System.ComponentModel.IComponent;
	public abstract class ItemXml
	{
		#region Helpers

		/// <summary>
		/// Converts the manager's EmptyCommand sentinel to null, so callers can test for null or
		/// use ?? on the result.
		/// </summary>
		protected static UICommand GetCommand(IComponent component)
		{
			UICommand command = UICommandManager.Instance.GetUICommand(component);
			return command != UICommandCollection.EmptyCommand ? command : null;
		}

		/// <summary>
		/// Never returns null. Nodes without attributes, such as text nodes, and absent attributes
		/// both give an empty string, so EqualNames can be called on the result safely.
		/// </summary>
		protected static string ReadAttribute(XmlNode node, string attributeName)
		{
			if (node.Attributes == null)
			{
				return String.Empty;
			}
			XmlAttribute attribute = node.Attributes[attributeName];
			return attribute != null ? attribute.Value : String.Empty;
		}

		/// <summary>
		/// -1 is the usual marker for "absent". A value that is present but not numeric makes
		/// Convert.ToInt32 throw a FormatException.
		/// </summary>
		protected static int ReadSizeAttribute(XmlNode node, string attributeName, int defaultValue=-1)
		{
			string value = ReadAttribute(node, attributeName);
			return (String.IsNullOrEmpty(value)) ? defaultValue : Convert.ToInt32(value);
		}

		protected static int ReadIntegerAttribute(XmlNode node, string attributeName)
		{
			string value = ReadAttribute(node, attributeName);
			return (String.IsNullOrEmpty(value)) ? -1 : Convert.ToInt32(value);
		}

		protected static double? ReadDoubleAttribute(XmlNode node, string attributeName)
		{
			string value = ReadAttribute(node, attributeName);
			// Parsed with the invariant culture, so "1.5" reads the same on every machine.
			return (String.IsNullOrEmpty(value)) ? null : (double?)Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Anything other than "true" in any case gives false. For example, "yes" and an absent
		/// attribute both read as false.
		/// </summary>
		protected static bool ReadBooleanAttribute(XmlNode node, string attributeName)
		{
			string value = ReadAttribute(node, attributeName);
			return EqualNames(value, "true");
		}

		/// <summary>
		/// Unlike the overload above, this one tells an absent attribute, which returns
		/// defaultValue, apart from a present value that is not "true", which returns false.
		/// </summary>
		protected static bool ReadBooleanAttribute(XmlNode node, string attributeName, bool defaultValue)
		{
			string value = ReadAttribute(node, attributeName);
			return String.IsNullOrEmpty(value) ? defaultValue : EqualNames(value, "true");
		}

		/// <summary>
		/// An absent attribute gives null, so callers can leave the current colour unchanged.
		/// Parsing is delegated to StringHelper.
		/// </summary>
		protected static Color? ReadColorAttribute(XmlNode node, string attributeName)
		{
		    string value = ReadAttribute(node, attributeName);
		    return String.IsNullOrEmpty(value) ? null : (Color?)StringHelper.ConvertFromInvariantStringTo<Color>(value);
		}
		
		/// <summary>
		/// Comment nodes are skipped. Other unmatched nodes, including whitespace or text nodes and
		/// unknown element names, are ignored without error. Names match in any case, so "Button"
		/// is read as a button. Each match uses a new reader instance.
		/// </summary>
		protected static void ReadControl(SubItemsCollection parentSubItems, XmlNode node)
		{
			if (node.NodeType == XmlNodeType.Comment)
			{
				return;
			}
			string nodeName = node.Name;
			if (EqualNames(nodeName, "container"))
			    new ContainerXml().Read(parentSubItems, node);
			else if (EqualNames(nodeName, "controlContainer"))
			    new ControlContainerXml().Read(parentSubItems, node);
			else if (EqualNames(nodeName, "button"))
			    new ButtonXml().Read(parentSubItems, node);
			else if (EqualNames(nodeName, "colorButton"))
			    new ColorButtonXml().Read(parentSubItems, node);
			else if (EqualNames(nodeName, "comboBox"))
			    new ComboBoxXml().Read(parentSubItems, node);
			else if (EqualNames(nodeName, "textBox"))
			    new TextBoxXml().Read(parentSubItems, node);
			else if (EqualNames(nodeName, "spinBox"))
			    new SpinBoxXml().Read(parentSubItems, node);
			else if (EqualNames(nodeName, "slider"))
			    new SliderXml().Read(parentSubItems, node);
			else if (EqualNames(nodeName, "label"))
			    new LabelXml().Read(parentSubItems, node);
			else if (EqualNames(nodeName, "separator"))
			    new SeparatorXml().Read(parentSubItems, node);
			else if (EqualNames(nodeName, "spacer"))
			    new SpacerXml().Read(parentSubItems, node);
			else if (EqualNames(nodeName, "galleryContainer"))
			    new GalleryContainerXml().Read(parentSubItems, node);
			else if (EqualNames(nodeName, "checkBox"))
			    new CheckBoxXml().Read(parentSubItems, node);
			else if (EqualNames(nodeName, "radioButton"))
			    new RadioButtonXml().Read(parentSubItems, node);
		}

		/// <summary>
		/// Compares against the enum member's name. For example, eOrientation.Vertical gives
		/// "Vertical", so "vertical" matches.
		/// </summary>
		protected static bool EqualNames(string name, Enum value)
		{
			return EqualNames(name, Enum.GetName(value.GetType(), value));
		}

		/// <summary>
		/// nameA must not be null. Values from ReadAttribute always meet this.
		/// </summary>
		protected static bool EqualNames(string nameA, string nameB)
		{
			return nameA.Equals(nameB, StringComparison.InvariantCultureIgnoreCase);
		}

		protected static IComponent FindRibbonItem(string name)
		{
			return RibbonManager.Instance.FindRibbonItem(name);
		}


		#endregion

		#region Serialization

		protected static void WriteControl(XmlWriter writer, IComponent component)
		{
			// The order of the type tests matters. In DotNetBar a GalleryContainer is also an
			// ItemContainer, so it is tested first to be written as a gallery. Types that match no
			// test are written as nothing.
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
				var item = (ControlContainerItem)component;
				// A ControlContainerItem is written only when it hosts a TextBoxX, which goes
				// through TextBoxXml. Any other hosted control produces no element.
				if (item.Control is TextBoxX)
					new TextBoxXml().Write(writer, (TextBoxX)item.Control);
			}
			else if (component is LabelItem)
				new LabelXml().Write(writer, component);
			else if (component is CheckBoxItem)
			{
				var item = (CheckBoxItem)component;
				// Radio buttons are CheckBoxItems with a radio style, so the style decides which
				// element name is written.
				if (item.CheckBoxStyle == eCheckBoxStyle.RadioButton)
					new RadioButtonXml().Write(writer, component);
				else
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
			BaseItem item = component as BaseItem;
			if (item != null)
			{
				// Any string Tag is written as commandAttributes, including a Tag set from a
				// button's "tag" attribute. A Tag that is not a string is skipped.
				string attributes = item.Tag as string;
				if (!String.IsNullOrEmpty(attributes))
				{
					writer.WriteAttributeString("commandAttributes", attributes);
				}
			}
		}

		protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component)
		{
			return ReadCommandAttributes(node, component, String.Empty);
		}

		/// <summary>
		/// Node attributes and defaults are joined with a space and trimmed. For example, "bold"
		/// plus "large" gives "bold large", and no node attribute plus "large" gives "large". Tag
		/// is replaced only when the result is significant. A command already bound to the item is
		/// reused; otherwise SetUICommand binds the named one. Only items without a command take
		/// their Text from "label", or from "text" when "label" is empty.
		/// </summary>
		protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component, string defaultAttributes)
		{
			BaseItem item = component as BaseItem;
			if (item != null)
			{
				string attributes = ReadAttribute(node, "commandAttributes");
				if (StringHelper.IsSignificant(defaultAttributes))
				{
					attributes = attributes + " " + defaultAttributes;
					attributes = attributes.Trim();
				}
				if (StringHelper.IsSignificant(attributes))
				{
					item.Tag = attributes;
				}
			}
			string commandName = ReadAttribute(node, "command");
			var command = !string.IsNullOrEmpty(commandName)
				? GetCommand(component) ?? UICommandManager.Instance.SetUICommand(component, commandName)
				: null;
			// for non commands, try to set label from attributes
			if (item != null && command == null)
			{
				string labelText = ReadAttribute(node, "label");
				if (string.IsNullOrEmpty(labelText))
				{
					labelText = ReadAttribute(node, "text");
				}
				if (StringHelper.IsSignificant(labelText))
				{
					item.Text = labelText;
				}
			}
			return command;
		}

		/// <summary>
		/// An absent attribute keeps the item's current CanCustomize value.
		/// </summary>
		protected static void ReadCanCustomizeAttribute(XmlNode node, IComponent component)
		{
			var item = component as BaseItem;
			if (item != null)
			{
				item.CanCustomize = ReadBooleanAttribute(node, "canCustomize", item.CanCustomize);
			}
		}

		/// <summary>
		/// Looks up the id across the whole ribbon. A found item of the right type is returned and
		/// is not moved into parentSubItems. If no item is found, or the found item has another
		/// type, a new item with that Name is created and appended. Unlike CreateButton, this
		/// helper does not honour insertBefore.
		/// </summary>
		protected static TBaseItem DemandComponent<TBaseItem>(SubItemsCollection parentSubItems, XmlNode node)
			where TBaseItem : BaseItem, new()
		{
			string componentId = ReadAttribute(node, "id");

			var component = FindRibbonItem(componentId) as TBaseItem;
			if (component == null)
			{
				component = new TBaseItem { Name = componentId };
				parentSubItems.Add(component);
			}
			return component;
		}
		#endregion
	}
}
