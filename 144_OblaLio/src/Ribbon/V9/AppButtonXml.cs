/*
 * Builds the application menu from a menu button element: CreateAppButton makes the ButtonItem,
 * applies command attributes and registers it with MainForm at the requested position, and
 * ReadMenuEntry then turns each label and button child into a styled entry. Every entry is added
 * to the container returned by DemandGalleryContainer, which reuses a GalleryContainer already
 * among the button's sub-items or else creates one and passes it to
 * MainForm.SetAppMenuButtonGallery.
 */
#region Using directives

using DevComponents.DotNetBar;

using OblaLio.UICommands;

using System.Drawing;
using System.Xml;

#endregion

namespace OblaLio.Ribbon.V9
{
    public class AppButtonXml : ItemXml
    {
        public void Read(XmlNode node)
        {
            ButtonItem appButton = CreateAppButton(node);
            foreach (XmlNode childNode in node.ChildNodes)
            {
                ReadMenuEntry(appButton, childNode);
            }
        }

        static private void ReadMenuEntry(ButtonItem appButton, XmlNode node)
        {
            // Comments are skipped, and any element other than label or button is ignored.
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

        static private ButtonItem CreateAppButton(XmlNode node)
        {
            ButtonItem item = new ButtonItem();
            item.Name = ReadAttribute(node, "id");
            item.ButtonStyle = eButtonStyle.ImageAndText;
            item.ImagePaddingHorizontal = 8;
            item.PopupAnimation = ePopupAnimation.ManagerControlled;
            item.PopupWidth = 250;
            item.SubItemsExpandWidth = 22;
            item.ImagePosition = eImagePosition.Left;

            // Save is the default, so a missing position, or a value that is none of new, open,
            // save, print or close, places the button at Save; the matching ignores case.
            AppMenuButtonPosition position = AppMenuButtonPosition.Save;
            string attribute = ReadAttribute(node, "position");
            if (!string.IsNullOrEmpty(attribute))
            {
                if (EqualNames(attribute, "new"))
                {
                    position = AppMenuButtonPosition.New;
                }
                else if (EqualNames(attribute, "open"))
                {
                    position = AppMenuButtonPosition.Open;
                }
                else if (EqualNames(attribute, "save"))
                {
                    position = AppMenuButtonPosition.Save;
                }
                else if (EqualNames(attribute, "print"))
                {
                    position = AppMenuButtonPosition.Print;
                }
                else if (EqualNames(attribute, "close"))
                {
                    position = AppMenuButtonPosition.Close;
                }
            }

            // Command attributes, including any label, are applied before AddAppMenuButton, so the
            // button is already bound when it is registered.
            ReadCommandAttributes(node, item);
            MainForm.AddAppMenuButton(item, position);

            return item;
        }

        static private LabelItem CreateLabelEntry(ButtonItem appButton, XmlNode node)
        {
            LabelItem item = new LabelItem();
            item.Name = ReadAttribute(node, "id");
            item.BackColor = Color.FromArgb(221, 231, 238);
            item.BorderSide = eBorderSide.Bottom;
            item.BorderType = eBorderType.SingleLine;
            item.CanCustomize = false;
            item.ForeColor = Color.FromArgb(0, 21, 110);
            item.PaddingBottom = 3;
            item.PaddingLeft = 10;
            item.PaddingTop = 3;
            item.SingleLineColor = Color.FromArgb(197, 197, 197);
            item.Width = 440;

            ReadCommandAttributes(node, item);
            // Labels and buttons are appended to the same container, so they keep their document
            // order.
            DemandGalleryContainer(appButton).SubItems.Add(item);
            return item;
        }

        static private ButtonItem CreateButtonEntry(ButtonItem appButton, XmlNode node)
        {
            ButtonItem item = new ButtonItem();
            item.Name = ReadAttribute(node, "id");
            item.ButtonStyle = eButtonStyle.ImageAndText;
            item.ImagePaddingHorizontal = 8;
            item.Stretch = true;
            item.SubItemsExpandWidth = 24;
            item.ImagePosition = eImagePosition.Left;

            // FormatText is passed as a default attribute and appended after any commandAttributes
            // value; for example commandAttributes="X" gives a Tag of "X", a space, then the
            // FormatText value.
            ReadCommandAttributes(node, item, UICommandFormatAttributes.FormatText);
            DemandGalleryContainer(appButton).SubItems.Add(item);
            return item;
        }

        /// <summary>
        /// Casts the application's main form to MainForm; the cast throws InvalidCastException if
        /// it is some other form.
        /// </summary>
        static private MainForm MainForm
        {
            get { return (MainForm)ApplicationHelper.Instance.MainForm; }
        }

        static private GalleryContainer DemandGalleryContainer(ButtonItem appButton)
        {
            // Returns the first GalleryContainer among the sub-items, so once one is found there
            // every entry shares it.
            foreach (BaseItem item in appButton.SubItems)
            {
                GalleryContainer galleryContainer = item as GalleryContainer;
                if (galleryContainer != null)
                {
                    return galleryContainer;
                }
            }

            // The new container is named after the button, e.g. "file" gives
            // "file.GalleryContainer"; it is not added to SubItems here but handed to
            // SetAppMenuButtonGallery.
            GalleryContainer galleryContainer1 = new GalleryContainer();
            galleryContainer1.Name = appButton.Name + ".GalleryContainer";
            galleryContainer1.CanCustomize = false;
            galleryContainer1.DefaultSize = new Size(280, 300);
            galleryContainer1.MinimumSize = new Size(298, 265);
            galleryContainer1.IncrementalSizing = false;
            galleryContainer1.ItemSpacing = 3;
            galleryContainer1.PopupUsesStandardScrollbars = false;
            MainForm.SetAppMenuButtonGallery(appButton, galleryContainer1);
            return galleryContainer1;
        }
    }
}
