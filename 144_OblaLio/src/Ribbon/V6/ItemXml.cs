/*
 * Base class for the element readers and writers, holding the helpers they all share. ReadControl
 * and WriteControl dispatch each XML element or ribbon item to the matching subclass, by tag name
 * or by runtime type. The subclasses call back into them for their children, so a whole ribbon
 * tree is walked recursively. The attribute helpers turn missing attributes into empty strings, -1
 * or a default. Items are reused by id through the RibbonManager singleton and bound to commands
 * through the UICommandManager singleton.
 */
using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Xml;

using OblaLio.UICommands;

namespace OblaLio.Ribbon.V6
{
	using IComponent = System.ComponentModel.IComponent;
	public abstract class ItemXml
	{
		protected ItemXml()
		{
		}
		/// <summary>
		/// Maps the manager's EmptyCommand placeholder to null, so callers can test for a bound
		/// command with a simple null check.
		/// </summary>
		protected static UICommand GetCommand(IComponent component)
		{
			UICommand command = UICommandManager.Instance.GetUICommand(component);
			bool isRealCommand = command != UICommandCollection.EmptyCommand;
			UICommand result;
			if (isRealCommand)
			{
				result = command;
			}
			else
			{
				result = null;
			}
			return result;
		}
		/// <summary>
		/// Never returns null. A node without an attribute collection, such as a text node, and a
		/// missing attribute both yield an empty string, so the EqualNames calls on the result do
		/// not fail.
		/// </summary>
		protected static string ReadAttribute(XmlNode node, string attributeName)
		{
			bool noAttributes = node.Attributes == null;
			string result;
			if (noAttributes)
			{
				result = string.Empty;
			}
			else
			{
				XmlAttribute xmlAttribute = node.Attributes[attributeName];
				bool attributeMissing = xmlAttribute == null;
				if (attributeMissing)
				{
					result = string.Empty;
				}
				else
				{
					result = xmlAttribute.Value;
				}
			}
			return result;
		}
		/// <summary>
		/// Returns -1 when the attribute is missing or empty, so callers test "&gt; 0" or "&gt;= 0"
		/// to know whether a size was given. Non-numeric text throws a FormatException.
		/// </summary>
		protected static int ReadSizeAttribute(XmlNode node, string attributeName)
		{
			string value = ItemXml.ReadAttribute(node, attributeName);
			bool isEmpty = string.IsNullOrEmpty(value);
			int result;
			if (isEmpty)
			{
				result = -1;
			}
			else
			{
				result = Convert.ToInt32(value);
			}
			return result;
		}
		/// <summary>
		/// Only "true", in any case, gives true. A missing attribute, "false" and "1" all give
		/// false.
		/// </summary>
		protected static bool ReadBooleanAttribute(XmlNode node, string attributeName)
		{
			return ItemXml.EqualNames(ItemXml.ReadAttribute(node, attributeName), "true");
		}
		/// <summary>
		/// Differs from the overload above only for a missing or empty attribute, which returns
		/// defaultValue instead of false.
		/// </summary>
		protected static bool ReadBooleanAttribute(XmlNode node, string attributeName, bool defaultValue)
		{
			string value = ItemXml.ReadAttribute(node, attributeName);
			bool isEmpty = string.IsNullOrEmpty(value);
			bool result;
			if (isEmpty)
			{
				result = defaultValue;
			}
			else
			{
				result = ItemXml.EqualNames(value, "true");
			}
			return result;
		}
		/// <summary>
		/// Comments are skipped, and element names are compared case-insensitively. Nodes matching
		/// none of the names below, such as text nodes or "item" elements, are ignored without
		/// error.
		/// </summary>
		protected static void ReadControl(SubItemsCollection parentSubItems, XmlNode node)
		{
			bool isComment = node.NodeType == XmlNodeType.Comment;
			if (!isComment)
			{
				string name = node.Name;
				bool isContainer = ItemXml.EqualNames(name, "container");
				if (isContainer)
				{
					new ContainerXml().Read(parentSubItems, node);
				}
				else
				{
					bool isButton = ItemXml.EqualNames(name, "button");
					if (isButton)
					{
						new ButtonXml().Read(parentSubItems, node);
					}
					else
					{
						bool isComboBox = ItemXml.EqualNames(name, "comboBox");
						if (isComboBox)
						{
							new ComboBoxXml().Read(parentSubItems, node);
						}
						else
						{
							bool isTextBox = ItemXml.EqualNames(name, "textBox");
							if (isTextBox)
							{
								new TextBoxXml().Read(parentSubItems, node);
							}
							else
							{
								bool isLabel = ItemXml.EqualNames(name, "label");
								if (isLabel)
								{
									new LabelXml().Read(parentSubItems, node);
								}
								else
								{
									bool isGalleryContainer = ItemXml.EqualNames(name, "galleryContainer");
									if (isGalleryContainer)
									{
										new GalleryContainerXml().Read(parentSubItems, node);
									}
									else
									{
										bool isCheckBox = ItemXml.EqualNames(name, "checkBox");
										if (isCheckBox)
										{
											new CheckBoxXml().Read(parentSubItems, node);
										}
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Compares against the enum member's name. For example, eOrientation.Vertical gives
		/// "Vertical", which "vertical" matches.
		/// </summary>
		protected static bool EqualNames(string name, Enum value)
		{
			return ItemXml.EqualNames(name, Enum.GetName(value.GetType(), value));
		}
		/// <summary>
		/// Uses an invariant, case-insensitive comparison. nameA must not be null.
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
		/// The order of the type tests matters. GalleryContainer is tested before ItemContainer, so
		/// a gallery that is also an ItemContainer is written as a galleryContainer. Components
		/// that match no test write nothing.
		/// </summary>
		protected static void WriteControl(XmlWriter writer, IComponent component)
		{
			bool isButton = component is ButtonItem;
			if (isButton)
			{
				new ButtonXml().Write(writer, component);
			}
			else
			{
				bool isGalleryContainer = component is GalleryContainer;
				if (isGalleryContainer)
				{
					new GalleryContainerXml().Write(writer, component);
				}
				else
				{
					bool isItemContainer = component is ItemContainer;
					if (isItemContainer)
					{
						new ContainerXml().Write(writer, component);
					}
					else
					{
						bool isComboBox = component is ComboBoxItem;
						if (isComboBox)
						{
							new ComboBoxXml().Write(writer, component);
						}
						else
						{
							bool isTextBox = component is TextBoxItem;
							if (isTextBox)
							{
								new TextBoxXml().Write(writer, component);
							}
							else
							{
								// A ControlContainerItem is written as a textBox only when it
								// hosts a TextBoxX, which is the shape TextBoxXml.Read creates.
								// Otherwise testing continues with labels and check boxes.
								ControlContainerItem controlContainerItem = component as ControlContainerItem;
								bool isControlContainer = controlContainerItem != null;
								if (isControlContainer)
								{
									DevComponents.DotNetBar.Controls.TextBoxX textBoxX = controlContainerItem.Control as DevComponents.DotNetBar.Controls.TextBoxX;
									bool isTextBoxX = textBoxX != null;
									if (isTextBoxX)
									{
										new TextBoxXml().Write(writer, textBoxX);
										return;
									}
								}

								bool isLabel = component is LabelItem;
								if (isLabel)
								{
									new LabelXml().Write(writer, component);
								}
								else
								{
									bool isCheckBox = component is CheckBoxItem;
									if (isCheckBox)
									{
										new CheckBoxXml().Write(writer, component);
									}
								}
							}
						}
					}
				}
			}
		}
		protected static void WriteCommandAttributes(XmlWriter writer, IComponent component)
		{
			UICommand command = ItemXml.GetCommand(component);
			bool hasCommand = command != null;
			if (hasCommand)
			{
				writer.WriteAttributeString("command", command.CommandName);
			}
			BaseItem baseItem = component as BaseItem;
			bool isBaseItem = baseItem != null;
			if (isBaseItem)
			{
				// Only a string Tag is written, which is the form ReadCommandAttributes stores
				// there.
				string attributes = baseItem.Tag as string;
				bool hasAttributes = !string.IsNullOrEmpty(attributes);
				if (hasAttributes)
				{
					writer.WriteAttributeString("commandAttributes", attributes);
				}
			}
		}
		protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component)
		{
			return ItemXml.ReadCommandAttributes(node, component, string.Empty);
		}
		/// <summary>
		/// Binds a component to its command, stores its commandAttributes text in Tag and copies
		/// its label into Text. Tag and Text are set only on BaseItem components.
		/// </summary>
		protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component, string defaultAttributes)
		{
			BaseItem baseItem = component as BaseItem;
			bool isBaseItem = baseItem != null;
			if (isBaseItem)
			{
				string attributes = ItemXml.ReadAttribute(node, "commandAttributes");
				bool hasDefaultAttributes = !string.IsNullOrEmpty(defaultAttributes);
				if (hasDefaultAttributes)
				{
					// Defaults are appended after the node's own attributes and the result is
					// trimmed. For example, "a" with default "b" gives "a b", and an empty
					// attribute with default "b" gives "b".
					attributes = attributes + " " + defaultAttributes;
					attributes = attributes.Trim();
				}
				bool hasAttributes = !string.IsNullOrEmpty(attributes);
				// An empty result leaves any existing Tag in place.
				if (hasAttributes)
				{
					baseItem.Tag = attributes;
				}
			}
			string commandName = ItemXml.ReadAttribute(node, "command");
			UICommand uICommand = ItemXml.GetCommand(component);
			// An existing binding is never replaced. A command name is applied only to a component
			// that has no command yet.
			bool bindCommand = uICommand == null && !string.IsNullOrEmpty(commandName);
			if (bindCommand)
			{
				uICommand = UICommandManager.Instance.SetUICommand(component, commandName);
			}
			bool isBaseItemForLabel = baseItem != null;
			if (isBaseItemForLabel)
			{
				string labelText = ItemXml.ReadAttribute(node, "label");
				bool hasLabel = !string.IsNullOrEmpty(labelText);
				if (hasLabel)
				{
					baseItem.Text = labelText;
				}
			}
			return uICommand;
		}
		/// <summary>
		/// Looks the item up by id. If none is registered, or the one found is of another type, a
		/// new item with that id is created and appended to parentSubItems. A found item is
		/// returned as it is and is not moved into parentSubItems.
		/// </summary>
		protected static TBaseItem DemandComponent<TBaseItem>(SubItemsCollection parentSubItems, XmlNode node) where TBaseItem : BaseItem, new()
		{
			string itemId = ItemXml.ReadAttribute(node, "id");
			TBaseItem tBaseItem = ItemXml.FindRibbonItem(itemId) as TBaseItem;
			bool notFound = tBaseItem == null;
			if (notFound)
			{
				tBaseItem = Activator.CreateInstance<TBaseItem>();
				tBaseItem.Name = itemId;
				parentSubItems.Add(tBaseItem);
			}
			return tBaseItem;
		}
	}
}
