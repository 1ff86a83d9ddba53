#region Using directives

using System;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Microsoft.Win32;
using OblaLio.Core.Design;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;


#endregion

namespace OblaLio.Ribbon.V9
{
    using IComponent = System.ComponentModel.IComponent;
    #region class ComboBoxXml

    /// <summary>
    /// Adds OblaLio command specific properties relating to combo boxes.  Also adds the items in
    /// the combo box.
    /// </summary>
    public class ComboBoxXml : ItemXml
    {
        #region ItemXml Members

        /// <summary>
        /// Creates the combo box and adds items from the xml.
        /// </summary>
        /// <param name="parentSubItems">The parent SubItems collection.  Used to Find an already
        /// created item of the same name.</param>
        /// <param name="node">The xml node representing the combo box element</param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            ComboBoxItem cb = CreateComboBox(parentSubItems, node);

            // read the item elements
            foreach (XmlNode child in node.ChildNodes)
            {
                // Child elements other than item are ignored.
                if (EqualNames(child.Name, "item"))
                {
                    // Item elements with a missing or empty label are skipped. Labels are appended
                    // without clearing, so reading the same node into an existing combo box adds
                    // its labels again.
                    string str = ReadAttribute(child, "label");
                    if (!string.IsNullOrEmpty(str))
                        cb.Items.Add(str);
                }
            }
        }

        /// <summary>
        /// Searches for and creates the actual combo box containing item
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private static ComboBoxItem CreateComboBox(SubItemsCollection parentSubItems, XmlNode node)
        {
            ComboBoxItem cb = DemandComponent<ComboBoxItem>(parentSubItems, node);
            cb.IsStandalone = true;
            ReadCommandAttributes(node, cb);

            string str = ReadAttribute(node, "width");
            if (!string.IsNullOrEmpty(str))
            {
                // Convert.ToInt32 throws FormatException for a non-numeric width or itemHeight.
                cb.ComboWidth = Convert.ToInt32(str);
            }
            str = ReadAttribute(node, "itemHeight");
            if (!string.IsNullOrEmpty(str))
            {
                cb.ItemHeight = Convert.ToInt32(str);
            }

            str = ReadAttribute(node, "type");
            if (!string.IsNullOrEmpty(str))
            {
                // "font" turns on the font combo. Any other non-empty value turns it off. A
                // missing type leaves the current setting.
                cb.FontCombo = EqualNames(str, "font");
            }

            // defaults to string
            bool bStringCombo = ReadBooleanAttribute(node, "textEditable");
            // textEditable true allows typing. Otherwise the style is DropDownList, which only
            // allows picking an entry.
            cb.DropDownStyle = bStringCombo ? System.Windows.Forms.ComboBoxStyle.DropDown : System.Windows.Forms.ComboBoxStyle.DropDownList;

            int dropDownHeight = ReadSizeAttribute(node, "dropDownHeight");
            // -1 leaves the combo box's own drop-down height in place.
            if (dropDownHeight != -1)
                cb.DropDownHeight = dropDownHeight;

            return cb;
        }

        #endregion

