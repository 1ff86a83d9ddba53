/*
 * Builds application-menu buttons from 'button' elements. Read calls CreateAppButton, which reads
 * the id and position, applies the command attributes and registers the button with the main form.
 * Read then passes each child node to ReadMenuEntry. Label and button children become items inside
 * a GalleryContainer under the top button; DemandGalleryContainer returns the first gallery
 * already in its SubItems or creates one. Releasing the mouse over the top button calls
 * BaseItem.CollapseAll on it, and that handler is detached when the button is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V14
{
    /// <summary>
    /// Xml element parser for AppButton elements.
    /// </summary>
    public class AppButtonXml : ItemXml
    {
        /// <summary>
        /// Reads a 'button' element from an xml document with the parent 'menu'.
        /// </summary>
        /// <param name="node">Location to the element in the xml document.</param>
        public void Read( XmlNode node )
        {
            // CreateAppButton registers the button with the main form before any of its menu
            // entries exist.
            ButtonItem button = CreateAppButton( node );
            // The handler is an instance method, so the button's MouseUp list keeps this parser
            // object reachable until the handler is removed.
            button.MouseUp += new MouseEventHandler( button_MouseUp );
            // The lambda captures the button, so disposing it detaches exactly this button's
            // handler.
            button.Disposed += ( object a, EventArgs b ) =>
            {
                // A newly built delegate to the same method on the same instance compares equal to
                // the one added, so this removal matches it.
                button.MouseUp -= new MouseEventHandler( button_MouseUp );
            };

            // Every child node, including comments and text nodes, goes through ReadMenuEntry in
            // document order, and entries reach the gallery in that order.
            foreach( XmlNode child in node.ChildNodes )
                ReadMenuEntry( button, child );
        }

        /// <summary>
        /// The mouse has been released.
        /// </summary>
        /// <param name="sender">Sender object for the mouse event.</param>
        /// <param name="e">Event parameter.</param>
        private void button_MouseUp(object sender, MouseEventArgs e)
        {
            // A sender that is not a BaseItem is ignored.
            BaseItem item = sender as BaseItem;
            if( item == null )
                return;

            BaseItem.CollapseAll(item);
        }

        // Read submenu entries for the application menu.
        static void ReadMenuEntry( ButtonItem appButton, XmlNode node )
        {
            // Comment nodes are skipped explicitly. Any other node whose name matches neither
            // label nor button falls through both tests and adds nothing.
            if( node.NodeType == XmlNodeType.Comment )
                return;

            string entryName = node.Name;
            if( EqualNames( entryName, "label" ) )
                CreateLabelEntry( appButton, node );
            else if (EqualNames( entryName, "button" ) )
                CreateButtonEntry(appButton, node);
        }

        // Create a new button for the application menu.
        static ButtonItem CreateAppButton(XmlNode node)
        {
            //<button id="fileNew" position="new">
            ButtonItem button = new ButtonItem();
            // The name comes from the 'id' attribute; the sample element above yields a button
            // named fileNew.
            button.Name = ReadAttribute(node, "id");
            button.ButtonStyle = eButtonStyle.ImageAndText;
            button.ImagePaddingHorizontal = 8;
            button.PopupAnimation = ePopupAnimation.NoAnimation;
            button.PopupWidth = 250;
            button.SubItemsExpandWidth = 22;
            button.ImagePosition = eImagePosition.Left;

            // With no position attribute, an empty one or an unrecognised value, the button is
            // placed at Save and gets an empty command format.
            AppMenuButtonPosition position = AppMenuButtonPosition.Save;
            string commandFormat = string.Empty;

            string positionText = ReadAttribute(node, "position");
            if (!String.IsNullOrEmpty(positionText))
            {
                // Only the Start and End variants set FormatText. For example,
                // position="saveAsEnd" yields SaveAsEnd with FormatText, while position="saveAs"
                // yields SaveAs with an empty format.
                if (EqualNames(positionText, "new"))
                    position = AppMenuButtonPosition.New;
                else if (EqualNames( positionText, "newStart" ) )
                {
                    position = AppMenuButtonPosition.NewStart;
                    commandFormat = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionText, "newEnd"))
                {
                    position = AppMenuButtonPosition.NewEnd;
                    commandFormat = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionText, "open"))
                    position = AppMenuButtonPosition.Open;
                else if (EqualNames(positionText, "save"))
                    position = AppMenuButtonPosition.Save;
                else if (EqualNames(positionText, "saveStart"))
                {
                    position = AppMenuButtonPosition.SaveStart;
                    commandFormat = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionText, "saveEnd"))
                {
                    position = AppMenuButtonPosition.SaveEnd;
                    commandFormat = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionText, "saveAs"))
                    position = AppMenuButtonPosition.SaveAs;
                else if (EqualNames(positionText, "saveAsStart"))
                {
                    position = AppMenuButtonPosition.SaveAsStart;
                    commandFormat = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionText, "saveAsEnd"))
                {
                    position = AppMenuButtonPosition.SaveAsEnd;
                    commandFormat = UICommandFormatAttributes.FormatText;
                }
                else if (EqualNames(positionText, "print"))
                    position = AppMenuButtonPosition.Print;
                else if (EqualNames(positionText, "close"))
                    position = AppMenuButtonPosition.Close;
            }

            // Command attributes are applied before the button is handed to the main form, so it
            // is registered already carrying them.
            ReadCommandAttributes(node, button, commandFormat);
            MainForm.AddAppMenuButton(button, position);

            return button;
        }

        // Create a new label for the application menu.
        static LabelItem CreateLabelEntry(ButtonItem appButton, XmlNode node)
        {
            LabelItem label = new LabelItem();

            //<label command="tabFile.filePrint" id="filePrint">
            //  <img asset="Printing.png" size="16" offset="4" />
            //  <format label="Print">
            //    <description markup="xml"><![CDATA[<body>Open the <b>Print</b> dialog to select an output option.</body>]]></description>
            //    <decorator command="Help" />
            //  </format>
            //</label>

            label.Name = ReadAttribute(node, "id");
            // Label styling is fixed in code: set colours, a single-line bottom border, 10 left
            // padding, 3 top and bottom padding, and a width of 440.
            label.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
            label.BorderSide = eBorderSide.Bottom;
            label.BorderType = eBorderType.SingleLine;
            label.CanCustomize = false;
            label.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            label.PaddingBottom = 3;
            label.PaddingLeft = 10;
            label.PaddingTop = 3;
            label.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
            label.Width = 440;

            // This call uses the overload without a format argument, whereas entry buttons pass
            // FormatText.
            ReadCommandAttributes(node, label);

            ((GalleryContainer)DemandGalleryContainer(appButton)).SubItems.Add(label);
            // ReadMenuEntry discards this return value, so the gallery's SubItems hold the
            // reference.
            return label;
        }

        // Create a new button for the application menu.
        static ButtonItem CreateButtonEntry(ButtonItem appButton, XmlNode node)
        {
            // Entry buttons differ from the top button: they stretch, expand sub-items at width 24
            // instead of 22, and set no popup width or animation.
            ButtonItem button = new ButtonItem();
            button.Name = ReadAttribute(node, "id");
            button.ButtonStyle = eButtonStyle.ImageAndText;
            button.ImagePaddingHorizontal = 8;
            button.Stretch = true;
            button.SubItemsExpandWidth = 24;
            button.ImagePosition = eImagePosition.Left;

            // Every entry button reads its command with FormatText, whatever the element's
            // attributes.
            ReadCommandAttributes(node, button, UICommandFormatAttributes.FormatText);

            ((GalleryContainer)DemandGalleryContainer(appButton)).SubItems.Add(button);
            return button;
        }

        // Creates a container for the subordinate items under an application menu button.
        static GalleryContainer DemandGalleryContainer(ButtonItem appButton)
        {
            // The first GalleryContainer in the top button's SubItems is returned, so later
            // entries reuse it.
            foreach( BaseItem item in appButton.SubItems )
            {
                GalleryContainer gallery = item as GalleryContainer;
                if( gallery != null )
                    return gallery;
            }

            // This is reached only when no gallery is found; for a top button named fileNew, the
            // new container is named fileNew.GalleryContainer.
            GalleryContainer galleryContainer = new GalleryContainer();
            galleryContainer.Name = appButton.Name + ".GalleryContainer";
            galleryContainer.CanCustomize = false;
            galleryContainer.DefaultSize = new Size(280, 300);
            galleryContainer.MinimumSize = new Size(298, 265);
            galleryContainer.IncrementalSizing = false;
            galleryContainer.ItemSpacing = 3;
            galleryContainer.PopupUsesStandardScrollbars = false;

            // The container is handed to the main form rather than added to SubItems here, so
            // whether the next call finds it depends on how the main form attaches it.
            MainForm.SetAppMenuButtonGallery( appButton, galleryContainer );
            return galleryContainer;
        }

        static MainForm MainForm
        {
            // The explicit cast throws InvalidCastException if the application's main form is of
            // another type.
            get { return (MainForm)ApplicationHelper.Instance.MainForm; }
        }
    }
}
