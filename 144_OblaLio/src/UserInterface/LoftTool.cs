/*
 * Interactive blend (loft) tool that turns the current selection into a live preview, either of
 * lofted bodies or of curves built through picked points, and commits that preview as a command
 * when completed. Selection changes, merge choices and most option toggles funnel into
 * InitFromSelection. It clears prior state, routes all-point selections to InitPoints, and
 * otherwise builds a LoftAggregator whose result InitFromLoftAggregator and MakeGraphics turn into
 * a preview. The loftAggregator, curvesFromPoints, graphics and canComplete fields are shared by
 * the preview builders, Render and Complete, and ResetInteraction clears them before each rebuild
 * and after each commit. The nested LoftHandle lets the user drag free blend points along a
 * section, then re-lofts from the same aggregator when the drag ends.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Dynamic;
using System.Linq;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Win32;
using OblaLio.Commands;
using OblaLio.Display;
using DxWrapper;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.Tools;
using OblaLio.UICommands;
using Point3D = OblaLio.Geometry.Point3D;
using Vector = OblaLio.Geometry.Vector;
using Matrix = OblaLio.Geometry.Matrix;
using LineSegment = OblaLio.Geometry.LineSegment;
using Facet = OblaLio.Display.Facet;
using System.Windows.Forms;


namespace OblaLio.UserInterface
{
    /// <summary>
    /// Acts as its own selection post filter, selection bucket chooser, hint source and options
    /// provider, so the window asks this one object what may be picked, where each pick goes and
    /// how to finish.
    /// </summary>
    internal class LoftTool : WindowTool, IToolGuide, ISelectionPostFilter, ICustomSelectionBucket, IHasToolHints, ISupportToolComplete, IHasToolOptions, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasCommandInitializerData
	{
		private readonly PickboxPlugin pickboxPlugin;
		/// <summary>
		/// Set only while the tool options panel is shown (see InitializeToolOptions);
		/// UpdateBlendShowUVgrid reads its slider and relies on it being present.
		/// </summary>
		private LoftToolOptionsPanel loftToolOptions;
        /// <summary>
        /// Option flags toggled by the blend commands; they are copied into PullToolOptions on each
        /// rebuild and passed to DoLoft, so a changed flag only takes effect once InitFromSelection
        /// runs again.
        /// </summary>
        internal readonly UILoftOptions loftOptions;
		/// <summary>
		/// True once there is something Complete can commit: set by MakeGraphics, by InitPoints, or
		/// by a block-only selection of two or more items, and cleared by ResetInteraction.
		/// </summary>
		private bool canComplete;
		/// <summary>
		/// Scene holding the curves built through selected points; Render draws it separately from
		/// the loft body preview.
		/// </summary>
		private SceneGraph rendering;
		/// <summary>
		/// Faceted preview of the lofted bodies plus one transform per part occurrence;
		/// ResetGraphics disposes its displays.
		/// </summary>
		internal LoftGraphics graphics;
		/// <summary>
		/// Built anew on each rebuild from the selection; it owns the sections, blend points and
		/// loft unit that LoftHandle edits, and ResetInteraction disposes it except while an undo
		/// roll is in progress.
		/// </summary>
		private LoftAggregator loftAggregator;
		/// <summary>
		/// Curves made from an all-point selection; when non-empty, Complete writes them as sketch
		/// curves instead of lofting.
		/// </summary>
		private ITrimmedCurve[] curvesFromPoints;
		/// <summary>
		/// Null until one of the merge commands is used; toggling the active choice off stores
		/// ExtrudeType.Default rather than null, so after the first use it stays non-null and keeps
		/// overriding the PullToolOptions extrude type.
		/// </summary>
		private ExtrudeType? mergeOptions;
		private LoftHandle loftHandle;
		/// <summary>
		/// Start and end magnitudes passed to SetupSections when the depth command runs while
		/// unchecked; the other rebuilds in this class use 1.0 for both.
		/// </summary>
		public double start_mag;
		public double end_mag;
		/// <summary>
		/// Backing value for Mode; the Hint property reads this field directly, so holding Alt does
		/// not change the hint text.
		/// </summary>
		private ToolMode mode;
		/// <summary>
		/// Whether the secondary selection is being treated as a center line; it is kept across
		/// rebuilds until a guide pick or an empty selection changes it.
		/// </summary>
		private bool secondaryIsCenterLine;
		/// <summary>
		/// Read by Complete, which passes it to BlockingBlendCommand, and by the snap association
		/// update handler.
		/// </summary>
		private bool snapAssociation;
        /// <summary>
        /// Slider created in InitializeExpandedOptions; UpdateUVScale maps its integer value to
        /// loftOptions.UVscale.
        /// </summary>
        internal ISliderOption<int> uvSliderDropDown;
        /// <summary>
        /// Fetched once so the same instances can be listed in the extended options combo and found
        /// again there by IndexOf.
        /// </summary>
        private readonly UICommand pullAddCommand;
        private readonly UICommand pullCutCommand;
        private readonly UICommand pullIndependentCommand;

        /// <summary>
        /// The blend starts with the default loft options, picking profiles; the merge choices are
        /// the pull tool's add, cut and independent commands.
        /// </summary>
        public LoftTool(IInteractionWindow window)
            : base(window)
        {
            this.loftOptions = new UILoftOptions();
            this.mode = LoftTool.ToolMode.PickingProfiles;
            this.pullAddCommand = UICommandManager.Instance.GetUICommand("PullAdd");
            this.pullCutCommand = UICommandManager.Instance.GetUICommand("PullCut");
            this.pullIndependentCommand = UICommandManager.Instance.GetUICommand("PullIndependent");
        }

        /// <summary>
        /// Disposes each temporary body display before dropping the preview, so old displays are
        /// released before MakeGraphics replaces them.
        /// </summary>
        internal void ResetGraphics()
        {
            if (this.graphics != null)
            {
                foreach (BodyDisplayTmp bodyDisplayTmp in this.graphics.Displays)
                {
                    bodyDisplayTmp.Dispose();
                }
                this.graphics = null;
            }
        }

        /// <summary>
        /// Holding Alt forces guide picking whatever the stored mode is; the setter changes only
        /// the stored value, so releasing Alt returns to it.
        /// </summary>
        private LoftTool.ToolMode Mode
        {
            get
            {
                if (ModifierKeyHelper.IsPressed(Keys.Alt))
                {
                    return LoftTool.ToolMode.PickingGuides;
                }
                return this.mode;
            }
            set
            {
                this.mode = value;
            }
        }

        /// <summary>
        /// Only the buttons are added here; their execute and update handlers are bound separately
        /// in InitializeToolGuideCommands.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
			dialog.AddButtons(new UICommand[]
			{
				UICommandManager.Instance.GetUICommand("LoftToolGuideSelectProfiles"),
				UICommandManager.Instance.GetUICommand("LoftToolGuideSelectGuides"),
				UICommandManager.Instance.GetUICommand("LoftToolCenterLineSelectLine"),
				UICommandManager.Instance.GetUICommand("ToolGuideCompleteLoft")
			});
		}

		/// <summary>
		/// Binds or unbinds every command the tool answers to with the same enable flag; the
		/// IsEnabled setter calls it, so handlers exist only while the tool is enabled. The depth
		/// end command shares the start command's handlers, so both behave identically.
		/// </summary>
		private void InitializeToolGuideCommands(bool enable)
		{
			UICommandHelper.SetCommandHandlers("LoftToolGuideSelectProfiles", new UICommandEventHandler(this.ToolGuideSelectProfiles_Execute), new EventHandler(this.ToolGuideSelectProfiles_Update), enable);
			UICommandHelper.SetCommandHandlers("LoftToolGuideSelectGuides", new UICommandEventHandler(this.ToolGuideSelectGuides_Execute), new EventHandler(this.ToolGuideSelectGuides_Update), enable);
			UICommandHelper.SetCommandHandlers("LoftToolCenterLineSelectLine", new UICommandEventHandler(this.ToolCenterLineSelectLine_Execute), new EventHandler(this.ToolCenterLineSelectLine_Update), enable);
			UICommandHelper.SetCommandHandlers("ToolGuideCompleteLoft", new UICommandEventHandler(this.ToolGuideCompleteLoft_Execute), new EventHandler(this.ToolGuideCompleteLoft_Update), enable);
			UICommandHelper.SetCommandHandlers("PeriodicBlend", new UICommandEventHandler(this.ExecutePeriodicBlend), new EventHandler(this.UpdatePeriodicBlend), enable);
			UICommandHelper.SetCommandHandlers("RotationalBlend", new UICommandEventHandler(this.ExecuteRotationalBlend), new EventHandler(this.UpdateRotationalBlend), enable);
			UICommandHelper.SetCommandHandlers("BlendCreateRuledSurfaces", new UICommandEventHandler(this.ExecuteBlendCreateRuledSurfaces), new EventHandler(this.UpdateBlendCreateRuledSurfaces), enable);
			UICommandHelper.SetCommandHandlers("BlendCreateSweptBlend", new UICommandEventHandler(this.ExecuteBlendCreateGlobalGuideBlend), new EventHandler(this.UpdateBlendCreateGlobalGuideBlend), enable);
			UICommandHelper.SetCommandHandlers("BlendClockIt", new UICommandEventHandler(this.ExecuteBlendClockIt), new EventHandler(this.UpdateBlendClockIt), enable);
			UICommandHelper.SetCommandHandlers("BlendTopoForm", new UICommandEventHandler(this.ExecuteBlendTopoForm), new EventHandler(this.UpdateBlendTopoForm), enable);
			UICommandHelper.SetCommandHandlers("BlendSheetMetal", new UICommandEventHandler(this.ExecuteSheetMetalBlend), new EventHandler(this.UpdateSheetMetalBlend), enable);
			UICommandHelper.SetCommandHandlers("NormalToCenterline", new UICommandEventHandler(this.ExecuteNormalToCenterlineBlend), new EventHandler(this.UpdateNormalToCenterlineBlend), enable);
			UICommandHelper.SetCommandHandlers("BlendShowUVgrid", new UICommandEventHandler(this.ExecuteBlendShowUVgrid), new EventHandler(this.UpdateBlendShowUVgrid), enable);
			UICommandHelper.SetCommandHandlers("BlendDepthStartValue", new UICommandEventHandler(this.ExecuteBlendDepthStartValue), new EventHandler(this.UpdateBlendDepthStartValue), enable);
			UICommandHelper.SetCommandHandlers("BlendDepthEndValue", new UICommandEventHandler(this.ExecuteBlendDepthStartValue), new EventHandler(this.UpdateBlendDepthStartValue), enable);
			UICommandHelper.SetCommandHandlers("PullAdd", new UICommandEventHandler(this.ExecutePullAdd), new EventHandler(this.UpdatePullAdd), enable);
			UICommandHelper.SetCommandHandlers("PullCut", new UICommandEventHandler(this.ExecutePullCut), new EventHandler(this.UpdatePullCut), enable);
			UICommandHelper.SetCommandHandlers("PullIndependent", new UICommandEventHandler(this.ExecutePullIndependent), new EventHandler(this.UpdatePullIndependent), enable);
			UICommandHelper.SetCommandHandlers("BlendToolSnapAssociation", new UICommandEventHandler(this.ExecuteBlendSnapAssociation), new EventHandler(this.UpdateBlendSnapAssociation), enable);
		}

		/// <summary>
		/// Update handlers that check IsActive leave the command state untouched while the tool is
		/// inactive.
		/// </summary>
		private void ToolGuideSelectGuides_Update(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			((UICommand)sender).Checked = (this.Mode == LoftTool.ToolMode.PickingGuides);
		}

		private void ToolCenterLineSelectLine_Update(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			// With no sections yet or all profiles planar, the command is enabled and its check
			// follows the mode; with any non-planar profile it is disabled and returns before the
			// check state is touched.
			if (this.loftAggregator == null || this.loftAggregator.AllPlanarProfiles())
			{
                ((UICommand)sender).Enabled = true;
            }
            else if (!this.loftAggregator.AllPlanarProfiles())
            {
                ((UICommand)sender).Enabled = this.loftAggregator.AllPlanarProfiles();
                return;
            }
			((UICommand)sender).Checked = (this.Mode == LoftTool.ToolMode.PickingCenterLine);
		}

		private void ToolGuideSelectProfiles_Update(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			((UICommand)sender).Checked = (this.Mode == LoftTool.ToolMode.PickingProfiles);
		}

		/// <summary>
		/// Execute handlers for the guide buttons only change the stored mode; the next pick is
		/// routed through NextSelectionBucket accordingly, and no rebuild happens here.
		/// </summary>
		private void ToolGuideSelectGuides_Execute(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Mode = LoftTool.ToolMode.PickingGuides;
		}

		private void ToolCenterLineSelectLine_Execute(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Mode = LoftTool.ToolMode.PickingCenterLine;
		}

		private void ToolGuideSelectProfiles_Execute(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Mode = LoftTool.ToolMode.PickingProfiles;
		}

		/// <summary>
		/// Periodic needs three or more sections, or point-derived curves that are either several
		/// curves or a single curve whose geometry is not a line. Example: ruled mode with three
		/// distinct points gives two segments, which enables it.
		/// </summary>
		private void UpdatePeriodicBlend(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
			bool hasEnoughSections = this.loftAggregator != null && this.loftAggregator.SectionCount >= 3;
			bool hasCurvedPointCurves = this.curvesFromPoints != null && ((this.curvesFromPoints.Length == 1 && !((IHasGeometry)this.curvesFromPoints[0]).IsGeometry<ILine>()) || this.curvesFromPoints.Length > 1);
            uicommand.Enabled = (hasEnoughSections || hasCurvedPointCurves);
			uicommand.Checked = this.loftOptions.Periodic;
		}

		/// <summary>
		/// Also enables the UV scale slider only while the grid is shown; this reads
		/// loftToolOptions and so relies on the options panel existing.
		/// </summary>
		private void UpdateBlendShowUVgrid(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
			uicommand.Enabled = true;
			uicommand.Checked = this.loftOptions.ShowUVgrid;
            this.loftToolOptions.blendOptionsGroup.uvSliderDropDown.Enabled = this.loftOptions.ShowUVgrid;
        }

		/// <summary>
		/// Enabled only when the aggregator reports a start with tangent; both depth commands share
		/// this handler.
		/// </summary>
		private void UpdateBlendDepthStartValue(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
            if (this.loftAggregator != null && this.loftAggregator.HasStartWithTangent())
            {
                uicommand.Enabled = true;
            }
            else
            {
                uicommand.Enabled = false;
            }

        }

        /// <summary>
        /// Rotational, ruled and sheet metal exclude each other through these enable rules: each is
        /// disabled while either of the other two is on, yet its check still shows its own flag.
        /// </summary>
        private void UpdateRotationalBlend(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
			uicommand.Enabled = (!this.loftOptions.RuledSegments && !this.loftOptions.SheetMetalBlend);
			uicommand.Checked = this.loftOptions.RotationalSegments;
		}

		private void UpdateBlendCreateRuledSurfaces(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
			uicommand.Enabled = (!this.loftOptions.RotationalSegments && !this.loftOptions.SheetMetalBlend);
			uicommand.Checked = this.loftOptions.RuledSegments;
		}

		/// <summary>
		/// Global guide blend needs guide curves, none of the other segment modes and no
		/// point-derived curves; its check shows LocalGuide, the flag its command toggles.
		/// </summary>
		private void UpdateBlendCreateGlobalGuideBlend(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
            if (this.loftAggregator == null)
            {
                uicommand.Enabled = false;
                return;
            }
            if (!this.loftAggregator.HasGuideCurves())
            {
                uicommand.Enabled = false;
                return;
            }
			uicommand.Enabled = (!this.loftOptions.RotationalSegments && !this.loftOptions.RuledSegments && !this.loftOptions.SheetMetalBlend && this.curvesFromPoints == null);
			uicommand.Checked = this.loftOptions.LocalGuide;
		}

		/// <summary>
		/// Topo form applies only without guide curves and when every section loop is closed;
		/// openLoop is cleared by any loop that is not closed, which disables the command.
		/// </summary>
		private void UpdateBlendTopoForm(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
            if (this.loftAggregator == null)
            {
                uicommand.Enabled = false;
                return;
            }
            if (this.loftAggregator.HasGuideCurves())
            {
                uicommand.Enabled = false;
                return;
            }

            bool openLoop = true;
            // When AllSectionLoops is null the closed-loop check is skipped and only the option
            // rules below decide.
            if (this.loftAggregator.AllSectionLoops != null)
            {
                foreach (LoftSectionLoop loftSectionLoop in this.loftAggregator.AllSectionLoops)
                {
                    if (loftSectionLoop.Closed == false)
                        openLoop = false;
                }
                if (openLoop == false)
                {
                    uicommand.Enabled = false;
                    return;
                }
            }
            

			uicommand.Enabled = (!this.loftOptions.RotationalSegments && !this.loftOptions.RuledSegments && !this.loftOptions.SheetMetalBlend && this.curvesFromPoints == null);
			uicommand.Checked = this.loftOptions.MergeWireCoedges;
		}

		/// <summary>
		/// Clock-it needs guide curves, only closed loops, and at least one section whose profile
		/// has more than one curve; if every profile has at most one curve, noPointProfile stays
		/// true and the command is disabled.
		/// </summary>
		private void UpdateBlendClockIt(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
            if (this.loftAggregator == null)
            {
                uicommand.Enabled = false;
                return;
            }
            if (!this.loftAggregator.HasGuideCurves())
            {
                uicommand.Enabled = false;
                return;
            }

            bool openLoop = true;
            bool noPointProfile = true;
            if (this.loftAggregator.AllSectionLoops != null)
            {
                foreach (LoftSectionLoop loftSectionLoop in this.loftAggregator.AllSectionLoops)
                {
                    if (loftSectionLoop.Profile != null && loftSectionLoop.Profile.Count > 1)
                        noPointProfile = false;
                    if (loftSectionLoop.Closed == false)
                        openLoop = false;
                }
                if (noPointProfile || openLoop == false)
                {
                    uicommand.Enabled = false;
                    return;
                }
            }


            uicommand.Enabled = (!this.loftOptions.RotationalSegments && !this.loftOptions.RuledSegments && !this.loftOptions.SheetMetalBlend && this.curvesFromPoints == null);
			uicommand.Checked = this.loftOptions.ClockIt;
		}

		/// <summary>
		/// Offered only for exactly two sections, or before any aggregator exists, and not while
		/// local guide, rotational, ruled or clock-it is on.
		/// </summary>
		private void UpdateNormalToCenterlineBlend(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
            bool secondProfile = true;
            if (this.loftAggregator != null)
            {
                secondProfile = (this.loftAggregator.SectionCount == 2);
            }
			uicommand.Enabled = (!this.loftOptions.LocalGuide && !this.loftOptions.RotationalSegments && !this.loftOptions.RuledSegments && !this.loftOptions.LocalGuide && !this.loftOptions.ClockIt && secondProfile);
			uicommand.Checked = this.loftOptions.NormalToCenterlineBlend;
		}

		/// <summary>
		/// Sheet metal needs exactly two sections, all closed, and none of the other segment modes;
		/// with no aggregator both conditions default to true. The single &amp; between the two
		/// bools evaluates both sides but gives the same result as &amp;&amp;.
		/// </summary>
		private void UpdateSheetMetalBlend(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
            bool openLoop = true;
            bool wireProfile = true;
            if (this.loftAggregator != null)
            {
                wireProfile = (this.loftAggregator.SectionCount == 2);
                foreach (LoftSectionLoop loftSectionLoop in this.loftAggregator.AllSectionLoops)
                {
                    if (loftSectionLoop.Closed == false)
                    {
                        openLoop = false;
                        break;
                    }
                }
            }
			uicommand.Enabled = (!this.loftOptions.LocalGuide && !this.loftOptions.RotationalSegments && !this.loftOptions.RuledSegments && !this.loftOptions.LocalGuide && !this.loftOptions.ClockIt && wireProfile & openLoop);
			uicommand.Checked = this.loftOptions.SheetMetalBlend;
		}

		/// <summary>
		/// Toggle handlers flip one flag and rebuild the whole preview from the current selection
		/// with magnitudes of 1.0.
		/// </summary>
		private void ExecutePeriodicBlend(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.loftOptions.Periodic = !this.loftOptions.Periodic;
			this.InitFromSelection(1.0, 1.0);
		}

		private void ExecuteRotationalBlend(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.loftOptions.RotationalSegments = !this.loftOptions.RotationalSegments;
			this.InitFromSelection(1.0, 1.0);
		}

		private void ExecuteBlendShowUVgrid(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.loftOptions.ShowUVgrid = !this.loftOptions.ShowUVgrid;
			((IHostWindow)base.Window).UpdateScenes(UpdateSceneType.Gizmos, false, false);
		}

		/// <summary>
		/// A checked command rebuilds with magnitudes of 1.0; an unchecked one rebuilds with
		/// start_mag and end_mag.
		/// </summary>
		private void ExecuteBlendDepthStartValue(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			if (((UICommand)sender).Checked)
			{
				this.InitFromSelection(1.0, 1.0);
				return;
			}
			this.InitFromSelection(this.start_mag, this.end_mag);
		}

		private void ExecuteBlendCreateRuledSurfaces(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.loftOptions.RuledSegments = !this.loftOptions.RuledSegments;
			this.InitFromSelection(1.0, 1.0);
		}

		/// <summary>
		/// Local guide and clock-it are kept exclusive: switching one on clears the other before
		/// the rebuild.
		/// </summary>
		private void ExecuteBlendCreateGlobalGuideBlend(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.loftOptions.LocalGuide = !this.loftOptions.LocalGuide;
			if (this.loftOptions.LocalGuide)
			{
				this.loftOptions.ClockIt = false;
			}
			this.InitFromSelection(1.0, 1.0);
		}

		private void ExecuteBlendClockIt(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.loftOptions.ClockIt = !this.loftOptions.ClockIt;
			if (this.loftOptions.ClockIt)
			{
				this.loftOptions.LocalGuide = false;
			}
			this.InitFromSelection(1.0, 1.0);
		}

		private void ExecuteBlendTopoForm(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.loftOptions.MergeWireCoedges = !this.loftOptions.MergeWireCoedges;
			this.InitFromSelection(1.0, 1.0);
		}

		private void ExecuteSheetMetalBlend(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.loftOptions.SheetMetalBlend = !this.loftOptions.SheetMetalBlend;
			this.InitFromSelection(1.0, 1.0);
		}

		/// <summary>
		/// The flag always flips, but a rebuild happens only when a center line is being picked or
		/// has already been taken.
		/// </summary>
		private void ExecuteNormalToCenterlineBlend(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.loftOptions.NormalToCenterlineBlend = !this.loftOptions.NormalToCenterlineBlend;
			if (this.Mode == LoftTool.ToolMode.PickingCenterLine || this.secondaryIsCenterLine)
			{
				this.InitFromSelection(1.0, 1.0);
			}
		}

		/// <summary>
		/// The complete button stays visible and unchecked; only its enabled state follows
		/// CanComplete.
		/// </summary>
		private void ToolGuideCompleteLoft_Update(object sender, EventArgs e)
		{
			UICommand uicommand = (UICommand)sender;
			uicommand.Enabled = this.CanComplete;
			uicommand.Visible = true;
			uicommand.Checked = false;
		}

		/// <summary>
		/// Returns to profile picking and clears the window's alternate selection flag before
		/// committing, so the next pick starts a fresh profile set.
		/// </summary>
		private void ToolGuideCompleteLoft_Execute(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Mode = LoftTool.ToolMode.PickingProfiles;
			((IHostWindow)base.Window).NextSelectionAlt = false;
			this.Complete();
		}

		/// <summary>
		/// Each merge command toggles between its own type and Default, and choosing one while
		/// another is active switches straight to it. Example: null becomes MergeBodies, then
		/// Default, then MergeBodies again.
		/// </summary>
		public void ExecutePullAdd(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.mergeOptions = new ExtrudeType?((this.mergeOptions == ExtrudeType.MergeBodies) ? ExtrudeType.Default : ExtrudeType.MergeBodies);
			this.InitFromSelection(1.0, 1.0);
		}

		private void UpdatePullAdd(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand uicommand = (UICommand)sender;
			uicommand.Enabled = true;
			uicommand.Checked = (this.mergeOptions == ExtrudeType.MergeBodies);
		}

		public void ExecutePullCut(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.mergeOptions = new ExtrudeType?((this.mergeOptions == ExtrudeType.CutMaterial) ? ExtrudeType.Default : ExtrudeType.CutMaterial);
			this.InitFromSelection(1.0, 1.0);
		}

		private void UpdatePullCut(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand uicommand = (UICommand)sender;
			uicommand.Enabled = true;
			uicommand.Checked = (this.mergeOptions == ExtrudeType.CutMaterial);
		}

		public void ExecutePullIndependent(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.mergeOptions = new ExtrudeType?((this.mergeOptions == ExtrudeType.IndependentBody) ? ExtrudeType.Default : ExtrudeType.IndependentBody);
			this.InitFromSelection(1.0, 1.0);
		}

		private void UpdatePullIndependent(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand uicommand = (UICommand)sender;
			uicommand.Enabled = true;
			uicommand.Checked = (this.mergeOptions == ExtrudeType.IndependentBody);
		}

		/// <summary>
		/// Only flips the flag with no rebuild, since the preview does not read it.
		/// </summary>
		public void ExecuteBlendSnapAssociation(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.snapAssociation = !this.snapAssociation;
		}

		/// <summary>
		/// Shown and enabled only when the update info reports blocking and the merge choice is not
		/// cut; the check also requires blocking as well as the flag.
		/// </summary>
		private void UpdateBlendSnapAssociation(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand uicommand = (UICommand)sender;
			bool hasBlocking = CoreCommandContainer.Instance.UpdateInfo.HasBlocking;
			uicommand.Enabled = (hasBlocking && this.mergeOptions != ExtrudeType.CutMaterial);
			uicommand.Visible = (hasBlocking && this.mergeOptions != ExtrudeType.CutMaterial);
			uicommand.Checked = (hasBlocking && this.snapAssociation);
		}

		/// <summary>
		/// Always false.
		/// </summary>
		public bool Locked
		{
			get
			{
				return false;
			}
		}

		private void OnReset()
		{
			if (this.Reset != null)
            {
                this.Reset(this, new EventArgs());
            }
        }

		public event EventHandler Reset;

		/// <summary>
		/// Repeated values are ignored, so handlers and the selection event are never bound twice.
		/// Enabling binds commands, pushes the post filter, subscribes to selection changes, builds
		/// the preview and sets hints; disabling mirrors this and resets interaction instead of
		/// building.
		/// </summary>
		public override bool IsEnabled
		{
			set
			{   
                if (value == base.IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
                this.InitializeToolGuideCommands(value);
                if (value)
                {
                    ((IHasSelectionPostFilters)base.Window).PushSelectionPostFilter(this, true);
                }
                else
                {
                    ((IHasSelectionPostFilters)base.Window).PopSelectionPostFilter(this, true);
                }
                if (value)
                {
                    base.Window.SelectionChanged += this.Window_SelectionChanged;
                }
                else
                {
                    base.Window.SelectionChanged -= this.Window_SelectionChanged;
                    ((IHostWindow)base.Window).NextSelectionAlt = false;
                }
                if (value)
                {
                    this.InitFromSelection(1.0, 1.0);
                }
                else
                {
                    this.ResetInteraction();
                }
                this.InitGestureHints(value);
            }
		}

		/// <summary>
		/// Clears everything derived from the selection, including the drag handle. While undo is
		/// rolling the aggregator is neither disposed nor cleared, so it survives the roll.
		/// </summary>
		private void ResetInteraction()
		{
			this.canComplete = false;
			this.rendering = null;
			this.ResetGraphics();
			if (this.loftAggregator != null && !UndoManagerBase.Instance.IsRolling)
			{
				this.loftAggregator.Dispose();
				this.loftAggregator = null;
			}
			this.curvesFromPoints = null;
			base.ClearHandles();
			this.loftHandle = null;
		}

		/// <summary>
		/// Only in center line mode are preselection hits widened to whole tangent chains; empty
		/// lists pass through unchanged.
		/// </summary>
		private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
		{
			if (e.Hitlist.Count == 0)
			{
				return;
			}
			if (this.Mode == LoftTool.ToolMode.PickingCenterLine)
			{
				LoftTool.UpselectCurveToCurveChange(e);
			}
		}

		/// <summary>
		/// Each sketch curve hit becomes one hit per curve in its tangent chain, all sharing the
		/// original hit point and distance; other hits are copied unchanged. The list is cleared
		/// and refilled in place because the event args hold that same list.
		/// </summary>
		private static void UpselectCurveToCurveChange(PreselectionHitListEventArgs e)
		{
			if (e.Hitlist.Count == 0)
			{
				return;
			}
			SelectionHitList selectionHitList = new SelectionHitList();
			foreach (SelectionHit selectionHit in e.Hitlist)
			{
				IEvaluation targetEvaluation = selectionHit.TargetEvaluation;
				if (targetEvaluation is ISketchCurve)
				{
					List<ISketchCurve> visitedCurves = new List<ISketchCurve>();
					ICollection<ISketchCurve> tangentChain = SketchLoopHelper.GetTangentChain(targetEvaluation as ISketchCurve, visitedCurves, out int chainCount);
					foreach (ISketchCurve targetEval in tangentChain)
					{
						selectionHitList.Add(new SelectionHit(targetEval, selectionHit.ApproximatePoint, selectionHit.DistanceAlong));
					}
				}
				else
				{
					selectionHitList.Add(selectionHit);
				}
			}
			e.Hitlist.Clear();
			e.Hitlist.AddRange(selectionHitList);
		}

		/// <summary>
		/// Replaces an open body that has exactly one face by that face, keeping order, so a picked
		/// surface body counts as a face profile; closed bodies and all other items pass unchanged.
		/// </summary>
		private ICollection<IEvaluation> FilteredSelection(ICollection<IEvaluation> evals)
		{
			List<IEvaluation> filtered = new List<IEvaluation>();
			foreach (IEvaluation evaluation in evals)
			{
				INominalBody nominalBody = evaluation as INominalBody;
				if (nominalBody != null && !nominalBody.Form.Body.IsClosedBody && nominalBody.Faces.Count == 1)
				{
					filtered.Add(nominalBody.Faces.First<INominalFace>());
				}
				else
				{
					filtered.Add(evaluation);
				}
			}
			return filtered;
		}

		protected override IContextFactory CurrentContextFactory
		{
			get
			{
				return NativeContextFactoryWithFallback<IDesignContext>.Instance;
			}
		}

		/// <summary>
		/// Built fresh on each read from the current mirror-relationship setting, with the other
		/// two flags true.
		/// </summary>
		private GeometryCommandOptions GeometryCommandOptions
		{
			get
			{
				return new GeometryCommandOptions(this.CurrentContext.ModificationOptions.MaintainMirrorRelationships, true, true);
			}
		}

		/// <summary>
		/// Returns null without a design context or with an empty primary selection; otherwise a
		/// dynamic object whose Points are the point curves of the filtered selection and whose
		/// Guides are every geometric item in the secondary selection.
		/// </summary>
		public object GetData()
		{
			IDesignContext designContext = this.CurrentContext as IDesignContext;
			if (designContext == null || designContext.Selection.Count == 0)
			{
				return null;
			}
			List<IGeometric> points = FilteredSelection(designContext.Selection).OfType<IGeometric>().Where((IGeometric g) => g.IsGeometry<IPointCurve>()).ToList<IGeometric>();
			List<IGeometric> guides = designContext.SecondarySelection.OfType<IGeometric>().ToList<IGeometric>();
			dynamic result = new ExpandoObject();
			result.Points = points;
			result.Guides = guides;
			return result;
		}

		/// <summary>
		/// With a center line, any point-like profile or zero-length sketch curve is rejected and
		/// reported as a status problem.
		/// </summary>
		private bool IsValidProfileSelection(ICollection<IEvaluation> evals)
		{
			if (this.secondaryIsCenterLine)
			{
				foreach (IEvaluation evaluation in evals)
				{
					if (evaluation is IDatumPoint || evaluation is IEdgePoint || evaluation is ICurvePoint || evaluation is IPointCurve || (evaluation is ISketchCurve EvaluationCurve && EvaluationCurve.TrimmedCurve.Length == 0.0))
					{
						Session.Current.StatusQueue.ReportStatus(Resources.CenterLinePointProfileMessage, StatusMessageType.Problem);
						return false;
					}
				}
			}

			// With more than one face, segment, datum point, edge point or curve point, point
			// items may only sit first or last. Example: point, curve, point passes; curve, point,
			// curve fails at index 1.
			if (evals.OfType<INominalFace>().Count<INominalFace>() + evals.OfType<ISegment>().Count<ISegment>() + evals.OfType<DatumPoint>().Count<DatumPoint>() + evals.OfType<IEdgePoint>().Count<IEdgePoint>() + evals.OfType<ICurvePoint>().Count<ICurvePoint>() > 1)
			{
				int index = 0;
				foreach (IEvaluation evaluation2 in evals)
				{
					if (index > 0 && index < evals.Count - 1 && (evaluation2 is IDatumPoint || evaluation2 is IEdgePoint || evaluation2 is ICurvePoint || evaluation2 is IPointCurve))
					{
						return false;
					}
					index++;
				}
				return true;
			}
			// Otherwise the selection is valid only with at least two block faces or at least two
			// block edges.
			return evals.OfType<IBlockFace>().Count<IBlockFace>() > 1 || evals.OfType<IBlockEdge>().Count<IBlockEdge>() > 1;
		}

		/// <summary>
		/// Rebuilds the preview from scratch on each call, so callers only change options or
		/// magnitudes and let this method read the selection again.
		/// </summary>
		public void InitFromSelection(double in_magnitude = 1.0, double out_magnitude = 1.0)
        {
            this.ResetInteraction();
            IDesignContext designContext = this.CurrentContext as IDesignContext;
            // With nothing selected the center line choice is forgotten and the scene refreshed,
            // which erases the old preview.
            if (designContext == null || (designContext.Selection.Count == 0 && designContext.SecondarySelection.Count == 0))
            {
                this.secondaryIsCenterLine = false;
                ((IHostWindow)base.Window).UpdateScenes();
                return;
            }
            // A non-empty secondary selection is taken as a center line in center line mode and as
            // guides in guide mode; in profile mode the previous choice is kept.
            if (this.Mode == LoftTool.ToolMode.PickingCenterLine && designContext.SecondarySelection.Count >= 1)
            {
                this.secondaryIsCenterLine = true;
            }
            else if (this.Mode == LoftTool.ToolMode.PickingGuides && designContext.SecondarySelection.Count >= 1)
            {
                this.secondaryIsCenterLine = false;
            }
            ICollection<IEvaluation> source = FilteredSelection(designContext.Selection);
            IGeometric[] pointCurves = source.OfType<IGeometric>().Where((IGeometric g) => g.IsGeometry<IPointCurve>()).ToArray<IGeometric>();
            // The point path is tried only when every filtered item is a point curve; if
            // InitPoints makes no curve it returns false and the profile path continues. Fewer
            // than two points, or two coincident points, also stop here with nothing to complete.
            if (pointCurves.Count<IGeometric>() == source.Count && this.InitPoints(designContext, pointCurves))
            {
                return;
            }
            if (!this.IsValidProfileSelection(source))
            {
                return;
            }
            PullToolOptions pullToolOptions = new PullToolOptions();
            // CenterLine is set while merely in center line mode, even before any center line is
            // picked.
            pullToolOptions.CenterLine = (this.Mode == LoftTool.ToolMode.PickingCenterLine || this.secondaryIsCenterLine);
            pullToolOptions.PeriodicBlend = this.loftOptions.Periodic;
            pullToolOptions.RotationalBlend = this.loftOptions.RotationalSegments;
            pullToolOptions.CreateRuledSurfaceBlend = this.loftOptions.RuledSegments;
            // The stored flag is LocalGuide, so the global guide option is its inverse.
            pullToolOptions.CreateGlobalGuideBlend = !this.loftOptions.LocalGuide;
            pullToolOptions.ClockIt = this.loftOptions.ClockIt;
            pullToolOptions.SheetMetalBlend = this.loftOptions.SheetMetalBlend;
            pullToolOptions.NormalToCenterline = this.loftOptions.NormalToCenterlineBlend;
            pullToolOptions.MergeWireCoedge = this.loftOptions.MergeWireCoedges;
            // A merge choice overrides the default extrude type only once one has been made.
            if (this.mergeOptions != null)
            {
                pullToolOptions.ResetDefaultExtrudeType();
                pullToolOptions.ExtrudeType = this.mergeOptions.Value;
            }
            IBlockEdge[] blockEdges = source.OfType<IBlockEdge>().ToArray<IBlockEdge>();
            IBlockFace[] blockFaces = source.OfType<IBlockFace>().ToArray<IBlockFace>();
            // A selection made only of block edges or only of block faces needs no aggregator; it
            // is completable with two or more items, and Complete sends it to
            // BlockingBlendCommand.
            if (blockEdges.Count<IBlockEdge>() == source.Count || blockFaces.Count<IBlockFace>() == source.Count)
            {
                if (source.Count > 1)
                {
                    this.canComplete = true;
                }
                return;
            }
            // SetupSections must run before InitFromLoftAggregator reads the loft unit; the
            // magnitudes are 1.0 unless the depth command passed start_mag and end_mag.
            this.loftAggregator = new LoftAggregator(base.Window, this.GeometryCommandOptions, designContext, pullToolOptions);
            this.loftAggregator.SetupSections(in_magnitude, out_magnitude);
            if (this.InitFromLoftAggregator(designContext))
            {
                // The drag handle is added whenever the loft step returns true, including when no
                // loft unit exists yet, but never for sheet metal blends.
                if (!pullToolOptions.SheetMetalBlend)
                {
                    this.loftHandle = new LoftTool.LoftHandle(base.Window, this);
                    this.Handles.Add(this.loftHandle);
                }
            }
            ((IHostWindow)base.Window).UpdateScenes();
        }

		/// <summary>
		/// Lazily yields one mesh primitive per rendered face, triangulated as a triangle list at
		/// the scene's tessellation quality, then one curve primitive per edge built from a clone
		/// of its curve trimmed to the edge interval. Faces always come before edges in the
		/// sequence.
		/// </summary>
		public static IEnumerable<Primitive> GetMeshPrimitives(ISolidBody solidBody)
		{
			TessellationInfo tessellationInfo = new TessellationInfo(GraphicsSceneContext.TessellationQuality, UserSettings.Default.MultiThreadedFaceting);
			foreach (IFaceRendering faceRendering in ((IBodyWithFacesInternal)solidBody).GetFacetRendering(null, tessellationInfo).FaceRendering.Values)
			{
				PositionNormalFacetVertex[] vertices = (from v in faceRendering.Vertices
				select new PositionNormalFacetVertex(v.Position, v.Normal)).ToArray<PositionNormalFacetVertex>();
				Facet[] facets = (from f in faceRendering.FacetStrips.SelectMany((IFacetStrip f) => f.GetFacets(FacetStripType.TriangleList))
				select new Facet(f.Vertex0, f.Vertex1, f.Vertex2)).ToArray<Facet>();
				yield return new GeneralMeshPrimitive(vertices, facets);
			}
			foreach (IEdge edge in ((IBodyWithEdgesInternal)solidBody).Edges)
			{
				ITrimmedCurve curve = TrimmedCurve.Create(edge.Curve.Clone(), edge.Interval);
				yield return new CurvePrimitive(curve);
			}
		}

		/// <summary>
		/// Runs the loft on the current aggregator and builds its preview, returning canComplete; a
		/// missing loft unit returns true, and a center line with non-planar profiles returns
		/// false. LoftHandle also calls it after a drag, without rebuilding the sections.
		/// </summary>
		private bool InitFromLoftAggregator(IDesignContext designContext)
		{
			List<Primitive> meshPrimitives = new List<Primitive>();
			IList<ISolidBody> bodies = null;
			this.canComplete = false;
			// The loft bodies are made while the scratch partition is set; leaving the using block
			// disposes that setting.
			using (new SetPartition(Partition.Scratch))
			{
				LoftUnit loftUnit = this.loftAggregator.LoftUnit;
				if (loftUnit == null)
				{
					((IHostWindow)base.Window).UpdateScenes();
					return true;
				}

				CopyTracker profileTracker = new CopyTracker(TrackerOptions.CopyUnit);
				CopyTracker guideTracker = new CopyTracker(TrackerOptions.CopyUnit);
				// Center line lofts need planar profiles; this is checked after the loft unit
				// exists, and a status message is reported instead of lofting.
				if (this.loftAggregator.LoftUnit.centerLine != null && !this.loftAggregator.AllPlanarProfiles())
				{
					Session.Current.StatusQueue.ReportStatus(Resources.CenterLineNonPlanarProfileMessage);
					return false;
				}
				string error;
				// A null result is treated as no bodies so Any can be called below. The error text
				// then picks the status message, tried in order: self-intersecting wire, improper
				// intersections (selection order without a center line, bad center line with one),
				// bad surface, guide problems, then a generic blend failure.
				bodies = (loftUnit.DoLoft(this.loftOptions, profileTracker, guideTracker, out error) ?? Collections.EmptyArray<ISolidBody>.Default);
				if (!bodies.Any<ISolidBody>() && error.Contains("Wire has self-intersection"))
				{
					Session.Current.StatusQueue.ReportStatus(Resources.LoftToolBadProfile);
				}
				else
				{
					if (!bodies.Any<ISolidBody>() && (error.Contains("improper face intersection") || error.Contains("improper edge intersection")) && !this.secondaryIsCenterLine)
					{
						Session.Current.StatusQueue.ReportStatus(Resources.LoftToolBadProfileSelectionOrder);
					}
					else if (!bodies.Any<ISolidBody>() && (error.Contains("improper face intersection") || error.Contains("improper edge intersection")) && this.secondaryIsCenterLine)
					{
						Session.Current.StatusQueue.ReportStatus(Resources.BadCenterLine);
					}
					else if (!bodies.Any<ISolidBody>() && error.Contains("Bad surface condition"))
					{
						Session.Current.StatusQueue.ReportStatus(Resources.IllegalSurface);
					}
                    else if ((!bodies.Any<ISolidBody>() && error.Contains("GuideCurves")) || error.Contains("Guide(s) do not intersect profile(s)"))
                    {
                        Session.Current.StatusQueue.ReportStatus(Resources.BadGuideCurves);
                    }
					else if (!bodies.Any<ISolidBody>())
					{
						Session.Current.StatusQueue.ReportStatus(Resources.BlendFailure);
					}
				}
				// Bodies are moved by the inverse of the transform from master of the aggregator's
				// parent part, or of the current part when there is none; an identity transform
				// skips the loop.
				Matrix transform = Matrix.Identity;
				IPart parentPart = this.loftAggregator.GetParentPart(null);
				if (parentPart == null)
				{
					transform = TransformOcc.GetTransformFromMaster(base.Window.GetActiveContext<IDesignContext>().CurrentPart);
				}
				else
				{
					transform = TransformOcc.GetTransformFromMaster(parentPart);
				}
				if (!transform.IsIdentity)
				{
					foreach (ISolidBody solidBody in bodies)
					{
						((ITransformable)solidBody).Transform(transform.Inverse);
					}
				}
			}

			// Over-constrained edges are reported with their nominal edges even when the loft
			// succeeded.
			IList<IEdge> overConstrainedEdges = this.loftAggregator.LoftUnit.GetOverConstrainedEdges();
			if (overConstrainedEdges.Any<IEdge>())
			{
				IList<INominalEdge> nominalEdgeList = this.loftAggregator.GetNominalEdgeList(overConstrainedEdges);
				Session.Current.StatusQueue.ReportStatus<INominalEdge>(Resources.LoftToolInconsistentConstraints, nominalEdgeList);
			}    
			
			// On this path only MakeGraphics sets canComplete to true, so no bodies leaves it
			// false.
			if (bodies.Count > 0)
            {
                this.MakeGraphics(designContext, bodies, meshPrimitives);
            }

			return this.canComplete;
		}

		/// <summary>
		/// Without an aggregator the part is the current part and the appearance comes from the
		/// parent of the first selected face, so that path expects a face in the selection.
		/// </summary>
		private void MakeGraphics(IDesignContext designContext, IList<ISolidBody> bodies, List<Primitive> meshPrimitives)
		{
			IPart part;
			BodyAppearanceHelper body;
			if (this.loftAggregator != null)
			{
				NewLoftCommand.FindPartContext(this.loftAggregator, designContext, out part, out body);
			}
			else
			{
				part = designContext.CurrentPart;
				IEvaluation[] evals = FilteredSelection(designContext.Selection).ToArray<IEvaluation>();
				body = new BodyAppearanceHelper(evals.OfType<INominalFace>().First<INominalFace>().Parent);
			}
			// The preview color is the body's override color when one exists, otherwise the
			// current layer color.
			Color color = ((body == null) || !body.OverrideColor.HasValue) ? ((IHasPresentation)designContext).CurrentLayer.Color : body.OverrideColor.Value;
			this.ResetGraphics();
			this.graphics = new LoftGraphics();
			this.graphics.SetColors(color);
			// Each body gets a faceted display validated for position-normal-textured vertices
			// before it is stored.
			BodyDisplayTmp[] displays = new BodyDisplayTmp[bodies.Count];
			for (int i = 0; i < displays.Length; i++)
			{
				BodyDisplayTmp bodyDisplayTmp = new BodyDisplayTmp(bodies[i], true);
				bodyDisplayTmp.EnsureBodyFaceting();
				bodyDisplayTmp.ValidateBodyMesh(CustomVertex.PositionNormalTextured.StrideSize);
				displays[i] = bodyDisplayTmp;
			}
			this.graphics.Displays = displays;
			List<Matrix> transforms = new List<Matrix>();
			// When the target part is not the root, the preview is drawn once per occurrence of
			// that part using each occurrence's transform from master; identity is used when none
			// is found.
			if (part != designContext.RootPart)
            {
                foreach (IPart otherPart in designContext.RootPart.WalkParts)
                {
                    if (otherPart is IPartOcc partOcc && partOcc.Master == part)
                        transforms.Add(partOcc.TransformFromMaster);
                }
            }
			if (transforms.Count == 0)
            {
                transforms.Add(Matrix.Identity);
            }
			this.graphics.Transforms = transforms.ToArray();
			this.canComplete = true;
		}

		/// <summary>
		/// Builds curves through the selected point curves in selection order. Returns true when
		/// the selection was handled, including too few points or two coincident points that leave
		/// no preview, and false when no curve could be made, so InitFromSelection falls back to
		/// the profile path.
		/// </summary>
		private bool InitPoints(IDesignContext designContext, IGeometric[] pointCurves)
		{
			Point3D[] points = (from p in pointCurves
			select ((IHasOrigin)p.GetGeometry<IPointCurve>()).Origin).ToArray<Point3D>();
			if (points.Length < 2)
			{
				return true;
			}
			// End directions come from the secondary selection; both zero means there are no
			// guides.
			NewLoftCommand.GetGuides(designContext.SecondarySelection.OfType<IGeometric>(), points, out Vector northDirection, out Vector southDirection);
			ITrimmedCurve rotationalCurve = null;
			// Rotational mode with more than two points uses the first, middle and last points: a
			// full circle when periodic, otherwise an arc from first to last through the middle.
			// Example: five points use indices 0, 2 and 4.
			if (this.loftOptions.RotationalSegments && points.Length > 2)
			{
				if (this.loftOptions.Periodic)
				{
					rotationalCurve = TrimmedCurve.Create(CircleFactory.CreateCircle(points[0], points[points.Length / 2], points[points.Length - 1]));
				}
				else
				{
					rotationalCurve = ArcFactory.CreateThreePointArc(points[0], points[points.Length - 1], points[points.Length / 2]);
				}
				// If any selected point lies off the circle or arc, the rotational curve is
				// dropped and the line, ruled or spline branches below are tried instead.
				if (rotationalCurve != null && points.Any((Point3D p) => !((ISpatial)rotationalCurve).ContainsPoint(p)))
				{
					rotationalCurve = null;
				}
			}
			if (rotationalCurve != null)
			{
				this.curvesFromPoints = new ITrimmedCurve[]
				{
					rotationalCurve
				};
			}
			else if (points.Length == 2 && northDirection == Vector.Zero && southDirection == Vector.Zero)
			{
				// Two identical points with no guides make no curve but still count as handled.
				if (points[0] == points[1])
				{
					return true;
				}
				this.curvesFromPoints = new ITrimmedCurve[]
				{
					LineSegment.Create(points[0], points[1])
				};
			}
			else if (this.loftOptions.RuledSegments)
			{
				// Ruled mode joins neighbouring points with segments, skipping repeated
				// neighbours, and when periodic closes back to the first point. Example: A, B, B,
				// C with periodic on gives AB, BC and CA.
				List<ITrimmedCurve> segments = new List<ITrimmedCurve>();
				for (int i = 0; i < points.Length - 1; i++)
				{
					if (!(points[i] == points[i + 1]))
					{
						segments.Add(LineSegment.Create(points[i], points[i + 1]));
					}
				}
				if (this.loftOptions.Periodic && points[points.Length - 1] != points[0])
				{
					segments.Add(LineSegment.Create(points[points.Length - 1], points[0]));
				}
				this.curvesFromPoints = segments.ToArray();
			}
			else
			{
				// Otherwise a spline is fitted through all points at length accuracy, honouring
				// the end directions and periodicity; a null result leaves curvesFromPoints unset
				// and the method returns false.
				ISketchModeler modeler = (ISketchModeler)DefaultModeler.Modeler;
				ITrimmedCurve fittedSpline = modeler.CreateSplineByFittingPts(points, northDirection, southDirection, Accuracy.LengthAccuracy, this.loftOptions.Periodic, out double fitError);
				if (fittedSpline != null)
				{
					this.curvesFromPoints = new ITrimmedCurve[]
					{
						fittedSpline
					};
				}
			}
			if (this.curvesFromPoints != null && this.curvesFromPoints.Length != 0)
			{
				// The curves are drawn in the current layer color using the context's window
				// transform, and Render shows them through the rendering field.
				Color color = ((IHasPresentation)designContext).CurrentLayer.Color;
				Graphic graphic = new Graphic(new GraphicStyle
				{
					FillColor = new Color?(color)
				}, (from c in this.curvesFromPoints
				select new CurvePrimitive(c)).ToArray<CurvePrimitive>(), Collections.EmptyArray<Graphic>.Default, ((IInteractionContext)designContext).TransformToWindow, MeshEdgeDisplay.Always, null, null);
				this.rendering = new SceneGraph(graphic);
				this.canComplete = true;
				((IHostWindow)base.Window).UpdateScenes();
				return true;
			}
			return false;
		}

		private void Window_SelectionChanged(object sender, SelectionEventArgs e)
		{
			this.InitFromSelection(1.0, 1.0);
		}

		/// <summary>
		/// In center line mode only segments pass. A curve point passes only when it is the start
		/// or end of its parent sketch curve. When both the incubator option and the tab check are
		/// true, BlockingHelper can reject the target.
		/// </summary>
		public bool IsValid(IEvaluation target, bool preselection)
		{
			if (this.Mode == LoftTool.ToolMode.PickingCenterLine)
			{
				return target is ISegment;
			}
			ICurvePoint curvePoint = target as ICurvePoint;
			if (curvePoint != null)
			{
				ISketchCurve parent = curvePoint.Parent;
				return curvePoint.Point == parent.StartPoint || curvePoint.Point == parent.EndPoint;
			}
            if (IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive() && !BlockingHelper.IsValidSelection(target))
            {
                return false;
            }
            return true;
		}

		public string CompleteCommandName
		{
			get
			{
				return "ToolGuideCompleteLoft";
			}
		}

		/// <summary>
		/// Reports the flag set by the preview builders; the complete command's update handler
		/// reads it.
		/// </summary>
		public bool CanComplete
		{
			get
			{
				return this.canComplete;
			}
		}

		/// <summary>
		/// Commits by priority: point-derived curves become sketch curves; otherwise a tangent
		/// surfacing command when PullTool allows it; otherwise a blocking blend for block edges or
		/// faces; otherwise the loft and its mesh variant run as one command array. Afterwards
		/// periodic is switched off and all interaction state is reset.
		/// </summary>
		public void Complete()
		{
			// Created up front for its Name, which the sketch curve branch uses even though that
			// branch does not execute it.
			NewLoftCommand command = new NewLoftCommand(base.Window, this.CurrentContext as IDesignContext, this.GeometryCommandOptions, this.loftAggregator, NewLoftCommand.OperationType.SurfaceCurve, LoftHelper.ChangeType.Cut);
			if (this.curvesFromPoints != null && this.curvesFromPoints.Length != 0)
			{
				ModifiedCurveTable modifiedCurveTable = new ModifiedCurveTable();
				// The fitted curves go into the table, and DoModification creates them under the
				// loft command's name.
				modifiedCurveTable.AddRange(null, this.curvesFromPoints);
				SketchCurveModificationCommand.DoModification(((IHasRootContext)base.Window).RootContext, this.CurrentContext, command.Name, SketchCommandType.MakeOneEdgePerCurve, modifiedCurveTable, null);
			}
			else if (PullTool.IsPossibleToEnableTangentSurface(this.FilteredSelection(((IHasSelection)this.CurrentContext).Selection), ((IHasSelection)this.CurrentContext).SecondarySelection))
			{
				ICommand tangentSurfacingCommand = BlendPuller.GetTangentSurfacingCommand(((IHasRootContext)base.Window).RootContext, this.CurrentContext as IDesignContext);
				if (tangentSurfacingCommand != null)
					Session.Current.ExecuteCommand(tangentSurfacingCommand);
			}
			else if (((IHasSelection)this.CurrentContext).Selection.OfType<IBlockEdge>().Any<IBlockEdge>() || ((IHasSelection)this.CurrentContext).Selection.OfType<IBlockFace>().Any<IBlockFace>())
			{
				// Faces are added before edges, and AddUnique drops duplicate entries.
				List<IEvaluation> blockEntities = new List<IEvaluation>();
				Collections.CollectionHelper.AddUnique<IEvaluation>(blockEntities, ((IHasSelection)this.CurrentContext).Selection.OfType<IBlockFace>());
				Collections.CollectionHelper.AddUnique<IEvaluation>(blockEntities, ((IHasSelection)this.CurrentContext).Selection.OfType<IBlockEdge>());
				BlockingBlendCommand blockingBlendCommand = new BlockingBlendCommand(base.Window, blockEntities, this.mergeOptions, this.snapAssociation);
				if (blockingBlendCommand != null)
                {
                    Session.Current.ExecuteCommand(blockingBlendCommand);
                }
            }
			else
			{
				ICommand meshCommand = new NewLoftCommand(base.Window, this.CurrentContext as IDesignContext, this.GeometryCommandOptions, this.loftAggregator, NewLoftCommand.OperationType.DefaultWithMeshShortCut, LoftHelper.ChangeType.Cut);
				// The loft and its mesh variant are executed together as one command carrying the
				// loft's name.
				ICommand arrayCommand = new CommandArrayCommand(new List<ICommand>
				{
					command,
					meshCommand
				}, command.Name);
				Session.Current.ExecuteCommand(arrayCommand);
			}
            // Periodic is not kept between lofts.
            loftOptions.Periodic = false;
            this.ResetInteraction();
		}

		/// <summary>
		/// Draws the body preview, then the point-curve preview. If any display has lost its body,
		/// nothing more is drawn and false is returned. The grid color is a fixed value when the UV
		/// grid is shown and empty otherwise.
		/// </summary>
		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			if (this.graphics != null)
			{
				ColorValue color = this.loftOptions.ShowUVgrid ? new ColorValue(255, 0, 0, 0) : ColorValue.Empty;
				foreach (BodyDisplayTmp bodyDisplayTmp in this.graphics.Displays)
				{
					if (bodyDisplayTmp.SolidBody == null)
					{
						return false;
					}
				}
				GraphicsScene.DrawBlendPreview(render, this.graphics, this.loftOptions.UVscale, color);
			}
			if (this.rendering != null)
			{
				this.rendering.Render(render, pixelSize, SelectionType.None, false, 0);
			}
			// Returns true while a completable preview exists, even if the base drew nothing.
			return base.Render(render, pixelSize, highLight) || this.canComplete;
		}

		public UserControl OptionsPanel
		{
			get
			{
				return null;
			}
		}

		public string OptionsPanelName
		{
			get
			{
				return Resources.PullBlendOptionsGroup;
			}
		}

		public event EventHandler PanelChanged;

		protected virtual void OnPanelChanged()
		{
			if (this.PanelChanged != null)
            {
                this.PanelChanged(this, EventArgs.Empty);
            }
        }

		/// <summary>
		/// Mouse events go to the loft handle first; a move it consumes is not passed on, while
		/// presses and releases always reach the base tool too.
		/// </summary>
		public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			if (this.loftHandle != null)
			{
				this.loftHandle.OnMouseDown(eventArgs, cursorRay);
			}
			base.OnMouseDown(eventArgs, cursorRay);
		}

		public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			if (this.loftHandle != null && this.loftHandle.MouseMoved(cursorRay.Ray))
			{
				return;
			}
			base.OnMouseMove(eventArgs, cursorRay);
		}

		public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			if (this.loftHandle != null)
            {
                this.loftHandle.OnMouseUp(eventArgs, cursorRay);
            }
            base.OnMouseUp(eventArgs, cursorRay);
		}

		/// <summary>
		/// Uses Mode, so holding Alt sends picks to the secondary bucket.
		/// </summary>
		public SelectionBucket NextSelectionBucket
		{
			get
			{
				if (this.Mode != LoftTool.ToolMode.PickingGuides && this.Mode != LoftTool.ToolMode.PickingCenterLine)
				{
					return SelectionBucket.Primary;
				}
				return SelectionBucket.Secondary;
			}
		}

		/// <summary>
		/// Null, so the tool states no preference.
		/// </summary>
		public bool? ControlSelection
		{
			get
			{
				return default(bool?);
			}
		}

		/// <summary>
		/// An alternate next selection shows the guide hint whatever the stored mode is.
		/// </summary>
		string IHasToolHints.Hint
		{
			get
			{
				if (((IHostWindow)base.Window).NextSelectionAlt)
				{
					return Properties.HintResources.BlendGuides;
				}
				if (this.mode == LoftTool.ToolMode.PickingCenterLine)
				{
					return Properties.HintResources.BlendCenterLine;
				}
				if (this.mode == LoftTool.ToolMode.PickingGuides)
				{
					return Properties.HintResources.BlendGuides;
				}
				return Properties.HintResources.BlendObjects;
			}
		}

		public string CommandName
		{
			get
			{
				return "Loft";
			}
		}

		string IHasHudViewModelInfo.ToolState
		{
			get
			{
				return string.Empty;
			}
		}

		public IList<UICommand> GestureHints { get; private set; }
		/// <summary>
		/// The list is rebuilt on each call with the control, guide selection, complete and escape
		/// hints in that order, for both enable and disable.
		/// </summary>
		private void InitGestureHints(bool enable)
		{
			UICommand ctrlCmd = UICommandManager.Instance.GetUICommand("GestureHintCtrl");
			UICommand selectGuidesCmd = UICommandManager.Instance.GetUICommand("LoftToolGuideSelectGuides");
			UICommand escapeCmd = UICommandManager.Instance.GetUICommand("GestureHintEsc");
			UICommand completeCmd = UICommandManager.Instance.GetUICommand("ToolGuideCompleteLoft");

			GestureHints = new List<UICommand>();
			GestureHints.Add(ctrlCmd);
			GestureHints.Add(selectGuidesCmd);
			GestureHints.Add(completeCmd);
			GestureHints.Add(escapeCmd);
		}

		public bool IsExpanded { get; set; }
        /// <summary>
        /// The panel object exists only while enabled; disabling drops it.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.loftToolOptions = new LoftToolOptionsPanel(optionsPanel, this);
                return;
            }
            this.loftToolOptions = null;
        }

        /// <summary>
        /// Lists the three merge commands in a combo whose index mirrors mergeOptions: -1 when no
        /// choice has been made, the matching entry otherwise, and left as is for Default because
        /// none of the branches matches it.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                IDynamicToolOptionsPanelGroup dynamicToolOptionsPanelGroup = extended.CreateGroup(true);
                Collection<UICommand> elements = new Collection<UICommand>
                {
                    this.pullAddCommand,
                    this.pullCutCommand,
                    this.pullIndependentCommand
                };
                IComboExtendedOption<UICommand> imageOnlyCommandListInput = dynamicToolOptionsPanelGroup.CreateCommandListInput(dynamicToolOptionsPanelGroup.SubItems, () => "", elements, this, 0, 0, true);
                imageOnlyCommandListInput.UpdateItems(elements);
                if (this.mergeOptions == null)
                {
                    imageOnlyCommandListInput.UpdateIndex(-1);
                    return;
                }
                if (this.mergeOptions == ExtrudeType.MergeBodies)
                {
                    imageOnlyCommandListInput.UpdateIndex(elements.IndexOf(this.pullAddCommand));
                    return;
                }
                if (this.mergeOptions == ExtrudeType.CutMaterial)
                {
                    imageOnlyCommandListInput.UpdateIndex(elements.IndexOf(this.pullCutCommand));
                    return;
                }
                if (this.mergeOptions == ExtrudeType.IndependentBody)
                {
                    imageOnlyCommandListInput.UpdateIndex(elements.IndexOf(this.pullIndependentCommand));
                }
            }
        }
			

		/// <summary>
		/// Adds toggle buttons by command name, so their state comes from the handlers bound in
		/// InitializeToolGuideCommands, then a vertical group pairing the UV grid button with its
		/// slider. Disabling unhooks the slider events and expects an earlier enable to have
		/// created the slider.
		/// </summary>
		public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                IDynamicToolOptionsPanelGroup dynamicToolOptionsPanelGroup = expandedOptionsPanel.CreateGroup(true);
                dynamicToolOptionsPanelGroup.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("RotationalBlend", OptionButtonStyle.DefaultAndTextOption, null));
                dynamicToolOptionsPanelGroup.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("PeriodicBlend", OptionButtonStyle.DefaultAndTextOption, null));
                dynamicToolOptionsPanelGroup.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("BlendCreateRuledSurfaces", OptionButtonStyle.DefaultAndTextOption, null));
                dynamicToolOptionsPanelGroup.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("BlendCreateSweptBlend", OptionButtonStyle.DefaultAndTextOption, null));
                dynamicToolOptionsPanelGroup.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("BlendClockIt", OptionButtonStyle.DefaultAndTextOption, null));
                dynamicToolOptionsPanelGroup.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("BlendTopoForm", OptionButtonStyle.DefaultAndTextOption, null));
                dynamicToolOptionsPanelGroup.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("BlendSheetMetal", OptionButtonStyle.DefaultAndTextOption, null));
                dynamicToolOptionsPanelGroup.SubItems.Add(dynamicToolOptionsPanelGroup.CreateButton("NormalToCenterline", OptionButtonStyle.DefaultAndTextOption, null));
                IOptionGroup optionGroup = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                IButtonOption showUVgrid = dynamicToolOptionsPanelGroup.CreateButton("BlendShowUVgrid", OptionButtonStyle.DefaultAndTextOption, null);

                uvSliderDropDown = dynamicToolOptionsPanelGroup.CreateSliderDropdownButton(this.loftHandle, 0, null, 8, true);
                // Both ValueChanging and ValueChanged update the scale, so the preview follows the
                // slider while it is dragged as well as when it settles.
                uvSliderDropDown.ValueChanging += UvSliderDropDown_ValueChanging;
                uvSliderDropDown.ValueChanged += UvSliderDropDown_ValueChanged;

                optionGroup.SubItems.Add(showUVgrid);
                optionGroup.SubItems.Add(uvSliderDropDown);
                dynamicToolOptionsPanelGroup.SubItems.Add(optionGroup);
            }
            else
            {
                uvSliderDropDown.ValueChanging -= UvSliderDropDown_ValueChanging;
                uvSliderDropDown.ValueChanged -= UvSliderDropDown_ValueChanged;
            }
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        private void UvSliderDropDown_ValueChanging(object sender, EventArgs e)
        {
            IInteractionWindow window = base.Window;
            if (window != null)
            {
                this.UpdateUVScale(loftOptions, window);
            }
        }

        private void UvSliderDropDown_ValueChanged(object sender, EventArgs e)
        {
            IInteractionWindow window = base.Window;
            if (window != null)
            {
                this.UpdateUVScale(loftOptions, window);
            }
        }

        /// <summary>
        /// Maps the slider to a scale around 1: positive values shrink it and negative values grow
        /// it linearly. Examples: 0 gives 1.0, 100 gives about 0.667, 200 gives 0.5, and -200 gives
        /// 2.0. Only gizmos are redrawn, since the bodies do not change.
        /// </summary>
        private void UpdateUVScale(UILoftOptions options, IInteractionWindow window)
        {
            int value = this.uvSliderDropDown.Value;
            options.UVscale = ((value > 0) ? ((float)(1.0 / (1.0 + (double)value / 200.0))) : ((float)(1.0 - (double)value / 200.0)));
            ((IHostWindow)window).UpdateScenes(UpdateSceneType.Gizmos, false, false);
        }

        /// <summary>
        /// Drag handle for free blend points on the section loops. Section points are stored in
        /// section-local coordinates and shown at the section Matrix times the point; a left press
        /// on a free point starts a drag, moves snap it along the section, and release re-lofts.
        /// </summary>
        private class LoftHandle : AbstractMouseInteractionHandler, ICustomRender, ISelectable
		{
			public LoftHandle(IInteractionWindow window, LoftTool loftTool) : base(window)
			{
				this.loftTool = loftTool;
				base.IsEnabled = true;
			}

            /// <summary>
            /// Finds where the cursor ray lands on the section: first the profile curve closest to
            /// the ray, then existing points within twice the hit radius. It returns a locked point
            /// in range, else the nearest point in range (both set existing), else a new free point
            /// on the closest curve in section-local coordinates.
            /// </summary>
            private static BlendPoint SnapDragTargetToSection(LoftSectionLoop section, BlendPoint selectedPoint, ILine ray, double hitRadius, out bool existing)
            {
                BlendPoint closest = null;
                BlendPoint closestLocked = null;
                Point3D point;
                double distance;
                double minCurveDistance = double.MaxValue;
                int curveIndex = -1;
                double param = 0.0;
                Point3D projected = selectedPoint.Point;
                IList<BlendPoint> sectionPoints = section.Points;
                for (int i = 0; i < section.Profile.Count; i++)
                {
                    // Profiles are moved into world space by the section matrix so they can be
                    // compared with the ray; the polyline gives a rough closest point, which
                    // ProjectPoint then places exactly on the curve.
                    ITrimmedCurve trimmedCurve = section.Profile[i];
                    if (section.Matrix != Matrix.Identity)
                    {
                        trimmedCurve = TrimmedCurve.Create(trimmedCurve, section.Matrix);
                    }
                    Point3D[] polyline = trimmedCurve.GetPolyline(PolylineAccuracy.Max);
                    CurveHelper.SelectClosestSegmentFromPolyline(polyline, ray, out point);
                    ICurveEvaluation curveEvaluation = trimmedCurve.ProjectPoint(point);
                    point = curveEvaluation.Point;
                    distance = (ray.ProjectPoint(point).Point - point).Magnitude;
                    if (distance < minCurveDistance)
                    {
                        minCurveDistance = distance;
                        curveIndex = i;
                        param = curveEvaluation.Param;
                        projected = point;
                    }
                }
                // Snapping to points uses double the hit radius. Example: a radius of 0.5 becomes
                // 1.0, so a locked point 0.8 away wins over a free point 0.3 away.
                hitRadius *= 2.0;
                double minDistance = double.MaxValue;
                double minLockedDistance = double.MaxValue;
                for (int i = 0; i < sectionPoints.Count; i++)
                {
                    BlendPoint candidate = sectionPoints[i];
                    // The dragged point itself is skipped when free, so it cannot snap to its own
                    // old position; non-free points are always candidates.
                    if (candidate != selectedPoint || selectedPoint.Type != BlendPointType.Free)
                    {
                        point = candidate.Point;
                        point = section.Matrix * point;
                        distance = (projected - point).Magnitude;
                        if (candidate.Type == BlendPointType.Locked && distance < minLockedDistance)
                        {
                            minLockedDistance = distance;
                            closestLocked = candidate;
                        }
                        if (distance < minDistance)
                        {
                            minDistance = distance;
                            closest = candidate;
                        }
                    }
                }
                existing = (minLockedDistance < hitRadius || minDistance < hitRadius);
                if (minLockedDistance < hitRadius)
                {
                    return closestLocked;
                }
                if (minDistance < hitRadius)
                {
                    return closest;
                }
                // With no profile curves the nearest point, which can be null, is returned and
                // existing is reported as true.
                existing = (curveIndex == -1);
                if (curveIndex == -1)
                {
                    return closest;
                }
                // The inverse matrix returns the new point to section-local coordinates, matching
                // how section points are stored.
                return new BlendPoint(curveIndex, param, section.Matrix.Inverse * projected, BlendPointType.Free, true);
            }

            /// <summary>
            /// Acts only during a drag. The snapped result's parameter, point and curve index are
            /// copied into the selected point in place and it is marked user modified, which edits
            /// the aggregator's own section data. Returning true stops the tool from passing the
            /// move to its base.
            /// </summary>
            public override bool MouseMoved(ILine cursorRay)
            {
                if (this.selectedSectionLoop == null)
                {
                    return false;
                }
                double hitRadius = this.CurrentContext.ActiveGraphics.CalculateHitRadius(cursorRay);
                BlendPoint blendPoint = SnapDragTargetToSection(this.selectedSectionLoop, this.selectedPoint, cursorRay, hitRadius, out this.snappedToVertex);
                // Kept in section-local coordinates; Render applies the section matrix.
                this.projectedPoint = new Point3D?(blendPoint.Point);
                this.selectedPoint.Param = blendPoint.Param;
                this.selectedPoint.Point = blendPoint.Point;
                this.selectedPoint.CurveIndex = blendPoint.CurveIndex;
                this.selectedPoint.UserModified = true;
                return true;
            }

            /// <summary>
            /// projectedPoint is cleared first so the drag sprite disappears; then the tool
            /// re-lofts from the edited aggregator without re-running SetupSections, and the drag
            /// ends.
            /// </summary>
            public override void EndDrag(ILine cursorRay)
            {
                this.projectedPoint = default(Point3D?);
                if (this.selectedPoint != null)
                {
                    this.loftTool.InitFromLoftAggregator(this.CurrentContext as IDesignContext);
                    ((IHostWindow)base.Window).UpdateScenes();
                }
                this.selectedSectionLoop = null;
                this.selectedPoint = null;
            }

            /// <summary>
            /// Draws the drag position, then for each point: the prehighlighted free point when not
            /// dragging, the dragged point with an endpoint sprite when it snapped, and other free
            /// points as small white balls. Non-free points and an unsnapped dragged point
            /// otherwise get no sprite.
            /// </summary>
            public bool Render(IGraphics graphics, double pixelSize, bool highLight)
            {
                if (this.projectedPoint != null)
                {
                    Point3D point3D = this.projectedPoint.Value;
                    if (this.selectedSectionLoop != null)
                    {
                        point3D = this.selectedSectionLoop.Matrix * this.projectedPoint.Value;
                    }
                    SnapAnnotation.RenderSprite(graphics, "OblaLio.Resources.BallLargeDotColoredHighlit.png", point3D);
                }
                foreach (LoftSectionLoop loftSectionLoop in this.loftTool.loftAggregator.AllSectionLoops)
                {
                    foreach (BlendPoint blendPoint in loftSectionLoop.Points)
                    {
                        string imagePath;
                        if (blendPoint.Equals(this.prehilitedPoint) && this.selectedSectionLoop == null && this.prehilitedPoint.Type == BlendPointType.Free)
                        {
                            imagePath = "OblaLio.Resources.BallLargeColoredHighlit.png";
                        }
                        else if (blendPoint.Equals(this.selectedPoint) && this.snappedToVertex)
                        {
                            imagePath = "OblaLio.Resources.SnapDotEndpoint.bmp";
                        }
                        else
                        {
                            if (blendPoint.Type != BlendPointType.Free || blendPoint.Equals(this.selectedPoint))
                            {
                                continue;
                            }
                            imagePath = "OblaLio.Resources.BallSmallWhite.png";
                        }
                        SnapAnnotation.RenderSprite(graphics, imagePath, loftSectionLoop.Matrix * blendPoint.Point);
                    }
                }
                return true;
            }

            /// <summary>
            /// Returns the first point, in section and point order, that IsSelectSpecialPoint
            /// accepts for the cursor ray with 1.4 as its size; the refs are written only on a hit.
            /// </summary>
            private bool HandleIsHit(ICursorRay cursorRay, ref BlendPoint selBlendPt, ref LoftSectionLoop selBlendSec)
            {
               foreach (LoftSectionLoop loftSectionLoop in this.loftTool.loftAggregator.AllSectionLoops)
               {
                   foreach (BlendPoint blendPoint in loftSectionLoop.Points)
                   {
                       Point3D p = loftSectionLoop.Matrix * blendPoint.Point;
                       if (CursorRay.IsSelectSpecialPoint(cursorRay, p, 1.4))
                       {
                           selBlendSec = loftSectionLoop;
                           selBlendPt = blendPoint;
                           return true;
                       }
                   }
               }

               return false;
            }

            /// <summary>
            /// Sets prehilitedPoint as a side effect, which Render uses for highlighting, and a
            /// miss clears it. The hit's distance is the point's parameter along the ray.
            /// </summary>
            public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
            {
                LoftSectionLoop item = null;
                this.prehilitedPoint = null;
                if (this.HandleIsHit(cursorRay, ref this.prehilitedPoint, ref item))
                {
                    return new SelectionHit(this, this.prehilitedPoint.Point, cursorRay.Ray.ProjectPoint(this.prehilitedPoint.Point).Param);
                }
                return SelectionHit.Empty;
            }

            /// <summary>
            /// Never refines an existing hit.
            /// </summary>
            public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
            {
                return SelectionHit.Empty;
            }

            public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
            {
                return this.GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
            }

            /// <summary>
            /// Never returns null despite its name, and holds at most one hit.
            /// </summary>
            public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
            {
                SelectionHitList selectionHitList = new SelectionHitList();
                SelectionHit firstHit = this.GetFirstHit(renderer, cursorRay);
                if (firstHit != null && !firstHit.IsEmpty)
                {
                    SelectionHitList.AddHit(ref selectionHitList, firstHit);
                }
                return selectionHitList;
            }

            /// <summary>
            /// Only left clicks on free points start a drag; locked points and other buttons leave
            /// the drag state as it was.
            /// </summary>
            public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                if (eventArgs.Button == MouseButtons.Left)
                {
                    BlendPoint blendPoint = null;
                    LoftSectionLoop selBlendSec = null;
                    if (this.HandleIsHit(cursorRay, ref blendPoint, ref selBlendSec) && blendPoint.Type == BlendPointType.Free)
                    {
                        this.selectedPoint = blendPoint;
                        this.selectedSectionLoop = selBlendSec;
                    }
                }
            }

            private readonly LoftTool loftTool;
            /// <summary>
            /// Drag position in section-local coordinates, null when no drag is shown.
            /// </summary>
            private Point3D? projectedPoint;
            /// <summary>
            /// Point being dragged; together with selectedSectionLoop being non-null it marks an
            /// active drag.
            /// </summary>
            private BlendPoint selectedPoint;
            private LoftSectionLoop selectedSectionLoop;
            private BlendPoint prehilitedPoint;
            /// <summary>
            /// Set on each move to whether the drag target is an existing point rather than a new
            /// spot on the curve.
            /// </summary>
            private bool snappedToVertex;
        }

        /// <summary>
        /// Chooses which selection the next pick fills: profiles go to the primary selection, while
        /// guides and the center line go to the secondary one.
        /// </summary>
        public enum ToolMode
		{
			PickingProfiles,
			PickingGuides,
			PickingCenterLine
		}
	}
}
