/*
 * Builds the application-menu button from an XML element and fills its drop-down from the
 * element's children. Read gets the button from CreateAppButton, which picks a menu position from
 * the position attribute and registers the button with the main form, and then passes each child
 * node to ReadMenuEntry. Label and button children go into one GalleryContainer, which
 * DemandGalleryContainer looks up or creates the first time it is needed. A MouseUp handler
 * collapses the button's popup and is detached again when the button is disposed.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V21
{
	public class AppButtonXml : ItemXml
	{
		public void Read(XmlNode node)
		{
			for (; ; )
			{
				ButtonItem button = CreateAppButton(node);
				button.MouseUp += new MouseEventHandler(button_MouseUp);
				// Removing a new delegate works because delegates to the same method on the same
				// instance compare equal, and the closure captures this button.
				button.Disposed += delegate(object sender, System.EventArgs args)
				{
					button.MouseUp -= new MouseEventHandler(button_MouseUp);
				};
				foreach (object childNode in node.ChildNodes)
				{
					ReadMenuEntry(button, (XmlNode)childNode);
				}
				return;
			}
		}

		private void button_MouseUp(object sender, MouseEventArgs e)
		{
			BaseItem baseItem = sender as BaseItem;
			if (baseItem == null)
			{
				return;
			}
			BaseItem.CollapseAll(baseItem);
		}

		private static void ReadMenuEntry(ButtonItem appButton, XmlNode node)
		{
			for (; ; )
			{
				// Comment nodes and any element other than label or button are skipped without
				// error; names compare case-insensitively, so "Button" also matches.
				if (node.NodeType == XmlNodeType.Comment)
				{
					return;
				}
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
				return;
			}
		}

		private static ButtonItem CreateAppButton(XmlNode node)
		{
			for (; ; )
			{
				// No existing item is looked up by id here, so reading the same element twice
				// gives two buttons.
				ButtonItem buttonItem = new ButtonItem
				{
					Name = ReadAttribute(node, "id"),
					ButtonStyle = eButtonStyle.ImageAndText,
					ImagePaddingHorizontal = 8,
					PopupAnimation = ePopupAnimation.ManagerControlled,
					PopupWidth = 250,
					SubItemsExpandWidth = 22,
					ImagePosition = eImagePosition.Left
				};
				// Save is the position for a missing, empty or unrecognised attribute; for
				// example, position="archive" still places the button at Save.
				AppMenuButtonPosition position = AppMenuButtonPosition.Save;
				// Only the Start and End positions set tag, which becomes FormatText default
				// command attributes; every other position passes an empty default, so only the
				// element's own commandAttributes count.
				string tag = string.Empty;
				string text = ReadAttribute(node, "position");
				if (!string.IsNullOrEmpty(text))
				{
					if (EqualNames(text, "new"))
					{
						position = AppMenuButtonPosition.New;
					}
					else if (EqualNames(text, "newButton"))
					{
						position = AppMenuButtonPosition.NewButton;
					}
					else if (EqualNames(text, "newStart"))
					{
						position = AppMenuButtonPosition.NewStart;
						tag = UICommandFormatAttributes.FormatText;
					}
					else if (EqualNames(text, "newEnd"))
					{
						position = AppMenuButtonPosition.NewEnd;
						tag = UICommandFormatAttributes.FormatText;
					}
					else if (EqualNames(text, "open"))
					{
						position = AppMenuButtonPosition.Open;
					}
					else if (EqualNames(text, "openButton"))
					{
						position = AppMenuButtonPosition.OpenButton;
					}
					else if (EqualNames(text, "save"))
					{
						position = AppMenuButtonPosition.Save;
					}
					else if (EqualNames(text, "saveButton"))
					{
						position = AppMenuButtonPosition.SaveButton;
					}
					else if (EqualNames(text, "saveStart"))
					{
						position = AppMenuButtonPosition.SaveStart;
						tag = UICommandFormatAttributes.FormatText;
					}
					else if (EqualNames(text, "saveEnd"))
					{
						position = AppMenuButtonPosition.SaveEnd;
						tag = UICommandFormatAttributes.FormatText;
					}
					else if (EqualNames(text, "saveAs"))
					{
						position = AppMenuButtonPosition.SaveAs;
					}
					else if (EqualNames(text, "saveAsButton"))
					{
						position = AppMenuButtonPosition.SaveAsButton;
					}
					else if (EqualNames(text, "saveAsStart"))
					{
						position = AppMenuButtonPosition.SaveAsStart;
						tag = UICommandFormatAttributes.FormatText;
					}
					else if (EqualNames(text, "saveAsEnd"))
					{
						position = AppMenuButtonPosition.SaveAsEnd;
						tag = UICommandFormatAttributes.FormatText;
					}
					else if (EqualNames(text, "print"))
					{
						position = AppMenuButtonPosition.Print;
					}
					else if (EqualNames(text, "printButton"))
					{
						position = AppMenuButtonPosition.PrintButton;
					}
					else if (EqualNames(text, "share"))
					{
						position = AppMenuButtonPosition.Share;
					}
					else if (EqualNames(text, "shareButton"))
					{
						position = AppMenuButtonPosition.ShareButton;
					}
					else if (EqualNames(text, "close"))
					{
						position = AppMenuButtonPosition.Close;
					}
					else if (EqualNames(text, "closeButton"))
					{
						position = AppMenuButtonPosition.CloseButton;
					}
				}
				// Command attributes are read before registration, so the button already has its
				// Tag, command or label when AddAppMenuButton receives it.
				ReadCommandAttributes(node, buttonItem, tag);
				AppButtonXml.MainForm.AddAppMenuButton(buttonItem, position);
				return buttonItem;
			}
		}

		/// <summary>
		/// Labels get a fixed look and width, and they go into the shared gallery rather than
		/// straight into the button's sub-items.
		/// </summary>
		private static LabelItem CreateLabelEntry(ButtonItem appButton, XmlNode node)
		{
			for (; ; )
			{
				LabelItem labelItem = new LabelItem
				{
					Name = ReadAttribute(node, "id"),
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
				ReadCommandAttributes(node, labelItem);
				DemandGalleryContainer(appButton).SubItems.Add(labelItem);
				return labelItem;
			}
		}

		/// <summary>
		/// Menu buttons always get FormatText as default command attributes, appended after any
		/// commandAttributes on the element.
		/// </summary>
		private static ButtonItem CreateButtonEntry(ButtonItem appButton, XmlNode node)
		{
			for (; ; )
			{
				ButtonItem buttonItem = new ButtonItem
				{
					Name = ReadAttribute(node, "id"),
					ButtonStyle = eButtonStyle.ImageAndText,
					ImagePaddingHorizontal = 8,
					Stretch = true,
					SubItemsExpandWidth = 24,
					ImagePosition = eImagePosition.Left
				};
				ReadCommandAttributes(node, buttonItem, UICommandFormatAttributes.FormatText);
				DemandGalleryContainer(appButton).SubItems.Add(buttonItem);
				return buttonItem;
			}
		}

		/// <summary>
		/// Returns the first GalleryContainer among appButton's direct sub-items and searches no
		/// deeper. When there is none, a new one is named after the button (for example, "appFile"
		/// gives "appFile.GalleryContainer") and is handed to MainForm.SetAppMenuButtonGallery
		/// rather than added here.
		/// </summary>
		private static GalleryContainer DemandGalleryContainer(ButtonItem appButton)
		{
			for (; ; )
			{
				foreach (object obj in appButton.SubItems)
				{
					BaseItem baseItem = (BaseItem)obj;
					GalleryContainer galleryContainer = baseItem as GalleryContainer;
					if (galleryContainer != null)
					{
						return galleryContainer;
					}
				}
				GalleryContainer galleryContainer2 = new GalleryContainer
				{
					Name = appButton.Name + ".GalleryContainer",
					CanCustomize = false,
					DefaultSize = new Size(280, 300),
					MinimumSize = new Size(298, 265),
					IncrementalSizing = false,
					ItemSpacing = 3,
					PopupUsesStandardScrollbars = false
				};
				AppButtonXml.MainForm.SetAppMenuButtonGallery(appButton, galleryContainer2);
				return galleryContainer2;
			}
		}

		/// <summary>
		/// If the application's main form is of another type, this cast throws
		/// InvalidCastException.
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
