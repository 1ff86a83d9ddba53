/*
 * Builds the application menu button from an XML node. Read creates the top-level ButtonItem and
 * hands it to the main form at a menu position chosen from the position attribute. It then turns
 * each label or button child into a menu entry. Entries are not added to the app button directly:
 * each goes into one GalleryContainer that is found or created on demand, so all entries share
 * that container in document order. A MouseUp handler collapses the item's popups, and it is
 * detached again when the button is disposed.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V23
{
  using IComponent = System.ComponentModel.IComponent;
  public class AppButtonXml : ItemXml
  {
    public void Read(XmlNode node)
    {
      ButtonItem appButton = AppButtonXml.CreateAppButton(node);
			// The handler is an instance method, so this subscription keeps a reference to this
			// reader for as long as the button holds the delegate.
			appButton.MouseUp += appButton_MouseUp;
			// Detaching on dispose drops that reference to this reader.
			appButton.Disposed += (s, e) =>
			{
				appButton.MouseUp -= appButton_MouseUp;
			};

			// Children are read in order, so entries appear in the menu in the same order as in
			// the XML.
			foreach (XmlNode childNode in node.ChildNodes)
        AppButtonXml.ReadMenuEntry(appButton, childNode);
    }

    private void appButton_MouseUp(object sender, MouseEventArgs e)
    {
			// Senders that are not a BaseItem are ignored.
			var button = sender as BaseItem;
			if (button == null)
				return;
			BaseItem.CollapseAll(button);
		}

    private static void ReadMenuEntry(ButtonItem appButton, XmlNode node)
    {
      // XML comments are skipped. Any other node whose name is neither label nor button, including
      // text nodes, is ignored without error.
      if (node.NodeType == XmlNodeType.Comment)
        return;
      string name = node.Name;
      if (ItemXml.EqualNames(name, "label"))
        AppButtonXml.CreateLabelEntry(appButton, node);
      else if (ItemXml.EqualNames(name, "button"))
        AppButtonXml.CreateButtonEntry(appButton, node);
    }

    private static ButtonItem CreateAppButton(XmlNode node)
    {
      ButtonItem buttonItem = new ButtonItem()
      {
        Name = ItemXml.ReadAttribute(node, "id"),
        ButtonStyle = eButtonStyle.ImageAndText,
        ImagePaddingHorizontal = 8,
        PopupAnimation = ePopupAnimation.ManagerControlled,
        PopupWidth = 250,
        SubItemsExpandWidth = 22,
        ImagePosition = eImagePosition.Left
      };
      // Save is the fallback. It is used when the position attribute is missing or empty, or when
      // it matches none of the names below, which are compared case-insensitively.
      AppMenuButtonPosition position = AppMenuButtonPosition.Save;
      string attributes = string.Empty;
      string attributeName = ItemXml.ReadAttribute(node, "position");
      if (!string.IsNullOrEmpty(attributeName))
      {
        if (ItemXml.EqualNames(attributeName, "new"))
          position = AppMenuButtonPosition.New;
        else if (ItemXml.EqualNames(attributeName, "newButton"))
          position = AppMenuButtonPosition.NewButton;
        else if (ItemXml.EqualNames(attributeName, "newStart"))
        {
          position = AppMenuButtonPosition.NewStart;
          // Only the Start and End positions pass the text-format attribute as a default. Every
          // other position passes an empty default, so only the XML commandAttributes value can
          // reach the Tag.
          attributes = UICommandFormatAttributes.FormatText;
        }
        else if (ItemXml.EqualNames(attributeName, "newEnd"))
        {
          position = AppMenuButtonPosition.NewEnd;
          attributes = UICommandFormatAttributes.FormatText;
        }
        else if (ItemXml.EqualNames(attributeName, "open"))
          position = AppMenuButtonPosition.Open;
        else if (ItemXml.EqualNames(attributeName, "openButton"))
          position = AppMenuButtonPosition.OpenButton;
        else if (ItemXml.EqualNames(attributeName, "save"))
          position = AppMenuButtonPosition.Save;
        else if (ItemXml.EqualNames(attributeName, "saveButton"))
          position = AppMenuButtonPosition.SaveButton;
        else if (ItemXml.EqualNames(attributeName, "saveStart"))
        {
          position = AppMenuButtonPosition.SaveStart;
          attributes = UICommandFormatAttributes.FormatText;
        }
        else if (ItemXml.EqualNames(attributeName, "saveEnd"))
        {
          position = AppMenuButtonPosition.SaveEnd;
          attributes = UICommandFormatAttributes.FormatText;
        }
        else if (ItemXml.EqualNames(attributeName, "saveAs"))
          position = AppMenuButtonPosition.SaveAs;
        else if (ItemXml.EqualNames(attributeName, "saveAsButton"))
          position = AppMenuButtonPosition.SaveAsButton;
        else if (ItemXml.EqualNames(attributeName, "saveAsStart"))
        {
          position = AppMenuButtonPosition.SaveAsStart;
          attributes = UICommandFormatAttributes.FormatText;
        }
        else if (ItemXml.EqualNames(attributeName, "saveAsEnd"))
        {
          position = AppMenuButtonPosition.SaveAsEnd;
          attributes = UICommandFormatAttributes.FormatText;
        }
        else if (ItemXml.EqualNames(attributeName, "print"))
          position = AppMenuButtonPosition.Print;
        else if (ItemXml.EqualNames(attributeName, "printButton"))
          position = AppMenuButtonPosition.PrintButton;
        else if (ItemXml.EqualNames(attributeName, "share"))
          position = AppMenuButtonPosition.Share;
        else if (ItemXml.EqualNames(attributeName, "shareButton"))
          position = AppMenuButtonPosition.ShareButton;
        else if (ItemXml.EqualNames(attributeName, "close"))
          position = AppMenuButtonPosition.Close;
        else if (ItemXml.EqualNames(attributeName, "closeButton"))
          position = AppMenuButtonPosition.CloseButton;
      }
      // Command, Tag and text are applied before the button is handed to the main form.
      ItemXml.ReadCommandAttributes(node, (IComponent) buttonItem, attributes);
      AppButtonXml.MainForm.AddAppMenuButton(buttonItem, position);
      return buttonItem;
    }

    private static LabelItem CreateLabelEntry(ButtonItem appButton, XmlNode node)
    {
      // Labels get fixed styling and a width of 440. Only id, command, commandAttributes and label
      // or text come from the XML.
      LabelItem labelItem = new LabelItem()
      {
        Name = ItemXml.ReadAttribute(node, "id"),
        BackColor = Color.FromArgb(221, 231, 238),
        BorderSide = eBorderSide.Bottom,
        BorderType = eBorderType.SingleLine,
        CanCustomize = false,
        ForeColor = Color.FromArgb(0, 21, 110),
        PaddingBottom = 3,
        PaddingLeft = 10,
        PaddingTop = 3,
        SingleLineColor = Color.FromArgb(197, 197, 197),
        Width = 440
      };
      // No default attributes are passed here, unlike button entries, which always receive the
      // text-format attribute.
      ItemXml.ReadCommandAttributes(node, (IComponent) labelItem);
      AppButtonXml.DemandGalleryContainer(appButton).SubItems.Add((BaseItem) labelItem);
      return labelItem;
    }

    private static ButtonItem CreateButtonEntry(ButtonItem appButton, XmlNode node)
    {
      ButtonItem buttonItem = new ButtonItem()
      {
        Name = ItemXml.ReadAttribute(node, "id"),
        ButtonStyle = eButtonStyle.ImageAndText,
        ImagePaddingHorizontal = 8,
        Stretch = true,
        SubItemsExpandWidth = 24,
        ImagePosition = eImagePosition.Left
      };
      // The text-format attribute is appended after any commandAttributes value from the XML,
      // separated by a space and trimmed.
      ItemXml.ReadCommandAttributes(node, (IComponent) buttonItem, UICommandFormatAttributes.FormatText);
      AppButtonXml.DemandGalleryContainer(appButton).SubItems.Add((BaseItem) buttonItem);
      return buttonItem;
    }

    private static GalleryContainer DemandGalleryContainer(ButtonItem appButton)
    {
      // The first GalleryContainer among the app button's sub-items is reused, so every label and
      // button entry lands in the same container.
      foreach (BaseItem subItem in (CollectionBase) appButton.SubItems)
      {
        if (subItem is GalleryContainer galleryContainer)
          return galleryContainer;
      }
      // A container is created only when none exists. Its name derives from the app button's, e.g.
      // an app button with id "file" gets "file.GalleryContainer".
      GalleryContainer galleryContainer1 = new GalleryContainer()
      {
        Name = appButton.Name + ".GalleryContainer",
        CanCustomize = false,
        DefaultSize = new Size(280, 300),
        MinimumSize = new Size(298, 265),
        IncrementalSizing = false,
        ItemSpacing = 3,
        PopupUsesStandardScrollbars = false
      };
      // The new container is given to the main form rather than added to SubItems here. The caller
      // adds the entry to the returned instance either way.
      AppButtonXml.MainForm.SetAppMenuButtonGallery(appButton, galleryContainer1);
      return galleryContainer1;
    }

    /// <summary>
    /// Casts the application's main form; if it is not a MainForm, the cast throws
    /// InvalidCastException.
    /// </summary>
    private static MainForm MainForm => (MainForm) ApplicationHelper.Instance.MainForm;
  }
}
