/*
 * Builds the application menu button from an XML node: Read creates and styles a ButtonItem, maps
 * its position attribute to an AppMenuButtonPosition and registers it with the main form, then
 * turns each label or button child into a menu entry. All entries of one app button go into a
 * single GalleryContainer, which DemandGalleryContainer either finds among the button's sub-items
 * or creates and hands to the main form. Attribute reading, name comparison and command binding
 * come from the ItemXml base class. A MouseUp handler collapses the button after a click and is
 * detached again when the button is disposed.
 */
#region Using directives
using System.Xml;

using DevComponents.DotNetBar; // NOTE: resolves ButtonItem
using OblaLio.Api.V18.Extensibility;
using OblaLio.UICommands;
using System;
using System.Windows.Forms;
using System.Drawing;
#endregion

namespace OblaLio.Ribbon.V18
{
    /// <summary>
    /// This class is used to create the app button during ribbon layout.
    /// It is then added to the application menu of the MainForm class.
    /// </summary>
    public class AppButtonXml : ItemXml
    {
        /// <summary>
        /// The order matters: CreateAppButton styles the button, reads its command attributes and
        /// registers it with the main form before the handler is attached and before any entry
        /// exists, so every entry is added to a button that is already registered.
        /// </summary>
        public void Read(XmlNode node)
        {
            ButtonItem button = CreateAppButton(node);
            button.MouseUp += button_MouseUp;
            // The lambda captures the button and removes the same instance handler on dispose, so
            // a disposed item no longer holds a reference to this AppButtonXml through its MouseUp
            // event.
            button.Disposed += (a, b) => button.MouseUp -= button_MouseUp;
            foreach (XmlNode control in node.ChildNodes)
                ReadMenuEntry(button, control);
        }

        private void button_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Senders that are not a BaseItem are ignored; for any other sender the item and its
            // open popups are collapsed once the mouse button is released.
            BaseItem button = sender as BaseItem;
            if (button == null)
                return;
            BaseItem.CollapseAll(button);
        }
        
        /// <summary>
        /// Comment nodes are skipped, "label" and "button" children become entries, and any other
        /// child name, including whitespace or text nodes, is silently ignored.
        /// </summary>
        static void ReadMenuEntry(ButtonItem appButton, XmlNode node)
        {
            if (node.NodeType == XmlNodeType.Comment)
                return;
            string name = node.Name;
            if (EqualNames(name, "label"))
                CreateLabelEntry(appButton, node);
            else if (EqualNames(name, "button"))
                CreateButtonEntry(appButton, node);
        }

