/*
 * Command handlers for a modeling window: they find repeated faces and turn them into patterns,
 * run the thin and shell commands and tools, set offset baselines, fill the ribbon's views
 * drop-downs, build the window-switching menu and toggle display options. Most commands come as an
 * Update handler that sets Enabled or Checked and an Execute handler that acts. Display toggles
 * either flip a setting in UserSettings.Default or Session.Current and push it to every
 * interaction window, or flip a property of the active window only. The views drop-downs are
 * rebuilt each time one opens, but only after AddViewButtonItemEventHandlers has hooked each
 * button's PopupOpen event.
 */
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace OblaLio
{
	using Component = System.ComponentModel.Component;
	public partial class CoreCommandContainer : Component
	{
		/// <summary>
		/// Used by ClearViewsDropdown to unbind commands from drop-down items before they are
		/// removed.
		/// </summary>
		private UICommandManager uiCommandManager1;

		/// <summary>
		/// viewButtonItem_PopupOpen raises this command through OnExecute whenever a views
		/// drop-down opens.
		/// </summary>
		internal UICommand openViewsDropdownHelperCommand = new UICommand { CommandName = "OpenViewsDropdownHelper" };

		/// <summary>
		/// Backing field of AnimateViewChange; nothing in this file reads it directly.
		/// </summary>
		private bool animateViewChange;

		/// <summary>
		/// Backing field of CameraOptionsChecked; nothing in this file reads it directly.
		/// </summary>
		private bool showCameraOptions;

		/// <summary>
		/// Uses the single planar face of the secondary selection as the reference plane for
		/// PlanarPatternFinder, which searches the master body for faces that repeat the selected
		/// ones. Each match becomes a pattern member carrying its transform, the picked faces
		/// become one more member, and the matched faces are added to the selection. Any missing
		/// input (context, primary faces, planar reference, matches) makes it return without
		/// changing anything.
		/// </summary>
		private void debugLinearPatternCommand_Execute(object sender, UICommandEventArgs e)
		{
			IDesignContext activeContext = GetActiveContext<IDesignContext>();
			if (activeContext == null)
			{
				return;
			}
			// Copied into a list so that the count check and the later use of its first item work
			// on one snapshot.
			List<INominalFace> selectedFaces = new List<INominalFace>(activeContext.FilterSelection<INominalFace>());
			if (selectedFaces.Count == 0)
			{
				return;
			}
			IPlane plane = null;
			// A reference face is taken only when TryGetSingleMember yields one member of the
			// secondary selection, and it only counts if its surface is a plane.
			if (CollectionHelper.TryGetSingleMember(activeContext.FilterSecondarySelection<INominalFace>(), out INominalFace member))
			{
				IPlane surface = member.ModelerFace.GetSurface<IPlane>();
				if (surface != null)
				{
					plane = surface;
				}
			}
			if (plane == null)
			{
				return;
			}
			// The body of the first selected face stands for the whole selection; its master holds
			// the geometry that is searched.
			INominalBody nomBody = CollectionHelper.GetFirstMember(selectedFaces).Parent;
			INominalBody master = Occurrence.GetMaster(nomBody);
			// The finder works on master geometry, so the plane is moved from occurrence space
			// back into master space. For example, if this occurrence sits 10 units along X from
			// its master, the plane is shifted 10 units back along X.
			plane = plane.CreateTransformedCopy(TransformOcc.GetTransformFromMaster(nomBody).Inverse);
			// Master faces are needed so that they belong to the same body as form.Body.
			IList<IFace> faces = ListHelper.ConvertAll(selectedFaces, (INominalFace nomFace) => Occurrence.GetMaster(nomFace).ModelerFace);
			INominalForm form = master.Form;
			IList<MatchingFeature> matches = new PlanarPatternFinder(form.Body, plane).FindPattern(faces);
			if (matches.Count == 0)
			{
				return;
			}
			List<Matrix> transforms = new List<Matrix>(matches.Count + 1);
			foreach (MatchingFeature match in matches)
			{
				transforms.Add(match.Transform);
			}
			transforms.Add(Matrix.Identity);
			// The pattern is created under the master's parent, so it belongs to the master and
			// not to this one occurrence.
			IPattern pattern = Pattern.Create(master.Parent, null);
			foreach (MatchingFeature match in matches)
			{
				// Every match becomes a member whose faces are mapped back to nominal faces of
				// nomBody and whose Transform is the match's transform.
				PatternMember.Create(pattern, NominalHelper.GetNominalFaces(nomBody, match.Faces)).Transform = match.Transform;
			}
			// The originally picked faces form one more member, with no Transform assigned.
			PatternMember.Create(pattern, NominalHelper.GetNominalFaces(nomBody, faces));
			// The current selection is kept, and the matched faces are appended to it.
			List<IEvaluation> newSelection = new List<IEvaluation>(activeContext.Selection);
			foreach (MatchingFeature match in matches)
			{
				// Matched modeler faces are turned into design faces and then into the equivalent
				// occurrence in nomBody, so the new selection lies in the occurrence the user
				// picked in, not in the master.
				newSelection.AddRange(ListHelper.ConvertAll(match.Faces, (IFace face) => Occurrence.GetEquivalentOccurrence(nomBody, form.GetDesignFace(face))));
			}
			activeContext.Selection = newSelection;
		}

		/// <summary>
		/// Enabled from the context alone, so the command can be enabled while Execute still
		/// returns without acting for want of faces or a reference plane.
		/// </summary>
		private void debugLinearPatternCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = IsValidDesignContext();
		}

		/// <summary>
		/// Works like the linear pattern command, except that the reference is the axis of a single
		/// secondary face with axis geometry, and the search uses AxialPatternFinder.
		/// </summary>
		private void debugCircularPatternCommand_Execute(object sender, UICommandEventArgs e)
		{
			IDesignContext activeContext = GetActiveContext<IDesignContext>();
			if (activeContext == null)
			{
				return;
			}
			List<INominalFace> selectedFaces = new List<INominalFace>(activeContext.FilterSelection<INominalFace>());
			if (selectedFaces.Count == 0)
			{
				return;
			}
			ILine line = null;
			if (CollectionHelper.TryGetSingleMember(activeContext.FilterSecondarySelection<INominalFace>(), out INominalFace member))
			{
				// Faces without axis geometry leave line null, which makes the command return.
				IHasAxis geometry = member.ModelerFace.GetGeometry<IHasAxisGeometry>();
				if (geometry != null)
				{
					line = geometry.Axis;
				}
			}
			if (line == null)
			{
				return;
			}
			INominalBody nomBody = CollectionHelper.GetFirstMember(selectedFaces).Parent;
			INominalBody master = Occurrence.GetMaster(nomBody);
			// The axis is moved into master space for the same reason as the plane in the linear
			// pattern command.
			line = line.CreateTransformedCopy(TransformOcc.GetTransformFromMaster(nomBody).Inverse);
			IList<IFace> faces = ListHelper.ConvertAll(selectedFaces, (INominalFace nomFace) => Occurrence.GetMaster(nomFace).ModelerFace);
			INominalForm form = master.Form;
			IList<MatchingFeature> matches = new AxialPatternFinder(form.Body, line).FindPattern(faces);
			if (matches.Count == 0)
			{
				return;
			}
			List<Matrix> transforms = new List<Matrix>(matches.Count + 1);
			foreach (MatchingFeature match in matches)
			{
				transforms.Add(match.Transform);
			}
			transforms.Add(Matrix.Identity);
			IPattern pattern = Pattern.Create(master.Parent, null);
			foreach (MatchingFeature match in matches)
			{
				PatternMember.Create(pattern, NominalHelper.GetNominalFaces(nomBody, match.Faces)).Transform = match.Transform;
			}
			PatternMember.Create(pattern, NominalHelper.GetNominalFaces(nomBody, faces));
			List<IEvaluation> newSelection = new List<IEvaluation>(activeContext.Selection);
			foreach (MatchingFeature match in matches)
			{
				newSelection.AddRange(ListHelper.ConvertAll(match.Faces, (IFace face) => Occurrence.GetEquivalentOccurrence(nomBody, form.GetDesignFace(face))));
			}
			activeContext.Selection = newSelection;
		}

		/// <summary>
		/// Enabled from the context alone, like the linear pattern command.
		/// </summary>
		private void debugCircularPatternCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = IsValidDesignContext();
		}

		private void makeThinCommand_Execute(object sender, UICommandEventArgs e)
		{
			// The command runs only when GetMakeThinData finds selected faces; the offset it
			// supplies is the active window's minor grid size.
			if (GetMakeThinData(out double offset, out ICollection<INominalFace> nomFaces))
			{
				Session.Current.ExecuteCommand(new MakeThinCommand(offset, nomFaces, true));
			}
		}

		private void makeThinCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = GetMakeThinData(out double _, out ICollection<INominalFace> _);
		}

		/// <summary>
		/// Returns false with an empty collection when the active root context is not an
		/// interaction context. Returns false with the (empty) filtered selection when no faces are
		/// selected. Otherwise returns true with the selected faces and an offset equal to the
		/// minor grid size; with a 1 mm grid and millimetre units the offset is 1.0. On false,
		/// offset stays 0.0.
		/// </summary>
		private bool GetMakeThinData(out double offset, out ICollection<INominalFace> nomFaces)
		{
			offset = 0.0;
			if (!(ActiveRootContext is IInteractionContext interactionContext))
			{
				nomFaces = EmptyCollection<INominalFace>.Default;
				return false;
			}
			nomFaces = interactionContext.FilterSelection<INominalFace>();
			if (nomFaces.Count == 0)
			{
				return false;
			}
			// Read only after faces were found, and it relies on ActiveWindow being set at that
			// point.
			offset = ActiveWindow.MinorGridSizeInUserUnits;
			return true;
		}

		private void ExecuteThinTool(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			// The tool is built for the current active window, and the command's text is passed to
			// SetToolCommand.Execute.
			SetToolCommand.Execute(ActiveWindow, new ThinTool(ActiveWindow), uICommand.Text);
		}

		private void UpdateThinTool(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			// Checked while a ThinTool is the active tool. Enabled only when there is geometry and
			// the active part is of the Normal or SheetMetalFolded type.
			uICommand.Checked = (ActiveTool is ThinTool);
			uICommand.Enabled = (!UpdateInfo.IsGeometryEmpty && UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal | UpdatePartType.SheetMetalFolded));
		}

		private void shellCommand_Execute(object sender, UICommandEventArgs e)
		{
			// MakeShellCommand.TryGetArguments chooses both the offset and the faces; if it fails,
			// nothing runs.
			if (MakeShellCommand.TryGetArguments(ActiveWindow, out double offset, out ICollection<INominalFace> nomFaces))
			{
				Session.Current.ExecuteCommand(new MakeShellCommand(ActiveWindow, offset, nomFaces, true));
			}
		}

		private void shellCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			bool enabled = false;
			// With no active window, TryGetArguments is not called and the command stays disabled.
			if (ActiveWindow != null)
			{
				enabled = MakeShellCommand.TryGetArguments(ActiveWindow, out double _, out ICollection<INominalFace> _);
			}
			uICommand.Enabled = enabled;
		}

		private void ExecuteShellTool(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new ShellTool(ActiveWindow), uICommand.Text);
		}

		private void UpdateShellTool(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			// Same enabling rule as the thin tool, but checked while a ShellTool is active.
			uICommand.Checked = (ActiveTool is ShellTool);
			uICommand.Enabled = (!UpdateInfo.IsGeometryEmpty && UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal | UpdatePartType.SheetMetalFolded));
		}

		/// <summary>
		/// Gathers the selected faces plus the preselected face, if one is a face, and maps them to
		/// master faces. For each master face that has an offset relationship, it runs a
		/// ModifyBaselineCommand; faces without one are skipped. With no design context for the
		/// selection, nothing happens.
		/// </summary>
		private void ExecuteSetAsThinBaseline(object sender, UICommandEventArgs e)
		{
			IDesignContext designContextFromSelection = DesignContextHelper.GetDesignContextFromSelection(InteractionWindow.ActiveWindow);
			if (designContextFromSelection != null)
			{
				ICollection<INominalFace> collection = designContextFromSelection.FilterSelection<INominalFace>();
				// The face under the cursor counts too, so the command can act on a face that has
				// not been selected yet.
				if (designContextFromSelection.Preselection is INominalFace item)
				{
					collection.Add(item);
				}
				foreach (INominalFace master in Occurrence.GetMasters(collection))
				{
					// Looked up with a null part, so the relationship is searched for the face
					// alone.
					IOffsetRelationship iOffsetRelationship = OffsetRelationshipHelper.FindRelationship(master, (IPart)null);
					if (iOffsetRelationship != null)
					{
						Session.Current.ExecuteCommand(new ModifyBaselineCommand(iOffsetRelationship, master));
					}
				}
			}
		}

		internal bool CameraOptionsChecked
		{
			get
			{
				return showCameraOptions;
			}
			set
			{
				showCameraOptions = value;
			}
		}

		internal bool AnimateViewChange
		{
			get
			{
				return animateViewChange;
			}
			set
			{
				animateViewChange = value;
			}
		}

		/// <summary>
		/// The views drop-down buttons of the main form's ribbon (named viewButtonItem, as the view
		/// drop-down of the drawing view toolbar is), on its tabs' groups and in its own items.
		/// </summary>
		private IEnumerable<ButtonItem> GetViewButtonItems()
		{
			var buttons = new List<ButtonItem>();
			RibbonControl ribbonControl = MainForm.Instance == null ? null : MainForm.Instance.RibbonControl;
			// Without a main form or ribbon, the list is empty, so there are no buttons to hook or
			// refill.
			if (ribbonControl == null)
				return buttons;
			foreach (BaseItem item in ribbonControl.Items)
			{
				// Items directly on the ribbon are searched first; then, for tabs, the ribbon bars
				// on the tab's panel are searched.
				AddViewButtonItems(item, buttons);
				RibbonTabItem tab = item as RibbonTabItem;
				if (tab == null || tab.Panel == null)
					continue;
				foreach (System.Windows.Forms.Control control in tab.Panel.Controls)
				{
					RibbonBar bar = control as RibbonBar;
					if (bar == null)
						continue;
					foreach (BaseItem barItem in bar.Items)
						AddViewButtonItems(barItem, buttons);
				}
			}
			return buttons;
		}

		/// <summary>
		/// Depth-first search through SubItems. Once a button named viewButtonItem is found, its
		/// own sub-items are not searched, so view buttons nested inside it are not collected.
		/// </summary>
		private static void AddViewButtonItems(BaseItem item, List<ButtonItem> buttons)
		{
			ButtonItem button = item as ButtonItem;
			if (button != null && button.Name == "viewButtonItem")
			{
				buttons.Add(button);
				return;
			}
			foreach (BaseItem subItem in item.SubItems)
				AddViewButtonItems(subItem, buttons);
		}

		/// <summary>
		/// Hooks only the buttons that exist at the time of the call. Calling it twice adds the
		/// handler twice, and every popup then refreshes twice.
		/// </summary>
		internal void AddViewButtonItemEventHandlers()
		{
			foreach (ButtonItem viewButtonItem in GetViewButtonItems())
			{
				viewButtonItem.PopupOpen += viewButtonItem_PopupOpen;
			}
		}

		/// <summary>
		/// Rebuilds every views drop-down from the views that apply to the active window's object.
		/// It returns without changes when there is no active window, no design context or no
		/// window object. showRoot is set only when that object is a DrawingSheet. Layout is
		/// suspended on all buttons while they are cleared and refilled, then resumed.
		/// </summary>
		internal void RefreshViewButtonItems()
		{
			bool showRoot = false;
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			if (activeWindow.GetActiveContext<IDesignContext>() == null)
			{
				return;
			}
			IEvaluation windowObject = activeWindow.Object;
			if (!(windowObject is IPart) && activeWindow.Object is DrawingSheet)
			{
				showRoot = true;
			}
			if (windowObject == null)
			{
				return;
			}
			// Taken as a list because the buttons are walked three times: clear, fill and resume
			// layout.
			List<ButtonItem> viewButtons = new List<ButtonItem>(GetViewButtonItems());
			foreach (ButtonItem viewButton in viewButtons)
			{
				viewButton.SuspendLayout = true;
				ClearViewsDropdown(viewButton);
			}
			// Computed once and shared by all buttons, so each drop-down shows the same views.
			IList<NamedProjectionView> applicableViews = NamedProjectionView.GetOrCreateApplicableViews(windowObject, showRoot);
			int buttonIndex = 0;
			foreach (ButtonItem viewButton in viewButtons)
			{
				List<BaseItem> items = new List<BaseItem>();
				foreach (NamedProjectionView view in applicableViews)
				{
					// Views with no projection in the active window are left out.
					if (!(view.GetProjection(activeWindow) == null))
					{
						ButtonItem buttonItem = new ButtonItem();
						// The button index keeps item names unique across drop-downs; for a
						// command named "Top" on the second button, the name is "top1ButtonItem".
						buttonItem.Name = view.Command.CommandName.ToLower() + buttonIndex + "ButtonItem";
						items.Add(buttonItem);
						// Items in different drop-downs are bound to the same command object of
						// the view.
						UICommandManager.Instance.SetUICommand(buttonItem, view.Command);
					}
				}
				viewButton.SubItems.AddRange(ArrayHelper.Create<BaseItem>(items));
				buttonIndex++;
			}
			foreach (ButtonItem viewButton in viewButtons)
			{
				viewButton.SuspendLayout = false;
			}
		}

		/// <summary>
		/// Items are collected first and removed afterwards, so SubItems is not changed while it is
		/// being enumerated. Each item's command binding is removed before the item itself.
		/// </summary>
		private void ClearViewsDropdown(ButtonItem buttonItem)
		{
			IList<BaseItem> removedItems = new List<BaseItem>();
			foreach (BaseItem subItem in buttonItem.SubItems)
			{
				removedItems.Add(subItem);
				uiCommandManager1.UnsetUICommand(subItem);
			}
			buttonItem.SubItems.RemoveRange(ArrayHelper.Create<BaseItem>(removedItems));
		}

		private void viewButtonItem_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			openViewsDropdownHelperCommand.OnExecute();
		}

		private void openViewsDropdownHelper_Execute(object sender, UICommandEventArgs e)
		{
			RefreshViewButtonItems();
		}

		/// <summary>
		/// Rebuilds the window menu only when the button is expanded. It adds one item per visible
		/// graphics window, numbered from 1 in order with an ampersand mnemonic; for the second
		/// visible window, named Design2, the text is "&amp;2 Design2". The caption is the dock
		/// container's text if there is one, otherwise the display name with its ampersands
		/// escaped.
		/// </summary>
		private void switchWindowsCommand_Initialize(object sender, UICommandEventArgs e)
		{
			ButtonItem buttonItem = (ButtonItem)e.Component;
			if (!buttonItem.Expanded)
			{
				return;
			}
			UICommandHelper.ClearItems(buttonItem.SubItems);
			IInteractionWindow activeWindow = ActiveWindow;
			// -1 stands for no active window, so no item is checked.
			int activeId = (activeWindow == null) ? (-1) : activeWindow.Id;
			int number = 1;
			foreach (GraphicsWindow window in InteractionWindows)
			{
				DockContainerItem dockContainerItem = MainForm.MainFormManager.DockingManager.GetDockContainerItem(window);
				string caption = (dockContainerItem != null) ? dockContainerItem.Text : StringHelper.EscapeAmpersands(window.DisplayName);
				// Hidden windows are skipped before number is used, so numbering counts visible
				// windows only.
				if (!window.Visible)
				{
					continue;
				}
				int windowId = window.Id;
				string commandName = "ActivateWindow_" + windowId;
				ButtonItem menuItem = new ButtonItem(commandName + "_ButtonItem");
				menuItem.CanCustomize = false;
				// A command left over from an earlier build of the menu is removed first, so the
				// new command with the same name replaces it.
				UICommandManager.Instance.RemoveUICommand(commandName);
				// Tag carries the window id that switchWindowCommand_Execute reads back, and
				// Checked marks the active window.
				UICommand uICommand = new UICommand
				{
					CommandName = commandName,
					Text = string.Format("&{0} {1}", number++, caption),
					Journal = false,
					Tag = windowId,
					Checked = (windowId == activeId),
					Image = window.Image
				};
				// Removal from ViewOnlyCommandUpdater is tied to the command's disposal only when
				// AddCommand returned true.
				if (ViewOnlyCommandUpdater.Instance.AddCommand(commandName))
				{
					uICommand.Disposed += delegate
					{
						ViewOnlyCommandUpdater.Instance.RemoveCommand(commandName);
					};
				}
				uICommand.Execute += switchWindowCommand_Execute;
				UICommandManager.Instance.SetUICommand(menuItem, uICommand);
				buttonItem.SubItems.Add(menuItem);
			}
		}

		private void switchWindowsCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			// Enabled when at least one graphics window is visible and IsDisco is false. When
			// IsDisco is true, the command is forced visible but left disabled.
			uICommand.Enabled = (InteractionWindows.Cast<GraphicsWindow>().Any((GraphicsWindow window) => window.Visible) && !ApplicationHelper.Instance.IsDisco);
			if (ApplicationHelper.Instance.IsDisco)
			{
				uICommand.Visible = true;
			}
		}

		private void switchWindowCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = sender as UICommand;
			IInteractionWindow activeWindow = ActiveWindow;
			int activeId = (activeWindow == null) ? (-1) : activeWindow.Id;
			// The id was stored in Tag by switchWindowsCommand_Initialize.
			int windowId = (int)uICommand.Tag;
			// Nothing changes when the chosen window is already active. With no active window,
			// activeId is -1, so any window is activated.
			if (windowId != activeId)
			{
				InteractionWindow.ActiveWindow = InteractionWindow.FindWindow(windowId);
			}
		}

		private void showOriginCommand_Execute(object sender, UICommandEventArgs e)
		{
			// The user setting is flipped first, then copied to every interaction window so that
			// all of them agree.
			UserSettings.Default.ShowOrigin = !UserSettings.Default.ShowOrigin;
			foreach (IInteractionWindow interactionWindow in InteractionWindows)
			{
				interactionWindow.ShowOrigin = UserSettings.Default.ShowOrigin;
			}
		}

		private void showOriginCommand_Update(object sender, EventArgs e)
		{
			IInteractionWindow activeWindow = ActiveWindow;
			UICommand uICommand = sender as UICommand;
			// Drawing windows show the command unchecked and disabled, whatever the setting is.
			if (activeWindow is IDrawingWindow)
			{
				uICommand.Checked = false;
				uICommand.Enabled = false;
			}
			else
			{
				uICommand.Checked = UserSettings.Default.ShowOrigin;
				uICommand.Enabled = true;
			}
		}

		private void showGridCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Toggles the grid of the active window's selected view only; Update disables the
			// command when there is no active window.
			ActiveWindow.SelectedView.ShowGrid = !ActiveWindow.SelectedView.ShowGrid;
		}

		private void showGridCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			IInteractionWindow activeWindow = ActiveWindow;
			uICommand.Enabled = (activeWindow != null);
			uICommand.Checked = (activeWindow != null && activeWindow.SelectedView.ShowGrid);
		}

		private void showOffsetBaselinesCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Only the user setting is flipped; unlike the origin toggle, no window is updated
			// here.
			UserSettings.Default.ShowOffsetBaselineFaces = !UserSettings.Default.ShowOffsetBaselineFaces;
		}

		private void showOffsetBaselinesCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Checked = UserSettings.Default.ShowOffsetBaselineFaces;
		}

		private void showFaceHighlightSpotCommand_Execute(object sender, UICommandEventArgs e)
		{
			// The chained assignment stores the flipped value in the setting and in showSpotlight,
			// which is then passed to every window.
			bool showSpotlight = UserSettings.Default.ShowFaceSpotlight = !UserSettings.Default.ShowFaceSpotlight;
			foreach (IInteractionWindow interactionWindow in InteractionWindows)
			{
				interactionWindow.EnableShowFaceSpotlight(showSpotlight, false);
			}
		}

		private void showFaceHighlightSpotCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = sender as UICommand;
			if (ActiveWindow != null)
			{
				uICommand.Checked = UserSettings.Default.ShowFaceSpotlight;
				uICommand.Enabled = true;
			}
			else
			{
				// With no active window, Checked keeps its previous value and only Enabled is
				// cleared.
				uICommand.Enabled = false;
			}
		}

		private void showBodyGlowCommand_Execute(object sender, UICommandEventArgs e)
		{
			// The glow flag lives on Session.Current, not in UserSettings.Default, and the new
			// value is sent to every window.
			bool glow = Session.Current.GlowBody = !Session.Current.GlowBody;
			foreach (IInteractionWindow interactionWindow in InteractionWindows)
			{
				interactionWindow.EnableGlowBody(glow, true);
			}
		}

		private void showBodyGlowCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = sender as UICommand;
			if (ActiveWindow != null)
			{
				uICommand.Checked = Session.Current.GlowBody;
				uICommand.Enabled = true;
			}
			else
			{
				uICommand.Enabled = false;
			}
		}

		/// <summary>
		/// Changes only the active window; other windows keep their own vertex display.
		/// </summary>
		private void showVerticesCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow activeWindow = ActiveWindow;
			if (activeWindow != null)
			{
				activeWindow.SetShowVertices(!activeWindow.ShowVertices, true);
			}
		}

		private void showVerticesCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = sender as UICommand;
			IInteractionWindow activeWindow = ActiveWindow;
			if (activeWindow == null)
			{
				uICommand.Enabled = false;
				uICommand.Checked = false;
				return;
			}
			uICommand.Enabled = true;
			uICommand.Checked = activeWindow.ShowVertices;
		}

		/// <summary>
		/// Like the vertex toggle, this changes only the active window.
		/// </summary>
		private void showZoomLegendCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow activeWindow = ActiveWindow;
			if (activeWindow != null)
			{
				activeWindow.SetShowZoomLegend(!activeWindow.ShowZoomLegend, true);
			}
		}

		private void showZoomLegendCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = sender as UICommand;
			IInteractionWindow activeWindow = ActiveWindow;
			if (activeWindow == null)
			{
				uICommand.Enabled = false;
				uICommand.Checked = false;
				return;
			}
			uICommand.Enabled = true;
			uICommand.Checked = activeWindow.ShowZoomLegend;
		}

		private void showFaceHighlightCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Same pattern as the spotlight toggle: the setting is flipped and the new value is
			// sent to every window.
			bool showHighlight = UserSettings.Default.ShowFaceHighlight = !UserSettings.Default.ShowFaceHighlight;
			foreach (IInteractionWindow interactionWindow in InteractionWindows)
			{
				interactionWindow.EnableShowFaceHighlight(showHighlight, true);
			}
		}

		private void showFaceHighlightCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = sender as UICommand;
			if (ActiveWindow != null)
			{
				uICommand.Checked = UserSettings.Default.ShowFaceHighlight;
				uICommand.Enabled = true;
			}
			else
			{
				uICommand.Enabled = false;
			}
		}

		private void changeHighlightSchemeCommand_Execute(object sender, UICommandEventArgs e)
		{
			GraphicsSceneContext.ChangeHighlightScheme(true);
		}

		private void changeMeshHighlightSchemeCommand_Execute(object sender, UICommandEventArgs e)
		{
			GraphicsSceneContext.ChangeMeshHighlightScheme(true);
		}

		private void changeDesignBackgroundCommand_Execute(object sender, UICommandEventArgs e)
		{
		}

		/// <summary>
		/// Switches between the two schemes: FourLight becomes SixLight, SixLight becomes
		/// FourLight, and any other value becomes SixLight.
		/// </summary>
		private void changeLightingSchemeCommand_Execute(object sender, UICommandEventArgs e)
		{
			LightingScheme lightingScheme = UserSettings.Default.LightingScheme switch
			{
				LightingScheme.FourLight => LightingScheme.SixLight,
				LightingScheme.SixLight => LightingScheme.FourLight,
				_ => LightingScheme.SixLight,
			};
			OblaLio.Commands.ChangeLightingSchemeCommand.Execute(lightingScheme);
		}
	}
}
