/*
 * Builds the application-menu button and its entries from an XML element. Read creates one
 * ButtonItem from the element's attributes and hands it to the main form at a menu position. It
 * then walks the child nodes and turns each "label" or "button" element into an item. Entries are
 * not added to the button directly. Each goes into a GalleryContainer that DemandGalleryContainer
 * finds among the button's sub-items, or builds and passes to the main form when none is found.
 */
using System.Drawing;
using System.Xml;

using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V6
{
    public class AppButtonXml : ItemXml
    {
        #region Static Read

        public void Read(XmlNode node)
        {
            // The button is created and handed to the main form before any child is read, so every
            // entry is attached to a button the form already has.
            ButtonItem appButton = CreateAppButton(node);
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadMenuEntry(appButton, child);
            }
        }

        static void ReadMenuEntry(ButtonItem appButton, XmlNode node)
        {
            // Comment nodes are skipped here. Any other node whose name matches neither "label"
            // nor "button", text nodes included, falls through both branches and adds nothing.
            if (node.NodeType == XmlNodeType.Comment)
            {
                return;
            }

            string name = node.Name;
            if (EqualNames(name, "label"))
            {
                CreateLabelEntry(appButton, node);
            }
            else if (EqualNames(name, "button"))
            {
                CreateButtonEntry(appButton, node);
            }
        }

        #endregion

        static ButtonItem CreateAppButton(XmlNode node)
        {
            ButtonItem appButton = new ButtonItem();
            appButton.Name = ReadAttribute(node, "id");

            #region Defaults

            // These defaults are set before ReadCommandAttributes runs, so any property that call
            // sets overrides them.
            appButton.ButtonStyle = eButtonStyle.ImageAndText;
            appButton.ImagePaddingHorizontal = 8;
            appButton.PopupAnimation = DevComponents.DotNetBar.ePopupAnimation.ManagerControlled;
            appButton.PopupWidth = 250;
            appButton.SubItemsExpandWidth = 22;
            appButton.ImagePosition = eImagePosition.Left;

            #endregion

            #region Position

            // Position starts at Save. A missing attribute, or a value outside new, open, save,
            // print and close such as "export", leaves the button at Save.
            AppMenuButtonPosition position = AppMenuButtonPosition.Save;
            string appButtonPosition = ReadAttribute(node, "position");
            if (!string.IsNullOrEmpty(appButtonPosition))
            {
                if (EqualNames(appButtonPosition, "new"))
                {
                    position = AppMenuButtonPosition.New;
                }
                else if (EqualNames(appButtonPosition, "open"))
                {
                    position = AppMenuButtonPosition.Open;
                }
                else if (EqualNames(appButtonPosition, "save"))
                {
                    position = AppMenuButtonPosition.Save;
                }
                else if (EqualNames(appButtonPosition, "print"))
                {
                    position = AppMenuButtonPosition.Print;
                }
                else if (EqualNames(appButtonPosition, "close"))
                {
                    position = AppMenuButtonPosition.Close;
                }
            }

            #endregion

            ReadCommandAttributes(node, appButton);
            MainForm.AddAppMenuButton(appButton, position);
            return appButton;
        }

        /// <summary>
        /// A label gets fixed styling, then its command attributes, and is appended to the gallery
        /// after entries already added, so XML order becomes menu order.
        /// </summary>
        static LabelItem CreateLabelEntry(ButtonItem appButton, XmlNode node)
        {
            LabelItem label = new LabelItem();
            label.Name = ReadAttribute(node, "id");

            #region Defaults

            label.BackColor = Color.FromArgb(221, 231, 238);
            label.BorderSide = eBorderSide.Bottom;
            label.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            label.CanCustomize = false;
            label.ForeColor = Color.FromArgb(0, 21, 110);
            label.PaddingBottom = 3;
            label.PaddingLeft = 10;
            label.PaddingTop = 3;
            label.SingleLineColor = Color.FromArgb(197, 197, 197);
            label.Width = 440;

            #endregion

            ReadCommandAttributes(node, label);
            DemandGalleryContainer(appButton).SubItems.Add(label);
            return label;
        }

        static ButtonItem CreateButtonEntry(ButtonItem appButton, XmlNode node)
        {
            ButtonItem button = new ButtonItem();
            button.Name = ReadAttribute(node, "id");

            #region Defaults

            button.ButtonStyle = eButtonStyle.ImageAndText;
            button.ImagePaddingHorizontal = 8;
            button.Stretch = true;
            button.SubItemsExpandWidth = 24;
            button.ImagePosition = eImagePosition.Left;

            #endregion

            // Only menu buttons pass FormatText to ReadCommandAttributes. Labels and the app
            // button itself call it without that argument.
            ReadCommandAttributes(node, button, UICommandFormatAttributes.FormatText);
            DemandGalleryContainer(appButton).SubItems.Add(button);
            return button;
        }

        /// <summary>
        /// The first GalleryContainer among the button's sub-items is reused. Otherwise a new one
        /// is built, named from the button: id "appMenu" yields "appMenu.GalleryContainer". It is
        /// then given to the main form through SetAppMenuButtonGallery.
        /// </summary>
        static GalleryContainer DemandGalleryContainer(ButtonItem appButton)
        {
            foreach (BaseItem item in appButton.SubItems)
            {
                GalleryContainer existingContainer = item as GalleryContainer;
                if (existingContainer != null)
                {
                    return existingContainer;
                }
            }

            GalleryContainer newContainer = new GalleryContainer();
            newContainer.Name = appButton.Name + ".GalleryContainer";
            newContainer.CanCustomize = false;
            newContainer.DefaultSize = new Size(280, 300);
            newContainer.MinimumSize = new Size(298, 265);
            newContainer.IncrementalSizing = false;
            newContainer.ItemSpacing = 3;
            newContainer.PopupUsesStandardScrollbars = false;

            MainForm.SetAppMenuButtonGallery(appButton, newContainer);

            return newContainer;
        }

        /// <summary>
        /// Casts the application's main form to MainForm for the add and gallery calls above. The
        /// explicit cast throws InvalidCastException if the main form is of another type.
        /// </summary>
        static MainForm MainForm
        {
            get { return (MainForm)ApplicationHelper.Instance.MainForm; }
        }
    }
}
