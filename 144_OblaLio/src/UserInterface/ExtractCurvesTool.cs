/*
 * Turns mesh section curves into fitted sketch curves in two modes. In SelectSections the window's
 * section plane is used and section mode is Site or Full. In SelectPlanes the user picks datums
 * whose planes are sectioned. Enabling wires three tool-guide commands, forces the mesh section
 * manager's fit-curves setting on, pushes the tool as a selection post filter and subscribes to
 * section events, and disabling undoes each step. The Complete command gathers curves through
 * GetAllMeshSketches, runs MeshFitCurvesToolCommand and selects the result. UpdateToolMode keeps
 * the mode in step with the window's section mode.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System.Linq;

namespace OblaLio.UserInterface
{
	internal class ExtractCurvesTool : WindowTool, IHasToolOptions, ISelectionPostFilter, IToolGuide, ISupportToolComplete, IHasDefiningEvaluations, IHasToolHints
	{
		private enum ToolMode
		{
			SelectSections,
			SelectPlanes
		}

		/// <summary>
		/// Starts as SelectSections, the enum's zero value, so a new tool reports Site and Full as
		/// supported and starts in Site mode.
		/// </summary>
		private ExtractCurvesTool.ToolMode mode;

		/// <summary>
		/// Holds the user's fit-curves setting, saved when the tool is enabled and written back
		/// when it is disabled.
		/// </summary>
		private bool enableFitCurveSettingBackup;

		/// <summary>
		/// Created by InitializeToolOptions. The IsEnabled setter calls UpdateControls on it in
		/// both directions, so options must be initialized before the tool is enabled or disabled.
		/// </summary>
		private BaseSketchToolOptionsPanel.MeshSectionOptionsGroup meshSectionOptionsGroup;

		private readonly PickboxPlugin pickboxPlugin;

		/// <summary>
		/// The complete command's own hint, saved on enable. SelectSections swaps in another hint
		/// on the shared command, and SelectPlanes puts this one back.
		/// </summary>
		private string completeToolGuideOriginalHint;

		private readonly NativeContextFactoryWithDefiningEvaluationsSelectionsAndFallback<IInteractionContext> contextFactory;

		public ExtractCurvesTool(IInteractionWindow window)
			: base(window)
		{
			pickboxPlugin = new PickboxPlugin(this, PickBoxFilter.Mesh, null, true);
			RegisterPlugin(pickboxPlugin);
			contextFactory = new NativeContextFactoryWithDefiningEvaluationsSelectionsAndFallback<IInteractionContext>(this, true);
		}

		private string completeCommandName;

		public override bool Require3DContext
		{
			get
			{
				return true;
			}
		}

		public override SectionMode SupportedModes
		{
			get
			{
				return this.mode == ExtractCurvesTool.ToolMode.SelectSections ? SectionMode.Site | SectionMode.Full : SectionMode.None;
			}
		}

		public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
		{
			return this.mode == ExtractCurvesTool.ToolMode.SelectSections ? SectionMode.Site : SectionMode.None;
		}

		protected override IContextFactory CurrentContextFactory
		{
			get
			{
				return this.contextFactory;
			}
		}

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				// The early return keeps handlers and subscriptions from being registered twice.
				// It also stops a repeated enable from saving the forced true over the user's
				// fit-curves setting.
				if (value == this.IsEnabled)
				{
					return;
				}
				base.IsEnabled = value;
				UICommandHelper.SetCommandHandlers("ToolGuideMeshFitCurvesComplete", new UICommandEventHandler(this.ToolGuideFixCompleteExecute), new EventHandler(this.ToolGuideFixCompleteUpdate), value);
				UICommandHelper.SetCommandHandlers("ToolGuideMeshFitCurves", new UICommandEventHandler(this.ToolGuideMeshFitCurves_Execute), new EventHandler(this.ToolGuideMeshFitCurves_Update), value);
				UICommandHelper.SetCommandHandlers("ToolGuideMeshFitCurvesPlanes", new UICommandEventHandler(this.ToolGuideMeshFitCurvesPlanes_Execute), new EventHandler(this.ToolGuideMeshFitCurvesPlanes_Update), value);
				if (value)
				{
					this.completeToolGuideOriginalHint = UICommandManager.Instance.GetUICommand("ToolGuideMeshFitCurvesComplete").Hint;
				}
				if (value)
				{
					// The user's value is saved before fit curves are forced on, so that disabling
					// can restore it.
					this.enableFitCurveSettingBackup = base.Window.MeshSectionManager.EnableFitCurves;
					base.Window.MeshSectionManager.EnableFitCurves = true;
					this.meshSectionOptionsGroup.UpdateControls();
				}
				if (!value)
				{
					base.Window.MeshSectionManager.EnableFitCurves = this.enableFitCurveSettingBackup;
					this.meshSectionOptionsGroup.UpdateControls();
				}
				if (value)
				{
					base.Window.PushSelectionPostFilter(this, true);
				}
				else
				{
					base.Window.PopSelectionPostFilter(this, true);
				}
				if (value)
				{
					base.Window.SectionModeChanged += new EventHandler<ValueChangedEventArgs<SectionMode>>(this.Window_SectionModeChanged);
					base.Window.ShowSectionChanged += new EventHandler(this.Window_ShowSectionChanged);
					return;
				}
				// Equal delegates, with the same target and method, remove the subscriptions made
				// when the tool was enabled.
				base.Window.SectionModeChanged -= new EventHandler<ValueChangedEventArgs<SectionMode>>(this.Window_SectionModeChanged);
				base.Window.ShowSectionChanged -= new EventHandler(this.Window_ShowSectionChanged);
			}
		}

		private void Window_SectionModeChanged(object sender, ValueChangedEventArgs<SectionMode> e)
		{
			this.UpdateToolMode();
		}

		private void Window_ShowSectionChanged(object sender, EventArgs e)
		{
			// Section visibility changes are ignored while a dynamic plane is being placed, so the
			// mode is not switched mid-interaction.
			if (this.DynamicPlaneMode)
			{
				return;
			}
			this.UpdateToolMode();
		}

		public virtual bool ProcessEscape()
		{
			return this.CancelMode();
		}

		public void UpdateToolMode()
		{
			// Site or Full selects SelectSections and None selects SelectPlanes. Any other section
			// mode, such as Sketch, leaves the current mode unchanged.
			SectionMode sectionMode = base.Window.SectionMode;
			if (sectionMode != SectionMode.Site && sectionMode != SectionMode.Full)
			{
				if (sectionMode != SectionMode.None)
				{
					return;
				}
			}
			else
			{
				this.mode = ExtractCurvesTool.ToolMode.SelectSections;
				return;
			}
			this.mode = ExtractCurvesTool.ToolMode.SelectPlanes;
		}

		public override bool CancelInteraction()
		{
			// Reports the escape as handled if either the base cancel or the tool's own mode
			// cancel handled it.
			bool result = base.CancelInteraction();
			if (this.ProcessEscape())
			{
				result = true;
			}
			return result;
		}

		public override bool CancelMode()
		{
			bool result = base.CancelMode();
			// From SelectSections outside dynamic plane mode, escape steps back to plane picking
			// by turning section mode off, and reports that it was handled whatever the base
			// returned. In other cases the mode is resynchronized and the design scene redrawn,
			// and the base result is returned.
			if (this.mode == ExtractCurvesTool.ToolMode.SelectSections && !this.DynamicPlaneMode)
			{
				this.mode = ExtractCurvesTool.ToolMode.SelectPlanes;
				base.Window.SectionMode = SectionMode.None;
				this.UpdateToolMode();
				return true;
			}
			this.UpdateToolMode();
			base.Window.UpdateScenes(UpdateSceneType.Design, false, false);
			return result;
		}

		public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			if (enable)
			{
				this.meshSectionOptionsGroup = new BaseSketchToolOptionsPanel.MeshSectionOptionsGroup(optionsPanel, this);
				return;
			}
			// The group is disposed but the field keeps its reference until the next enable
			// replaces it.
			this.meshSectionOptionsGroup.Dispose();
		}

		// The options are dynamic panel groups (InitializeToolOptions); there is no Windows Forms panel.
		public System.Windows.Forms.UserControl OptionsPanel
		{
			get { return null; }
		}

		public string OptionsPanelName
		{
			get
			{
				return Resources.ExtractCurvesToolOptionsHeader;
			}
		}

		public event EventHandler PanelChanged;

		private void OnPanelChanged(EventArgs e)
		{
			if (this.PanelChanged != null)
			{
				this.PanelChanged(this, e);
			}
		}

		public bool IsValid(IEvaluation target, bool preselection)
		{
			// As a selection post filter, dynamic plane mode accepts every target. Section mode
			// accepts only sketch curves, and plane mode accepts datums or sketch curves.
			if (this.DynamicPlaneMode)
			{
				return true;
			}
			if (this.mode == ExtractCurvesTool.ToolMode.SelectSections)
			{
				return target is ISketchCurve;
			}
			return this.mode == ExtractCurvesTool.ToolMode.SelectPlanes && (target is IDatum || target is ISketchCurve);
		}

		void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
			// The planes and sections buttons form one horizontal group, with the complete button
			// added after them.
			List<UICommand> commands = new List<UICommand>
			{
				UICommandManager.Instance.GetUICommand("ToolGuideMeshFitCurvesPlanes"),
				UICommandManager.Instance.GetUICommand("ToolGuideMeshFitCurves")
			};
			dialog.AddButtonGroup(commands, ButtonGroupAlignment.Horizontal);
			dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMeshFitCurvesComplete"));
		}

		public bool Locked
		{
			get
			{
				return false;
			}
		}

		public event EventHandler Reset;

		public void OnReset()
		{
			if (this.Reset != null)
			{
				this.Reset(this, EventArgs.Empty);
			}
		}

		protected void ToolGuideMeshFitCurves_Execute(object sender, UICommandEventArgs e)
		{
			this.mode = ExtractCurvesTool.ToolMode.SelectSections;
			base.Window.SectionMode = SectionMode.Site;
			// When exactly one datum is selected, a section plane is built on the current part
			// from its plane and set as the section site. Dynamic plane hunting is then started
			// with true. Otherwise hunting starts with false.
			if (this.CurrentContext.Selection.Count == 1 && this.CurrentContext.Selection.FirstOrDefault<IEvaluation>() is IDatum)
			{
				ISectionPlane sectionPlane = SectionPlane.Create(base.Window.GetActiveContext<IDesignContext>().CurrentPart, ((this.CurrentContext.Selection.FirstOrDefault<IEvaluation>() as IDatum) as IPlanarEvaluation).Plane);
				base.Window.SetSectionSite(sectionPlane);
				this.StartDynamicPlaneHunting(true);
				return;
			}
			this.StartDynamicPlaneHunting(false);
		}

		protected void ToolGuideMeshFitCurves_Update(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = true;
			// Checked follows the mode, so this button and the planes button act as a pair of
			// which only one is checked.
			uICommand.Checked = (this.mode == ExtractCurvesTool.ToolMode.SelectSections);
		}

		protected void ToolGuideMeshFitCurvesPlanes_Execute(object sender, UICommandEventArgs e)
		{
			this.mode = ExtractCurvesTool.ToolMode.SelectPlanes;
			// A dynamic plane in progress is cancelled before section mode is turned off.
			if (this.DynamicPlaneMode)
			{
				this.CancelMode();
			}
			base.Window.SectionMode = SectionMode.None;
		}

		protected void ToolGuideMeshFitCurvesPlanes_Update(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = true;
			uICommand.Checked = (this.mode == ExtractCurvesTool.ToolMode.SelectPlanes);
		}

		private void ToolGuideFixCompleteUpdate(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand uICommand = (UICommand)sender;
			uICommand.Checked = false;
			if (this.mode == ExtractCurvesTool.ToolMode.SelectSections)
			{
				IPlane sectionPlane = base.Window.MeshSectionManager.SectionPlane;
				// In section mode, Complete is enabled only when the fit-curves UI command is
				// checked, a section plane exists, and GetAllMeshSketches finds at least one
				// visible mesh curve in that plane.
				uICommand.Enabled = (UICommandManager.Instance.GetUICommand("MeshSectionEnableFitCurves").Checked && sectionPlane != null && sectionPlane.Plane != null && this.GetAllMeshSketches(sectionPlane.Plane).Count > 0);
				uICommand.Hint = Resources.ToolGuideMeshFitCurvesCompleteAltHint;
			}
			if (this.mode == ExtractCurvesTool.ToolMode.SelectPlanes)
			{
				// In plane mode, one selected datum among any other items is enough to enable
				// Complete.
				uICommand.Enabled = this.CurrentContext.Selection.Any((IEvaluation eval) => eval is IDatum);
				uICommand.Hint = this.completeToolGuideOriginalHint;
			}
		}

		private void ToolGuideFixCompleteExecute(object sender, UICommandEventArgs e)
		{
			if (this.mode == ExtractCurvesTool.ToolMode.SelectSections)
			{
				IPlane sectionPlane = base.Window.MeshSectionManager.SectionPlane;
				ICollection<IEvaluation> selection;
				// With nothing selected, every visible mesh section curve on the section plane is
				// fitted; otherwise only the current selection is sent. The selection is replaced
				// only if the command succeeds.
				if (sectionPlane != null && sectionPlane.Plane != null && !this.CurrentContext.Selection.Any((IEvaluation eval) => eval is IMeshSectionCurve) && this.CurrentContext.Selection.Count == 0)
				{
					selection = this.GetAllMeshSketches(sectionPlane.Plane);
				}
				else
				{
					selection = this.CurrentContext.Selection;
				}
				MeshFitCurvesToolCommand meshFitCurvesToolCommand = new MeshFitCurvesToolCommand(base.Window, selection, true);
				if (Session.Current.ExecuteCommand(meshFitCurvesToolCommand))
				{
					this.CurrentContext.Selection = meshFitCurvesToolCommand.ResultSketchCurves;
				}
			}
			if (this.mode == ExtractCurvesTool.ToolMode.SelectPlanes)
			{
				bool enableFitCurves = base.Window.MeshSectionManager.EnableFitCurves;
				// Fit curves are forced on only for the duration of this run, and the previous
				// setting is restored afterwards.
				base.Window.MeshSectionManager.EnableFitCurves = true;
				// A hash set drops curves gathered twice when several selected datums share a
				// plane.
				HashSet<IEvaluation> evaluations = new HashSet<IEvaluation>();
				using (IEnumerator<IDatum> enumerator = (from p in this.CurrentContext.Selection
				where p is IDatum
				select p as IDatum).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						IDatum datum = enumerator.Current;
						evaluations.AddRange(this.GetAllMeshSketches(datum.Plane));
					}
				}
				MeshFitCurvesToolCommand meshFitCurvesToolCommand = new MeshFitCurvesToolCommand(base.Window, evaluations, true);
				List<IEvaluation> list = new List<IEvaluation>();
				if (Session.Current.ExecuteCommand(meshFitCurvesToolCommand))
				{
					list.AddRange(meshFitCurvesToolCommand.ResultSketchCurves);
				}
				// After a plane run the selection becomes the resulting curves, or is emptied if
				// the command failed.
				this.CurrentContext.Selection = list;
				base.Window.MeshSectionManager.EnableFitCurves = enableFitCurves;
				this.mode = ExtractCurvesTool.ToolMode.SelectPlanes;
				if (this.DynamicPlaneMode)
				{
					this.CancelMode();
				}
			}
		}

		private ICollection<IEvaluation> GetAllMeshSketches(IPlane plane)
		{
			// Walks every mesh under the root part and skips invisible ones. Each section curve
			// from the active view is moved by the inverse of the mesh's transform from master and
			// attached to the master's section sketch for the plane. It is then mapped back to the
			// mesh's occurrence. A missing root part, or meshes whose view has no section curves,
			// add nothing.
			IPart rootPart = base.Window.GetActiveContext<IDesignContext>().RootPart;
			List<IEvaluation> list = new List<IEvaluation>();
			if (rootPart == null)
			{
				return new List<IEvaluation>();
			}
			foreach (IMesh mesh in rootPart.WalkChildren<IMesh>())
			{
				if (AppearanceHelper.IsVisible(mesh, null))
				{
					IMeshSectionSketch meshSectionSketch = MeshSectionSketch.DemandMasterSketch(mesh.GetMaster(), plane.Plane);
					Matrix transformFromMaster = mesh.GetTransformFromMaster().Inverse;
					ICollection<ITrimmedCurve> collection;
					if (base.Window.ActiveView.TryGetMeshSectionCurves(mesh, plane.Plane, out collection))
					{
						LazyList<IMeshSectionCurve> meshSectionCurves = default(LazyList<IMeshSectionCurve>);
						foreach (ITrimmedCurve sectionCurve in collection)
						{
							IMeshSectionCurve meshSectionCurve = new MeshSectionCurve(meshSectionSketch, mesh.GetMaster(), TrimmedCurve.Create(sectionCurve, transformFromMaster));
							meshSectionCurves.Add(mesh.GetEquivalentOccurrence(meshSectionCurve));
						}
						list.AddRange(meshSectionCurves);
					}
				}
			}
			return list;
		}

		bool ISupportToolComplete.CanComplete
		{
			get
			{
				// Completion is tied to the UI command named by completeCommandName, both for
				// checking whether it is enabled and for running it.
				return UICommandManager.Instance.IsUICommandEnabled(this.completeCommandName, true);
			}
		}

		void ISupportToolComplete.Complete()
		{
			UICommandManager.Instance.ExecuteUICommand(this.completeCommandName, false);
		}

		string ISupportToolComplete.CompleteCommandName
		{
			get
			{
				return this.completeCommandName;
			}
		}

		public IEnumerable<IEvaluation> WalkDefiningEvaluations
		{
			get
			{
				// Defining evaluations are whatever is selected in the window's root context.
				return base.Window.RootContext.Selection;
			}
		}

		public string Hint
		{
			get
			{
				// Dynamic plane mode takes precedence. Otherwise the hint depends on the mode and
				// on whether the complete command is enabled. For example, SelectPlanes with
				// Complete disabled gives the plain select-planes hint.
				if (this.DynamicPlaneMode)
				{
					return Properties.HintResources.MeshFitCurvesDynamicPlaneMode;
				}
				if (UICommandManager.Instance.IsUICommandEnabled("ToolGuideMeshFitCurvesComplete", true) && this.mode == ExtractCurvesTool.ToolMode.SelectSections)
				{
					return Properties.HintResources.MeshFitCurveSelectSections;
				}
				if (!UICommandManager.Instance.IsUICommandEnabled("ToolGuideMeshFitCurvesComplete", true) && this.mode == ExtractCurvesTool.ToolMode.SelectSections)
				{
					return Properties.HintResources.MeshFitCurveSelectSectionsNoSectionCurve;
				}
				if (UICommandManager.Instance.IsUICommandEnabled("ToolGuideMeshFitCurvesComplete", true) && this.mode == ExtractCurvesTool.ToolMode.SelectPlanes)
				{
					return Properties.HintResources.MeshFitCurveSelectPlanesCanComplete;
				}
				if (this.mode == ExtractCurvesTool.ToolMode.SelectPlanes)
				{
					return Properties.HintResources.MeshFitCurveSelectPlanes;
				}
				return string.Empty;
			}
		}
	}
}
