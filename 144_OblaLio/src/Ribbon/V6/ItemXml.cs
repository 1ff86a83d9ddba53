using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Xml;

using OblaLio.UICommands;

namespace OblaLio.Ribbon.V6
{
	using IComponent = System.ComponentModel.IComponent;
	/// <summary>
	/// Base for the XML readers and writers of ribbon items. Reading updates items already in the
	/// ribbon by id instead of duplicating them.
	/// </summary>
	public abstract class ItemXml
	{
		protected ItemXml()
		{
		}
		/// <summary>
		/// Maps the EmptyCommand sentinel to null, so callers only test for null.
		/// </summary>
		protected static UICommand GetCommand(IComponent component)
		{
			UICommand command = UICommandManager.Instance.GetUICommand(component);
			bool flag = command != UICommandCollection.EmptyCommand;
			UICommand result;
			if (flag)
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
		/// Never returns null: a missing attribute or attribute list gives an empty string.
		/// </summary>
		protected static string ReadAttribute(XmlNode node, string attributeName)
		{
			bool flag = node.Attributes == null;
			string result;
			if (flag)
			{
				result = string.Empty;
			}
			else
			{
				XmlAttribute xmlAttribute = node.Attributes[attributeName];
				bool flag2 = xmlAttribute == null;
				if (flag2)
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
		/// -1 means missing or empty, so callers can tell "not given" from 0. Non-numeric text
		/// throws FormatException.
		/// </summary>
		protected static int ReadSizeAttribute(XmlNode node, string attributeName)
		{
			string text = ItemXml.ReadAttribute(node, attributeName);
			bool flag = string.IsNullOrEmpty(text);
			int result;
			if (flag)
			{
				result = -1;
			}
			else
			{
				result = Convert.ToInt32(text);
			}
			return result;
		}
		/// <summary>
		/// Only "true", in any case, gives true; "1" or "yes" give false.
		/// </summary>
		protected static bool ReadBooleanAttribute(XmlNode node, string attributeName)
		{
			return ItemXml.EqualNames(ItemXml.ReadAttribute(node, attributeName), "true");
		}
		/// <summary>
		/// Only a missing or empty attribute yields defaultValue; any text other than "true" gives
		/// false.
		/// </summary>
		protected static bool ReadBooleanAttribute(XmlNode node, string attributeName, bool defaultValue)
		{
			string text = ItemXml.ReadAttribute(node, attributeName);
			bool flag = string.IsNullOrEmpty(text);
			bool result;
			if (flag)
			{
				result = defaultValue;
			}
			else
			{
				result = ItemXml.EqualNames(text, "true");
			}
			return result;
		}
		/// <summary>
		/// Comments, unknown element names and other node kinds are ignored. Names match
		/// case-insensitively.
		/// </summary>
		protected static void ReadControl(SubItemsCollection parentSubItems, XmlNode node)
		{
			bool flag = node.NodeType == XmlNodeType.Comment;
			if (!flag)
			{
				string name = node.Name;
				bool flag2 = ItemXml.EqualNames(name, "container");
				if (flag2)
				{
					new ContainerXml().Read(parentSubItems, node);
				}
				else
				{
					bool flag3 = ItemXml.EqualNames(name, "button");
					if (flag3)
					{
						new ButtonXml().Read(parentSubItems, node);
					}
					else
					{
						bool flag4 = ItemXml.EqualNames(name, "comboBox");
						if (flag4)
						{
							new ComboBoxXml().Read(parentSubItems, node);
						}
						else
						{
							bool flag5 = ItemXml.EqualNames(name, "textBox");
							if (flag5)
							{
								new TextBoxXml().Read(parentSubItems, node);
							}
							else
							{
								bool flag6 = ItemXml.EqualNames(name, "label");
								if (flag6)
								{
									new LabelXml().Read(parentSubItems, node);
								}
								else
								{
									bool flag7 = ItemXml.EqualNames(name, "galleryContainer");
									if (flag7)
									{
										new GalleryContainerXml().Read(parentSubItems, node);
									}
									else
									{
										bool flag8 = ItemXml.EqualNames(name, "checkBox");
										if (flag8)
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
		/// Matches the enum member name in any case, so the lowercase names the Write methods emit
		/// read back.
		/// </summary>
		protected static bool EqualNames(string name, Enum value)
		{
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
		/// <summary>
		/// GalleryContainer is tested before ItemContainer because a gallery is also an
		/// ItemContainer. Component types not listed here are written as nothing.
		/// </summary>
		protected static void WriteControl(XmlWriter writer, IComponent component)
		{
			bool flag = component is ButtonItem;
			if (flag)
			{
				new ButtonXml().Write(writer, component);
			}
			else
			{
				bool flag2 = component is GalleryContainer;
				if (flag2)
				{
					new GalleryContainerXml().Write(writer, component);
				}
				else
				{
					bool flag3 = component is ItemContainer;
					if (flag3)
					{
						new ContainerXml().Write(writer, component);
					}
					else
					{
						bool flag4 = component is ComboBoxItem;
						if (flag4)
						{
							new ComboBoxXml().Write(writer, component);
						}
						else
						{
							bool flag5 = component is TextBoxItem;
							if (flag5)
							{
								new TextBoxXml().Write(writer, component);
							}
							else
							{
								ControlContainerItem controlContainerItem = component as ControlContainerItem;
								bool flag6 = controlContainerItem != null;
								if (flag6)
								{
									DevComponents.DotNetBar.Controls.TextBoxX textBoxX = controlContainerItem.Control as DevComponents.DotNetBar.Controls.TextBoxX;
									bool flag7 = textBoxX != null;
									if (flag7)
									{
										new TextBoxXml().Write(writer, textBoxX);
										return;
									}
								}

								bool flag8 = component is LabelItem;
								if (flag8)
								{
									new LabelXml().Write(writer, component);
								}
								else
								{
									bool flag9 = component is CheckBoxItem;
									if (flag9)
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
			bool flag = command != null;
			if (flag)
			{
				writer.WriteAttributeString("command", command.CommandName);
			}
			BaseItem baseItem = component as BaseItem;
			bool flag2 = baseItem != null;
			if (flag2)
			{
				string text = baseItem.Tag as string;
				bool flag3 = !string.IsNullOrEmpty(text);
				if (flag3)
				{
					writer.WriteAttributeString("commandAttributes", text);
				}
			}
		}
		protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component)
		{
			return ItemXml.ReadCommandAttributes(node, component, string.Empty);
		}
		/// <summary>
		/// File attributes come first: "a" with default "b" gives Tag "a b". Tag and label change
		/// only for non-empty values, and a command already bound to the component wins over the
		/// file's.
		/// </summary>
		protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component, string defaultAttributes)
		{
			BaseItem baseItem = component as BaseItem;
			bool flag = baseItem != null;
			if (flag)
			{
				string text = ItemXml.ReadAttribute(node, "commandAttributes");
				bool flag2 = !string.IsNullOrEmpty(defaultAttributes);
				if (flag2)
				{
					text = text + " " + defaultAttributes;
					text = text.Trim();
				}
				bool flag3 = !string.IsNullOrEmpty(text);
				if (flag3)
				{
					baseItem.Tag = text;
				}
			}
			string text2 = ItemXml.ReadAttribute(node, "command");
			UICommand uICommand = ItemXml.GetCommand(component);
			bool flag4 = uICommand == null && !string.IsNullOrEmpty(text2);
			if (flag4)
			{
				uICommand = UICommandManager.Instance.SetUICommand(component, text2);
			}
			bool flag5 = baseItem != null;
			if (flag5)
			{
				string text3 = ItemXml.ReadAttribute(node, "label");
				bool flag6 = !string.IsNullOrEmpty(text3);
				if (flag6)
				{
					baseItem.Text = text3;
				}
			}
			return uICommand;
		}
		/// <summary>
		/// The id is looked up across the whole ribbon, and a found item is not moved under
		/// parentSubItems. An id held by an item of another type yields a new item with the same
		/// name.
		/// </summary>
		protected static TBaseItem DemandComponent<TBaseItem>(SubItemsCollection parentSubItems, XmlNode node) where TBaseItem : BaseItem, new()
		{
			string text = ItemXml.ReadAttribute(node, "id");
			TBaseItem tBaseItem = ItemXml.FindRibbonItem(text) as TBaseItem;
			bool flag = tBaseItem == null;
			if (flag)
			{
				tBaseItem = Activator.CreateInstance<TBaseItem>();
				tBaseItem.Name = text;
				parentSubItems.Add(tBaseItem);
			}
			return tBaseItem;
		}
	}
}
