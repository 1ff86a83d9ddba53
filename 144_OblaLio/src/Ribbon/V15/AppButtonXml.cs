/*
 * Builds the application menu button and its entries from XML and hands them to the main form.
 * Read creates the button through CreateAppButton, which resolves its menu position and command
 * attributes and registers it with MainForm. Read then turns each label or button child into an
 * entry. Entries go into a GalleryContainer that DemandGalleryContainer looks for among the
 * button's sub-items, or otherwise creates and passes to MainForm. A MouseUp handler calls
 * CollapseAll on the button and is detached again when the button is disposed.
 */
namespace OblaLio.Ribbon.V15
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Xml;

  using DevComponents.DotNetBar;
  using OblaLio.UICommands;

  public class AppButtonXml : ItemXml
  {
    public void Read(XmlNode node)
    {
      ButtonItem button = CreateAppButton(node);
      // The handler is an instance method, so the button keeps this AppButtonXml alive until the
      // button is disposed, when the lambda below unsubscribes it.
      button.MouseUp += button_MouseUp;
      button.Disposed += new EventHandler((a,b) => 
      {
        button.MouseUp -= button_MouseUp;
      });
      XmlNodeList childNodes = node.ChildNodes;
      foreach (XmlNode childNode in childNodes)
      {
        AppButtonXml.ReadMenuEntry(button, childNode);
      }
    }

    /// <summary>
    /// Calls BaseItem.CollapseAll on the item the mouse was released over. Senders that are not a
    /// BaseItem are ignored.
    /// </summary>
    private void button_MouseUp(object sender, MouseEventArgs e)
    {
      BaseItem item = sender as BaseItem;
      if (item == null)
      {
        return;
      }
      BaseItem.CollapseAll(item);
    }

    /// <summary>
    /// Only label and button children become entries, matched case-insensitively. Comments and any
    /// other node, including whitespace text, are ignored.
    /// </summary>
    private static void ReadMenuEntry(ButtonItem appButton, XmlNode node)
    {
      if (node.NodeType == XmlNodeType.Comment)
      {
        return;
      }
      string name = node.Name;
      if (ItemXml.EqualNames(name, "label"))
      {
        CreateLabelEntry(appButton, node);
        return;
      }
      if (ItemXml.EqualNames(name, "button"))
      {
        CreateButtonEntry(appButton, node);
      }
    }

    private static ButtonItem CreateAppButton(XmlNode node)
    {
      ButtonItem appButton = new ButtonItem
      {
        Name = ItemXml.ReadAttribute(node, "id"),
        ButtonStyle = eButtonStyle.ImageAndText,
        ImagePaddingHorizontal = 8,
        PopupAnimation = ePopupAnimation.None,
        PopupWidth = 250,
        SubItemsExpandWidth = 22,
        ImagePosition = eImagePosition.Left
      };
      // An absent or unrecognised position value falls back to Save.
      AppMenuButtonPosition position = AppMenuButtonPosition.Save;
      string defaultCommandAttributes = string.Empty;

      string positionString = ItemXml.ReadAttribute(node, "position");
      if (!string.IsNullOrEmpty(positionString))
      {
        if (ItemXml.EqualNames(positionString, "new"))
        {
          position = AppMenuButtonPosition.New;
        }
        else if (ItemXml.EqualNames(positionString, "newStart"))
        {
          position = AppMenuButtonPosition.NewStart;
          // The Start and End variants also append FormatText to the command attributes. For
          // example, position "saveEnd" with commandAttributes "X" stores "X" followed by a space
          // and FormatText's value in the button's Tag.
          defaultCommandAttributes = UICommandFormatAttributes.FormatText;
        }
        else if (ItemXml.EqualNames(positionString, "newEnd"))
        {
          position = AppMenuButtonPosition.NewEnd;
          defaultCommandAttributes = UICommandFormatAttributes.FormatText;
        }
        else if (ItemXml.EqualNames(positionString, "open"))
        {
          position = AppMenuButtonPosition.Open;
        }
        else if (ItemXml.EqualNames(positionString, "save"))
        {
          position = AppMenuButtonPosition.Save;
        }
        else if (ItemXml.EqualNames(positionString, "saveStart"))
        {
          position = AppMenuButtonPosition.SaveStart;
          defaultCommandAttributes = UICommandFormatAttributes.FormatText;

        }
        else if (ItemXml.EqualNames(positionString, "saveEnd"))
        {
          position = AppMenuButtonPosition.SaveEnd;
          defaultCommandAttributes = UICommandFormatAttributes.FormatText;
        }
        else if (ItemXml.EqualNames(positionString, "saveAs"))
        {
          position = AppMenuButtonPosition.SaveAs;
        }
        else if (ItemXml.EqualNames(positionString, "saveAsStart"))
        {
          position = AppMenuButtonPosition.SaveAsStart;
          defaultCommandAttributes = UICommandFormatAttributes.FormatText;
        }
        else if (ItemXml.EqualNames(positionString, "saveAsEnd"))
        {
          position = AppMenuButtonPosition.SaveAsEnd;
          defaultCommandAttributes = UICommandFormatAttributes.FormatText;
        }
        else if (ItemXml.EqualNames(positionString, "print"))
        {
          position = AppMenuButtonPosition.Print;
        }
        else if (ItemXml.EqualNames(positionString, "close"))
        {
          position = AppMenuButtonPosition.Close;
        }
      }

      // Command attributes are read before the button is handed to MainForm, so its text or
      // command is already set when it is positioned.
      ItemXml.ReadCommandAttributes(node, appButton, defaultCommandAttributes);

      AppButtonXml.MainForm.AddAppMenuButton(appButton, position);
      return appButton;
    }

    /// <summary>
    /// Labels get fixed colours, a single bottom line and padding, and no default command
    /// attributes, unlike button entries.
    /// </summary>
    private static LabelItem CreateLabelEntry(ButtonItem appButton, XmlNode node)
    {
      LabelItem item = new LabelItem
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
        SingleLineColor = Color.FromArgb(0xc5, 0xc5, 0xc5),
        Width = 440
      };
      ItemXml.ReadCommandAttributes(node, item);
      AppButtonXml.DemandGalleryContainer(appButton).SubItems.Add(item);
      return item;
    }

    private static ButtonItem CreateButtonEntry(ButtonItem appButton, XmlNode node)
    {
      ButtonItem item = new ButtonItem
      {
        Name = ItemXml.ReadAttribute(node, "id"),
        ButtonStyle = eButtonStyle.ImageAndText,
        ImagePaddingHorizontal = 8,
        Stretch = true,
        SubItemsExpandWidth = 0x18
      };
      eImagePosition imagePosition = eImagePosition.Left;
      item.ImagePosition = imagePosition;
      // Every button entry carries FormatText as a default command attribute, appended after any
      // the element supplies.
      ItemXml.ReadCommandAttributes(node, item, UICommandFormatAttributes.FormatText);
      AppButtonXml.DemandGalleryContainer(appButton).SubItems.Add(item);
      return item;
    }

    /// <summary>
    /// Returns the first GalleryContainer among the button's sub-items. Only when none is found is
    /// a new one built, named after the button with a ".GalleryContainer" suffix. It is passed to
    /// MainForm.SetAppMenuButtonGallery and not added to SubItems here.
    /// </summary>
    private static GalleryContainer DemandGalleryContainer(ButtonItem appButton)
    {
      foreach (object subItem in appButton.SubItems)
      {
        GalleryContainer container = subItem as GalleryContainer;
        if (container != null)
        {
          return container;
        }
      }
      GalleryContainer container2 = new GalleryContainer
      {
        Name = appButton.Name + ".GalleryContainer",
        CanCustomize = false,
        DefaultSize = new Size(280, 300),
        MinimumSize = new Size(0x12a, 0x109),
        IncrementalSizing = false,
        ItemSpacing = 3,
        PopupUsesStandardScrollbars = false
      };
      AppButtonXml.MainForm.SetAppMenuButtonGallery(appButton, container2);
      return container2;
    }

    /// <summary>
    /// Casts the application's main form to MainForm. If the main form is another type, the cast
    /// throws InvalidCastException and no app button can be read.
    /// </summary>
    private static MainForm MainForm
    {
      get
      {
          return (MainForm)ApplicationHelper.Instance.MainForm;
      }
    }
  }
}
