/*
 * Builds and updates DotNetBar ribbon items from XML elements, and serializes existing items back
 * to XML. ReadControl picks a reader class by element name; each reader finds an item with the
 * same id through RibbonManager or creates one and adds it to the parent collection. It then
 * applies the element's attributes and, for containers and buttons, passes each child node back
 * into ReadControl with its own SubItems. WriteControl picks a writer by runtime item type, and
 * those writers call it again for sub-items. Command binding goes through UICommandManager: a
 * "command" attribute links the item to a named UICommand, and only items left without a command
 * take their text straight from the XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V14
{
	using IComponent = System.ComponentModel.IComponent;
	/// <summary>
	/// Base for the per-element readers and writers; every helper is static and the subclasses keep
	/// no fields, so a fresh instance per element is enough.
	/// </summary>
	public abstract class ItemXml
	{
		// helper functions
		protected static UICommand GetCommand(IComponent component)
		{
			// The manager returns the EmptyCommand sentinel for unbound components; turning it
			// into null lets callers use null checks and the ?? operator.
			UICommand command = UICommandManager.Instance.GetUICommand(component);
			return command != UICommandCollection.EmptyCommand ? command : null;
		}

		protected static string ReadAttribute(XmlNode node, string attributeName)
		{
			// XmlNode.Attributes is null for non-element nodes; that case is treated like a
			// missing attribute and yields an empty string, so callers never get null.
			if (node.Attributes == null)
			{
				return string.Empty;
			}

			XmlAttribute attribute = node.Attributes[attributeName];
			return attribute != null ? attribute.Value : string.Empty;
		}

		/// <summary>
		/// An absent or empty attribute yields defaultValue, which is -1 unless given; callers test
		/// for -1 to mean "not set". Text that is not a number makes Convert.ToInt32 throw.
		/// </summary>
		protected static int ReadSizeAttribute(XmlNode node, string attributeName, int defaultValue = -1)
		{
			string sizeAttribute = ReadAttribute(node, attributeName);
			return string.IsNullOrEmpty(sizeAttribute) ? defaultValue : Convert.ToInt32(sizeAttribute);
		}

		/// <summary>
		/// Same as ReadSizeAttribute with the default fixed at -1; ButtonXml only acts on results
		/// above zero.
		/// </summary>
		protected static int ReadIntegerAttribute(XmlNode node, string attributeName)
		{
			string sizeAttribute = ReadAttribute(node, attributeName);
			return string.IsNullOrEmpty(sizeAttribute) ? -1 : Convert.ToInt32(sizeAttribute);
		}

		/// <summary>
		/// Parsed with the invariant culture, so "1.5" reads as 1.5 whatever the user's locale. An
		/// absent attribute gives null rather than a number.
		/// </summary>
		protected static double? ReadDoubleAttribute(XmlNode node, string attributeName)
		{
			string sizeAttribute = ReadAttribute(node, attributeName);
			return string.IsNullOrEmpty(sizeAttribute)
				? (double?)null
				: Convert.ToDouble(sizeAttribute, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Only "true", in any letter case, gives true; an absent attribute, "1" or "yes" all give
		/// false.
		/// </summary>
		protected static bool ReadBooleanAttribute(XmlNode node, string attributeName)
		{
			return EqualNames(ReadAttribute(node, attributeName), "true");
		}

		/// <summary>
		/// An absent attribute keeps defaultValue; any other non-empty text gives false unless it
		/// is "true" in some case. Callers pass the current property value so a missing attribute
		/// leaves it unchanged.
		/// </summary>
		protected static bool ReadBooleanAttribute(XmlNode node, string attributeName, bool defaultValue)
		{
			string booleanAttribute = ReadAttribute(node, attributeName);
			return string.IsNullOrEmpty(booleanAttribute) ? defaultValue : EqualNames(booleanAttribute, "true");
		}

		/// <summary>
		/// Returns null when absent so the caller can skip the assignment and keep the existing
		/// color.
		/// </summary>
		protected static Color? ReadColorAttribute(XmlNode node, string attributeName)
		{
			string colorAttribute = ReadAttribute(node, attributeName);
			return string.IsNullOrEmpty(colorAttribute)
				? (Color?)null
				: StringHelper.ConvertFromInvariantStringTo<Color>(colorAttribute);
		}

		protected static void ReadControl(SubItemsCollection parentSubItems, XmlNode node)
		{
			// Comment nodes are skipped up front; text and other nodes whose names match no branch
			// below are ignored silently, as are unknown element names.
			if (node.NodeType == XmlNodeType.Comment)
			{
				return;
			}

			string name = node.Name;

			if (EqualNames(name, "container"))
			{
				ContainerXml containerXml = new ContainerXml();
				containerXml.Read(parentSubItems, node);
			}
			else if (EqualNames(name, "controlContainer"))
			{
				ControlContainerXml controlContainer = new ControlContainerXml();
				controlContainer.Read(parentSubItems, node);
			}
			else if (EqualNames(name, "button"))
			{
				ButtonXml buttonXML = new ButtonXml();
				buttonXML.Read(parentSubItems, node);
			}
			else if (EqualNames(name, "colorButton"))
			{
				ColorButtonXml colorButtonXml = new ColorButtonXml();
				colorButtonXml.Read(parentSubItems, node);
			}
			else if (EqualNames(name, "comboBox"))
			{
				ComboBoxXml comboBoxXml = new ComboBoxXml();
				comboBoxXml.Read(parentSubItems, node);
			}
			else if (EqualNames(name, "textBox"))
			{
				TextBoxXml textBoxXml = new TextBoxXml();
				textBoxXml.Read(parentSubItems, node);
			}
			else if (EqualNames(name, "spinBox"))
			{
				SpinBoxXml spinBoxXml = new SpinBoxXml();
				spinBoxXml.Read(parentSubItems, node);
			}
			else if (EqualNames(name, "slider"))
			{
				SliderXml sliderXml = new SliderXml();
				sliderXml.Read(parentSubItems, node);
			}
			else if (EqualNames(name, "label"))
			{
				LabelXml labelXml = new LabelXml();
				labelXml.Read(parentSubItems, node);
			}
			else if (EqualNames(name, "separator"))
			{
				SeparatorXml separatorXml = new SeparatorXml();
				separatorXml.Read(parentSubItems, node);
			}
			else if (EqualNames(name, "spacer"))
			{
				SpacerXml spacerXml = new SpacerXml();
				spacerXml.Read(parentSubItems, node);
			}
			else if (EqualNames(name, "galleryContainer"))
			{
				GalleryContainerXml galleryContainerXml = new GalleryContainerXml();
				galleryContainerXml.Read(parentSubItems, node);
			}
			else if (EqualNames(name, "checkBox"))
			{
				CheckBoxXml checkBoxXml = new CheckBoxXml();
				checkBoxXml.Read(parentSubItems, node);
			}
			else if (EqualNames(name, "radioButton"))
			{
				RadioButtonXml radioButtonXml = new RadioButtonXml();
				radioButtonXml.Read(parentSubItems, node);
			}
		}

		/// <summary>
		/// Compares against the enum member's name, so eButtonStyle.ImageAndText matches
		/// "imageandtext" as well as "ImageAndText".
		/// </summary>
		protected static bool EqualNames(string name, Enum value)
		{
			return EqualNames(name, Enum.GetName(value.GetType(), value));
		}

		protected static bool EqualNames(string nameA, string nameB)
		{
			// nameA must not be null; ReadAttribute and XmlNode.Name both supply non-null strings.
			return nameA.Equals(nameB, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Readers use this lookup by id so that reading the same definition again updates the item
		/// already in the ribbon instead of adding a duplicate.
		/// </summary>
		protected static IComponent FindRibbonItem(string name)
		{
			return RibbonManager.Instance.FindRibbonItem(name);
		}

		/// <summary>
		/// The first matching branch wins, so GalleryContainer is tested before ItemContainer.
		/// Components of types not listed here produce no output. A ControlContainerItem is written
		/// only when it hosts a TextBoxX, and then the text box itself goes to TextBoxXml. A
		/// CheckBoxItem styled as a radio button becomes a radioButton element.
		/// </summary>
		protected static void WriteControl(XmlWriter writer, IComponent component)
		{
			if (component is ButtonItem)
			{
				ButtonXml button = new ButtonXml();
				button.Write(writer, component);
			}
			else if (component is GalleryContainer)
			{
				GalleryContainerXml galleryContainer = new GalleryContainerXml();
				galleryContainer.Write(writer, component);
			}
			else if (component is ItemContainer)
			{
				ContainerXml container = new ContainerXml();
				container.Write(writer, component);
			}
			else if (component is ComboBoxItem)
			{
				ComboBoxXml comboBox = new ComboBoxXml();
				comboBox.Write(writer, component);
			}
			else if (component is TextBoxItem)
			{
				TextBoxXml textBox = new TextBoxXml();
				textBox.Write(writer, component);
			}
			else if (component is ControlContainerItem containerItem)
			{
				if (containerItem.Control is DevComponents.DotNetBar.Controls.TextBoxX textBox)
				{
					TextBoxXml textBoxXml = new TextBoxXml();
					textBoxXml.Write(writer, textBox);
				}
			}
			else if (component is LabelItem)
			{
				LabelXml label = new LabelXml();
				label.Write(writer, component);
			}
			else if (component is CheckBoxItem checkBoxItem)
			{
				if (checkBoxItem.CheckBoxStyle == eCheckBoxStyle.RadioButton)
				{
					RadioButtonXml radioButton = new RadioButtonXml();
					radioButton.Write(writer, component);
				}
				else
				{
					CheckBoxXml checkBox = new CheckBoxXml();
					checkBox.Write(writer, component);
				}
			}
		}

		/// <summary>
		/// The "command" attribute is written only for bound items. The Tag goes out as
		/// "commandAttributes" only when it is a non-empty string; tags of any other type are not
		/// written.
		/// </summary>
		protected static void WriteCommandAttributes(XmlWriter writer, IComponent component)
		{
			UICommand command = GetCommand(component);
			if (command != null)
			{
				writer.WriteAttributeString("command", command.CommandName);
			}
			if (component is BaseItem baseItem && baseItem.Tag is string tagString)
			{
				if (!string.IsNullOrEmpty(tagString))
				{
					writer.WriteAttributeString("commandAttributes", tagString);
				}
			}
		}

		protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component)
		{
			return ReadCommandAttributes(node, component, string.Empty);
		}

		/// <summary>
		/// The XML's commandAttributes and defaultAttributes are joined with a space, so "a" plus
		/// "b" gives "a b". Tag is replaced only when the result is significant, so a Tag set
		/// earlier survives when both are empty.
		/// </summary>
		protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component, string defaultAttributes)
		{
			if (component is BaseItem baseItem)
			{
				string tagAttributes = ReadAttribute(node, "commandAttributes");
				if (StringHelper.IsSignificant(defaultAttributes))
				{
					tagAttributes = (tagAttributes + " " + defaultAttributes).Trim();
				}
				if (StringHelper.IsSignificant(tagAttributes))
				{
					baseItem.Tag = tagAttributes;
				}
			}

			// A component already bound to a command keeps that command; otherwise it is bound to
			// the named one. Without a "command" attribute the result is null.
			string commandName = ReadAttribute(node, "command");
			UICommand command = string.IsNullOrEmpty(commandName)
				? null
				: GetCommand(component) ?? UICommandManager.Instance.SetUICommand(component, commandName);

			// Only items without a command get their text from XML: "label" is preferred and
			// "text" is the fallback, so CheckBoxXml's "text" output reads back correctly.
			if (component is BaseItem baseItem2 && command == null)
			{
				string text = ReadAttribute(node, "label");
				if (string.IsNullOrEmpty(text))
				{
					text = ReadAttribute(node, "text");
				}
				if (StringHelper.IsSignificant(text))
				{
					baseItem2.Text = text;
				}
			}

			return command;
		}

		/// <summary>
		/// Keeps the item's current CanCustomize when the attribute is absent.
		/// </summary>
		protected static void ReadCanCustomizeAttribute(XmlNode node, IComponent component)
		{
			if (component is BaseItem baseItem)
			{
				baseItem.CanCustomize = ReadBooleanAttribute(node, "canCustomize", baseItem.CanCustomize);
			}
		}

		/// <summary>
		/// If an item with this id exists but has a different type, the "as" cast yields null and a
		/// new item with the same name is created. New items are appended at the end. An existing
		/// item stays where it is and is not re-added.
		/// </summary>
		protected static TBaseItem DemandComponent<TBaseItem>(SubItemsCollection parentSubItems, XmlNode node)
			where TBaseItem : BaseItem, new()
		{
			string name = ReadAttribute(node, "id");
			TBaseItem itemXml = FindRibbonItem(name) as TBaseItem;
			if (itemXml == null)
			{
				itemXml = new TBaseItem
				{
					Name = name
				};
				parentSubItems.Add(itemXml);
			}

			return itemXml;
		}
	}

	public class ButtonXml : ItemXml
	{
		/// <summary>
		/// Child elements are read into the button's own SubItems, so nested elements become its
		/// drop-down items.
		/// </summary>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			ButtonItem buttonItem = CreateButton(parentSubItems, node);
			SubItemsCollection subItemsCollection = buttonItem.SubItems;
			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadControl(subItemsCollection, childNode);
			}
		}

		/// <summary>
		/// insertBefore is matched only against ButtonItem siblings in this collection, by exact
		/// name, and the first match wins. If no sibling matches, or the attribute is absent, the
		/// button is appended.
		/// </summary>
		private static void InsertItem(SubItemsCollection parentSubItems, XmlNode node, ButtonItem button)
		{
			int index = -1;
			string insertBeforeName = ReadAttribute(node, "insertBefore");
			if (!string.IsNullOrEmpty(insertBeforeName))
			{
				for (int i = 0; i < parentSubItems.Count; i++)
				{
					if (parentSubItems[i] is ButtonItem item && item.Name == insertBeforeName)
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

		/// <summary>
		/// The TruncatedButtonItem choice applies only at creation; an existing button found by id
		/// keeps its class and position, and only its attributes are reapplied.
		/// </summary>
		private static ButtonItem CreateButton(SubItemsCollection parentSubItems, XmlNode node)
		{
			string buttonName = ReadAttribute(node, "id");
			ButtonItem button = FindRibbonItem(buttonName) as ButtonItem;
			if (button == null)
			{
				int maxTextLength = ReadIntegerAttribute(node, "maximumLength");
				if (maxTextLength > 0)
				{
					button = new TruncatedButtonItem
					{
						Name = buttonName,
						MaxTextLength = maxTextLength
					};
				}
				else
				{
					button = new ButtonItem
					{
						Name = buttonName
					};
				}
				InsertItem(parentSubItems, node, button);
			}
			// The Tag can be written three times, in order: LargeImage for size="large", then the
			// "tag" attribute, then a significant commandAttributes inside ReadCommandAttributes.
			// The last writer wins.
			string size = ReadAttribute(node, "size");
			if (!string.IsNullOrEmpty(size))
			{
				if (EqualNames(size, "large"))
				{
					button.ImagePosition = eImagePosition.Top;
					button.Tag = UICommandFormatAttributes.LargeImage;
				}
				else if (EqualNames(size, "small"))
				{
					button.ImagePosition = eImagePosition.Left;
				}
			}
			string s2 = ReadAttribute(node, "tag");
			if (!string.IsNullOrEmpty(s2))
			{
				button.Tag = s2;
			}
			ReadCanCustomizeAttribute(node, button);
			ReadCommandAttributes(node, button);
			// An unrecognized style value leaves ButtonStyle unchanged.
			string style = ReadAttribute(node, "style");
			if (!string.IsNullOrEmpty(style))
			{
				if (EqualNames(style, eButtonStyle.ImageAndText))
				{
					button.ButtonStyle = eButtonStyle.ImageAndText;
				}
				else if (EqualNames(style, eButtonStyle.TextOnlyAlways))
				{
					button.ButtonStyle = eButtonStyle.TextOnlyAlways;
				}
				else if (EqualNames(style, eButtonStyle.Default))
				{
					button.ButtonStyle = eButtonStyle.Default;
				}
			}
			// isGroup defaults to false, so re-reading an existing button without the attribute
			// clears BeginGroup. wordWrap and autoExpandOnClick instead keep their current values.
			button.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);
			button.RibbonWordWrap = ReadBooleanAttribute(node, "wordWrap", button.RibbonWordWrap);
			// -1 means absent here, so an explicit value of -1 is also ignored.
			int imagePaddingVertical = ReadSizeAttribute(node, "imagePaddingVertical");
			if (imagePaddingVertical != -1)
			{
				button.ImagePaddingVertical = imagePaddingVertical;
			}
			int imagePaddingHorizontal = ReadSizeAttribute(node, "imagePaddingHorizontal");
			if (imagePaddingHorizontal != -1)
			{
				button.ImagePaddingHorizontal = imagePaddingHorizontal;
			}
			button.AutoExpandOnClick = ReadBooleanAttribute(node, "autoExpandOnClick", button.AutoExpandOnClick);
			return button;
		}

		/// <summary>
		/// The size is inferred from the image width: below 32 pixels gives "small" (16 → small),
		/// exactly 32 gives "large", and wider images such as 48 pixels write no size. The Default
		/// style is omitted and other styles are lowercased; Read matches them back ignoring case.
		/// </summary>
		public void Write(XmlWriter writer, IComponent component)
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
					if (item.Image.Width < 32)
					{
						writer.WriteAttributeString("size", "small");
					}
					else if (item.Image.Width == 32)
					{
						writer.WriteAttributeString("size", "large");
					}
				}

				WriteCommandAttributes(writer, item);

				foreach (BaseItem subItem in item.SubItems)
				{
					WriteControl(writer, subItem);
				}
			}
		}
	}

	public class CheckBoxXml : ItemXml
	{
		/// <summary>
		/// Only the id, customization flag, command binding and text are read; check boxes take no
		/// child elements.
		/// </summary>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			CheckBoxItem checkBoxItem = CreateCheckBox(parentSubItems, node);
		}

		private static CheckBoxItem CreateCheckBox(SubItemsCollection parentSubItems, XmlNode node)
		{
			CheckBoxItem checkBoxItem = DemandComponent<CheckBoxItem>(parentSubItems, node);
			ReadCanCustomizeAttribute(node, checkBoxItem);
			ReadCommandAttributes(node, checkBoxItem);

			return checkBoxItem;
		}

		/// <summary>
		/// Uses "text" rather than "label"; ReadCommandAttributes falls back to "text" when reading
		/// it back.
		/// </summary>
		public void Write(XmlWriter writer, IComponent component)
		{
			CheckBoxItem item = component as CheckBoxItem;
			using (new XmlWriteElement(writer, "checkBox"))
			{
				writer.WriteAttributeString("id", item.Name);
				writer.WriteAttributeString("text", item.Text);

				WriteCommandAttributes(writer, item);
			}
		}
	}

	public class ColorButtonXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			// Always binds the button to the command named "Color"; any command attributes in the
			// XML are not read.
			ColorButton button = DemandComponent<ColorButton>(parentSubItems, node);
			UICommandManager.Instance.SetUICommand(button, "Color");
		}
	}

	public class ComboBoxXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			// A width sets both ComboWidth and PreferredWidth so the auto-sizing item starts at
			// the requested width.
			AutoSizeComboBoxItem comboBox = DemandComponent<AutoSizeComboBoxItem>(parentSubItems, node);
			comboBox.IsStandalone = true;

			string widthAttribute = ReadAttribute(node, "width");
			if (!string.IsNullOrEmpty(widthAttribute))
			{
				comboBox.ComboWidth = Convert.ToInt32(widthAttribute);
				comboBox.PreferredWidth = comboBox.ComboWidth;
			}

			comboBox.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);

			string heightAttribute = ReadAttribute(node, "itemHeight");
			if (!string.IsNullOrEmpty(heightAttribute))
			{
				comboBox.ItemHeight = Convert.ToInt32(heightAttribute);
			}

			string typeAttribute = ReadAttribute(node, "type");
			if (!string.IsNullOrEmpty(typeAttribute))
			{
				// Only "font" turns FontCombo on; any other non-empty value, including the
				// "default" that Write emits, turns it off, and an absent attribute leaves it
				// unchanged.
				comboBox.FontCombo = EqualNames(typeAttribute, "font");
			}

			bool editable = ReadBooleanAttribute(node, "textEditable");
			// A missing textEditable gives false, so the combo becomes a non-editable
			// DropDownList.
			comboBox.DropDownStyle = editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;

			int dropDownHeight = ReadSizeAttribute(node, "dropDownHeight");
			if (dropDownHeight != -1)
			{
				comboBox.DropDownHeight = dropDownHeight;
			}
			// Add handler to avoid beeps on [Enter] key-presses.
			comboBox.ComboBoxEx.KeyPress += comboBox_KeyPress;
			// The KeyPress handler is detached when the item is disposed.
			comboBox.Disposed += (sender, args) =>
			{
				comboBox.ComboBoxEx.KeyPress -= comboBox_KeyPress;
			};

			UICommand command = ReadCommandAttributes(node, comboBox);
			// Items are left untouched when the command already carries combo state or the combo
			// is data-bound, so a later read does not overwrite items supplied elsewhere.
			if (command?.ControlStateInternal as ComboBoxStateInternal != null || comboBox.ComboBoxEx.DataSource != null)
			{
				return;
			}

			// items
			string[] items =
					(from childNode in node.ChildNodes.Cast<XmlNode>()
						where EqualNames(childNode.Name, "item")
						select ReadAttribute(childNode, "label")
					).Where(label => StringHelper.IsSignificant(label))
					.ToArray();

			// The list comes from the "label" attributes of child "item" elements, and labels that
			// are not significant are dropped.
			comboBox.Items.Clear();
			comboBox.Items.AddRange(items);

			if (command != null)
			{
				// Editable combos store the items together with the command text. Non-editable
				// combos store the selected index: 0 when there are items, -1 for an empty list.
				command.ControlStateInternal = editable
					? new ComboBoxStateInternal(items, command.Text)
					: new ComboBoxStateInternal(items, items.Length > 0 ? 0 : -1);
			}
		}

		private static void comboBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Marking Enter as handled stops the underlying control from beeping.
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Width and itemHeight are always written, and FontCombo is written as "font" or
		/// "default".
		/// </summary>
		public void Write(XmlWriter writer, IComponent component)
		{
			ComboBoxItem item = (ComboBoxItem)component;
			using (new XmlWriteElement(writer, "comboBox"))
			{
				writer.WriteAttributeString("id", item.Name);
				writer.WriteAttributeString("width", item.ComboWidth.ToString());
				writer.WriteAttributeString("itemHeight", item.ItemHeight.ToString());
				writer.WriteAttributeString("type", item.FontCombo ? "font" : "default");

				WriteCommandAttributes(writer, item);
			}
		}
	}

	public class ContainerXml : ItemXml
	{
		/// <summary>
		/// Used when itemSpacing is absent or negative, and Write omits the attribute when the
		/// spacing equals it, so that value round-trips.
		/// </summary>
		private const int defaultItemSpacing = 1;

		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			ItemContainer itemContainer = CreateContainer(parentSubItems, node);

			SubItemsCollection subItemsCollection = itemContainer.SubItems;
			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadControl(subItemsCollection, childNode);
			}
		}

		private static ItemContainer CreateContainer(SubItemsCollection parentSubItems, XmlNode node)
		{
			ItemContainer itemContainer = DemandComponent<ItemContainer>(parentSubItems, node);

			string isGroup = ReadAttribute(node, "isGroup");
			// An absent isGroup gives false, which clears BeginGroup on an existing container.
			itemContainer.BeginGroup = EqualNames(isGroup, "true");

			int itemSpacing = ReadSizeAttribute(node, "itemSpacing");
			// Absent reads as -1 and becomes 1; an explicit "0" is kept as 0.
			itemContainer.ItemSpacing = itemSpacing >= 0 ? itemSpacing : defaultItemSpacing;

			string verticalAlign = ReadAttribute(node, "verticalAlign");
			if (!string.IsNullOrEmpty(verticalAlign))
			{
				if (EqualNames(verticalAlign, eVerticalItemsAlignment.Top))
				{
					itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Top;
				}
				else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Middle))
				{
					itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
				}
				else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Bottom))
				{
					itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
				}
			}
			string horizontalAlign = ReadAttribute(node, "horizontalAlign");
			if (!string.IsNullOrEmpty(horizontalAlign))
			{
				if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Left))
				{
					itemContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
				}
				else if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Center))
				{
					itemContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
				}
				else if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Right))
				{
					itemContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
				}
			}
			// Unrecognized orientation or alignment values leave the current setting.
			string layout = ReadAttribute(node, "layoutOrientation");
			if (!String.IsNullOrEmpty(layout))
			{
				if (EqualNames(layout, eOrientation.Vertical))
				{
					itemContainer.LayoutOrientation = eOrientation.Vertical;
				}
				else if (EqualNames(layout, eOrientation.Horizontal))
				{
					itemContainer.LayoutOrientation = eOrientation.Horizontal;
				}
			}
			itemContainer.ResizeItemsToFit = ReadBooleanAttribute(node, "resizeItemsToFit", itemContainer.ResizeItemsToFit);
			Color? backColor = ReadColorAttribute(node, "backColor");
			if (backColor.HasValue)
			{
				itemContainer.BackgroundStyle.BackColor = backColor.Value;
			}
			// minimum size
			int minimumWidth = ReadSizeAttribute(node, "minimumWidth");
			int minimumHeight = ReadSizeAttribute(node, "minimumHeight");
			// One side alone still sets MinimumSize, with the other side 0; for example
			// minimumWidth=100 and no height gives Size(100, 0). With both sides absent,
			// MinimumSize is left unchanged.
			if (minimumWidth > 0 || minimumHeight > 0)
			{
				itemContainer.MinimumSize = new Size(
					minimumWidth > 0 ? minimumWidth : 0,
					minimumHeight > 0 ? minimumHeight : 0);
			}

			return itemContainer;
		}

		/// <summary>
		/// Orientation, alignment and flags are written lowercased, and Read matches them back
		/// ignoring case. Back color and minimum size are not written.
		/// </summary>
		public void Write(XmlWriter writer, IComponent component)
		{
			ItemContainer item = (ItemContainer)component;
			using (new XmlWriteElement(writer, "container"))
			{
				writer.WriteAttributeString("id", item.Name);
				writer.WriteAttributeString("layoutOrientation", item.LayoutOrientation.ToString().ToLower());
				writer.WriteAttributeString("isGroup", item.BeginGroup.ToString().ToLower());
				writer.WriteAttributeString("verticalAlign", item.VerticalItemAlignment.ToString().ToLower());
				writer.WriteAttributeString("horizontalAlign", item.HorizontalItemAlignment.ToString().ToLower());
				writer.WriteAttributeString("resizeItemsToFit", item.ResizeItemsToFit.ToString().ToLower());

				if (item.ItemSpacing != defaultItemSpacing)
				{
					writer.WriteAttributeString("itemSpacing", item.ItemSpacing.ToString().ToLower());
				}

				foreach (BaseItem subItem in item.SubItems)
				{
					WriteControl(writer, subItem);
				}
			}
		}
	}

	public class ControlContainerXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			ControlContainerItem controlContainerItem = CreateControlContainerItem(parentSubItems, node);
			SubItemsCollection subItemsCollection = controlContainerItem.SubItems;
			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadControl(subItemsCollection, childNode);
			}
		}

		private static ControlContainerItem CreateControlContainerItem(SubItemsCollection parentSubItems, XmlNode node)
		{
			// These settings are applied every time, whatever the attributes say; CanCustomize is
			// forced off and no command attributes are read.
			ControlContainerItem controlContainerItem = DemandComponent<ControlContainerItem>(parentSubItems, node);
			controlContainerItem.AllowItemResize = true;
			controlContainerItem.CanCustomize = false;
			controlContainerItem.Stretch = true;

			return controlContainerItem;
		}

		/// <summary>
		/// Only the id is written; no children or layout settings are emitted.
		/// </summary>
		public void Write(XmlWriter writer, IComponent component)
		{
			var item = (ControlContainerItem)component;
			using (new XmlWriteElement(writer, "controlContainer"))
			{
				writer.WriteAttributeString("id", item.Name);
			}
		}
	}
}
