/*
 * Hosts an equation-driven tool in one of three modes and passes its work to an
 * EquationToolHandler built in the constructor. The HUD calls the Initialize*Options methods to
 * build or tear down the handler's common, expanded and primary option panels. Their ValueChanged
 * events are wired to the handler's current tool options panel. ExecuteMeshBuilderTool starts the
 * tool in Solid mode and may store a callback in FuncCall. Section mode support and custom
 * selection rules apply only in SketchCurve mode.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Properties;
using System.Linq;

namespace OblaLio
{
	internal class EquationTool : BaseTool<EquationToolHandler>, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, ICustomSelection
	{
		internal enum ToolMode
		{
			SketchCurve,
			Surface,
			Solid,
			// The handler's spelling of the sketch curve mode.
			Curve = SketchCurve
		}

		public string CommandName
		{
			get
			{
				return "EquationTool";
			}
		}

		public string ToolState
		{
			get
			{
				return string.Empty;
			}
		}

		public IList<UICommand> GestureHints
		{
			get
			{
				return new List<UICommand>();
			}
		}

		public bool IsExpanded
		{
			get;
			set;
		}

		/// <summary>
		/// Enabling creates the common panel, adds its controls, enables it and applies defaults
		/// before subscribing, so any ValueChanged raised by SetDefaults is not forwarded.
		/// Disabling unsubscribes, disables and disposes the panel, and relies on a panel created
		/// by an earlier enable call.
		/// </summary>
		public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
		{
			var currentOptions = Handler.CurrentToolOptionsPanel;
			if (enable)
			{
				Handler.hudCommonEquationOptionsPanel = new HudEquationCommonOptionsPanel(extended, Handler);
				Handler.hudCommonEquationOptionsPanel.AddInputControls(extended, Handler);
				Handler.hudCommonEquationOptionsPanel.IsEnabled = true;
				Handler.hudCommonEquationOptionsPanel.SetDefaults();

				if (currentOptions != null)
					Handler.hudCommonEquationOptionsPanel.ValueChanged +=
						currentOptions.options_ValueChanged;
			}
			else
			{
				if (currentOptions != null)
					Handler.hudCommonEquationOptionsPanel.ValueChanged -= currentOptions.options_ValueChanged;
				Handler.hudCommonEquationOptionsPanel.IsEnabled = false;
				Handler.hudCommonEquationOptionsPanel.Dispose();
				Handler.hudCommonEquationOptionsPanel = null;
			}
		}

		public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
		{
			// Expanded controls are added to the common panel, so they appear only after
			// InitializeExtendedOptions has enabled it; otherwise the call does nothing.
			if (enable && Handler.hudCommonEquationOptionsPanel != null)
				Handler.hudCommonEquationOptionsPanel.AddExpandedInputControls(expandedOptionsPanel, Handler);
		}

		/// <summary>
		/// Same build and tear-down pairing as the extended options, for the primary panel;
		/// disabling expects the panel from a prior enable.
		/// </summary>
		public void InitializePrimaryOptions(IDynamicToolOptionsPanel panel, bool enable)
		{
			var currentOptions = Handler.CurrentToolOptionsPanel;
			if (enable)
			{
				Handler.primaryEquationOptionsPanel = new HudEquationPrimaryOptionsPanel(panel);
				Handler.primaryEquationOptionsPanel.AddInputControls(Handler);

				if (currentOptions != null)
					Handler.primaryEquationOptionsPanel.ValueChanged += currentOptions.options_ValueChanged;
			}
			else
			{
				if (currentOptions != null)
					Handler.primaryEquationOptionsPanel.ValueChanged -= currentOptions.options_ValueChanged;
				Handler.primaryEquationOptionsPanel.Dispose();
				Handler.primaryEquationOptionsPanel = null;
			}
		}

		public dynamic FuncCall { get; set; }

		public EquationTool(IInteractionWindow window, ToolMode mode) : base(window)
		{
			Mode = mode;
			Handler = new EquationToolHandler(window, this);
		}

		/// <summary>
		/// The tool is made active in the current window before the callback is set. A cb that is
		/// not a Func&lt;float, float, float, dynamic&gt; is ignored, which leaves FuncCall unset.
		/// </summary>
		public static EquationTool ExecuteMeshBuilderTool(dynamic cb)
		{
			EquationTool equationTool = new EquationTool(InteractionWindow.ActiveWindow, ToolMode.Solid);
			SetToolCommand.Execute(InteractionWindow.ActiveWindow, equationTool);
			if (cb is Func<float, float, float, dynamic>)
				equationTool.SetEquationCallback(cb);
			return equationTool;
		}

		public bool SetEquationCallback(dynamic func)
		{
			FuncCall = func;
			return true;
		}

		public ToolMode Mode { get; set; }

		public override SectionMode SupportedModes
		{
			get
			{
				// Sketch curve mode allows 3D, section and sketch display; Surface and Solid
				// support no section mode.
				return this.Mode == ToolMode.SketchCurve ? (SectionMode.ThreeD | SectionMode.Section | SectionMode.Sketch) : SectionMode.None;
			}
		}

		public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
		{
			if ((Mode == ToolMode.SketchCurve))
			{
				// With no plane or no preview curves, sketching starts in the sketch mode; if any
				// preview curve lies off the current plane, section mode is turned off so those
				// curves are not hidden.
				if (Window.SectionPlane == null || !Handler.PreviewCurves.Any())
				return SectionMode.Sketch;
				if (Handler.PreviewCurves.Any(c => !Window.SectionPlane.ContainsCurve(c)))
					return SectionMode.None;
				return SectionMode.Sketch;
			}
			return SectionMode.None;
		}

		/// <summary>
		/// In sketch curve mode with a dynamic plane active, the plugin decides. Otherwise only the
		/// All selection type gets an explicit true. Null is returned in every other case,
		/// including all non-sketch modes.
		/// </summary>
		public bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
		{
			if (Mode != ToolMode.SketchCurve)
			{
				return null;
			}
			if (base.DynamicPlaneMode)
			{
				return this.DynamicPlanePlugin.IsSelectionAllowed(customSelectionType);
			}
			if (customSelectionType == CustomSelectionType.All)
			{
				return true;
			}
			return null;
		}

		public void ShowEditorWindows(bool show)
		{
			// The handler may be absent, and the call then does nothing.
			if (Handler == null)
				return;
			Handler.ShowEditorWindows(show);
		}
	}
}
