/*
 * Lets the user add a general drawing view to the sheet of an interaction window. The view's root
 * part comes from a part fixed at construction, from a parts tree in the options panel, or from
 * the window's current selection. Setting IsEnabled connects everything in one pass: it enables
 * the handler, pushes it as a selection post-filter, builds the options panel and subscribes to
 * tree and window selection events. Disabling undoes each of these steps and disposes the panel
 * and any mini-toolbar driver. The view-properties proxy asks for the root part through a delegate
 * that resolves to SelectedOrDefaultViewRootPart. Static members forward to the active tool of the
 * active window, returning null or false when that tool is not this type.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using ExecuteSetterDelegateListCommand = OblaLio.Commands.ExecuteSetterDelegateListCommand;
using OblaLio.Drawing;

#endregion

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Drawing tool for adding general views
	/// </summary>
	public class AddGeneralViewTool : WindowTool, IHasToolOptions, ICustomSelection, IHasToolProperties, ITool, IMiniToolbar, IHasToolHints
	{
		#region fields

		/// <summary>
		/// Created on each enable, but only when no specific part was given; it is disposed and set
		/// to null on disable.
		/// </summary>
		AddGeneralViewToolOptionsPanel optionsPanel;
		readonly AddGeneralViewHandler handler;
		readonly GeneralDrawingViewPropertiesProxy properties;
		/// <summary>
		/// Backs the mini-toolbar; it is rebuilt on every read of MiniToolbarInstance and disposed
		/// when the tool is disabled.
		/// </summary>
		DrawingViewGeneralDriver drawingViewGeneralDriver;
		/// <summary>
		/// When set, this fixes the root part, so SelectPartToImport returns at once and no options
		/// panel or parts tree is created.
		/// </summary>
		readonly IPart specificPart;

		#endregion

		#region properties

		public UserControl OptionsPanel
		{
			get
			{
				return optionsPanel;
			}
		}

		public string OptionsPanelName
		{
			get { return OblaLio.Properties.Resources.AddGeneralViewOptionsPanelName; }
		}

		public event EventHandler PanelChanged;

		protected virtual void OnPanelChanged()
		{
			if (PanelChanged != null)
				PanelChanged(this, EventArgs.Empty);
		}

		public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
		}

		string IHasToolHints.Hint
		{
			get { return OblaLio.Properties.Resources.AddGeneralViewToolHint; }
		}

		#endregion

		#region methods
		private GeneralDrawingViewPropertiesProxy CreateGeneralDrawingViewPropertiesProxy()
		{
			// GetRootPartMaster is passed as a delegate, so the root part is looked up whenever
			// the proxy asks for it; the scale pair is taken from the window's sheet once, here.
			return new GeneralDrawingViewPropertiesProxy(GetRootPartMaster, ViewScaleOptions.Default, new ScaleValuePair(Drawing.DrawingWindowHelper.TryGetSheet(Window)), DrawingViewRenderingModes.LinkedToParent, DefaultNamedProjectionView, false);
		}

		internal static NamedProjectionView DefaultNamedProjectionView
		{
			get { return NamedProjectionView.IsometricProjectionView; }
		}

		#endregion

		#region construction

		public AddGeneralViewTool(IInteractionWindow window)
			: base(window)
		{
			properties = CreateGeneralDrawingViewPropertiesProxy();
			handler = new AddGeneralViewHandler(window, this);
		}

		/// <summary>
		/// The chained constructor builds the properties and handler first; only then is the fixed
		/// part recorded.
		/// </summary>
		public AddGeneralViewTool(IInteractionWindow window, IPart specificPart)
			: this(window)
		{
			this.specificPart = specificPart;
		}

		#endregion

		#region control

		/// <summary>
		/// Null when no window is active or when the active tool is of another type.
		/// </summary>
		private static AddGeneralViewTool ActiveTool
		{
			get
			{
				IInteractionWindow window = InteractionWindow.ActiveWindow;
				if (window == null)
					return null;
				return window.ActiveTool as AddGeneralViewTool;
			}
		}

		public static void SelectPartToImportOnCurrentTool(IPart selectedPart)
		{
			AddGeneralViewTool tool = ActiveTool;
			if (tool == null)
				return;
			tool.SelectPartToImport(selectedPart);
		}

		/// <summary>
		/// Returns without effect when a part is fixed, the window or sheet is missing, or the
		/// sheet helper rejects the part as a root candidate. Otherwise it only moves the tree's
		/// selection, and the tree's SelectedTagsChanged handler then updates
		/// SelectedPartFromListOfCommonParts.
		/// </summary>
		public void SelectPartToImport(IPart selectedPart)
		{
			if (this.specificPart != null)
				return;
			IInteractionWindow interactionWindow = Window;
			if (interactionWindow == null)
				return;
			Drawing.IDrawingSheet sheet = Drawing.DrawingWindowHelper.TryGetSheet(interactionWindow);
			if (sheet == null)
				return;
			if (!DrawingViewToolHelper.IsCandidateRootPart(sheet, selectedPart, true))
				return;
			if (optionsPanel != null && optionsPanel.PartsTree != null)
				optionsPanel.PartsTree.SelectedPart = selectedPart;
		}

		public static bool IsAddGeneralViewToolControlEnabledOnCurrentTool
		{
			get
			{
				AddGeneralViewTool tool = ActiveTool;
				if (tool == null)
					return false;
				return tool.IsAddGeneralViewToolControlEnabled;
			}
		}

		/// <summary>
		/// True only for an enabled tool on a window with a sheet that has no views yet, more than
		/// one root part master, or either of the two IncubatorOptions flags set.
		/// </summary>
		public bool IsAddGeneralViewToolControlEnabled
		{
			get
			{
				IInteractionWindow window = Window;
				if (window == null)
					return false;
				if(!IsEnabled)
					return false;
				Drawing.IDrawingSheet sheet = Drawing.DrawingWindowHelper.TryGetSheet(window);
				if (sheet != null)
				{
					if (sheet.Views.Count() == 0)
						return true;
					if (sheet.RootPartMasters.Count() > 1)
						return true;
					if (IncubatorOptions.AllowMultimodelDrawings)
						return true;
					if (IncubatorOptions.DrawingViewsToExternalModels)
						return true;
				}
				return false;
			}
		}

		internal static IPart SelectedPartFromListOfCommonPartsOnCurrentTool
		{
			get
			{
				AddGeneralViewTool tool = ActiveTool;
				if (tool == null)
					return null;
				return tool.SelectedPartFromListOfCommonParts;
			}
			set
			{
				AddGeneralViewTool tool = ActiveTool;
				if (tool != null)
					tool.SelectedPartFromListOfCommonParts = value;
			}
		}

		public IPart SelectedPartFromListOfCommonParts { get; set; }

		public static IPart SelectedOrDefaultViewRootPartOnCurrentTool
		{
			get
			{
				AddGeneralViewTool tool = ActiveTool;
				if (tool == null)
					return null;
				return tool.SelectedOrDefaultViewRootPart;
			}
		}

		/// <summary>
		/// Each component counts as its source occurrence, and every other evaluation as its
		/// nearest IPart parent or itself; each result is then mapped to its master. Entries
		/// without a part are skipped. Two faces on occurrences of one part give that master, but
		/// adding a face from a second part gives null. An empty or null collection also gives
		/// null.
		/// </summary>
		static IPart GetMasterPartFromSelections(ICollection<IEvaluation> selections)
		{
			if (selections == null)
				return null;

			IPart masterPart = null;
			foreach (IEvaluation selection in selections)
			{
				IPart occ = null;
				if (selection is IComponent)
					occ = ((IComponent)selection).SourceOccurrence;
				else
					occ = selection.GetParentOrSelf<IPart>();
				if (occ != null)
				{
					occ = Occurrence.GetMaster(occ);
					if (masterPart == null)
						masterPart = occ;
					else if (!Object.ReferenceEquals(masterPart, occ))
						return null;
				}
			}

			return masterPart;
		}

		private IPart GetRootPartMaster()
		{
			return SelectedOrDefaultViewRootPart;
		}

		/// <summary>
		/// Checked in priority order: the fixed part, then the tree's part unless it is deleted,
		/// then the sheet's default root part.
		/// </summary>
		public IPart SelectedOrDefaultViewRootPart
		{
			get
			{
				if (specificPart != null)
					return specificPart;

				IPart selectedPart = this.SelectedPartFromListOfCommonParts;
				if (selectedPart != null && !selectedPart.IsDeleted)
					return selectedPart;

				return DrawingViewToolHelper.DefaultGeneralViewRootPart(Window);
			}
		}

		/// <summary>
		/// parts in a list coming from the views to create model - it is independent if there is an instance of AddGeneralViewTool;
		/// 
		/// function called from the simulation result properties panel to be able to use pre/multi selection of parts from the view tree
		/// Follows the same logic used to create views - see above SelectedOrDefaultViewRootPart
		/// </summary>
		public static IPart CurrentGeneralViewRootPart(IInteractionWindow window)
		{
			// The tool's fixed part is not consulted here; a null window or a non-matching tool
			// falls through to the sheet default.
			if (window != null)
			{
				// checking to see if selected from the views
				AddGeneralViewTool tool = window.ActiveTool as AddGeneralViewTool;
				if (tool != null)
				{
					IPart selectedPart = tool.SelectedPartFromListOfCommonParts;
					if (selectedPart != null && !selectedPart.IsDeleted)
						return selectedPart;
				}
			}

			// if not, getting the "default" from the sheet
			return DrawingViewToolHelper.DefaultGeneralViewRootPart(window);
		}

		/// <summary>
		/// Requires a live sheet in the active window. It then succeeds when the external-models
		/// option is set, or when the helper finds a default root part with its second argument
		/// false.
		/// </summary>
		public static bool CanBeInvoked
		{
			get
			{
				IInteractionWindow window = InteractionWindow.ActiveWindow;
				Drawing.IDrawingSheet sheet = Drawing.DrawingWindowHelper.TryGetSheet(window);
				if (sheet == null || sheet.IsDeleted)
					return false;
				if (IncubatorOptions.DrawingViewsToExternalModels)
					return true;
				return DrawingViewToolHelper.DefaultGeneralViewRootPart(window, false) != null;
			}
		}

		public override bool IsEnabled
		{
			get { return base.IsEnabled; }
			set
			{
				// Setting the current value again does nothing, and enabling is refused silently
				// while CanBeInvoked is false, so IsEnabled can stay false after being set to
				// true.
				if (value == IsEnabled)
					return;
				if (value && !CanBeInvoked)
					return;

				// The master part of the current selection is captured before anything changes, so
				// it can be reapplied to the new parts tree at the end; the earlier tree choice is
				// cleared.
				IPart prevSelectedPart = GetMasterPartFromSelections(Window.RootContext.Selection);
				this.SelectedPartFromListOfCommonParts = null;
				base.IsEnabled = value;

				// The handler is enabled and pushed as a post-filter together, and popped on
				// disable, which keeps each push paired with a pop.
				base.EnableHandler(handler, value);
				if (value)
					Window.PushSelectionPostFilter(handler, true);
				else
					Window.PopSelectionPostFilter(handler, true);

				if (!value && drawingViewGeneralDriver != null)
				{
					drawingViewGeneralDriver.Dispose();
					drawingViewGeneralDriver = null;
				}

				if (value)
				{
					if (this.specificPart == null)
					{
						optionsPanel = new AddGeneralViewToolOptionsPanel(Window);
						optionsPanel.PartsTree.SelectedTagsChanged += tree_SelectedPartChanged;
					}
				}
				else
				{
					if ((optionsPanel != null))
					{
						var partsTree = optionsPanel.PartsTree;
						if (partsTree != null)
						{
							// The tree handler is removed before the panel is disposed.
							partsTree.SelectedTagsChanged -= tree_SelectedPartChanged;
						}

						optionsPanel.Dispose();
					}
					optionsPanel = null;
				}

				// Window selection is followed only while enabled; each change feeds its master
				// part to SelectPartToImport.
				if (IsEnabled)
					Window.SelectionChanged += Window_SelectionChanged;
				else
					Window.SelectionChanged -= Window_SelectionChanged;

				// Reapplies the part captured before the switch, now that the new tree exists.
				if (IsEnabled && prevSelectedPart != null)
					SelectPartToImport(prevSelectedPart);
			}
		}

		public event EventHandler<SubjectEventArgs<IPart>> SelectedPartChanged;

		/// <summary>
		/// Takes the tree's single selected part, or null when none or several are selected.
		/// SelectedPartChanged is raised only if the reference changes, but the sender is refreshed
		/// every time and must be a DrawingModelSelectionTree.
		/// </summary>
		void tree_SelectedPartChanged(object sender, SubjectEventArgs<ICollection<IPart>> e)
		{
			IPart oldPart = SelectedPartFromListOfCommonParts;
			SelectedPartFromListOfCommonParts = e.Subject.SingleMemberOrDefault();
			if (!ReferenceEquals(oldPart, SelectedPartFromListOfCommonParts) && SelectedPartChanged != null)
				SelectedPartChanged(sender, new SubjectEventArgs<IPart>(e.Subject.SingleMemberOrDefault()));
			((DrawingModelSelectionTree)sender).Refresh();
		}

		void Window_SelectionChanged(object sender, SelectionEventArgs e)
		{
			if (Window == null)
				return;
			IPart masterPart = GetMasterPartFromSelections(Window.RootContext.Selection);
			if (masterPart != null)
				SelectPartToImport(masterPart);
		}

		/// <summary>
		/// Bodies and components cannot be selected while this tool runs; null leaves every other
		/// type to the default rule.
		/// </summary>
		bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
		{
			switch (customSelectionType)
			{
				case CustomSelectionType.Body:
				case CustomSelectionType.Component:
					return false;
			}
			return null;
		}
		#endregion

		#region property
		internal GeneralDrawingViewPropertiesProxy ViewProperties
		{
			get { return properties; }
		}

		/// <summary>
		/// Shows the single view-properties proxy to the properties UI.
		/// </summary>
		DynamicPropertyList[] IHasToolProperties.Properties
		{
			get { return new DynamicPropertyList[] { ViewProperties }; }
		}

		bool IHasToolProperties.Ignore
		{
			get { return false; }
		}
		#endregion

		#region IHasToolProperties Members

		public event EventHandler PropertiesChanged;

		protected internal virtual void OnPropertiesChanged(EventArgs e)
		{
			if (PropertiesChanged != null)
				PropertiesChanged(this, e);
		}

		/// <summary>
		/// Runs each setter in the list through the shared command helper and always reports the
		/// change as handled.
		/// </summary>
		public bool HandlePropertiesChanged(IList<Pair<PropertyData, object>> delegateList)
		{
			ExecuteSetterDelegateListCommand.CallSetterDelegates(delegateList);
			return true;
		}

		public void FireOnPropertiesChanged()
		{
			OnPropertiesChanged(EventArgs.Empty);
		}

		#endregion

		#region IMiniToolbar Members
		/// <summary>
		/// Each read disposes the previous driver and builds a new one from the window's sheet and
		/// the handler's properties, then links the driver and the toolbar both ways.
		/// </summary>
		public MiniToolbarBase MiniToolbarInstance
		{
			get
			{
				if (drawingViewGeneralDriver != null)
				{
					Disposable.DisposeIfPossible(drawingViewGeneralDriver);
					drawingViewGeneralDriver = null;
				}

				IInteractionWindow window = Window;
				Drawing.IDrawingSheet sheet = Drawing.DrawingWindowHelper.TryGetSheet(window);
				DrawingViewMiniToolbar orientationDriver = null;
				drawingViewGeneralDriver = new DrawingViewGeneralDriver(window, sheet, orientationDriver, this.handler.Properties);
				DrawingViewMiniToolbar miniToolBar = new DrawingViewMiniToolbar(drawingViewGeneralDriver);
				drawingViewGeneralDriver.DrivenMiniToolbar = miniToolBar;
				return miniToolBar;
			}
		}

		public bool DisplayedOnSelection(object selectedObject)
		{
			// Shown for any selected object.
			return true;
		}
		#endregion
	}
}
