/*
 * Builds the application-menu button and its dropdown entries from an XML node. Read creates the
 * button and registers it with the main form at a slot picked from the "position" attribute. It
 * then walks the node's children and turns each "label" or "button" child into an entry. All
 * entries go into one gallery container on the app button, which is found or created on demand and
 * handed to the main form. A mouse-up handler collapses the menu after a click and is detached
 * when the button is disposed.
 */
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
namespace OblaLio.Ribbon.V20
{
	public class AppButtonXml : ItemXml
	{
		private static MainForm MainForm
		{
			get
			{
				return (MainForm)ApplicationHelper.Instance.MainForm;
			}
		}

		/// <summary>
		/// MouseUp is wired before the children are read, and the Disposed handler removes that
		/// subscription once the app button is disposed.
		/// </summary>
		public void Read(XmlNode node)
		{
			ButtonItem button = CreateAppButton(node);
			((BaseItem)button).MouseUp += button_MouseUp;
			((System.ComponentModel.Component)button).Disposed += delegate
			{
				((BaseItem)button).MouseUp -= button_MouseUp;
			};
			XmlNode xmlNode;
			// Children are processed in document order, so entries are added to the gallery in the
			// order they are written in the XML.
			foreach (XmlNode item in node.ChildNodes)
			{
				xmlNode = item;
				ReadMenuEntry(button, xmlNode);
			}
		}

		/// <summary>
		/// Collapses the popup hierarchy of the clicked item so the menu closes after a click; a
		/// sender that is not a BaseItem is ignored.
		/// </summary>
		private void button_MouseUp(object sender, MouseEventArgs e)
		{
			BaseItem baseItem = sender as BaseItem;
			if (baseItem != null)
			{
				BaseItem.CollapseAll(baseItem);
			}
		}

