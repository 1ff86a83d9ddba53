/*
 * Builds the application menu button from an XML element and fills its menu. Read creates the
 * button, hands it to the main form at a position taken from the position attribute, and wires a
 * mouse-up handler that collapses open popups. Each label or button child element then becomes an
 * entry in the button's gallery container, which DemandGalleryContainer finds among the sub items
 * or builds.
 */
using System.Drawing;
using System.Xml;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using OblaLio.UICommands;

namespace OblaLio.Ribbon.V16
{
    public class AppButtonXml : ItemXml
    {
        /// <summary>
        /// The button must exist before the children are read, because each entry is added to this
        /// button's gallery container.
        /// </summary>
        public void Read(XmlNode node)
        {
            ButtonItem button = CreateAppButton(node);
            button.MouseUp += new MouseEventHandler(button_MouseUp);
            // Detaches the handler when the button is disposed, so the event no longer references
            // this reader instance.
            button.Disposed += (sender, args) => { button.MouseUp -= button_MouseUp; };
                
            foreach (XmlNode child in node.ChildNodes) { ReadMenuEntry(button, child); }
        }

        /// <summary>
        /// A sender that is not a BaseItem is ignored. Otherwise CollapseAll closes the popups
        /// opened from that item.
        /// </summary>
        void button_MouseUp(object sender, MouseEventArgs e)
        {
            BaseItem clickedItem = sender as BaseItem;
            if (clickedItem == null)
                return;

            BaseItem.CollapseAll(clickedItem);
        }

        /// <summary>
        /// Dispatches one child element by its name, ignoring case. Label and button become gallery
        /// entries, and comments and any other name are dropped without error.
        /// </summary>
        static void ReadMenuEntry(ButtonItem appButton, XmlNode node)
        {
            if (node.NodeType == XmlNodeType.Comment)
                return;

            string elementName = node.Name;
            if (EqualNames(elementName, "label"))
                CreateLabelEntry(appButton, node);
            else if (EqualNames(elementName, "button"))
                CreateButtonEntry(appButton, node);
        }

        static ButtonItem CreateAppButton(XmlNode node)
        {
            ButtonItem appButton = new ButtonItem();
            appButton.Name = ReadAttribute(node, "id");
            appButton.ButtonStyle = eButtonStyle.ImageAndText;
            appButton.ImagePaddingHorizontal = 8;
            appButton.PopupAnimation = ePopupAnimation.ManagerControlled;
            appButton.PopupWidth = 250;
            appButton.SubItemsExpandWidth = 22;
            appButton.ImagePosition = eImagePosition.Left;

            // Save is the fallback, so a missing or unrecognized position such as "middle" leaves
            // the button at Save. Only the Start and End variants set attributeText, which appends
            // FormatText to the command attributes.
            AppMenuButtonPosition position = AppMenuButtonPosition.Save;
            string attributeText = string.Empty;
            string positionText = ReadAttribute(node, "position");
            if (!string.IsNullOrEmpty(positionText))
            {
                if (EqualNames(positionText, "new")) { position = AppMenuButtonPosition.New; }

                else if (EqualNames(positionText, "newStart")) { position = AppMenuButtonPosition.NewStart; attributeText = UICommandFormatAttributes.FormatText; }
                else if (EqualNames(positionText, "newEnd")) { position = AppMenuButtonPosition.NewEnd; attributeText = UICommandFormatAttributes.FormatText; }

                else if (EqualNames(positionText, "open")) { position = AppMenuButtonPosition.Open; }

                else if (EqualNames(positionText, "save")) { position = AppMenuButtonPosition.Save; }
                else if (EqualNames(positionText, "saveStart")) { position = AppMenuButtonPosition.SaveStart; attributeText = UICommandFormatAttributes.FormatText; }
                else if (EqualNames(positionText, "saveEnd")) { position = AppMenuButtonPosition.SaveEnd; attributeText = UICommandFormatAttributes.FormatText; }
                else if (EqualNames(positionText, "saveAs")) { position = AppMenuButtonPosition.SaveAs; }
                else if (EqualNames(positionText, "saveAsStart")) { position = AppMenuButtonPosition.SaveAsStart; attributeText = UICommandFormatAttributes.FormatText; }
                else if (EqualNames(positionText, "saveAsEnd")) { position = AppMenuButtonPosition.SaveAsEnd; attributeText = UICommandFormatAttributes.FormatText; }

                else if (EqualNames(positionText, "print")) { position = AppMenuButtonPosition.Print; }
                else if (EqualNames(positionText, "close")) { position = AppMenuButtonPosition.Close; }
            }
            // For example, position="saveStart" with commandAttributes="bold" stores "bold"
            // followed by FormatText in Tag, unless the attribute text already ends with
            // FormatText.
            ReadCommandAttributes(node, appButton, attributeText);

            MainForm.AddAppMenuButton(appButton, position);

            return appButton;
        }