        static ButtonItem CreateAppButton(XmlNode node)
        {
            ButtonItem appButton = new ButtonItem();
            appButton.Name = ReadAttribute(node, "id");
            #region Dot Net Bar Stuff
            appButton.ButtonStyle = eButtonStyle.ImageAndText;
            appButton.ImagePaddingHorizontal = 8;
            appButton.PopupAnimation = ePopupAnimation.ManagerControlled;
            appButton.PopupWidth = 250;
            appButton.SubItemsExpandWidth = 22;
            appButton.ImagePosition = eImagePosition.Left;
            #endregion
            // Save is the fallback both when the position attribute is missing or empty and when
            // its value matches none of the names below; for example position="foo" registers the
            // button at Save.
            AppMenuButtonPosition position = AppMenuButtonPosition.Save;
            // Only the Start and End variants switch format to FormatText; every other position
            // passes the empty string to ReadCommandAttributes.
            string format = String.Empty;
            string positionName = ReadAttribute(node, "position");
            if (!String.IsNullOrEmpty(positionName))
            {
                if (EqualNames(positionName, "new"))
                    position = AppMenuButtonPosition.New;
                else if (EqualNames(positionName, "newButton"))
                    position = AppMenuButtonPosition.NewButton;
                else if (EqualNames(positionName, "newStart"))
                {
                    position = AppMenuButtonPosition.NewStart;
                    format = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionName, "newEnd"))
                {
                    position = AppMenuButtonPosition.NewEnd;
                    format = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionName, "open"))
                    position = AppMenuButtonPosition.Open;
                else if (EqualNames(positionName, "openButton"))
                    position = AppMenuButtonPosition.OpenButton;
                else if (EqualNames(positionName, "save"))
                    position = AppMenuButtonPosition.Save;
                else if (EqualNames(positionName, "saveButton"))
                    position = AppMenuButtonPosition.SaveButton;
                else if (EqualNames(positionName, "saveStart"))
                {
                    position = AppMenuButtonPosition.SaveStart;
                    format = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionName, "saveEnd"))
                {
                    position = AppMenuButtonPosition.SaveEnd;
                    format = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionName, "saveAs"))
                    position = AppMenuButtonPosition.SaveAs;
                else if (EqualNames(positionName, "saveAsButton"))
                    position = AppMenuButtonPosition.SaveAsButton;
                else if (EqualNames(positionName, "saveAsStart"))
                {
                    position = AppMenuButtonPosition.SaveAsStart;
                    format = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionName, "saveAsEnd"))
                {
                    position = AppMenuButtonPosition.SaveAsEnd;
                    format = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionName, "print"))
                    position = AppMenuButtonPosition.Print;
                else if (EqualNames(positionName, "printButton"))
                    position = AppMenuButtonPosition.PrintButton;
                else if (EqualNames(positionName, "share"))
                    position = AppMenuButtonPosition.Share;
                else if (EqualNames(positionName, "shareButton"))
                    position = AppMenuButtonPosition.ShareButton;
                else if (EqualNames(positionName, "close"))
                    position = AppMenuButtonPosition.Close;
                else if (EqualNames(positionName, "closeButton"))
                    position = AppMenuButtonPosition.CloseButton;
            }
            // Command attributes are read after the fixed styling above, so any property they set
            // replaces those defaults.
            ReadCommandAttributes(node, appButton, format);
            MainForm.AddAppMenuButton(appButton, position);
            return appButton;
        }

        /// <summary>
        /// Creates a styled, non-customizable label entry; unlike the button entries, its command
        /// attributes are read without a format argument, and it is appended to the shared gallery
        /// after the button entries or labels that came before it.
        /// </summary>
        static LabelItem CreateLabelEntry(ButtonItem appButton, XmlNode node)
        {
            LabelItem item = new LabelItem();
            item.Name = ReadAttribute(node, "id");
            #region LabelItem Stuff
			item.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            item.BorderSide = eBorderSide.Bottom;
            item.BorderType = eBorderType.SingleLine;
            item.CanCustomize = false;
            item.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            item.PaddingBottom = 3;
            item.PaddingLeft = 10;
            item.PaddingTop = 3;
			item.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
            item.Width = 440;
            #endregion
            ReadCommandAttributes(node, item);
            DemandGalleryContainer(appButton).SubItems.Add(item);
            return item;
        }

        /// <summary>
        /// Button entries always read their command attributes with FormatText, whatever position
        /// the app button itself was given, and stretch to the gallery's width.
        /// </summary>
        static ButtonItem CreateButtonEntry(ButtonItem appButton, XmlNode node)
        {
            ButtonItem button = new ButtonItem();
            button.Name = ReadAttribute(node, "id");
            #region Dot Net Bar ButtonItem stuff
            button.ButtonStyle = eButtonStyle.ImageAndText;
            button.ImagePaddingHorizontal = 8;
            button.Stretch = true;
            button.SubItemsExpandWidth = 24;
			button.ImagePosition = eImagePosition.Left;
            #endregion
            ReadCommandAttributes(node, button, UICommandFormatAttributes.FormatText);
            DemandGalleryContainer(appButton).SubItems.Add(button);
            return button;
        }

        /// <summary>
        /// Returns the first GalleryContainer among the app button's sub-items; only when none
        /// exists is a new one built and passed to the main form.
        /// </summary>
        static GalleryContainer DemandGalleryContainer(ButtonItem appButton)
        {
            foreach (BaseItem item in appButton.SubItems)
            {
                GalleryContainer container = item as GalleryContainer;
                if (container != null)
                    return container;
            }
                
            // The container name is derived from the app button id, for example id "appMenu" gives
            // "appMenu.GalleryContainer".
            GalleryContainer container2 = new GalleryContainer();
            container2.Name = appButton.Name + ".GalleryContainer";
            container2.CanCustomize = false;
            container2.DefaultSize = new Size(280, 300);
            container2.MinimumSize = new Size(298, 265);
            container2.IncrementalSizing = false;
            container2.ItemSpacing = 3;
            container2.PopupUsesStandardScrollbars = false;

            // The new container is not added to appButton.SubItems here, so later calls find it by
            // the search above only if SetAppMenuButtonGallery puts it there.
            MainForm.SetAppMenuButtonGallery(appButton, container2);
            return container2;
        }

        /// <summary>
        /// Re-reads and casts the application's main form on every access; an InvalidCastException
        /// follows if that form is not a MainForm.
        /// </summary>
        static MainForm MainForm => (MainForm)ApplicationHelper.Instance.MainForm;
    }
}
