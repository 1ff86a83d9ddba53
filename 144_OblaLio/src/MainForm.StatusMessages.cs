/*
 * Lets other code place buttons in the application menu, sets up the page-format panel, GD&T
 * tolerance boxes and blocks ribbon parts, and routes status messages to the user. Static
 * ShowStatusMessage hands a message to the session's status queue on the main thread;
 * Session_CommandStatus traces and journals each message, then continues on the UI thread. Status
 * entries live in statusListView inside a popup form. Choosing one runs its task or flashes it,
 * double-clicking selects its objects, and ShowBalloonInfo shows one entry at a time in a balloon.
 * InitializeStatus must run first, because the handlers and static commands rely on the popup,
 * list view and subscriptions it creates.
 */
namespace OblaLio
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Rendering;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Collections;
	using System.Collections.Generic;
	using System.Text;
	using System.Diagnostics;
	using Microsoft.Win32;
	using System.Linq;

	using OblaLio.AddInLibrary;
	using OblaLio.Api;
	using OblaLio.Collections;
	using OblaLio.Drawing;
	using OblaLio.UICommands;
	using OblaLio.UserInterface;
	using UnhandledExceptionEventArgs = System.UnhandledExceptionEventArgs;

	using Environment = System.Environment;
	using JournalManager = OblaLio.Journal.JournalManager;
    using System.Runtime.CompilerServices;
    using Point = System.Drawing.Point;

    /// <summary>
    /// The main form of the application
    /// </summary>
    public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, IDisposable, ILoupe, IScreenKeys, IRadialMenu, IMainForm
	{
		/// <summary>
		/// Call this method to add a new button to the spot reserved for other applications to instertt
		/// </summary>
		/// <param name="button"></param>
		public void AddAppMenuButton(ButtonItem button, AppMenuButtonPosition position)
		{
			// Plain positions (Open, Save, SaveAs, Share, Print) put the button at the end of that
			// item's group, "Button" positions put it right after the item, and Start/End
			// positions go into a gallery. A value that matches no case adds nothing.
			SubItemsCollection items = menuFileItemsContainer.SubItems;
			switch (position)
			{
				case AppMenuButtonPosition.New:
				case AppMenuButtonPosition.NewButton:
					{
						// If the anchor item is not in the collection, IndexOf returns -1, so the
						// button is inserted at index 0.
						int index = items.IndexOf(fileNewDocumentButtonItem);
						items.Insert(index + 1, button);
						break;
					}

				case AppMenuButtonPosition.NewStart:
					AddToStartOfGallery(fileNewGalleryContainer, button);
					break;

				case AppMenuButtonPosition.NewEnd:
					AddToEndOfGallery(fileNewGalleryContainer, button);
					break;

				case AppMenuButtonPosition.Open:
					AddButtonToEndOfGroup(items, fileOpenButtonItem, button);
					break;

				case AppMenuButtonPosition.OpenButton:
					{
						int index = items.IndexOf(fileOpenButtonItem);
						items.Insert(index + 1, button);
						break;
					}

				case AppMenuButtonPosition.Save:
					AddButtonToEndOfGroup(items, fileSaveButtonItem, button);
					break;

				case AppMenuButtonPosition.SaveButton:
					{
						int index = items.IndexOf(fileSaveButtonItem);
						items.Insert(index + 1, button);
						break;
					}
					case AppMenuButtonPosition.SaveStart:
						AddToStartOfGallery(fileSaveGalleryContainer, button);
						break;

					case AppMenuButtonPosition.SaveEnd:
						AddToEndOfGallery(fileSaveGalleryContainer, button);
						break;

				case AppMenuButtonPosition.SaveAs:
					AddButtonToEndOfGroup(items, fileSaveAsButtonItem, button);
					break;

				case AppMenuButtonPosition.SaveAsButton:
					{
						int index = items.IndexOf(fileSaveAsButtonItem);
						items.Insert(index + 1, button);
						break;
					}

					case AppMenuButtonPosition.SaveAsStart:
						AddToStartOfGallery(fileSaveAsGalleryContainer, button);
						break;

					case AppMenuButtonPosition.SaveAsEnd:
						AddToEndOfGallery(fileSaveAsGalleryContainer, button);
						break;

				case AppMenuButtonPosition.Share:
					AddButtonToEndOfGroup(items, fileShareButtonItem, button);
					break;

				case AppMenuButtonPosition.ShareButton:
					{
						int index = items.IndexOf(fileShareButtonItem);
						items.Insert(index + 1, button);
						break;
					}

				case AppMenuButtonPosition.Print:
					AddButtonToEndOfGroup(items, filePrintButtonItem, button);
					break;

				case AppMenuButtonPosition.PrintButton:
					{
						int index = items.IndexOf(filePrintButtonItem);
						items.Insert(index + 1, button);
						break;
					}

				case AppMenuButtonPosition.Close:
				case AppMenuButtonPosition.CloseButton:
					{
						// Inserting at the Close item's own index puts the new button before
						// Close, not after it.
						int index = items.IndexOf(fileCloseButtonItem);
						items.Insert(index, button);

						// Close button is a group start, move it down behind this new button
						if (fileCloseButtonItem.BeginGroup)
						{
							fileCloseButtonItem.BeginGroup = false;
							button.BeginGroup = true;
						}

						break;
					}
			}
		}

		/// <summary>
		/// Inserts before the first ButtonItem, so any non-button items at the head of the gallery
		/// stay in front. First throws InvalidOperationException when the gallery has no
		/// ButtonItem.
		/// </summary>
		private static void AddToStartOfGallery(GalleryContainer gallery, ButtonItem button)
		{
			// Look for a pre-existing button
			ButtonItem? first = gallery.SubItems.OfType<ButtonItem>().First();
            int index = gallery.SubItems.IndexOf(first);
			gallery.SubItems.Insert(index, button);
		}

		private static void AddToEndOfGallery(GalleryContainer gallery, ButtonItem button)
		{
			gallery.SubItems.Add(button);
		}

		private static void AddButtonToEndOfGroup(
			SubItemsCollection subItems,
			ButtonItem existingButton,
			ButtonItem button)
		{
			// Scans forward from just past the anchor to the next item that starts a group and
			// inserts before it. Example: [Open, A, B, Save(BeginGroup)] gives a start index of 1,
			// A and B are skipped, Save is found at 3, and the result is [Open, A, B, button,
			// Save]. If the anchor is missing, the start index is 0 and the scan begins at the
			// top.
			int index = subItems.IndexOf(existingButton) + 1;
			while (index < subItems.Count)
			{
				BaseItem test = subItems[index];
				if (test.BeginGroup)
				{
					subItems.Insert(index, button);
					return;
				}

				index++;
			}

			// We don't have a group break, just stick this thing on at the end.
			subItems.Add(button);
		}

		public void SetAppMenuButtonGallery(ButtonItem button, GalleryContainer gallery)
		{
			// The gallery is attached only when it has no parent, so a gallery that is already
			// placed is not added again. The resize handler is added on every call.
			if (gallery.Parent == null) button.SubItems.Add(gallery);
			button.ExpandChange += (_, _) => UpdateFilePopupContainerSize(gallery, button);
		}

		internal void AddPaperSizeItemsContainerSubItems(ButtonItem buttonItem)
		{
			SubItemsCollection subItems = paperSizeItemsContainer.SubItems;
			// The insert index equals Count, so the button always goes at the end of the
			// paper-size list.
			subItems.Add(buttonItem, subItems.Count);
		}

		/// <summary>
		/// Returns true only when hasStandardFormatImages is set and a panel exists. In that case
		/// the label gets a bottom border and an ItemPanel already in the container is reused.
		/// </summary>
		internal bool TryInitializePageFormatItemPanel(bool hasStandardFormatImages, out ItemPanel? itemPanel)
		{
			itemPanel = null;
			if (hasStandardFormatImages)
			{
				if (pageFormatLabelItem.BorderSide != eBorderSide.Bottom)
					pageFormatLabelItem.BorderSide = eBorderSide.Bottom;

				if (pageFormatLabelItem.BorderType != eBorderType.SingleLine)
					pageFormatLabelItem.BorderType = eBorderType.SingleLine;

				pageFormatControlContainerItem.Visible = true;
				itemPanel = pageFormatControlContainerItem.Control as ItemPanel;
				// The container holds something other than an ItemPanel, or nothing. The old
				// control is detached before it is disposed, so the container never points at a
				// disposed control.
				if (itemPanel == null)
				{
					var oldControl = pageFormatControlContainerItem.Control;
					if (oldControl != null)
					{
						pageFormatControlContainerItem.Control = null;
						if (oldControl is ItemPanel itemPanel1)
							itemPanel1.Items.ClearItems();
						oldControl.Dispose();
					}

					// The new panel scrolls vertically and fills the container. Its width comes
					// from ribbonPopupDelay and its height is 550, and the label is set to the
					// same width so the two line up.
					itemPanel = new ItemPanel
					{
						AutoScroll = true,
						Name = "pageFormatItemPanel",
						LayoutOrientation = eOrientation.Vertical,
						Dock = DockStyle.Fill,
						Size = new Size(ribbonPopupDelay, 550),
						Margin = new Padding(0, 0, 0, 0),
						Padding = new Padding(0, 0, 0, 0)
					};

					pageFormatControlContainerItem.Control = itemPanel;
					pageFormatLabelItem.Width = itemPanel.Width;
				}
			}
			else
			{
				// Without images, any hosted control is detached, emptied and disposed, and the
				// container is hidden. itemPanel stays null, so the method returns false.
				var oldControl = pageFormatControlContainerItem.Control;
				if (oldControl != null)
				{
					pageFormatControlContainerItem.Control = null;
					if (oldControl is ItemPanel itemPanel1)
						itemPanel1.Items.ClearItems();
					oldControl.Dispose();
				}

				pageFormatControlContainerItem.Text = string.Empty;
				pageFormatControlContainerItem.Visible = false;

				if (pageFormatLabelItem.BorderSide != eBorderSide.None)
					pageFormatLabelItem.BorderSide = eBorderSide.None;
				if (pageFormatLabelItem.BorderType != eBorderType.None)
					pageFormatLabelItem.BorderType = eBorderType.None;
			}

			return itemPanel != null;
		}

		internal void SetPanelWidth(ItemPanel itemPanel)
		{
			// The panel only grows, to fit the widest item plus room for a vertical scroll bar and
			// 10 pixels. Example: a 200-pixel panel, a 230-pixel item and a 17-pixel scroll bar
			// give 230+27=257, and the label is set to the same width.
			int itemPadding = SystemInformation.VerticalScrollBarWidth + 10;
			int maxItemWidth = itemPanel.Width;

			foreach (BaseItem baseItem in itemPanel.Items)
			{
				// RecalcSize refreshes each item's Size before it is read, so the width reflects
				// current content.
				baseItem.RecalcSize();
				maxItemWidth = Math.Max(maxItemWidth, baseItem.Size.Width + itemPadding);
			}

			itemPanel.Width = maxItemWidth;
			pageFormatLabelItem.Width = maxItemWidth;
		}

		internal void UpdateGeometricToleranceRibbonTab(GDTSymbolUnicode symbol)
		{
			// The Enabled state of the first tolerance box marks the tab's current state, so only
			// a change between None and any other symbol does work. Calling again with the same
			// kind of symbol leaves the boxes as they are.
			if (symbol == GDTSymbolUnicode.None && gtTolerance1_2TextBoxItem.TextBox.Enabled)
			{
				// GD&T symbol is set to None but Tolerance 1 textbox is enabled
				// This means value of symbol is changed from within .cs file and not by user UI interaction
				// Therefore, all values within UI needs to be cleared
				gtTolerance1_2TextBoxItem.TextBox.Text = string.Empty;
				gtTolerance2_2TextBoxItem.TextBox.Text = string.Empty;
				gtPrimary2TextBoxItem.TextBox.Text = string.Empty;
				gtSecondary2TextBoxItem.TextBox.Text = string.Empty;
				gtTertiary2TextBoxItem.TextBox.Text = string.Empty;

				// Disable all textboxes so user cannot edit values
				gtTolerance1_2TextBoxItem.TextBox.Enabled = false;
				gtTolerance2_2TextBoxItem.TextBox.Enabled = false;
				gtPrimary2TextBoxItem.TextBox.Enabled = false;
				gtSecondary2TextBoxItem.TextBox.Enabled = false;
				gtTertiary2TextBoxItem.TextBox.Enabled = false;
			}
			else if (symbol != GDTSymbolUnicode.None && !gtTolerance1_2TextBoxItem.TextBox.Enabled)
			{
				// GD&T symbol is set to something else other than None but Tolerance 1 textbox is disabled
				// This means value of symbol is changed from within .cs file and not by user UI interaction
				// Therefore, enable all textboxes so user can edit
				gtTolerance1_2TextBoxItem.TextBox.Enabled = true;
				gtTolerance2_2TextBoxItem.TextBox.Enabled = true;
				gtPrimary2TextBoxItem.TextBox.Enabled = true;
				gtSecondary2TextBoxItem.TextBox.Enabled = true;
				gtTertiary2TextBoxItem.TextBox.Enabled = true;
			}
		}

		internal RibbonBar BlocksRibbonBar
		{
			get { return blocksRibbonBar; }
		}

		internal TruncatedButtonItem BlocksGalleryTruncatedButtonItem
		{
			get { return blocksGalleryTruncatedButtonItem; }
		}

		internal LabelItem BlocksLabelItem
		{
			get { return blocksLabelItem; }
		}

		internal ControlContainerItem BlocksControlContainerItem
		{
			get { return blocksControlContainerItem; }
		}
   
	    internal ItemContainer BlocksGalleryItemContainer
	    {
		    get { return blocksGalleryItemContainer; }
	    }
        
		internal ButtonItem RemoveBlocksButtonItem
		{
			get { return removeBlocksButtonItem; }
		}
        
		internal ButtonItem DisplayOptionsRootButtonItem
		{
			get { return displayOptionsRootButtonItem; }
		}

		#region Status Messages.

		#region Properties

		/// <summary>
		/// BalloonInfo is null when no balloon is showing, because Dispose and the Disposed handler
		/// both clear the field.
		/// </summary>
		private Balloon? BalloonInfo => balloonInfo;

		#endregion

		/// <summary>
		/// Shows the message as information.
		/// </summary>
		public static void ShowStatusMessage(string message)
		{
			ShowStatusMessage(message, StatusMessageType.Information);
		}

		public static void ShowStatusMessage(string message, StatusMessageType type)
		{
			ShowStatusMessage(message, type, null);
		}

		/// <summary>
		/// The report is wrapped in a delegate and run on the main thread, so any thread may call
		/// this. The optional task goes into the status entry and runs later when the user chooses
		/// that entry.
		/// </summary>
		public static void ShowStatusMessage(string message, StatusMessageType type, Task? task)
		{
			InvokeHelper.ExecuteOnMainThread(
				new Task(() => Session.Current.StatusQueue.ReportStatus(message, type, task)));
		}

		public void HideStatusBalloon()
		{
			// Hide and Dispose run only when a balloon exists. The field is cleared so later calls
			// return early.
			if (balloonInfo == null) return;
			balloonInfo.Hide();
			balloonInfo.Dispose();
			balloonInfo = null;
		}

		/// <summary>
		/// Only one balloon exists at a time: the previous one is disposed first, and its Disposed
		/// handler clears the field before the new balloon is assigned.
		/// </summary>
		private void ShowBalloonInfo(BaseItem item, string caption, ListViewItemData itemData)
		{
			if (balloonInfo != null) balloonInfo.Dispose();

			balloonInfo = new Balloon {Style = eBallonStyle.Office2007Alert};

			// Set the caption image
			balloonInfo.CaptionImage = GetStatusMessageTypeImage(itemData.Status.Type, true, false);

			// Set the text
			balloonInfo.Text = itemData.Status.Message;
            balloonInfo.CaptionText = caption;
            balloonInfo.AlertAnimation = eAlertAnimation.None;
            balloonInfo.AlertAnimationDuration = 100;
            balloonInfo.AutoSize = true;
            balloonInfo.AutoClose = true;
            balloonInfo.AutoCloseTimeOut = 0;

            // Set display colors
            var renderer = (Office2007Renderer) GlobalManager.Renderer;
			Office2007ColorTable colorTable = renderer.ColorTable;

			// The back colours come from the ribbon's bottom panel gradient, or the top one if
			// there is no bottom gradient. If neither exists, the balloon keeps its default
			// colours.
			if (colorTable.RibbonControl.PanelBottomBackground != null)
			{
				balloonInfo.BackColor = colorTable.RibbonControl.PanelBottomBackground.Start;
				balloonInfo.BackColor2 = colorTable.RibbonControl.PanelBottomBackground.End;
			}
			else if (colorTable.RibbonControl.PanelTopBackground != null)
			{
				balloonInfo.BackColor = colorTable.RibbonControl.PanelTopBackground.Start;
				balloonInfo.BackColor2 = colorTable.RibbonControl.PanelTopBackground.End;
			}

			// Fluent and Dark take the border from the end of the outer-border gradient, and Blue,
			// Silver and Black take it from the start. Other styles keep the default border.
			switch (_ribbonPresentation.Style)
			{
				case RibbonStyle.Fluent:
				case RibbonStyle.Dark:
					balloonInfo.BorderColor = colorTable.RibbonControl.OuterBorder.End;
					break;
				case RibbonStyle.Blue:
				case RibbonStyle.Silver:
				case RibbonStyle.Black:
					balloonInfo.BorderColor = colorTable.RibbonControl.OuterBorder.Start;
					break;
			}

            // This override comes after the theme colours, so in minimal mode its background and
            // border always win.
            if (MinimalHelper.Instance.IsMinimalSr)
            {
                balloonInfo.BackColor = balloonInfo.BackColor2 = MinimalColors.StatusBalloonBackground;
                balloonInfo.BorderColor = MinimalColors.StatusBalloonBorder;
            }

            balloonInfo.Click += balloonInfo_Click;
			// The handler unhooks Click and clears the field when the balloon is disposed, whether
			// through HideStatusBalloon, ClearStatusBox or the next ShowBalloonInfo.
			balloonInfo.Disposed += (_, _) =>
			{
				balloonInfo.Click -= balloonInfo_Click;
				balloonInfo = null;
			};

			// The entry is stored in Tag so balloonInfo_Click can run the same entry the balloon
			// shows.
			balloonInfo.Tag = itemData;

			balloonInfo.Show(item, false);
        }

        private void balloonInfo_Click(object? sender, EventArgs e)
        {
            ExecuteListItem((sender as Balloon)!.Tag as ListViewItemData);
        }

        private void InitializeStatus()
        {
            // The popup and list view are created here, and the static command handlers check
            // statusListView for null until this has run.
            commandStatusButtonItem.Click += commandStatus_Click;
            statusPopupForm = new StatusPopupForm();
            statusListView = statusPopupForm.ListView;
            statusListView.SelectedIndexChanged += statusListBox_SelectedIndexChanged;
            statusListView.DoubleClick += statusListBox_DoubleClick;

            // The session's command-status feed is handled here only when the NewStatusBar
            // command-line option is off.
            if (!CommandLine.Instance.NewStatusBar)
                Session.Current.StatusQueue.HandleCommandStatus(this, Session_CommandStatus);

            SetSelectionFilterControl();
        }

        public static StatusPopupForm StatusPopupForm => Instance.statusPopupForm;
        
        private void commandStatus_Click(object? sender, EventArgs e)
		{
			// The button toggles the popup: a click while it is visible only hides it.
			if (statusPopupForm.Visible)
			{
				statusPopupForm.Hide();
				return;
			}
			Rectangle rec       = commandStatusButtonItem.DisplayRectangle;
			// When embedded, the status bar's location is converted through screen coordinates
			// into this form's client space. Otherwise it is already in client space. The button's
			// rectangle is added, the point is converted to screen and moved up 3 pixels.
			Point     statusPos = ApplicationHelper.Instance.IsEmbedded ? PointToClient(statusBar.PointToScreen(statusBar.Location)) : statusBar.Location;
			Point     point     = new Point(statusPos.X + rec.Left, statusPos.Y + rec.Top);
			point = PointToScreen(point);
			point.Offset(0, -3);
			statusPopupForm.Show(this, point);
		}

        private void SetSelectionFilterControl()
        {
            // The selection filter panel is created lazily and hosted only when an interaction
            // window is active. Later calls reuse the same panel.
            if (InteractionWindow.ActiveWindow == null)
                return;

            if (smartSelectionFilterPanel == null)
            {
                smartSelectionFilterPanel = new SmartSelectionFilterPanel();
            }

            selectionFilterControlContainer.Control = smartSelectionFilterPanel;
        }

		private ListView StatusListBox => statusListView;
        

        private void statusListBox_SelectedIndexChanged(object? sender, EventArgs e)
		{
			// An entry runs only when exactly one item is selected, so multi-selection for copying
			// does not trigger it.
			if (statusListView.SelectedItems.Count == 0 || statusListView.SelectedItems.Count > 1) return;

			// Execute the item.
			ExecuteListItem((ListViewItemData) statusListView.SelectedItems[0]);
		}

		private void statusListBox_DoubleClick(object? sender, EventArgs e)
		{
			// Zoom, if ctrl is pressed.
			if (statusListView.SelectedItems.Count == 0) return;
			ListViewItemData item = (ListViewItemData) statusListView.SelectedItems[0];
			if (item == null || InteractionWindow.ActiveWindow == null) return;
			// Only command statuses that carry objects can be selected. Other kinds of status
			// entry do nothing on double-click.
			if (item.Status is not CommandStatusEventArgs args || args.StatusObjects == null || args.StatusObjects.Count == 0) return;
            
            //Check if all objects are not deleted before selecting
			bool areObjectsValid = args.StatusObjects.All(s => !(s == null || s.IsDeleted));

			// If any object is null or deleted, the whole set is replaced with an empty one, so
			// nothing is selected and no zoom happens.
			if(!areObjectsValid)
				args.StatusObjects = EmptyCollection<IEvaluation>.Default;

			// Find the right interaction context.
			if (args.StatusObjects != null && args.StatusObjects.Count > 0)
			{
				// The context is looked up from the active window's root context using the status
				// objects. When none is found, the selection is left unchanged.
				IInteractionContext? context = NativeContextHelper.GetContext<IInteractionContext, IEvaluation>(((IHasRootContext) InteractionWindow.ActiveWindow).RootContext, args.StatusObjects);
                if (context != null)
				{
					((IHasSelection) context).Selection = args.StatusObjects;

					// Zoom to fit the selection
					if (statusZoomToFit)
					{
						Commands.ZoomExtents.Execute(InteractionWindow.ActiveWindow, animate: false);
					}
				}
			}
		}

		private static void ExecuteListItem(ListViewItemData? itemData)
		{
			if (itemData == null)
				return;
			
			// An entry with a task runs it and closes the popup. Otherwise the entry is flashed
			// instead.
			if (itemData.Status.Task != null)
			{
				itemData.Status.Task();
				if (StatusPopupForm != null && StatusPopupForm.Visible)
				{
					StatusPopupForm.Hide();
				}
				return;
			}

			FlashItemData(itemData, true, 3);
		}

		internal static void statusCommand_Update(object sender, EventArgs e)
		{
			((UICommand) sender).Enabled = statusListView != null ? statusListView.Items.Count > 0 : false;
		}

		internal static void statusCommand_Execute(object sender, UICommandEventArgs e)
		{
			// The command's Tag carries the entry to run. A null Tag runs nothing.
			UICommand command = sender as UICommand;
			if (command.Tag == null) return;
			ExecuteListItem(command.Tag as ListViewItemData);
		}

		public static void ClearStatusBox()
		{
			if (statusListView != null)
			{
				// Clear the window items.
				if (statusListView.Items.Count > 0)
				{
					// Only the first item's WindowId is used, so only that window's entry is
					// removed from windowStatus before the list is emptied.
					ListViewItemData lvi = statusListView.Items[0] as ListViewItemData;
					List<ListViewItemData?> itemDataList;
					if (windowStatus != null && windowStatus.TryGetValue(lvi.WindowId, out itemDataList))
					{
						itemDataList.Clear();
						windowStatus.Remove(lvi.WindowId);
					}
				}

				statusListView.Items.Clear();
				StatusPopupForm.Hide();
			}

			// Both timers lose their Flash handlers and are dropped, so no flashing continues
			// after the list is cleared.
			if (Instance.statusTimer != null)
			{
				Instance.statusTimer.Flash -= Instance.statusTimer_Flash;
				Instance.statusTimer = null;
			}

			if (flashObjectTimer != null)
			{
				flashObjectTimer.Flash -= flashObjectTimer_Flash;
				flashObjectTimer = null;
			}

			if (Instance.balloonInfo != null)
			{
				Instance.balloonInfo.Dispose();
				Instance.balloonInfo = null;
			}

			// Clear the title on the command.
			global::System.ComponentModel.ComponentResourceManager resources =
				new global::System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			// Reapplying the designer resources resets the status command's text to its default.
			resources.ApplyResources(commandContainer.statusCommand, "commandStatusCommand");
		}

		internal static void statusClearListCommand_Execute(object sender, UICommandEventArgs e)
		{
			ClearStatusBox();
		}

		internal static void statusClearListCommand_Update(object sender, EventArgs e)
		{
			((UICommand) sender).Enabled = statusListView != null && statusListView.Items.Count > 0;
		}

		internal static void statusCopyCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (statusListView == null) return;
			ListView.SelectedListViewItemCollection items = statusListView.SelectedItems;
			if (items.Count > 0)
			{
				StringBuilder builder = new StringBuilder();

				// Each selected item becomes one line, using its ToString text.
				foreach (object item in items)
					builder.AppendLine(item.ToString());

				try
				{
					// Clipboard failures are swallowed, so a busy clipboard does not break the
					// command.
					OblaLio.Journal.JournalClipboard.SetText(builder.ToString());
				}
				catch (Exception)
				{
				}
			}
		}

		internal static void statusCopyCommand_Update(object sender, EventArgs e)
		{
			((UICommand) sender).Enabled = statusListView != null && statusListView.SelectedItems.Count > 0;
		}

		internal static void statusShowErrorGeometryCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (InteractionWindow.ActiveWindow == null) return;
			InteractionWindow.ActiveWindow.ShowErrorGeometry = true;
		}

		internal static void statusShowErrorGeometryCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand) sender;
			// The command is visible only when the ShowErrorGeometry option is on, and enabled
			// only with a selection. Running it turns on error geometry in the active window.
			command.Visible = IncubatorOptions.ShowErrorGeometry;
			command.Enabled = statusListView != null && statusListView.SelectedItems.Count > 0;
		}

		internal static void statusZoomToFitCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (InteractionWindow.ActiveWindow == null) return;
			// The flag is flipped only when an interaction window is active.
			// statusListBox_DoubleClick reads it to decide whether to zoom.
			statusZoomToFit = !statusZoomToFit;
		}

		internal static void statusZoomToFitCommand_Update(object sender, EventArgs e)
		{
			((UICommand) sender).Checked = statusZoomToFit;
		}

		// Only in debug builds, and only when the user is really going above and beyond on the experimental front
		// (think like -debugStatusMessagesOccurrences command-line flag)
		// do we warn about our hard requirement that status messages be tied to singular contexts since they are used 
		// for zooming/program flow and associating actions to a single context is a requirement that is hard to enforce automatically
		private bool DebugIsInModelSpace(IInteractionWindow window, CommandStatusEventArgs e)
		{
			// Returns true as soon as any non-deleted object lies in the model space of any
			// design's root part. Returns false if objects were checked and none matched. It also
			// returns true when there was nothing to check: for example, two deleted objects leave
			// the count at 0.
			if (window == null || window.RootContext == null)
				return false;

			int numEntitiesOutOfModelSpace = 0;
			foreach (IDesignContext design in window.RootContext.WalkContexts<IDesignContext>())
			{
				IPart rootContext = design.RootPart;

				foreach (IEvaluation status in e.StatusObjects)
				{
					if (status.IsDeleted)
						continue;

					if (Part.IsInModelSpaceOfPart(status, rootContext))
						return true;
					++numEntitiesOutOfModelSpace;
				}
			}

			if (numEntitiesOutOfModelSpace > 0)
				return false;
			return true;
		}

		/// <summary>
		/// Because of Conditional("DEBUG"), calls to this method are removed from non-debug builds.
		/// It then runs only when the DebugStatusMessageOccurrences option is on.
		/// </summary>
		[Conditional("DEBUG")]
		private void DebugEnsureSelectableInContext(CommandStatusEventArgs e)
		{
			if (!IncubatorOptions.DebugStatusMessageOccurrences)
				return;

			// we only want to do this if we are going to show the message output, and only for the active window
			if (e == null)
				return;

			if (e.StatusObjects.Count == 0)
				return;

			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (DebugIsInModelSpace(activeWindow, e))
				return;

			// The other windows are checked only if the active window fails, and the loop stops at
			// the first window that passes.
			IEnumerable<IInteractionWindow> nonActiveWindows = InteractionWindow.AllWindows.Where(window => window != activeWindow);

			foreach (IInteractionWindow window in nonActiveWindows)
			{
				if (DebugIsInModelSpace(window, e))
					break;
			}
		}

		private void Session_CommandStatus(object? sender, StatusEventArgs e)
		{
			try
			{
				CommandStatusEventArgs commandStatusEventArgs = e as CommandStatusEventArgs;
				// A command status for a command whose id already produced a message is dropped.
				// Only the first non-empty message per command id gets through.
				if (commandStatusEventArgs != null && commandStatusEventArgs.Command != null && lastCommandStatusCommandId == Session.Current.CurrentCommandId)
					return;
				
				if (String.IsNullOrEmpty(e.Message))
					return;

				// The id is recorded only after the empty-message check, so an empty message does
				// not use up the command's one message.
				lastCommandStatusCommandId = Session.Current.CurrentCommandId;
				// The trace and the journal get the same "Type: Message" line before anything is
				// shown.
				Trace.WriteLine(String.Format("{0}: {1}", e.Type, e.Message));
				JournalManager.Instance.WriteJournalCommentLine(String.Format("{0}: {1}", e.Type, e.Message));

				// When raised off the UI thread, display work is posted with BeginInvoke. The
				// caller does not wait for it.
				if (InvokeRequired)
				{
					MethodInvoker invoker = () => Session_CommandStatusOnMainThread(sender, e);
					BeginInvoke(invoker);
				}
				else
				{
					Session_CommandStatusOnMainThread(sender, e);
				}
			}
			catch (System.Exception ex)
			{
				// Let no exception through this method
			}
		}

		#endregion
	}
}