        /// <summary>
        /// writes the costom xml for this combo box
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="component"></param>
        public void Write(XmlWriter writer, IComponent component)
        {
            // The cast throws InvalidCastException if the component is not a ComboBoxItem.
            ComboBoxItem cb = (ComboBoxItem)component;
            using (new XmlWriteElement(writer, "comboBox"))
            {
                writer.WriteAttributeString("id", cb.Name);
                writer.WriteAttributeString("width", cb.ComboWidth.ToString());
                writer.WriteAttributeString("itemHeight", cb.ItemHeight.ToString());
                // "default" is written for a non-font combo. On reading it clears FontCombo, so
                // the value round-trips.
                writer.WriteAttributeString("type", cb.FontCombo ? "font" : "default");

                WriteCommandAttributes(writer, cb);
            }
        }
    } 

    #endregion

    #region class ContainerXml

    /// <summary>
    /// creates and writes item container xml
    /// </summary>
    public class ContainerXml : ItemXml
    {
        private const int defaultItemSpacing = 1;

        /// <summary>
        /// creats/find the container then reads the subitems
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            ItemContainer container = CreateContainer(parentSubItems, node);
            SubItemsCollection subitems = container.SubItems;

            // read the subitem elements
            foreach (XmlNode child in node.ChildNodes)
            {
                // Children are read into the container's own SubItems, so nested items end up
                // inside this container.
                ReadControl(subitems, child);
            }
        }

        /// <summary>
        ///  either finds an already created container or creates one
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private static ItemContainer CreateContainer(SubItemsCollection parentSubItems, XmlNode node)
        {
            // either finds an already created container or creates one
            ItemContainer container = DemandComponent<ItemContainer>(parentSubItems, node);

            // indicates the container is a group
            string isGroup = ReadAttribute(node, "isGroup");
            // Unlike the other attributes, this is assigned on every read, so a found container's
            // BeginGroup is overwritten each time.
            container.BeginGroup = EqualNames(isGroup, "true");

            int itemSpacing = ReadSizeAttribute(node, "itemSpacing");
            // A negative result falls back to 1 and 0 is kept. For example, itemSpacing="0" gives
            // 0, and a negative result gives 1.
            container.ItemSpacing = itemSpacing >= 0 ? itemSpacing : defaultItemSpacing;

            string verticalAlign = ReadAttribute(node, "verticalAlign");
            if (!string.IsNullOrEmpty(verticalAlign))
            {
                // Alignment is matched against the enum member names. An unrecognised value keeps
                // the container's current alignment.
                if (EqualNames(verticalAlign, eVerticalItemsAlignment.Middle))
                {
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                }
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Top))
                {
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Top;
                }
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Bottom))
                {
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
                }
            }

            string horizontalAlign = ReadAttribute(node, "horizontalAlign");
            if (!string.IsNullOrEmpty(horizontalAlign))
            {
                if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Center))
                {
                    container.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
                }
                else if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Left))
                {
                    container.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
                }
                else if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Right))
                {
                    container.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
                }
            }

            string layoutOrientation = ReadAttribute(node, "layoutOrientation");
            if (!string.IsNullOrEmpty(layoutOrientation))
            {
                // Only Vertical and Horizontal are recognised. Anything else keeps the current
                // orientation.
                if (EqualNames(layoutOrientation, eOrientation.Vertical))
                {
                    container.LayoutOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(layoutOrientation, eOrientation.Horizontal))
                {
                    container.LayoutOrientation = eOrientation.Horizontal;
                }
            }

            // The current value is the fallback, so an absent attribute keeps the existing
            // setting.
            container.ResizeItemsToFit = ReadBooleanAttribute(node, "resizeItemsToFit", container.ResizeItemsToFit);

            return container;
        }

        /// <summary>
        /// writes the custom xml
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="component"></param>
        public void Write(XmlWriter writer, IComponent component)
        {
            ItemContainer container = (ItemContainer)component;
            using (new XmlWriteElement(writer, "container"))
            {
                writer.WriteAttributeString("id", container.Name);
                writer.WriteAttributeString("layoutOrientation", container.LayoutOrientation.ToString().ToLower());
                writer.WriteAttributeString("isGroup", container.BeginGroup.ToString().ToLower());
                writer.WriteAttributeString("verticalAlign", container.VerticalItemAlignment.ToString().ToLower());
                // Spacing is written only when it differs from 1. On reading, a missing attribute
                // falls back to 1, so the value round-trips.
                if (container.ItemSpacing != defaultItemSpacing)
                    writer.WriteAttributeString("itemSpacing", container.ItemSpacing.ToString().ToLower());

                foreach (BaseItem baseItem in container.SubItems)
                {
                    WriteControl(writer, baseItem);
                }
            }
        }
    } 

    #endregion

    #region TextBoxXml Membebrs

    /// <summary>
    /// Create and writes custom xml for TextBoxItems and TextBoxXs
    /// </summary>
    public class TextBoxXml : ItemXml
    {
        /// <summary>
        /// reads the xml for text box items and text box Xs
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateTextBox(parentSubItems, node);
        }

        /// <summary>
        /// creates the actual text box with the specified attributes
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        private static void CreateTextBox(SubItemsCollection parentSubItems, XmlNode node)
        {
            TextBoxX textBox;

            bool isMultiline = ReadBooleanAttribute(node, "multiline");

                // A new TextBoxX is built on every read and set as the item's control, even when
                // DemandComponent returned an existing item.
                ControlContainerItem controlItem = DemandComponent<ControlContainerItem>(parentSubItems, node);
                textBox = new TextBoxX();
                textBox.Border.Class = "TextBoxBorder";
                textBox.Multiline = isMultiline;
                controlItem.Control = textBox;

            int width = ReadSizeAttribute(node, "width");
            int height = ReadSizeAttribute(node, "height");
            // Both sides are assigned when either one is positive. The side that is not given gets
            // the raw ReadSizeAttribute result, not the current size.
            if (width > 0 || height > 0)
            {
                textBox.Size = new Size(width, height);
            }

            ReadCanCustomizeAttribute(node, controlItem);

            // Command attributes go onto the TextBoxX, not the container item. Write reads the
            // command back from the TextBoxX, so both sides match.
            ReadCommandAttributes(node, textBox);

            if (!isMultiline)
            {
                // Mimic the behavior of a single line devcomponents.dotNetBar.TextboxItem by suppressing the carriage return
                // before passing events up.
                textBox.KeyPress += new KeyPressEventHandler(textBox_KeyPress);
                // The handler is a static method, so the new delegate compares equal to the one
                // added above and -= removes it. The anonymous method captures this particular
                // textBox.
                textBox.Disposed += delegate { textBox.KeyPress -= new KeyPressEventHandler(textBox_KeyPress); };
            }
        }

        static void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

        /// <summary>
        /// writes the custom xml for a text box item or textBoxX
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="component"></param>
        public void Write(XmlWriter writer, IComponent component)
        {
            // Both TextBoxItem and TextBoxX are accepted. A TextBoxItem is always written with
            // multiline false. Any other component type writes nothing.
            TextBoxItem textBoxItem = component as TextBoxItem;
            if (textBoxItem != null)
            {
                using (new XmlWriteElement(writer, "textBox"))
                {
                    writer.WriteAttributeString("id", textBoxItem.Name);
                    writer.WriteAttributeString("width", textBoxItem.Size.Width.ToString());
                    writer.WriteAttributeString("height", textBoxItem.Size.Height.ToString());
                    writer.WriteAttributeString("multiline", "false");
                    WriteCommandAttributes(writer, textBoxItem);
                }
                return;
            }
            TextBoxX textBox = component as TextBoxX;
            if (textBox != null)
            {
                using (new XmlWriteElement(writer, "textBox"))
                {
                    writer.WriteAttributeString("id", textBox.Name);
                    writer.WriteAttributeString("width", textBox.Size.Width.ToString());
                    writer.WriteAttributeString("height", textBox.Size.Height.ToString());
                    writer.WriteAttributeString("multiline", textBox.Multiline ? "true" : "false");
                    WriteCommandAttributes(writer, textBox);
                }
            }
        }
    } 

    #endregion

    #region LabelXml

    /// <summary>
    /// handles custom xml for labelItems
    /// </summary>
    public class LabelXml : ItemXml
    {
        /// <summary>
        /// reads xml
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateLabel(parentSubItems, node);
        }

        /// <summary>
        /// creates the actual lable item, or gets it if it is already there
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private static LabelItem CreateLabel(SubItemsCollection parentSubItems, XmlNode node)
        {
            LabelItem labelItem = DemandComponent<LabelItem>(parentSubItems, node);
            ReadCanCustomizeAttribute(node, labelItem);
            ReadCommandAttributes(node, labelItem);

            int width = ReadSizeAttribute(node, "width");
            // Zero or a negative result leaves the label's width unchanged.
            if (width > 0)
            {
                labelItem.Width = Convert.ToInt32(width);
            }

            string text = ReadAttribute(node, "text");
            if (!string.IsNullOrEmpty(text))
            {
                labelItem.Text = text;
            }

            // Acceptable values are the names in System.Drawing.StringAlignment (near, center, far)
            string align = ReadAttribute(node, "align");
            if (!string.IsNullOrEmpty(align))
            {
                // Parsing ignores case, so the lowercase names written by Write are accepted. A
                // name that is not in StringAlignment throws ArgumentException.
                labelItem.TextAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), align, true);
            }

            return labelItem;
        }

        /// <summary>
        /// writes xml for label
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="component"></param>
        public void Write(XmlWriter writer, IComponent component)
        {
            LabelItem labelItem = (LabelItem)component;
            using (new XmlWriteElement(writer, "label"))
            {
                writer.WriteAttributeString("id", labelItem.Name);
                writer.WriteAttributeString("width", labelItem.Size.Width.ToString());
                writer.WriteAttributeString("text", labelItem.Text);

                writer.WriteAttributeString("align", labelItem.TextAlignment.ToString().ToLower());

                // The command name is written only when a command is bound.
                WriteCommandAttributes(writer, labelItem);
            }
        }
    } 

    #endregion

    #region class GalleryContainerXml

    /// <summary>
    /// creates and writes custom item gallery container xml
    /// </summary>
    public class GalleryContainerXml : ItemXml
    {
        /// <summary>
        /// finds or creates the container and then creates the custom xml for each of its subitems
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            GalleryContainer galleryContainer = CreateGalleryContainer(parentSubItems, node);
            SubItemsCollection subitems = galleryContainer.SubItems;

            // read the subitem elements
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(subitems, child);
            }
        }

        /// <summary>
        /// finds or creates the container
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private static GalleryContainer CreateGalleryContainer(SubItemsCollection parentSubItems, XmlNode node)
        {
            GalleryContainer galleryContainer = DemandComponent<GalleryContainer>(parentSubItems, node);

            int width = ReadSizeAttribute(node, "width");
            int height = ReadSizeAttribute(node, "height");
            // Both width and height must be positive. One of them alone is ignored and DefaultSize
            // keeps its value.
            if (width > 0 && height > 0)
            {
                galleryContainer.DefaultSize = new Size(width, height);
            }

            int minimumWidth = ReadSizeAttribute(node, "minimumWidth");
            int minimumHeight = ReadSizeAttribute(node, "minimumHeight");
            // As with the default size, the minimum size is set only when both sides are positive.
            if (minimumWidth > 0 && minimumHeight > 0)
            {
                galleryContainer.MinimumSize = new Size(minimumWidth, minimumHeight);
            }

            string popup = ReadAttribute(node, "popup");
            if (!string.IsNullOrEmpty(popup))
            {
                // Convert.ToBoolean accepts true or false in any case and throws FormatException
                // otherwise. The lowercase value written by Write parses back.
                galleryContainer.EnableGalleryPopup = Convert.ToBoolean(popup);
            }

            ReadCommandAttributes(node, galleryContainer);

            return galleryContainer;
        }

        /// <summary>
        /// creates the custom xml from the novigation gallery item
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="component"></param>
        public void Write(XmlWriter writer, IComponent component)
        {
            GalleryContainer galleryContainer = (GalleryContainer)component;
            using (new XmlWriteElement(writer, "galleryContainer"))
            {
                writer.WriteAttributeString("id", galleryContainer.Name);
                writer.WriteAttributeString("width", galleryContainer.DefaultSize.Width.ToString());
                writer.WriteAttributeString("height", galleryContainer.DefaultSize.Height.ToString());
                writer.WriteAttributeString("minimumWidth", galleryContainer.MinimumSize.Width.ToString());
                writer.WriteAttributeString("minimumHeight", galleryContainer.MinimumSize.Height.ToString());
                writer.WriteAttributeString("popup", galleryContainer.EnableGalleryPopup.ToString().ToLower());

                WriteCommandAttributes(writer, galleryContainer);

                foreach (BaseItem baseItem in galleryContainer.SubItems)
                {
                    WriteControl(writer, baseItem);
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// In oblalio.exe there are two separate objects that we need to deal with.  The list of panels on the left hand side is
    /// illustrated using a Telerik LeftHandSideBar.  The panels on the right hand side are illustrated using
    /// a dotNetBar RibbonControl.
    /// This reads the xml for a group on a tool options panel: the group is looked up on the panel by its id,
    /// or created and added to the panel when it is not there, and then its subitems are read.
    /// </summary>
    internal class PanelGroupXml : ItemXml
    {
        /// <summary>
        /// reads the items xml
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        public void Read(XmlToolOptionsPanel panel, XmlNode node)
        {
            //Create the panel group
            DynamicToolOptionsPanelGroup grp = CreateGroupControl(panel, node); 
            SubItemsCollection subitems = grp.SubItems;

            // read the subitem elements
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(subitems, child);
            }
        }

        /// <summary>
        /// creates the actual ribbon group item
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private static DynamicToolOptionsPanelGroup CreateGroupControl(XmlToolOptionsPanel panel, XmlNode node)
        {
            string id = ReadAttribute(node, "id");
            // The group is looked up on this panel by id. A new group is created as
            // XmlToolOptionsPanelGroup and added only when none is found.
            DynamicToolOptionsPanelGroup ribbonit = panel.FindGroup(id);

            if (ribbonit == null)
            {
                ribbonit = new XmlToolOptionsPanelGroup();
                ribbonit.Name = id;
                panel.AddGroup(ribbonit);
            }

            ReadCommandAttributes(node, ribbonit);
            return ribbonit;
        }
    } // end PanelGroupXml

    /// <summary>
    /// This sets up an object that corresponds to a section on the panel like 
    /// Snippets or Favorites. It allows a new section to be added to an existing
    /// panel using a Telerik component. 
    /// </summary>
    internal class PanelXml : ItemXml
    {
        /// <summary>
        /// reads the items xml
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        public void Read(XmlToolOptionsPanel panel, XmlNode node)
        {
            // Catch the group items, and add to the ribbon
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadGroup(panel, child);
            }
        }

        /// <summary>
        /// reads the content of a ribbon group from the xml
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        private static void ReadGroup(XmlToolOptionsPanel panel, XmlNode node)
        {
            // Only group elements are read. Other child nodes of the panel are ignored.
            if (EqualNames(node.Name, "group"))
            {
                PanelGroupXml group = new PanelGroupXml();
                group.Read(panel, node);
            }
        }
    } // end PanelXml

    /// <summary>
    /// handles reading and writing of custom xml for ribbon groups
    /// </summary>
    public class RibbonGroupXml : ItemXml
    {
        private const int defaultGroupItemSpacing = 7;

        /// <summary>
        /// Static, so one count is shared by every RibbonGroupXml read in the process. It grows
        /// only when a bar is created, not when one is found. Nothing here resets it, so a later
        /// load continues the numbering unless a caller sets GroupIndex.
        /// </summary>
        static int groupIndex;
        public static int GroupIndex { get { return groupIndex; } set { groupIndex = value; } }

        /// <summary>
        /// reads the items xml
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        public void Read(RibbonPanel panel, XmlNode node)
        {
            RibbonBar ribbonBar = CreateGroup(panel, node);  // either finds an already created group or creates one
            SubItemsCollection subitems = ribbonBar.Items;

            // read the subitem elements
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(subitems, child);
            }
        }

        /// <summary>
        /// creates the actual ribbon group item
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private static RibbonBar CreateGroup(RibbonPanel panel, XmlNode node)
        {
            string id = ReadAttribute(node, "id");
            // The bar is found by id through FindRibbonItem, not on the given panel. A found bar
            // skips the creation block, so its label, showOptionsButton and style are not updated
            // from this node.
            RibbonBar ribbonit = FindRibbonItem(id) as RibbonBar;

            if (ribbonit == null)
            {
                ribbonit = new RibbonBar();
                ribbonit.Name = id;
                ribbonit.Text = ReadAttribute(node, "label");

                string showOptionsButton = ReadAttribute(node, "showOptionsButton");
                if (!string.IsNullOrEmpty(showOptionsButton))
                {
                    ribbonit.DialogLauncherVisible = EqualNames(showOptionsButton, "true");
                }
                // With a null panel the bar is still created and configured but is not added to
                // any control.
                if (panel != null)
                {
                    panel.Controls.Add( ribbonit); // This had the effect of forcing the ribbonbar to register in some way
                }

                // Location x is 1000 plus the counter before the increment on the next line, and
                // TabIndex is the counter after it. With GroupIndex at 0, the first new bar gets
                // (1000, 0) and TabIndex 1, the next (1001, 0) and TabIndex 2, so bars keep their
                // creation order.
                ribbonit.Location = new System.Drawing.Point(groupIndex + 1000, 0);
                ribbonit.TabIndex = ++groupIndex;
                ribbonit.Name = id;
                ribbonit.Style = eDotNetBarStyle.OfficeMobile2014;
                ribbonit.AutoOverflowEnabled = true;
                ribbonit.BackColor = System.Drawing.Color.Transparent;
                ribbonit.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
                ribbonit.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                ribbonit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
                ribbonit.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
                ribbonit.UseSpecKeyTipsPositioning = true;
            }

            ReadCommandAttributes(node, ribbonit);

            // This runs after the creation defaults, so a verticalAlign attribute overrides the
            // Middle set for a new bar. For a found bar it overrides the current value. An
            // unrecognised value changes nothing.
            string verticalAlign = ReadAttribute(node, "verticalAlign");
            if (!string.IsNullOrEmpty(verticalAlign))
            {
                if (EqualNames(verticalAlign, eVerticalItemsAlignment.Middle))
                {
                    ribbonit.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                }
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Top))
                {
                    ribbonit.VerticalItemAlignment = eVerticalItemsAlignment.Top;
                }
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Bottom))
                {
                    ribbonit.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
                }
            }

            // This replaces the whole minimum size, so any earlier minimum height becomes 0.
            int minWidth = ReadSizeAttribute(node, "minimumWidth");
            if (minWidth > 0)
            {
                ribbonit.MinimumSize = new Size(minWidth, 0);
            }

            string itemSpacing = ReadAttribute(node, "itemSpacing");
            if (!string.IsNullOrEmpty(itemSpacing))
            {
                // Convert.ToInt32 throws FormatException for a non-numeric value. An empty or
                // missing attribute is skipped before this call.
                ribbonit.ItemSpacing = Convert.ToInt32(itemSpacing);
            }

            string layoutOrientation = ReadAttribute(node, "layoutOrientation");
            if (!string.IsNullOrEmpty(layoutOrientation))
            {
                if (EqualNames(layoutOrientation, eOrientation.Vertical))
                {
                    ribbonit.LayoutOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(layoutOrientation, eOrientation.Horizontal))
                {
                    ribbonit.LayoutOrientation = eOrientation.Horizontal;
                }
            }

            return ribbonit;
        }

        /// <summary>
        /// writes the custom xml for the ribbon
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="component"></param>
        public void Write(XmlWriter writer, IComponent component)
        {
            RibbonBar ribbonBar = (RibbonBar)component;
            using (new XmlWriteElement(writer, "group"))
            {
                writer.WriteAttributeString("id", ribbonBar.Name);
                writer.WriteAttributeString("label", ribbonBar.Text);
                writer.WriteAttributeString("showOptionsButton", ribbonBar.DialogLauncherVisible.ToString().ToLower());
                writer.WriteAttributeString("layoutOrientation", ribbonBar.LayoutOrientation.ToString().ToLower());

                // Only a spacing other than 7 is written. On reading, a missing itemSpacing leaves
                // the bar's current value untouched.
                if (ribbonBar.ItemSpacing != defaultGroupItemSpacing)
                    writer.WriteAttributeString("itemSpacing", ribbonBar.ItemSpacing.ToString());

                WriteCommandAttributes(writer, ribbonBar);

                //Enumerate all the BaseItems in this group
                foreach (BaseItem child in ribbonBar.Items)
                {
                    WriteControl(writer, child);
                }
            }
        }
    } // end RibbonGroupXml
}