		/// <summary>
		/// Comment nodes are skipped, and any element named neither "label" nor "button" is ignored
		/// without error.
		/// </summary>
		private static void ReadMenuEntry(ButtonItem appButton, XmlNode node)
		{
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

		/// <summary>
		/// Builds the top-level app button, applies its command attributes and registers it with
		/// the main form before any entries exist.
		/// </summary>
		private static ButtonItem CreateAppButton(XmlNode node)
		{
			ButtonItem buttonItem = new ButtonItem();
			((BaseItem)buttonItem).Name = ReadAttribute(node, "id");
			buttonItem.ButtonStyle = eButtonStyle.ImageAndText;
			buttonItem.ImagePaddingHorizontal = 8;
			((PopupItem)buttonItem).PopupAnimation = ePopupAnimation.None;
			((PopupItem)buttonItem).PopupWidth = 250;
			buttonItem.SubItemsExpandWidth = 22;
			buttonItem.ImagePosition = eImagePosition.Left;
			ButtonItem appButton = buttonItem;
			// Save is the fallback: a missing, empty or unrecognized "position" value leaves the
			// button in the Save slot.
			AppMenuButtonPosition appMenuButtonPosition = AppMenuButtonPosition.Save;
			string formatString = string.Empty;
			string position = ReadAttribute(node, "position");
			if (!string.IsNullOrEmpty(position))
			{
				if (EqualNames(position, "new"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.New;
				}
				else if (EqualNames(position, "newButton"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.NewButton;
				}
				else if (EqualNames(position, "newStart"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.NewStart;
					// Only the Start and End variants pass FormatText to ReadCommandAttributes;
					// every other position keeps the empty format string.
					formatString = UICommandFormatAttributes.FormatText;
				}
				else if (EqualNames(position, "newEnd"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.NewEnd;
					formatString = UICommandFormatAttributes.FormatText;
				}
				else if (EqualNames(position, "open"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.Open;
				}
				else if (EqualNames(position, "openButton"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.OpenButton;
				}
				else if (EqualNames(position, "save"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.Save;
				}
				else if (EqualNames(position, "saveButton"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.SaveButton;
				}
				else if (EqualNames(position, "saveStart"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.SaveStart;
					formatString = UICommandFormatAttributes.FormatText;
				}
				else if (EqualNames(position, "saveEnd"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.SaveEnd;
					formatString = UICommandFormatAttributes.FormatText;
				}
				else if (EqualNames(position, "saveAs"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.SaveAs;
				}
				else if (EqualNames(position, "saveAsButton"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.SaveAsButton;
				}
				else if (EqualNames(position, "saveAsStart"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.SaveAsStart;
					formatString = UICommandFormatAttributes.FormatText;
				}
				else if (EqualNames(position, "saveAsEnd"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.SaveAsEnd;
					formatString = UICommandFormatAttributes.FormatText;
				}
				else if (EqualNames(position, "print"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.Print;
				}
				else if (EqualNames(position, "printButton"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.PrintButton;
				}
				else if (EqualNames(position, "share"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.Share;
				}
				else if (EqualNames(position, "shareButton"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.ShareButton;
				}
				else if (EqualNames(position, "close"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.Close;
				}
				else if (EqualNames(position, "closeButton"))
				{
					appMenuButtonPosition = AppMenuButtonPosition.CloseButton;
				}
			}
			ItemXml.ReadCommandAttributes(node, appButton, formatString);
			// Registration happens here, so the button is placed on the main form even when the
			// node has no children.
			MainForm.AddAppMenuButton(appButton, appMenuButtonPosition);
			return appButton;
		}

		/// <summary>
		/// Label entries are styled header rows with a bottom border; they are appended to the same
		/// gallery container as button entries, keeping document order between the two kinds.
		/// </summary>
		private static LabelItem CreateLabelEntry(ButtonItem appButton, XmlNode node)
		{
			LabelItem labelItem = new LabelItem();
			labelItem.Name = ReadAttribute(node, "id");
			labelItem.BackColor = Color.FromArgb(221, 231, 238);
			labelItem.BorderSide = eBorderSide.Bottom;
			labelItem.BorderType = eBorderType.SingleLine;
			labelItem.CanCustomize = false;
			labelItem.ForeColor = Color.FromArgb(0, 21, 110);
			labelItem.PaddingBottom = 3;
			labelItem.PaddingLeft = 10;
			labelItem.PaddingTop = 3;
			labelItem.SingleLineColor = Color.FromArgb(197, 197, 197);
			labelItem.Width = 440;
			LabelItem labelItem2 = labelItem;
			ItemXml.ReadCommandAttributes(node, labelItem2);
			DemandGalleryContainer(appButton).SubItems.Add(labelItem2);
			return labelItem2;
		}

		/// <summary>
		/// Button entries stretch across the gallery and always read their command attributes with
		/// FormatText, whatever position the app button has.
		/// </summary>
		private static ButtonItem CreateButtonEntry(ButtonItem appButton, XmlNode node)
		{
			ButtonItem buttonItem = new ButtonItem();
			((BaseItem)buttonItem).Name = ReadAttribute(node, "id");
			buttonItem.ButtonStyle = eButtonStyle.ImageAndText;
			buttonItem.ImagePaddingHorizontal = 8;
			((BaseItem)buttonItem).Stretch = true;
			buttonItem.SubItemsExpandWidth = 24;
			buttonItem.ImagePosition = eImagePosition.Left;
			ButtonItem buttonItem2 = buttonItem;
			ItemXml.ReadCommandAttributes(node, buttonItem2, UICommandFormatAttributes.FormatText);
			DemandGalleryContainer(appButton).SubItems.Add(buttonItem2);
			return buttonItem2;
		}

		/// <summary>
		/// Returns the first GalleryContainer among the app button's sub-items, and builds a new
		/// one only when none is found. For an app button named "fileMenu", the new container is
		/// named "fileMenu.GalleryContainer". The new container is passed to the main form through
		/// SetAppMenuButtonGallery rather than added to SubItems here.
		/// </summary>
		private static GalleryContainer DemandGalleryContainer(ButtonItem appButton)
		{
			foreach (BaseItem item in ((BaseItem)appButton).SubItems)
			{
				if (item is GalleryContainer galleryContainer)
				{
					return galleryContainer;
				}
			}
			GalleryContainer galleryContainer2 = new GalleryContainer();
			galleryContainer2.Name = ((BaseItem)appButton).Name + ".GalleryContainer";
			galleryContainer2.CanCustomize = false;
			galleryContainer2.DefaultSize = new Size(280, 300);
			galleryContainer2.MinimumSize = new Size(298, 265);
			galleryContainer2.IncrementalSizing = false;
			galleryContainer2.ItemSpacing = 3;
			galleryContainer2.PopupUsesStandardScrollbars = false;
			MainForm.SetAppMenuButtonGallery(appButton, galleryContainer2);
			return galleryContainer2;
		}
	}
}