        /// <summary>
        /// Builds a fixed-style header label, 440 wide with a bottom border. Its text comes from
        /// the label or text attribute only when no command is bound.
        /// </summary>
        static LabelItem CreateLabelEntry(ButtonItem appButton, XmlNode node)
        {
            LabelItem recentLabel = new LabelItem();
            recentLabel.Name = ReadAttribute(node, "id");
            recentLabel.BackColor = Color.FromArgb(221, 231, 238);
            recentLabel.BorderSide = eBorderSide.Bottom;
            recentLabel.BorderType = eBorderType.SingleLine;
            recentLabel.CanCustomize = false;
            recentLabel.ForeColor = Color.FromArgb(0, 21, 110);
            recentLabel.PaddingBottom = 3;
            recentLabel.PaddingLeft = 10;
            recentLabel.PaddingTop = 3;
            recentLabel.SingleLineColor = Color.FromArgb(197, 197, 197);
            recentLabel.Width = 440;

            ReadCommandAttributes(node, recentLabel);

            DemandGalleryContainer(appButton).SubItems.Add(recentLabel);

            return recentLabel;
        }

        /// <summary>
        /// FormatText is always passed as the default, so it ends up in Tag even when the element
        /// has no commandAttributes.
        /// </summary>
        static ButtonItem CreateButtonEntry(ButtonItem appButton, XmlNode node)
        {
            ButtonItem searchButton = new ButtonItem();
            searchButton.Name = ReadAttribute(node, "id");
            searchButton.ButtonStyle = eButtonStyle.ImageAndText;
            searchButton.ImagePaddingHorizontal = 8;
            searchButton.Stretch = true;
            searchButton.SubItemsExpandWidth = 24;
            searchButton.ImagePosition = eImagePosition.Left;

            ReadCommandAttributes(node, searchButton, UICommandFormatAttributes.FormatText);

            DemandGalleryContainer(appButton).SubItems.Add(searchButton);

            return searchButton;
        }

        /// <summary>
        /// Returns the first GalleryContainer among the direct sub items. Only when none is present
        /// is a new one built, named after the button (for example "appMenu" gives
        /// "appMenu.GalleryContainer"), and passed to SetAppMenuButtonGallery.
        /// </summary>
        static GalleryContainer DemandGalleryContainer(ButtonItem appButton)
        {
            foreach (BaseItem item in appButton.SubItems)
            {
                GalleryContainer result = item as GalleryContainer;
                if (result != null)
                    return result;
            }

            GalleryContainer galleryContainer = new GalleryContainer();
            galleryContainer.Name = appButton.Name + ".GalleryContainer";
            galleryContainer.CanCustomize = false;
            galleryContainer.DefaultSize = new Size(280, 300);
            galleryContainer.MinimumSize = new Size(298, 265);
            galleryContainer.IncrementalSizing = false;
            galleryContainer.ItemSpacing = 3;
            galleryContainer.PopupUsesStandardScrollbars = false;

            MainForm.SetAppMenuButtonGallery(appButton, galleryContainer);

            return galleryContainer;
        }

        /// <summary>
        /// A main form of any other type throws InvalidCastException here.
        /// </summary>
        static MainForm MainForm { get { return (MainForm)ApplicationHelper.Instance.MainForm; } }
    }
}
