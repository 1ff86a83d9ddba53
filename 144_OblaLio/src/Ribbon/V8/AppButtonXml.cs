/*
 * Reads an application-menu button and its entries from XML and registers them with the main form.
 * CreateAppButton applies fixed styling, the position attribute and the command attributes, then
 * hands the button to MainForm.AddAppMenuButton. Read then passes each child to ReadMenuEntry.
 * Each label or button entry it creates is added to the gallery container that
 * DemandGalleryContainer finds or creates.
 */
#region Using directives
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using OblaLio.UICommands;
using DevComponents.DotNetBar;
#endregion

namespace OblaLio.Ribbon.V8
{
    public class AppButtonXml : ItemXml
    {
        #region Reading
        public void Read(XmlNode node)
        {
            ButtonItem appButton = CreateAppButton(node);

            foreach (XmlNode child in node.ChildNodes)
            {
                ReadMenuEntry(appButton, child);
            }
        }

        static private void ReadMenuEntry(ButtonItem appButton, XmlNode node)
        {
            // XML comments are skipped, and children named other than "label" or "button" are
            // ignored.
            if (node.NodeType == XmlNodeType.Comment) return;
            string name = node.Name;
            if (EqualNames(name, "label"))
            {
                CreateLabelEntry(appButton, node);
                return;
            }
            if (EqualNames(name, "button"))
            {
                CreateButtonEntry(appButton, node);
                return;
            }
        }

        static private ButtonItem CreateAppButton(XmlNode node)
        {
            ButtonItem appButton = new ButtonItem();
            appButton.Name = ReadAttribute(node, "id");
            appButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            appButton.ImagePaddingHorizontal = 8;
            appButton.PopupAnimation = DevComponents.DotNetBar.ePopupAnimation.ManagerControlled;
            appButton.PopupWidth = 250;
            appButton.SubItemsExpandWidth = 22;
            appButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            // Save is the default, so a missing attribute or an unrecognised value such as
            // "export" yields the Save position.
            AppMenuButtonPosition position = AppMenuButtonPosition.Save;
            string positionString = ReadAttribute(node, "position");
            if (!string.IsNullOrEmpty(positionString))
            {
                if (EqualNames(positionString, "new"))
                    position = AppMenuButtonPosition.New;
                else if (EqualNames(positionString, "open"))
                    position = AppMenuButtonPosition.Open;
                else if (EqualNames(positionString, "save"))
                    position = AppMenuButtonPosition.Save;
                else if (EqualNames(positionString, "print"))
                    position = AppMenuButtonPosition.Print;
                else if (EqualNames(positionString, "close"))
                    position = AppMenuButtonPosition.Close;
            }
            // Command attributes are applied before the button is handed to the main form.
            ReadCommandAttributes(node, appButton);
            MainForm.AddAppMenuButton(appButton, position);
            return appButton;
        }

        static private LabelItem CreateLabelEntry(ButtonItem appButton, XmlNode node)
        {
            LabelItem label = new LabelItem();
            label.Name = ReadAttribute(node, "id");
            // Colours, border, padding and width are fixed; only the id and command attributes
            // come from the XML.
            label.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
            label.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            label.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            label.CanCustomize = false;
            label.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            label.PaddingBottom = 3;
            label.PaddingLeft = 10;
            label.PaddingTop = 3;
            label.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
            label.Width = 440;
            ReadCommandAttributes(node, label);
            DemandGalleryContainer(appButton).SubItems.Add(label);
            return label;
        }

        static private ButtonItem CreateButtonEntry(ButtonItem appButton, XmlNode node)
        {
            ButtonItem button = new ButtonItem();
            button.Name = ReadAttribute(node, "id");
            button.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            button.ImagePaddingHorizontal = 8;
            button.Stretch = true;
            button.SubItemsExpandWidth = 24;
            button.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            // Unlike label entries, button entries read their command attributes with FormatText.
            ReadCommandAttributes(node, button, UICommandFormatAttributes.FormatText);
            DemandGalleryContainer(appButton).SubItems.Add(button);
            return button;
        }

        static private GalleryContainer DemandGalleryContainer(ButtonItem appButton)
        {
            // Returns the first GalleryContainer already among the button's sub-items, so entries
            // share it.
            foreach (BaseItem item in appButton.SubItems)
            {
                GalleryContainer result = item as GalleryContainer;
                if (result != null)
                    return result;
            }
            // The new container is passed to SetAppMenuButtonGallery instead of being added to
            // SubItems here. Later calls find it only if it has been placed among the button's
            // sub-items.
            GalleryContainer container = new GalleryContainer();
            container.Name = appButton.Name + ".GalleryContainer";
            container.CanCustomize = false;
            container.DefaultSize = new System.Drawing.Size(280, 300);
            container.MinimumSize = new System.Drawing.Size(298, 265);
            container.IncrementalSizing = false;
            container.ItemSpacing = 3;
            container.PopupUsesStandardScrollbars = false;
            MainForm.SetAppMenuButtonGallery(appButton, container);
            return container;
        }

        static private MainForm MainForm
        {
            // Casting the application's main form throws an InvalidCastException when it is not a
            // MainForm.
            get { return (MainForm)ApplicationHelper.Instance.MainForm; }
        }
        #endregion
    }
}
