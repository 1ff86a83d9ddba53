/*
 * Manages the docked, floating and tabbed bars of the main window through a DotNetBarManager. It
 * saves and restores their arrangement as XML layout files, with a per-user file, a shared global
 * file and a per-user default snapshot that a reset returns to. Documents (graphics windows or
 * custom controls) become tabs in a single document bar, and their text, image and visibility are
 * kept in step through event handlers. Tab clicks and context menus route back into activating
 * windows, switching the scripting environment or closing documents. LoadDockingSettings must run
 * before saving or resetting, because it sets the layout paths the other methods read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Connect;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Win32;
using Application = System.Windows.Forms.Application;

namespace OblaLio
{
	internal class DockingManager : IDockingManager
	{
		/// <summary>
		/// Computed once when the type is first used, as 240 by 150 logical pixels scaled to the
		/// current DPI; Initialize applies it to the left dock site.
		/// </summary>
		private static readonly Size defaultDockingWindowSize = new Size(ApplicationHelper.Instance.ScaleDpiValue(240), ApplicationHelper.Instance.ScaleDpiValue(150));
		private readonly MainForm mainForm;
		private readonly DotNetBarManager dotNetBarManager;
		private readonly DockSite fillDockSite;
		private readonly SuperTooltip superTooltip;
		/// <summary>
		/// Full path of the per-user layout file. It is set only by LoadDockingSettings, and while
		/// it is null or empty SaveDockingSettings writes nothing.
		/// </summary>
		private string layoutFileName;
		/// <summary>
		/// Per-user layout folder ending in a directory separator, so file names can be appended
		/// directly; it is used for both the user layout and the default snapshot.
		/// </summary>
		private string layoutFilePath;

		public DockingManager(MainForm mainForm, DotNetBarManager dotNetBarManager, DockSite fillDockSite, SuperTooltip superTooltip)
		{
			this.mainForm = mainForm;
			this.dotNetBarManager = dotNetBarManager;
			this.fillDockSite = fillDockSite;
			this.superTooltip = superTooltip;
		}

		public void Initialize()
		{
			// The built-in customize menu is turned off; bar context menus come from MenuManager
			// instead, as handled in MenuManager_ContextMenuOpening.
			dotNetBarManager.ShowCustomizeContextMenu = false;
			dotNetBarManager.LeftDockSite.Size = defaultDockingWindowSize;

			// In headless mode LoadDockingSettings never writes the default snapshot, so it is
			// written here the first time the main form becomes visible with no snapshot on disk.
			// The check runs on every visibility change but saves at most once while the file
			// exists.
			if (CommandLine.Instance.Headless)
			{
				MainForm.Instance.VisibleChanged += (o, e) =>
				{
					var fileName = layoutFilePath + DefaultBarLayoutFilename;

					// Save a new layout file
					if (!File.Exists(fileName) && MainForm.Instance.Visible)
					{
						dotNetBarManager.SaveLayout(fileName);
					}
				};
			}

			// None of the currently implemented selected bars make sense for a document bar context menu
			// We need to manually manage its availability
			MenuManager.Instance.HandleContextMenuOpening(mainForm, MenuManager_ContextMenuOpening);
		}

		/// <summary>
		/// Only the bar menu is handled. Document bars get a CloseDocument entry at the top, and
		/// the menu is cancelled for every other bar, so non-document bars show no context menu.
		/// </summary>
		private void MenuManager_ContextMenuOpening(object sender, MenuEventArgs e)
		{
			if (e.MenuInfo.Id != MenuId.Bar)
			{
				return;
			}

			var menu = e.MenuInfo.ContextMenu;

			// MenuInfo.Tag holds the clicked bar only while tabControl_MouseClick is showing the
			// menu; at any other time it is null and the menu is cancelled.
			if (IsDocumentBar(e.MenuInfo.Tag as Bar))
			{
				menu.AddMenuItem(0, "CloseDocument");
			}
			else
			{
				e.Cancel = true;
			}
		}

		public Bars Bars => dotNetBarManager.Bars;

		private const string minimalPrefix = "minimal_";
		private const string barLayoutFileName = "barlayout2.xml";
		private const string defaultBarLayoutFileName = "barlayout_default2.xml";

		/// <summary>
		/// In minimal mode the name gets the prefix, for example minimal_barlayout2.xml, so the two
		/// modes keep separate layouts.
		/// </summary>
		private string BarLayoutFilename
		{
			get
			{
				if (MinimalHelper.Instance.IsMinimalSr)
				{
					return minimalPrefix + barLayoutFileName;
				}

				return barLayoutFileName;
			}
		}

		private string DefaultBarLayoutFilename
		{
			get
			{
				if (MinimalHelper.Instance.IsMinimalSr)
				{
					return minimalPrefix + defaultBarLayoutFileName;
				}

				return defaultBarLayoutFileName;
			}
		}

		public static DockContainerItem CreateDockContainer(string name, string title, Bar bar)
		{
			var dockContainerItem = new DockContainerItem(name, title) { Style = eDotNetBarStyle.Office2007 };
			bar.Items.Add(dockContainerItem);

			return dockContainerItem;
		}

		// This method is used by C# scripts on the backstage, do not remove
		public void CreateDocumentTab(GraphicsWindow window)
		{
			// Graphics updates are suspended while the tab is built, and disposing the returned
			// object resumes them even if an exception is thrown.
			using (Session.Current.SuspendGraphics())
			{
				var floatingSize = new Size(600, 600);
				CreateDocumentTab(window.Control, floatingSize, null, null);

				if (window.IsComplete)
				{
					mainForm.UpdateWindowNameSuffices(window.Object);
				}
			}
		}

		public void LoadDockingSettings()
		{
			// Embedded hosts keep no layout files, and layoutFileName stays unset, so later saves
			// also do nothing.
			if (ApplicationHelper.Instance.IsEmbedded)
			{
				// Nothing to do
				return;
			}

			// The per-user folder is LocalApplicationData, then company name, then product name.
			// The global file below sits in CommonApplicationData under the company name only.
			layoutFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), System.Windows.Forms.Application.CompanyName, System.Windows.Forms.Application.ProductName) + Path.DirectorySeparatorChar;
			layoutFileName = layoutFilePath + BarLayoutFilename;
			WriteTraceInfo(string.Format("LoadDockingSettings 1: layoutFileName={0}  exists={1}", layoutFileName, File.Exists(layoutFileName)));

			dotNetBarManager.IgnoreF10Key = true;

			string globalLayoutFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), System.Windows.Forms.Application.CompanyName, BarLayoutFilename);
			string defaultLayoutFileName = layoutFilePath + DefaultBarLayoutFilename;
			WriteTraceInfo(string.Format("LoadDockingSettings 2: globalLayoutFileName={0} exists={1}", globalLayoutFileName, File.Exists(globalLayoutFileName)));
			WriteTraceInfo(string.Format("LoadDockingSettings 3: defaultLayoutFileName={0} exists={1}", defaultLayoutFileName, File.Exists(defaultLayoutFileName)));

			// if there isn't a user defined layout and there is a global layout, load it and create a new default layout file
			if (!File.Exists(layoutFileName) && File.Exists(globalLayoutFileName))
			{
				try
				{
					if (!Directory.Exists(layoutFilePath))
					{
						Directory.CreateDirectory(layoutFilePath);
					}
					WriteTraceInfo("LoadDockingSettings 4: Loading globalLayoutFileName");
					LoadLayoutFile(globalLayoutFileName);
					if (!CommandLine.Instance.Headless && !File.Exists(defaultLayoutFileName))
					{
						dotNetBarManager.SaveLayout(defaultLayoutFileName);
					}
				}
				catch (Exception ex)
				{
					// if there is a problem with the layout file, wipe it out and reload
					WriteTraceInfo("LoadDockingSettings 5: An error occurred while loading the global layout: " + ex.Message);
					Trace.WriteLine(ex);
					// On failure the layout falls back to the default snapshot, if there is one.
					ResetDockingLayout();
				}
				return;
			}

			try
			{
				// create the layout directory if it doesn't exist
				if (!Directory.Exists(layoutFilePath))
				{
					Directory.CreateDirectory(layoutFilePath);
				}

				// write the default layout file if it doesn't exist
				if (!CommandLine.Instance.Headless && !File.Exists(defaultLayoutFileName) && !MinimalHelper.Instance.IsMinimalSr)
				{
					dotNetBarManager.SaveLayout(defaultLayoutFileName);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}

			try
			{
				if (File.Exists(layoutFileName))
				{
					WriteTraceInfo("LoadDockingSettings 6: layoutFileName (" + layoutFileName + ")");
					LoadLayoutFile(layoutFileName);
				}
				else
				{
					// Hide help and scripting bars for the first time only
					mainForm.HideHelpDockItem();
					mainForm.HideReplayEditorDockItem();
					mainForm.HideScriptEditorDockItem();

					// The default layout puts the script bar in the document window.
					foreach (var bar in dotNetBarManager.Bars)
					{
						if (!IsDocumentBar(bar))
						{
							InitializeDocumentBar(bar);
						}
					}
				}

				if (MinimalHelper.Instance.IsMinimalSr)
				{
					mainForm.SetInitialSrPanelVisibility();
				}
			}
			catch (Exception ex)
			{
				// an exception occurred loading or saving the layout
				Trace.WriteLine(ex);
				ResetDockingLayout();
			}

			// Runs only on this path, after a user layout may have restored floating windows at
			// positions from another monitor setup.
			ReclaimOffScreenWindows();
		}

		internal static void WriteTraceInfo(string s)
		{
			// Tracing is off unless the incubator option is set, so the callers' string formatting
			// is wasted work but has no output.
			if (!IncubatorOptions.TraceDockingLayout)
			{
				return;
			}
			Trace.WriteLine("TraceDockingLayout: " + s);
		}

		/// <summary>
		/// Document bars are skipped. For each floating bar that has a parent window, only the
		/// parent's top-left corner is tested; if no screen contains it, the bar is moved near the
		/// top-left of the first screen.
		/// </summary>
		private void ReclaimOffScreenWindows()
		{
			// check the location of any undocked windows
			// if a window would be lost offscreen, move it back onto the first screen
			foreach (Bar bar in dotNetBarManager.Bars)
			{
				if (IsDocumentBar(bar))
				{
					continue;
				}

				if (!bar.Docked)
				{
					if (bar.Parent != null)
					{
						if (!IsOnScreen(bar.Parent.Location))
						{
							bar.Location = GetValidLocation();
						}
					}
				}
			}
		}

		private bool IsOnScreen(Point location)
		{
			for (int i = 0; i < Screen.AllScreens.Length; i++)
			{
				if (Screen.AllScreens[i].Bounds.Contains(location))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns a point 10 pixels inside the top-left corner of the first screen, for example
		/// (10, 10) for a primary screen at the origin, or (0, 0) when no screens are reported.
		/// </summary>
		private Point GetValidLocation()
		{
			if (Screen.AllScreens.Length == 0)
			{
				return new Point(0, 0);
			}

			Screen screen = Screen.AllScreens[0];
			return new Point(screen.Bounds.Left + 10, screen.Bounds.Top + 10);
		}

		private void LoadLayoutFile(string filename)
		{
			WriteTraceInfo("  LoadLayoutFile 1: filename=" + filename);
			// The help and editor tabs are hidden and the Connect tabs are set by connection state
			// inside this call, before and after the actual load.
			LoadDockingLayout(filename);

			// load the document items, which are not part of the saved layout
			foreach (Bar bar in dotNetBarManager.Bars)
			{
				if (IsDocumentBar(bar) && bar.BarState != eBarState.Hidden)
				{
					dotNetBarManager.FillDockSite.GetDocumentUIManager().Dock(bar);
					InitializeDocumentBar(bar);
				}
			}

			if (IncubatorOptions.TraceDockingLayout)
			{
				WriteTraceInfo("  LoadLayoutFile 2: Listing Bars");
				foreach (Bar bar in dotNetBarManager.Bars)
				{
					if (!IsDocumentBar(bar))
					{
						WriteTraceInfo(string.Format("  LoadLayoutFile 3:   bar={0} bar.DockSide={1} bar.Controls.Count={2}", bar.Name, bar.DockSide, bar.Controls.Count));
						for (int j = 0; j < bar.Controls.Count; j++)
						{
							WriteTraceInfo(string.Format("  LoadLayoutFile 4:     bar.Controls[{0}]={1} {2}", j, bar.Controls[j].Name, bar.Controls[j].GetType().ToString()));
						}
					}
				}
			}

			// In headless mode all floating and hidden bars start invisible after a load.
			if (CommandLine.Instance.Headless)
			{
				// Hide all undocked toolbars by default on startup
				SetUndockedBarVisibility(false);
			}
		}

		/// <summary>
		/// Sets the visibility of all undocked bars (e.g. when graphics window deactivates). If visible=true the bar
		/// will only become visible if it is already supposed to be visible.
		/// </summary>
		public void SetUndockedBarVisibility(bool visible)
		{
			// Does nothing when the manager or its bar collection is missing. Only bars whose
			// state is not Docked are touched.
			if (dotNetBarManager?.Bars == null)
			{
				return;
			}

			foreach (Bar bar in dotNetBarManager.Bars)
			{
				if (bar.BarState != eBarState.Docked)
				{
					bar.Visible = visible;
				}
			}
		}

		/// <summary>
		/// Subscribed to session updates and document saves in CreateDocumentTab. Each interaction
		/// window's tab text is rebuilt from its display name, with an asterisk while the document
		/// is modified, for example Model becomes Model*.
		/// </summary>
		private void Session_Updated(object sender, EventArgs e)
		{
			foreach (IInteractionWindow interactionWindow in InteractionWindow.AllWindows)
			{
				DockContainerItem item = GetDockContainerItem(interactionWindow);
				if (item != null)
				{
					if (interactionWindow.Document.IsModified)
					{
						SetBarItemText(item, StringHelper.EscapeAmpersands(interactionWindow.DisplayName) + "*");
					}
					else
					{
						SetBarItemText(item, StringHelper.EscapeAmpersands(interactionWindow.DisplayName));
					}
				}
			}
		}

		private void LoadDockingLayout(string defaultLayoutFileName)
		{
			// Hide these windows before calling LoadLayout.
			mainForm.HideHelpDockItem();
			mainForm.HideReplayEditorDockItem();
			mainForm.HideScriptEditorDockItem();

			mainForm.ResetMeshDisplayQualityDockItems(false);

			dotNetBarManager.LoadLayout(defaultLayoutFileName);

			// The Connect tabs are only shown while the Connect client is connected.
			if (!OblaLioWebSocketClient.IsConnected())
			{
				mainForm.HideConnectDockItem();
				mainForm.HideConnectChatDockItem();
			}
			else
			{
				mainForm.ShowConnectDockItem();
				mainForm.ShowConnectChatDockItem();
			}
		}

		public void ResetDockingLayout()
		{
			// Called before any undocking so that this bar survives, and it is created if none
			// exists yet.
			Bar documentBar = GetFirstDocumentBar();

			// delete all document bars but the first one.
			foreach (Bar bar in Bars)
			{
				if (IsDocumentBar(bar) && bar.Docked && (!ReferenceEquals(bar, documentBar)))
				{
					dotNetBarManager.FillDockSite.GetDocumentUIManager().UnDock(bar);
				}
			}

			var fileName = layoutFilePath + DefaultBarLayoutFilename;
			// Without a default snapshot the only step taken is undocking the extra document bars.
			if (File.Exists(fileName))
			{
				LoadDockingLayout(fileName);

				try
				{
					// Maps a panel item to the bar of its companion panel, so after the loop each
					// item can be moved next to its companion.
					var companionItems = new Dictionary<CustomPanelDockItem, Bar>();
					var barsToDelete = new List<Bar>();

					// delete all bars that don't need to be in their own bar
					foreach (Bar bar in Bars)
					{
						if (IsDocumentBar(bar))
						{
							// bring over any stray items into the document container.
							if (!ReferenceEquals(bar, documentBar))
							{
								var barItems = new List<BaseItem>();
								foreach (BaseItem item in bar.Items)
								{
									barItems.Add(item);
								}

								bar.Items.Clear();
								bar.DockSide = eDockSide.None;
								barsToDelete.Add(bar);
								documentBar.Items.AddRange(barItems.ToArray());
							}

							continue;
						}

						foreach (BaseItem item in bar.Items)
						{
							var panelItem = item as CustomPanelDockItem;
							if (panelItem == null) continue;
							if (!panelItem.CompanionPanel.HasValue) continue;
							// Items whose companion is already in the same bar stay put.
							// Dictionary.Add throws if the same panel item is met twice, and the
							// catch below then logs the error and skips the remaining steps.
							Bar companion = GetBar(mainForm.GetPanelItem(panelItem.CompanionPanel.Value));
							if (ReferenceEquals(companion, bar)) continue;
							companionItems.Add(panelItem, companion);
							barsToDelete.Add(bar);
						}
					}

					foreach (var item in companionItems)
					{
						item.Value.Items.Add(item.Key);
					}

					// Only bars that are undocked (DockSide None) and still registered are hidden,
					// removed and disposed. A bar queued because a companion item left it is kept
					// if it is still docked.
					foreach (Bar bar in barsToDelete)
					{
						if (bar.DockSide == eDockSide.None && Bars.Contains(bar))
						{
							bar.Visible = false;
							Bars.Remove(bar);
							bar.Dispose();
						}
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex);
				}
			}
		}

		/// <summary>
		/// Document bars, and in minimal mode any invisible bar, are excluded from the saved
		/// layout. Unless isHiding is set they are also undocked and disposed, which tears the
		/// documents down, so a normal call is expected at shutdown.
		/// </summary>
		public void SaveDockingSettings(bool isHiding = false)
		{
			// Iterates from the end so that the remaining indices stay valid if undocking or
			// disposing removes a bar from the collection.
			for (var i = dotNetBarManager.Bars.Count - 1; i >= 0; i--)
			{
				var bar = dotNetBarManager.Bars[i];
				if (IsDocumentBar(bar) || (MinimalHelper.Instance.IsMinimalSr && !bar.Visible))
				{
					bar.SaveLayoutChanges = false;
					if (!isHiding)
					{
						dotNetBarManager.FillDockSite.GetDocumentUIManager().UnDock(bar);
						bar.Dispose();
					}
				}
			}
			try
			{
				if (!string.IsNullOrEmpty(layoutFileName))
				{
					dotNetBarManager.SaveLayout(layoutFileName);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}
		}

		/// <summary>
		/// A bar counts as a document bar if it is docked in the document area, may dock there, or
		/// has an interaction window or custom window item as its first item. Null returns false,
		/// and only the first item is checked.
		/// </summary>
		public bool IsDocumentBar(Bar bar)
		{
			if (bar == null)
			{
				return false;
			}

			if (bar.DockSide == eDockSide.Document)
			{
				return true;
			}

			if (bar.CanDockDocument)
			{
				return true;
			}

			if (bar.Items.Count > 0)
			{
				if (bar.Items[0].Tag is IInteractionWindow)
				{
					return true;
				}
				if (bar.Items[0].Tag is CustomWindowDockItem)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Lazily yields every DockContainerItem of every bar, in bar order, and yields nothing
		/// when there is no bar collection.
		/// </summary>
		public IEnumerable<DockContainerItem> DockContainers
		{
			get
			{
				if (Bars != null)
				{
					foreach (Bar bar in Bars)
					{
						foreach (DockContainerItem item in bar.Items.Filter<DockContainerItem>())
						{
							yield return item;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the first bar whose items contain the container, or null.
		/// </summary>
		public Bar GetBar(DockContainerItem container)
		{
			if (Bars != null)
			{
				foreach (Bar bar in Bars)
				{
					if (bar.Items.Contains(container))
					{
						return bar;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Items are matched by reference on their Tag, which CreateDocumentTab sets to the
		/// graphics window or the custom control, so this finds a document's tab from the window or
		/// control itself.
		/// </summary>
		public DockContainerItem GetDockContainerItem(object control)
		{
			return DockContainers.FirstOrDefault(item => ReferenceEquals(item.Tag, control));
		}

		/// <summary>
		/// Searches by item name. When nothing is found, containerBar is null, index is -1 and the
		/// result is null; if the named item is not a DockContainerItem, the bar and index are
		/// still returned with a null result.
		/// </summary>
		public DockContainerItem GetDockContainerItem(string containerName, out Bar containerBar, out int index)
		{
			containerBar = null;
			index = -1;
			foreach (Bar bar in Bars)
			{
				index = bar.Items.IndexOf(containerName);
				if (index != -1)
				{
					containerBar = bar;
					return bar.Items[index] as DockContainerItem;
				}
			}
			return null;
		}

		/// <summary>
		/// Does nothing if the named tab is missing or already in the requested state. Showing it
		/// selects the tab, shows its bar and pins the bar open. Hiding it hides the bar only once
		/// none of the bar's items are visible.
		/// </summary>
		public void ShowDockingContainerTab(string containerName, bool visible)
		{
			Bar containerBar;
			var index = -1;
			var item = GetDockContainerItem(containerName, out containerBar, out index);
			if (item == null)
			{
				return;
			}

			if (item.Visible == visible)
			{
				return;
			}

			item.Visible = visible;
			if (visible)
			{
				containerBar.SelectedDockTab = index;
				containerBar.Visible = true;
				containerBar.AutoHide = false;
			}
			else
			{
				var anyVisible = containerBar.Items.Cast<BaseItem>().Any(baseItem => baseItem.Visible);
				if (!anyVisible)
				{
					containerBar.Visible = false;
				}
			}
		}

		public Bar CreateDockingBar(string name, string title, eLayoutType layoutType, eDockSide dockSide)
		{
			//Note:  this call will be invoked before the first dock container is created.
			//Therefore performing any ContainerControl-related operation's (like setting visibility)
			//on this new bar will cause problems in Initialize. If the Bar is created at
			//app runtime, it is safe to call those related functions.
			var bar = new Bar(title);
			InitializeDockingBar(bar, name, title, layoutType, dockSide);
			bar.PaddingTop = 0;
			bar.PaddingLeft = 0;
			bar.PaddingRight = 0;
			bar.PaddingBottom = 0;
			SetupBarEventHandlers(bar);
			return bar;
		}

		/// <summary>
		/// The Disposed handler removes the Click subscription, so the bar holds no reference back
		/// to this manager after it is disposed.
		/// </summary>
		public void SetupBarEventHandlers(Bar bar)
		{
			bar.Click += bar_Click;
			bar.Disposed += (a, b) => bar.Click -= bar_Click;
		}

		public void SetBarItemText(DockContainerItem item, string name)
		{
			// The name is assigned only when it differs, which avoids needless relayouts. A
			// floating bar shows its own caption, so that caption is updated as well.
			var floatingBar = item.ContainerControl as Bar;
			if (item.Text != name)
			{
				item.Text = name;
			}

			if (floatingBar.BarState == eBarState.Floating && floatingBar.Text != name)
			{
				floatingBar.Text = name;
			}
		}

		private static void SetBarItemImage(DockContainerItem item, Image image)
		{
			if (item.Image != image)
			{
				item.Image = image;
			}
		}

		/// <summary>
		/// Interaction windows in tab order, filtered to the visible ones; ActivateNextWindow and
		/// ActivatePreviousWindow cycle through this list.
		/// </summary>
		private IInteractionWindow[] VisibleWindows
		{
			get
			{
				return MainForm.InteractionWindowsByTab.Where(InteractionWindow.IsVisible).ToArray();
			}
		}

		public void ActivateNextWindow()
		{
			var windows = VisibleWindows;
			// With fewer than two visible windows there is nothing to cycle to.
			if (windows.Length < 2)
			{
				return;
			}
			var activeWindow = mainForm.ActiveWindow;
			// If the active window is not in the list, FindIndex gives -1 and the increment
			// selects the first window. With three windows and index 2 active, the index wraps
			// from 3 to 0.
			var index = Array.FindIndex(windows, window => ReferenceEquals(window, activeWindow));
			index++;
			if (index > windows.Length - 1)
			{
				index = 0;
			}
			InteractionWindow.ActiveWindow = windows[index];
		}

		public void ActivatePreviousWindow()
		{
			var windows = VisibleWindows;
			if (windows.Length < 2)
			{
				return;
			}
			var activeWindow = mainForm.ActiveWindow;
			// If the active window is not found, -1 becomes -2 and wraps to the last window, index
			// Length - 1. From index 0 it also wraps to the last window.
			var index = Array.FindIndex(windows, window => ReferenceEquals(window, activeWindow));
			index--;
			if (index < 0)
			{
				index = windows.Length - 1;
			}
			InteractionWindow.ActiveWindow = windows[index];
		}

		/// <summary>
		/// Selects the item's tab in its bar and applies the activation side effects. It returns
		/// false if the item has no containing bar or is not among that bar's items.
		/// </summary>
		public bool ActivateDockingContainerTab(DockContainerItem item)
		{
			var container = (Bar)item.ContainerControl;
			if (container == null)
			{
				return false;
			}

			var index = container.Items.IndexOf(item);
			if (index < 0)
			{
				return false;
			}

			container.SelectedDockTab = index;
			OnDockItemActivated(item);

			return true;
		}

		public void ActivateDockItem(DockContainerItem item)
		{
			// Panel items can refuse activation, in which case nothing is shown.
			if (item is PanelDockItem && !((PanelDockItem)item).AllowActivation)
			{
				return;
			}

			var container = (Bar)item.ContainerControl;
			if (container == null)
			{
				return;
			}
			item.Visible = true;
			// An auto-hidden bar is slid out by giving it focus and setting AutoHideVisible,
			// instead of being made visible and pinned.
			if (container.AutoHide)
			{
				mainForm.ActiveControl = container;
				container.AutoHideVisible = true;
			}
			else
			{
				container.Visible = true;
			}
			var index = container.Items.IndexOf(item);
			if (index < 0)
			{
				return;
			}

			container.SelectedDockTab = index;
			OnDockItemActivated(item);
		}

		/// <summary>
		/// Activating the script editor or replay editor switches the session's active scripting
		/// environment to match. Any other panel item changes nothing. For non-panel items the
		/// active custom dock item is set, and it becomes null when the item is not a custom window
		/// item.
		/// </summary>
		public void OnDockItemActivated(DockContainerItem item)
		{
			var panelItem = item as PanelDockItem;
			if (panelItem != null)
			{
				if (item is ScriptEditorDockItem)
				{
					Session.Current.ScriptingContext.ActiveEnvironment = Session.Current.ScriptingContext.ScriptingEnvironment;
				}

				if (item is ReplayEditorDockItem)
				{
					Session.Current.ScriptingContext.ActiveEnvironment = Session.Current.ScriptingContext.FeatureTrackEnvironment;
				}

			}
			else
			{
				CustomWindowDockItem.ActiveDockItem = item as CustomWindowDockItem;
			}
		}

		/// <summary>
		/// A SelectedDockTab of -1 means no tab is selected, and null is returned.
		/// </summary>
		public DockContainerItem GetActiveDockItem(Bar bar)
		{
			var index = bar.SelectedDockTab;
			if (index < 0)
			{
				return null;
			}

			return bar.Items[index] as DockContainerItem;
		}

		public event EventHandler DocumentTabAdded;
		private void OnDocumentTabAdded()
		{
			if (DocumentTabAdded != null)
			{
				DocumentTabAdded(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// With the SpecialResults license, bars holding a script editor are passed over, so
		/// documents never join the script editor's tab group. If no bar qualifies, a new document
		/// bar is created, set up and docked into the fill site.
		/// </summary>
		internal Bar GetFirstDocumentBar()
		{
			if (License.Instance.SpecialResults)
			{
				foreach (Bar bar in Bars)
				{
					if (bar.DockSide == eDockSide.Document && !BarContainsScriptEditor(bar))
					{
						return bar;
					}
				}
			}
			else
			{
				foreach (Bar bar in Bars)
				{
					if (bar.DockSide == eDockSide.Document)
					{
						return bar;
					}
				}
			}

			var newBar = BarUtilities.CreateDocumentBar();
			InitializeDocumentBar(newBar);
			SetupBarEventHandlers(newBar);
			fillDockSite.GetDocumentUIManager().Dock(newBar);
			if (newBar.DockTabControl != null) newBar.DockTabControl.AntiAlias = true;
			return newBar;
		}

		public bool BarContainsScriptEditor(Bar bar)
		{
			return bar.Items.OfType<ScriptEditorDockItem>().Any();
		}

		internal bool BarContainsFeatureTrack(Bar bar)
		{
			return bar.Items.OfType<ReplayEditorDockItem>().Any();
		}


		public Bar GetFirstScriptDocumentBar()
		{
			foreach (Bar bar in Bars)
			{
				if (BarContainsScriptEditor(bar))
				{
					return bar;
				}
			}

			return null;
		}

		public Bar GetFirstFeatureDocumentBar()
		{
			foreach (Bar bar in Bars)
			{
				if (BarContainsFeatureTrack(bar))
				{
					return bar;
				}
			}

			return null;
		}

		/// <summary>
		/// A control that wraps a GraphicsWindow becomes a standard tab tagged with that window.
		/// Any other control becomes a custom tab tagged with the control itself. The Tag is what
		/// GetDockContainerItem later matches on.
		/// </summary>
		public DockContainerItem CreateDocumentTab(Control control, Size floatingSize, UICommand command, ICustomWindowHandler handler)
		{
			var graphicsWindow = (control as WindowsUserControl)?.GraphicsWindow;
			var isCustom = graphicsWindow == null;
			var tag = (object)graphicsWindow ?? control;
			control.Dock = DockStyle.Fill;

			var dockContainer = isCustom ? new CustomDockContainer(mainForm) : new PanelDockContainer();
			if (!isCustom)
			{
				dockContainer.ColorSchemeStyle = eDotNetBarStyle.Office2007;
				dockContainer.Tag = graphicsWindow;
			}

			var dockItem = isCustom ? new CustomWindowDockItem(mainForm, handler) : new DockContainerItem();
			dockItem.Style = eDotNetBarStyle.Office2007;
			dockItem.DefaultFloatingSize = floatingSize;
			dockItem.Tag = tag;

			// These items are only used when a command is not specified, for example, in automation, when a custom document tab gets added
			if (command == null)
			{
				if (graphicsWindow != null)
				{
					dockItem.Text = StringHelper.EscapeAmpersands(graphicsWindow.DisplayName);

					// Each handler is detached again when the window is disposed, so closed
					// windows do not keep this manager subscribed.
					graphicsWindow.DisplayNameChanged += documentControl_DisplayNameChanged;
					graphicsWindow.Disposed += (a, b) => graphicsWindow.DisplayNameChanged -= documentControl_DisplayNameChanged;

					((ISessionCore)Session.Current).Updated -= Session_Updated;
					((ISessionCore)Session.Current).Updated += Session_Updated;
					Session.Current.DocumentSaved -= Session_Updated;
					Session.Current.DocumentSaved += Session_Updated;
				}
				else
				{
					dockItem.Text = control.Text;

					control.TextChanged += documentControl_TextChanged;
					control.Disposed += (a, b) => control.TextChanged -= documentControl_TextChanged;
				}

				if (graphicsWindow != null)
				{
					dockItem.Image = GetWindowImage(graphicsWindow);

					graphicsWindow.ImageChanged += documentControl_ImageChanged;
					graphicsWindow.Disposed += (a, b) => graphicsWindow.ImageChanged -= documentControl_ImageChanged;
				}
			}

			if (graphicsWindow != null)
			{
				dockItem.Visible = graphicsWindow.Visible;
				// The tab follows the window's visibility, and the name suffixes are recomputed
				// because the set of visible windows changed.
				EventHandler visibilityChanged = (a, b) =>
					{
						dockItem.Visible = graphicsWindow.Visible;
						mainForm.UpdateWindowNameSuffices(graphicsWindow.Object);
					};
				graphicsWindow.VisibleChanged += visibilityChanged;
				graphicsWindow.Disposed += (a, b) => graphicsWindow.VisibleChanged -= visibilityChanged;
			}
			else
			{
				dockItem.Visible = control.Visible;
			}

			if (command != null)
			{
				UICommandManager.Instance.SetUICommand(dockItem, command);
			}

			var bar = GetFirstDocumentBar();
			bar.Items.Add(dockItem);

			// The control's Tag records the bar that holds it.
			control.Tag = bar;

			dockContainer.Controls.Add(control);
			dockItem.Control = dockContainer;

			if (dockItem.Visible)
			{
				// Only a visible tab is selected. Its tab strip entry gets the same Tag as the
				// dock item so both can be traced back to the document.
				bar.SelectedDockTab = bar.Items.IndexOf(dockItem);

				var tabStrip = bar.DockTabControl;
				if (tabStrip != null)
				{
					tabStrip.SelectedTab.Tag = tag;
				}
			}
			// Re-applied after the item is added because the bar's tab strip may only exist once
			// the bar has items.
			InitializeDocumentBar(bar);

			if (!bar.Visible)
			{
				bar.Visible = true;
			}

			OnDocumentTabAdded();

			return dockItem;
		}

		/// <summary>
		/// Applies only in minimal mode. The tab strip is shown only for a bar holding a script
		/// editor or more than one tab; for example, a document bar with a single tab shows no
		/// strip. Document bars cannot be undocked.
		/// </summary>
		private void SrBarSetup(Bar bar)
		{
			if (!MinimalHelper.Instance.IsMinimalSr)
			{
				return;
			}

			bar.BackColor = MinimalColors.DocumentWindowBorder;
			bar.DockTabVisible = BarContainsScriptEditor(bar) || bar.DockTabControl != null && bar.DockTabControl.Tabs.Count > 1;
			if (IsDocumentBar(bar)) bar.CanUndock = false;
			// Removing the handler before adding it keeps one subscription when a bar is set up
			// more than once. It is removed again when the bar is disposed or closing.
			bar.BarStateChanged -= Bar_BarStateChanged;
			bar.BarStateChanged += Bar_BarStateChanged;
			bar.Disposed += (o, args) => bar.BarStateChanged -= Bar_BarStateChanged;
			bar.Closing += (o, args) => bar.BarStateChanged -= Bar_BarStateChanged;
		}

		private void Bar_BarStateChanged(object sender, BarStateChangedEventArgs e)
		{
			if (!MinimalHelper.Instance.IsMinimalSr)
			{
				return;
			}

			var bar = sender as Bar;
			if (bar == null)
			{
				return;
			}

			// A state change can add or remove tabs, so the tab strip rule from SrBarSetup is
			// evaluated again and the layout recomputed.
			bar.DockTabVisible = BarContainsScriptEditor(bar) || bar.DockTabControl != null && bar.DockTabControl.Tabs.Count > 1;
			bar.RecalcLayout();
		}

		public void InitializeDocumentBar(Bar bar)
		{
			InitializeBarSettings(bar);

			// only document windows should be in tabbed mode
			if (bar != null && bar.DockTabControl != null)
			{
				if (IsDocumentBar(bar))
				{
					// Only document bars get fixed-width tabs with a navigation box, and the value
					// is written only when it differs.
					if (bar.DockTabControl.TabLayoutType != eTabLayoutType.FixedWithNavigationBox)
					{
						bar.DockTabControl.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
					}
				}
			}
			bar.DockTabAlignment = eTabStripAlignment.Bottom;
			bar.LayoutType = eLayoutType.DockContainer;
			bar.BarType = eBarType.DockWindow;
			bar.RecalcLayout();
			SrBarSetup(bar);
			if (bar.SelectedDockContainerItem != null)
			{
				// The selected interaction window is asked to update its layout after the bar's
				// layout changed.
				var item = bar.SelectedDockContainerItem.Tag as IInteractionWindow;
				if (item != null)
				{
					item.UpdateLayout(false);
				}
			}
		}

		/// <summary>
		/// Registers the bar with the manager before it is named and positioned, then applies the
		/// minimal-mode settings.
		/// </summary>
		public void InitializeDockingBar(Bar bar, string name, string title, eLayoutType layoutType, eDockSide dockSide)
		{
			InitializeBarSettings(bar);
			dotNetBarManager.Bars.Add(bar);
			bar.Name = name;
			bar.LayoutType = layoutType;
			bar.DockSide = dockSide;
			bar.GrabHandleStyle = eGrabHandleStyle.ResizeHandle;
			SrBarSetup(bar);
			bar.RecalcLayout();
		}

		/// <summary>
		/// The tab strip is set up on every call, because a bar may gain its tab strip after its
		/// first setup. Everything else runs once per bar, with bar.Tag set to true as the done
		/// flag.
		/// </summary>
		private void InitializeBarSettings(Bar bar)
		{
			InitializeBarTabStrip(bar);
			if (bar.Tag != null && (bool)bar.Tag)
			{
				return;
			}
			bar.Tag = true;

			bar.Style = eDotNetBarStyle.Office2007;
			bar.CanTearOffTabs = true;
			bar.CanUndock = true;
			bar.HideFloatingInactive = false;
			bar.AntiAlias = true;
			bar.AutoSyncBarCaption = true;
			bar.Stretch = true;
			bar.Font = mainForm.RibbonControl.Font;

			// Clicking a bar gives it Win32 keyboard focus; the subscription is dropped on
			// dispose.
			bar.MouseClick += bar_MouseClick;
			bar.Disposed += (a, b) => bar.MouseClick -= bar_MouseClick;
		}

		private void InitializeBarTabStrip(Bar bar)
		{
			var tabControl = bar.DockTabControl;
			if (tabControl == null)
			{
				return;
			}

			tabControl.ShowMdiChildIcon = true;
			// The tab strip's Tag holds its tooltip provider and doubles as a marker, so the mouse
			// handlers are attached only once per tab strip.
			if (tabControl.Tag == null)
			{
				tabControl.Tag = new TabStripToolTipProvider(superTooltip, tabControl);

				tabControl.MouseDown += tabControl_MouseDown;
				tabControl.Disposed += (a, b) => tabControl.MouseDown -= tabControl_MouseDown;

				tabControl.MouseClick += tabControl_MouseClick;
				tabControl.Disposed += (a, b) => tabControl.MouseClick -= tabControl_MouseClick;
			}

			if (!IsDocumentBar(bar))
			{
				return;
			}

			// Close buttons appear only on document tabs, on the right side of each tab, with
			// custom normal and hot images.
			tabControl.CloseButtonOnTabsAlwaysDisplayed = false;
			tabControl.CloseButtonOnTabsVisible = true;
			tabControl.CloseButtonPosition = eTabCloseButtonPosition.Right;
			tabControl.TabCloseButtonNormal = ImageResources.TabCloseNormal;
			tabControl.TabCloseButtonHot = ImageResources.TabCloseHot;
		}

		private void bar_Click(object sender, EventArgs e)
		{
			var bar = (Bar)sender;
			var item = bar.SelectedDockContainerItem;
			if (item == null)
			{
				return;
			}

			// Custom dock items handle activation themselves. For interaction windows,
			// ActiveWindow is set only when it would change.
			var customItem = item as ICustomDockItem;
			if (customItem != null)
			{
				customItem.Activate();
				return;
			}

			var window = item.Tag as IInteractionWindow;
			if (window != null && !ReferenceEquals(mainForm.ActiveWindow, window))
			{
				mainForm.ActiveWindow = window;
			}
		}

		private static void bar_MouseClick(object sender, MouseEventArgs e)
		{
			UnsafeNativeMethods.SetFocus(((Bar)sender).Handle);
		}

		private void tabControl_MouseDown(object sender, MouseEventArgs e)
		{
			var tabStrip = (TabStrip)sender;
			// Records the tab under the pointer when the button goes down, or null if the press
			// missed every tab. The click handler then acts on that tab. A weak reference is used
			// so a tab closed in between can still be collected.
			mouseDownSelectedTab = new WeakReference<TabItem>(tabStrip.Tabs.Cast<TabItem>().FirstOrDefault(tab => tab.DisplayRectangle.Contains(e.X, e.Y)));
		}

		private WeakReference<TabItem> mouseDownSelectedTab;
		private void tabControl_MouseClick(object sender, MouseEventArgs e)
		{
			if (e == null)
			{
				return;
			}

			var tabStrip = sender as TabStrip;
			var bar = tabStrip.Parent as Bar;
			if (bar.SelectedDockContainerItem == null)
			{
				return;
			}

			if (mouseDownSelectedTab == null)
			{
				return;
			}

			var selectedTab = mouseDownSelectedTab.Target;

			// Cleared right after it is read, so a click with no fresh mouse-down first is
			// ignored.
			mouseDownSelectedTab = null;

			if (selectedTab == null)
			{
				return;
			}

			// If the pressed tab is already selected, selecting it again raises no change, so the
			// window is activated here directly.
			if (tabStrip.SelectedTab == selectedTab)
			{
				var window = selectedTab.AttachedItem.Tag as IInteractionWindow;
				if (window != null && !ReferenceEquals(mainForm.ActiveWindow, window))
				{
					mainForm.ActiveWindow = window;
				}
			}
			tabStrip.SelectedTab = selectedTab;

			if (e.Button == MouseButtons.Right)
			{
				var menu = MenuManager.Instance.GetMenu(MenuId.Bar);
				var info = menu.Tag as MenuInfo;
				if (info != null)
				{
					superTooltip.HideTooltip();
					// The bar is exposed through MenuInfo.Tag only around the Show call, which is
					// where MenuManager_ContextMenuOpening reads it to decide whether the menu
					// appears.
					info.Tag = bar;
					menu.Show(mainForm, mainForm.PointToClient(Cursor.Position));
					info.Tag = null;
				}
			}
			else if (e.Button == MouseButtons.Middle)
			{
				var barItem = selectedTab.AttachedItem;
				// A middle click closes the document. Interaction windows go through the
				// CloseDocument command on the just-selected tab. Custom items are deleted only if
				// their OnClosing returns true.
				if (barItem.Tag is IInteractionWindow)
				{
					UICommandManager.Instance.ExecuteUICommand("CloseDocument");
				}
				else
				{
					var customItem = barItem as CustomWindowDockItem;
					if (customItem != null && customItem.OnClosing())
					{
						customItem.Delete();
					}
				}
			}
		}

		private void documentControl_TextChanged(object sender, EventArgs e)
		{
			var control = (Control)sender;
			var item = GetDockContainerItem(control);
			if (item == null)
			{
				return;
			}

			SetBarItemText(item, control.Text);
		}

		private void documentControl_DisplayNameChanged(object sender, EventArgs e)
		{
			var window = (GraphicsWindow)sender;
			var item = GetDockContainerItem(window);
			if (item == null)
			{
				return;
			}

			// Anything from the last colon onward in the current text is kept as a suffix. For
			// example, old text Model:2 with new display name Beam becomes Beam:2. With no colon,
			// only the new name is used.
			var oldName = item.Text;
			var nameSuffix = string.Empty;
			var pos = oldName.LastIndexOf(':');
			if (pos >= 0)
			{
				nameSuffix = oldName.Substring(pos);
			}
			SetBarItemText(item, StringHelper.EscapeAmpersands(window.DisplayName) + nameSuffix);
			MainForm.MainFormManager.SetWindowTitle();
		}

		private void documentControl_ImageChanged(object sender, EventArgs e)
		{
			var window = (GraphicsWindow)sender;
			SetTabItemImage(window);
		}

		public void SetTabItemImage(IInteractionWindow window)
		{
			var item = GetDockContainerItem(window);
			if (item == null)
			{
				return;
			}

			SetBarItemImage(item, GetWindowImage(window));
		}

		/// <summary>
		/// An image the window supplies itself takes priority; otherwise the image comes from
		/// StructureViewPanel for that window.
		/// </summary>
		public Image GetWindowImage(IInteractionWindow window)
		{
			var customImage = window.Image;
			if (customImage != null)
			{
				return customImage;
			}

			var image = StructureViewPanel.GetWindowImage(window);
			return image;
		}

		/// <summary>
		/// Hosts custom document controls. WM_PARENTNOTIFY reaches this container when a child
		/// window inside it is clicked, so clicking into the hosted control also activates its tab.
		/// Every message still goes on to the base handler.
		/// </summary>
		private class CustomDockContainer : PanelDockContainer
		{
			private readonly MainForm mainForm;
			private const int WM_PARENTNOTIFY = 528; //0x210
			private const int WM_LBUTTONDOWN = 513; //0x201

			public CustomDockContainer(MainForm mainForm)
			{
				this.mainForm = mainForm;
				Padding = Padding.Empty;
				Margin = Padding.Empty;
			}

			protected override void WndProc(ref Message m)
			{
				if (m.Msg == WM_PARENTNOTIFY)
				{
					var fwparam = m.WParam.ToInt32();
					if (fwparam == WM_LBUTTONDOWN)
					{
						var item = DockContainerItem;
						if (item != null)
						{
							MainForm.MainFormManager.DockingManager.ActivateDockingContainerTab(item);
						}
					}
				}

				base.WndProc(ref m);
			}
		}
	}
}
