/*
 * Builds the application menu button and its menu entries from XML, and supplies the shared
 * helpers that the ribbon element readers and writers use. Read turns the node into a ButtonItem
 * using its id, position and command attributes. It hands the button to the main form at the
 * chosen position and hooks mouse-up to collapse open popups. It then turns each child "label" or
 * "button" element into an entry inside one gallery container, which is created on first use.
 * ItemXml provides case-insensitive name matching, attribute parsing with fallbacks (empty string,
 * -1, null or a given default), dispatch by element name to readers and by item type to writers,
 * and the command binding that stores command attributes in an item's Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

using DevComponents.DotNetBar;

using OblaLio.UICommands;

namespace OblaLio.Ribbon.V19
{
    using IComponent = System.ComponentModel.IComponent;
    public class AppButtonXml : ItemXml
    {
        /// <summary>
        /// The app button is created and registered first, because every entry is then placed in
        /// the gallery container obtained from that same button.
        /// </summary>
        public void Read(XmlNode node)
        {
            var button = CreateAppButton(node);
            // Collapses the popup hierarchy of the clicked item on mouse-up. Senders that are not
            // BaseItem are ignored.
            void button_MouseUp(object sender, MouseEventArgs e)
            {
                if (!(sender is BaseItem commandButton))
                    return;
                BaseItem.CollapseAll(commandButton);
            }
            button.MouseUp += button_MouseUp;
            // Unsubscribing works because two delegates built from the same local function and
            // target compare equal, so the handler added above is the one removed.
            button.Disposed += (a, b) => button.MouseUp -= button_MouseUp;

            // Every child node is passed on, including text and comment nodes. ReadMenuEntry skips
            // comments, and text nodes (named "#text") match neither entry name.
            foreach (var entryNode in node.ChildNodes)
                ReadMenuEntry(button, (XmlNode)entryNode);
        }

        /// <summary>
        /// Element names are matched case-insensitively. Any name other than label or button is
        /// ignored without error, so entries keep document order among themselves.
        /// </summary>
        static void ReadMenuEntry(ButtonItem appButton, XmlNode node)
        {
            if (node.NodeType == XmlNodeType.Comment)
                return;
            var name = node.Name;
            if (EqualNames(name, "label"))
                CreateLabelEntry(appButton, node);
            else if (EqualNames(name, "button"))
                CreateButtonEntry(appButton, node);
        }
        /// <summary>
        /// The button's style, padding, popup width and left image position are fixed here. Only
        /// id, position and the command-related attributes come from the XML.
        /// </summary>
        static ButtonItem CreateAppButton(XmlNode node)
        {
            var result = new ButtonItem();
            result.Name = ReadAttribute(node, "id");
            result.ButtonStyle = eButtonStyle.ImageAndText;
            result.ImagePaddingHorizontal = 8;
            result.PopupAnimation = ePopupAnimation.ManagerControlled;
            result.PopupWidth = 250;
            result.SubItemsExpandWidth = 22;
            result.ImagePosition = eImagePosition.Left;
            // Save is the fallback whenever position is missing, empty or matches none of the
            // known values. For example, position="SAVEAS" selects SaveAs, while position="export"
            // stays Save.
            var position = AppMenuButtonPosition.Save;
            // An empty value means no default command attribute is appended. Only the Start and
            // End positions set FormatText.
            var formatAttributes = string.Empty;
            var positionValue = ReadAttribute(node, "position");
            if (!string.IsNullOrEmpty(positionValue))
            {
                if (EqualNames(positionValue, "new"))
                    position = AppMenuButtonPosition.New;
                else if (EqualNames(positionValue, "newButton"))
                    position = AppMenuButtonPosition.NewButton;
                else if (EqualNames(positionValue, "newStart"))
                {
                    position = AppMenuButtonPosition.NewStart;
                    // Start and End variants add FormatText as a default command attribute, which
                    // ReadCommandAttributes appends to any commandAttributes written in the XML.
                    formatAttributes = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionValue, "newEnd"))
                {
                    position = AppMenuButtonPosition.NewEnd;
                    formatAttributes = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionValue, "open"))
                    position = AppMenuButtonPosition.Open;
                else if (EqualNames(positionValue, "openButton"))
                    position = AppMenuButtonPosition.OpenButton;
                else if (EqualNames(positionValue, "save"))
                    position = AppMenuButtonPosition.Save;
                else if (EqualNames(positionValue, "saveButton"))
                    position = AppMenuButtonPosition.SaveButton;
                else if (EqualNames(positionValue, "saveStart"))
                {
                    position = AppMenuButtonPosition.SaveStart;
                    formatAttributes = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionValue, "saveEnd"))
                {
                    position = AppMenuButtonPosition.SaveEnd;
                    formatAttributes = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionValue, "saveAs"))
                    position = AppMenuButtonPosition.SaveAs;
                else if (EqualNames(positionValue, "saveAsButton"))
                    position = AppMenuButtonPosition.SaveAsButton;
                else if (EqualNames(positionValue, "saveAsStart"))
                {
                    position = AppMenuButtonPosition.SaveAsStart;
                    formatAttributes = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionValue, "saveAsEnd"))
                {
                    position = AppMenuButtonPosition.SaveAsEnd;
                    formatAttributes = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionValue, "print"))
                    position = AppMenuButtonPosition.Print;
                else if (EqualNames(positionValue, "printButton"))
                    position = AppMenuButtonPosition.PrintButton;
                else if (EqualNames(positionValue, "share"))
                    position = AppMenuButtonPosition.Share;
                else if (EqualNames(positionValue, "shareButton"))
                    position = AppMenuButtonPosition.ShareButton;
                else if (EqualNames(positionValue, "close"))
                    position = AppMenuButtonPosition.Close;
                else if (EqualNames(positionValue, "closeButton"))
                    position = AppMenuButtonPosition.CloseButton;
            }
            // Runs before the button is handed to the main form. For example,
            // commandAttributes="x" with position="newStart" leaves Tag as "x" followed by a space
            // and FormatText.
            ReadCommandAttributes(node, result, formatAttributes);
            MainForm.AddAppMenuButton(result, position);
            return result;
        }
        /// <summary>
        /// Label entries get fixed colours, a single-line bottom border, padding and width 440.
        /// They receive no default command attributes and are appended to the button's shared
        /// gallery container.
        /// </summary>
        static LabelItem CreateLabelEntry(ButtonItem appButton, XmlNode node)
        {
            var result = new LabelItem();
            result.Name = ReadAttribute(node, "id");
            result.BackColor = Color.FromArgb(221, 231, 238);
            result.BorderSide = eBorderSide.Bottom;
            result.BorderType = eBorderType.SingleLine;
            result.CanCustomize = false;
            result.ForeColor = Color.FromArgb(0, 21, 110);
            result.PaddingBottom = 3;
            result.PaddingLeft = 10;
            result.PaddingTop = 3;
            result.SingleLineColor = Color.FromArgb(197, 197, 197);
            result.Width = 440;
            ReadCommandAttributes(node, result);
            DemandGalleryContainer(appButton).SubItems.Add(result);
            return result;
        }
        /// <summary>
        /// Unlike labels, entry buttons always get FormatText as a default command attribute and
        /// are set to stretch. They are appended to the same gallery container as the labels, after
        /// any entries already there.
        /// </summary>
        static ButtonItem CreateButtonEntry(ButtonItem appButton, XmlNode node)
        {
            var result = new ButtonItem();
            result.Name = ReadAttribute(node, "id");
            result.ButtonStyle = eButtonStyle.ImageAndText;
            result.ImagePaddingHorizontal = 8;
            result.Stretch = true;
            result.SubItemsExpandWidth = 24;
            result.ImagePosition = eImagePosition.Left;
            ReadCommandAttributes(node, result, UICommandFormatAttributes.FormatText);
            DemandGalleryContainer(appButton).SubItems.Add(result);
            return result;
        }
        /// <summary>
        /// Returns the first GalleryContainer found among the button's sub-items and creates one
        /// only when none is found. The new container is handed to the main form rather than added
        /// to SubItems here, so a later call finds it only if that call placed it there.
        /// </summary>
        static GalleryContainer DemandGalleryContainer(ButtonItem appButton)
        {
            foreach (var item in appButton.SubItems)
            {
                if (item is GalleryContainer gallery)
                    return gallery;
            }
            var result = new GalleryContainer();
            // The container name is derived from the button name. For example, "fileMenu" gives
            // "fileMenu.GalleryContainer", and an empty id gives ".GalleryContainer".
            result.Name = appButton.Name + ".GalleryContainer";
            result.CanCustomize = false;
            result.DefaultSize = new Size(280, 300);
            result.MinimumSize = new Size(298, 265);
            result.IncrementalSizing = false;
            result.ItemSpacing = 3;
            result.PopupUsesStandardScrollbars = false;
            MainForm.SetAppMenuButtonGallery(appButton, result);
            return result;
        }
        /// <summary>
        /// Fetched and cast on every access. The direct cast throws InvalidCastException if the
        /// helper's main form is of another type.
        /// </summary>
        static MainForm MainForm
        {
            get { return (MainForm)ApplicationHelper.Instance.MainForm; }
        }
    }

    /// <summary>
    /// Stateless base for the XML readers and writers. Every member is static and protected, so
    /// derived readers call them directly without needing an instance of their own.
    /// </summary>
    public abstract class ItemXml
    {
        /// <summary>
        /// Maps the manager's EmptyCommand value to null, so callers only need a null test to know
        /// whether a real command is bound.
        /// </summary>
        protected static UICommand GetCommand(IComponent component)
        {
            var command = UICommandManager.Instance.GetUICommand(component);
            if (command != UICommandCollection.EmptyCommand)
                return command;
            return null;
        }

        /// <summary>
        /// Never returns null. Nodes with no attribute collection (such as text nodes) and missing
        /// attributes both give an empty string, so a missing attribute and an empty one look the
        /// same. The attribute name lookup is case-sensitive.
        /// </summary>
        protected static string ReadAttribute(XmlNode node, string attributeName)
        {
            if (node.Attributes == null)
                return string.Empty;
            var attribute = node.Attributes[attributeName];
            if (attribute != null)
                return attribute.Value;
            return string.Empty;
        }
        /// <summary>
        /// A missing or empty value gives defaultValue (-1 unless another is passed). Other text
        /// goes to Convert.ToInt32, which uses the current culture and throws FormatException on
        /// text such as "8px".
        /// </summary>
        protected static int ReadSizeAttribute(XmlNode node, string attributeName, int defaultValue = -1)
        {
            var value = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(value))
                return defaultValue;
            return Convert.ToInt32(value);
        }
        /// <summary>
        /// Like ReadSizeAttribute with a fixed -1 fallback, so an explicit "-1" in the XML is
        /// indistinguishable from a missing attribute.
        /// </summary>
        protected static int ReadIntegerAttribute(XmlNode node, string attributeName)
        {
            var value = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(value))
                return -1;
            return Convert.ToInt32(value);
        }
        /// <summary>
        /// Parsed with the invariant culture, so "1.5" reads as 1.5 under any locale. A missing
        /// value gives null, not zero.
        /// </summary>
        protected static double? ReadDoubleAttribute(XmlNode node, string attributeName)
        {
            var value = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(value))
                return null;
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Only "true" in any letter case gives true. Values such as "1", "yes" or a missing
        /// attribute all give false.
        /// </summary>
        protected static bool ReadBooleanAttribute(XmlNode node, string attributeName)
        {
            return EqualNames(ReadAttribute(node, attributeName), "true");
        }
        /// <summary>
        /// A missing value returns defaultValue, but any present value other than "true", including
        /// "1" or "yes", gives false rather than the default.
        /// </summary>
        protected static bool ReadBooleanAttribute(XmlNode node, string attributeName, bool defaultValue)
        {
            var value = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(value))
                return defaultValue;
            return EqualNames(value, "true");
        }
        /// <summary>
        /// A missing or empty value gives null, so callers can keep an existing colour. Other
        /// values go through the invariant-culture string conversion.
        /// </summary>
        protected static Color? ReadColorAttribute(XmlNode node, string attributeName)
        {
            var value = ReadAttribute(node, attributeName);
            if (string.IsNullOrEmpty(value))
                return null;
            return StringHelper.ConvertFromInvariantStringTo<Color>(value);
        }

        /// <summary>
        /// Dispatches on element name, case-insensitively, to a new reader instance per element.
        /// Comments are skipped, and unknown names, text nodes included, are ignored.
        /// </summary>
        protected static void ReadControl(SubItemsCollection parentSubItems, XmlNode node)
        {
            if (node.NodeType == XmlNodeType.Comment)
                return;
            var name = node.Name;
            if (EqualNames(name, "container"))
                new ContainerXml().Read(parentSubItems, node);
            else if (EqualNames(name, "controlContainer"))
                new ControlContainerXml().Read(parentSubItems, node);
            else if (EqualNames(name, "button"))
                new ButtonXml().Read(parentSubItems, node);
            else if (EqualNames(name, "colorButton"))
                new ColorButtonXml().Read(parentSubItems, node);
            else if (EqualNames(name, "comboBox"))
                new ComboBoxXml().Read(parentSubItems, node);
            else if (EqualNames(name, "textBox"))
                new TextBoxXml().Read(parentSubItems, node);
            else if (EqualNames(name, "spinBox"))
                new SpinBoxXml().Read(parentSubItems, node);
            else if (EqualNames(name, "slider"))
                new SliderXml().Read(parentSubItems, node);
            else if (EqualNames(name, "label"))
                new LabelXml().Read(parentSubItems, node);
            else if (EqualNames(name, "separator"))
                new SeparatorXml().Read(parentSubItems, node);
            else if (EqualNames(name, "spacer"))
                new SpacerXml().Read(parentSubItems, node);
            else if (EqualNames(name, "galleryContainer"))
                new GalleryContainerXml().Read(parentSubItems, node);
            else if (EqualNames(name, "checkBox"))
                new CheckBoxXml().Read(parentSubItems, node);
            else if (EqualNames(name, "radioButton"))
                new RadioButtonXml().Read(parentSubItems, node);
        }

        /// <summary>
        /// Compares against the enum member's name, so eButtonStyle.ImageAndText matches
        /// "imageandtext". An undefined value has a null name, which compares unequal.
        /// </summary>
        protected static bool EqualNames(string name, Enum value)
        {
            return EqualNames(name, Enum.GetName(value.GetType(), value));
        }
        /// <summary>
        /// Calls Equals on nameA, so nameA must not be null. ReadAttribute never returns null, so
        /// its results can be passed here.
        /// </summary>
        protected static bool EqualNames(string nameA, string nameB)
        {
            return nameA.Equals(nameB, StringComparison.InvariantCultureIgnoreCase);
        }
        /// <summary>
        /// Readers use this lookup by name to reuse an item already in the ribbon instead of
        /// creating a second one with the same id.
        /// </summary>
        protected static IComponent FindRibbonItem(string name)
        {
            return RibbonManager.Instance.FindRibbonItem(name);
        }

        /// <summary>
        /// The first matching type test wins, so a type matching several tests is written by the
        /// earliest one. Types with no branch write nothing.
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
            else if (component is ControlContainerItem controlContainer)
            {
                // Only control containers hosting a TextBoxX are written, and the hosted control
                // is passed to the writer instead of the container item.
                if (controlContainer.Control is DevComponents.DotNetBar.Controls.TextBoxX textBox)
                    new TextBoxXml().Write(writer, textBox);
            }
            else if (component is LabelItem)
                new LabelXml().Write(writer, component);
            else if (component is CheckBoxItem checkBox)
            {
                // Radio buttons are CheckBoxItems distinguished only by their style, so the style
                // picks the element name.
                if (checkBox.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                    new RadioButtonXml().Write(writer, component);
                else
                    new CheckBoxXml().Write(writer, component);
            }
        }
        /// <summary>
        /// Writes "command" only when a real command is bound, and "commandAttributes" only when
        /// the item's Tag is a non-empty string. These are the two attributes ReadCommandAttributes
        /// consumes.
        /// </summary>
        protected static void WriteCommandAttributes(XmlWriter writer, IComponent component)
        {
            var command = GetCommand(component);
            if (command != null)
                writer.WriteAttributeString("command", command.CommandName);
            if (component is BaseItem item)
            {
                var attributes = item.Tag as string;
                if (!string.IsNullOrEmpty(attributes))
                    writer.WriteAttributeString("commandAttributes", attributes);
            }
        }

        protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component)
        {
            return ReadCommandAttributes(node, component, string.Empty);
        }
        /// <summary>
        /// Joins the XML commandAttributes and defaultAttributes with a space. For example, "a b"
        /// plus "c" gives "a b c", and an empty XML value plus "c" gives "c" after the trim. Tag is
        /// left untouched when the result is not significant. Text is taken from label, falling
        /// back to text, and is applied only when no command results.
        /// </summary>
        protected static UICommand ReadCommandAttributes(XmlNode node, IComponent component, string defaultAttributes)
        {
            if (component is BaseItem item)
            {
                var attributes = ReadAttribute(node, "commandAttributes");
                if (StringHelper.IsSignificant(defaultAttributes))
                {
                    attributes += " " + defaultAttributes;
                    attributes = attributes.Trim();
                }
                if (StringHelper.IsSignificant(attributes))
                    item.Tag = attributes;
            }
            var commandName = ReadAttribute(node, "command");
            // A command already bound to the component wins over the name in the XML. With no
            // command attribute, nothing is bound and the result is null.
            var command = string.IsNullOrEmpty(commandName) ? null : GetCommand(component) ?? UICommandManager.Instance.SetUICommand(component, commandName);
            if (component is BaseItem item2 && command == null)
            {
                var text = ReadAttribute(node, "label");
                if (string.IsNullOrEmpty(text))
                    text = ReadAttribute(node, "text");
                if (StringHelper.IsSignificant(text))
                    item2.Text = text;
            }
            return command;
        }
        /// <summary>
        /// Keeps the item's current CanCustomize value when the attribute is absent.
        /// </summary>
        protected static void ReadCanCustomizeAttribute(XmlNode node, IComponent component)
        {
            if (component is BaseItem item)
                item.CanCustomize = ReadBooleanAttribute(node, "canCustomize", item.CanCustomize);
        }

        /// <summary>
        /// Reuses the ribbon item with the node's id when it exists and is a TBaseItem, and
        /// otherwise creates, names and appends a new one. A found item is not moved into
        /// parentSubItems. An item of another type with that id is not reused, so a second item
        /// with the same name is created.
        /// </summary>
        protected static TBaseItem DemandComponent<TBaseItem>(SubItemsCollection parentSubItems, XmlNode node)
            where TBaseItem : BaseItem, new()
        {
            var name = ReadAttribute(node, "id");
            var item = FindRibbonItem(name) as TBaseItem;
            if (item == null)
            {
                item = new TBaseItem();
                item.Name = name;
                parentSubItems.Add(item);
            }
            return item;
        }
    }
}
