/*
 * Nested helpers of SpecialResultsModule keep stored tool data and live visualization tools in
 * step. Each tool proxy's SetValues copies every stored setting onto its tool and then calls
 * SyncUI, which updates module sliders only when the proxy is active, with isProgrammaticChange
 * raised for the duration. The public setters of the surface animation and vector proxies write
 * both the data object and the tool, while their getters read the tool. TopoOptTempDisplay is a
 * singleton: Set disables the Apollo display and forces window transparency, and any command
 * execution, solution switch or non-middle mouse click calls Reset to undo both.
 */
using Unity;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;
using OblaLio.Structure;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ApolloAdapter;
using System.Windows;
using System.Windows.Input;
using RalvoLio.ViewModels;
using HandleAxis = OblaLio.VisualizationTool.HandleAxis;
using VectorToolCullingMode = OblaLio.VisualizationTool.VectorToolCullingMode;
using VectorToolSizingMode = OblaLio.VisualizationTool.VectorToolSizingMode;

namespace OblaLio
{
    internal partial class SpecialResultsModule : BaseModule, ISpecialResultsModule
    {
       
        /// <summary>
        /// A value type, so each copy carries its own flag.
        /// </summary>
        private struct SingleOperationStates
        {
            public bool AutoDeformationOn { get; set; }
        }
       
        #region CmdResources

        /// <summary>
        /// Immutable bundle of a command's text, hint, image and the solution types it applies to;
        /// the setters are private, so only the constructor fills it, and the ": this()" call lets
        /// the constructor assign the auto-properties of the struct.
        /// </summary>
        internal struct CalcCommandResources
        {
            public CalcCommandResources(string text, string hint, Image image, ICollection<SrSolutionType> solutionTypes)
                : this()
            {
                Text = text;
                Hint = hint;
                Image = image;
                SolutionTypes = solutionTypes;
            }

            public string Text { get; private set; }
            public string Hint { get; private set; }
            public Image Image { get; private set; }
            public ICollection<SrSolutionType> SolutionTypes { get; private set; }
        }
        #endregion

        #region PostProcessing object ==================================================================

        #region SpecialResults Object Model Methods

        #region LICTool proxy class

        internal partial class LICToolProxy : VisToolProxy, ILICToolProxy
        {
            #region Public
            /// <summary>
            /// Pushes the stored frame, the uniform and per-axis scales and the orientation and
            /// tracing modes onto the tool, then refreshes the UI so the sliders match.
            /// </summary>
            public override void SetValues()
            {
                SetFrameFromData();
                SetScaleFromData();
                SetScaleXFromData();
                SetScaleYFromData();

                Tool.OrientationMode = LICToolData.OrientationMode;
                Tool.TracingMode = LICToolData.TracingMode;

                SyncUI();
            }

            /// <summary>
            /// Returns at once for an inactive proxy; otherwise raises isProgrammaticChange only
            /// while the using block runs, because disposing the SetFlag releases it.
            /// </summary>
            protected override void SyncUI()
            {
                if (!IsActive)
                    return;

                using (new SetFlag(SpecialResults.isProgrammaticChange))
                {
                }
            }

            /// <summary>
            /// Scales both axes relative to the baseline from SetStartScale, as absolute values:
            /// with ScaleXStart 2 and scale 0.5, ScaleX becomes 2 * 1.5 = 3, and a scale of -1
            /// gives 0, which SetScale raises to minSize.
            /// </summary>
            public void UniformScale(double scale)
            {
                SetScale(HandleAxis.X , ScaleXStart * (1.0F + scale), true);
                SetScale(HandleAxis.Y, ScaleYStart * (1.0F + scale), true);
            }

            /// <summary>
            /// In relative mode the offset counts twice, so with ScaleXStart 1 a value of 0.1 gives
            /// 1.2; either mode clamps the result up to minSize, and an axis other than X or Y
            /// changes nothing.
            /// </summary>
            public void SetScale(HandleAxis axis, double value, bool isAbs = false)
            {
                if (axis == HandleAxis.X)
                {
                    double x = isAbs ? value : (ScaleXStart + value * 2);
                    x = x < minSize ? minSize : x;
                    ScaleX = x;
                }
                if (axis == HandleAxis.Y)
                {
                    double y = isAbs ? value : (ScaleYStart + value * 2);
                    y = y < minSize ? minSize : y;
                    ScaleY = y;
                }
            }

            /// <summary>
            /// Records both current scales whatever axis is passed; call this before a drag so that
            /// relative SetScale, UniformScale and ResetScale have a baseline.
            /// </summary>
            public void SetStartScale(HandleAxis axis)
            {
                ScaleXStart = ScaleX;
                ScaleYStart = ScaleY;
            }

            /// <summary>
            /// Restores one axis to its recorded start value, still going through the minSize
            /// clamp; any other axis is ignored.
            /// </summary>
            public void ResetScale(HandleAxis axis)
            {
                switch (axis)
                {
                    case HandleAxis.X:
                        SetScale(axis, ScaleXStart, true);
                        break;
                    case HandleAxis.Y:
                        SetScale(axis, ScaleYStart, true);
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Exact equality works here because SetScale assigns minSize itself when it clamps, so
            /// true means at least one axis was clamped.
            /// </summary>
            public bool IsAtMin()
            {
                return (ScaleX == minSize || ScaleY == minSize);
            }

            public void ResetToStartFrame()
            {
                Frame = StartFrame;
            }

            /// <summary>
            /// Prefers the frame of the active LIC handle group; otherwise builds one at the center
            /// of the selection box of the first active body, using the box's Y direction. Returns
            /// null when there is no active window or body, or when the box is empty.
            /// </summary>
            public static IFrame GetInitialFrame()
            {
                bool haveHandle = false;

                // Get an appriopiate frame from Sr
                IFrame handleFrame = null;
                ISpecialResultsHandleGroup handle = MainForm.Instance.SpecialResults.ActiveLICHandleGroup;
                if (handle != null)
                {
                    handleFrame = handle.Frame;
                    haveHandle = true;
                }

                // No existing handle group, make a frame right in front of the selection.
                if (handleFrame == null)
                {
                    // Only this fallback path reads the active window; without one, no frame is made.
                    IInteractionWindow window = InteractionWindow.ActiveWindow;
                    IEvaluation ev = SrBodyManagerHelper.FirstActiveBody;
                    if (ev != null && window != null)
                    {
                        OrientedBox oBox = OrientedBox.GetSelectionBox(window.RootContext, ev);

                        if (!oBox.IsEmpty)
                            handleFrame = new Frame(oBox.Center, oBox.Frame.DirY);
                    }
                }

                // A frame built from the selection box is returned without the offset below.
                if (!haveHandle)
                    return handleFrame;

                // Shift the frame a small amount to look nicer.
                IFrame adjFrame = new Frame(handleFrame, Matrix.CreateTranslation(handleFrame.DirZ * 0.005));
                // The handle's frame is returned moved 0.005 along its own Z direction.
                return adjFrame;
            }
            #endregion
        }
        #endregion

        #region TopoOpt temporal display
        /// <summary>
        /// Lazy singleton with a private constructor, created on first read of Instance; the null
        /// check has no locking.
        /// </summary>
        private class TopoOptTempDisplay
        {
            /// <summary>
            /// Subscribes once for the life of the singleton: commands and solution switches call
            /// Reset, the current active window gets the click handler now, and each window added
            /// later gets it through WindowAdded.
            /// </summary>
            private TopoOptTempDisplay()
            {
                UICommandManager.Instance.CommandExecuting += UICommandExecuting;
                SpecialResults.SolutionManager.BeforeSwitchingSolution += SolutionManager_BeforeSwitchingSolutions;
                GraphicsWindow.WindowAdded += GraphicsWindowOnWindowAdded;
                SetWindowMouseClickHandler(Window);
            }

            private static TopoOptTempDisplay instance = null;
            public static TopoOptTempDisplay Instance
            {
                get
                {
                    if (instance == null)
                        instance = new TopoOptTempDisplay();
                    return instance;
                }
            }

            private SpecialResultsModule SpecialResults
            {
                get { return MainForm.Instance.SpecialResults; }
            }

            /// <summary>
            /// Guards Set and Reset so the display is disabled and re-enabled once per pair;
            /// repeated calls to either do nothing.
            /// </summary>
            private bool set = false;

            private void UICommandExecuting(object sender, EventArgs e)
            {
                Reset();
            }

            private void SolutionManager_BeforeSwitchingSolutions(object sender, EventArgs e)
            {
                Reset();
            }

            private void GraphicsWindowOnWindowAdded(object sender1, SubjectEventArgs<GraphicsWindow> subjectEventArgs)
            {
                SetWindowMouseClickHandler(subjectEventArgs.Subject);
            }
            /// <summary>
            /// ActiveWindow can be null, hence the check; the Disposed lambda captures the window
            /// so the click handler is removed from that same window.
            /// </summary>
            private void SetWindowMouseClickHandler(IInteractionWindow window)
            {
                if (window == null)
                    return;

                window.MouseClick += Window_MouseClick;
                window.Disposed += (o, args) => window.MouseClick -= Window_MouseClick;
            }

            /// <summary>
            /// Read afresh on each access, so Set and Reset each act on whatever window is active
            /// when they run.
            /// </summary>
            private IInteractionWindow Window
            {
                get { return InteractionWindow.ActiveWindow; }
            }

            private void Window_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
            {
                // A middle-button click leaves the temporary display in place; any other button
                // restores the normal display.
                if (e.Button == System.Windows.Forms.MouseButtons.Middle)
                    return;
                Reset();
            }

            /// <summary>
            /// Turns the Apollo display off and forces transparency when the active window is a
            /// GraphicsWindow.
            /// </summary>
            public void Set()
            {
                if (set)
                    return;
                SpecialResults.DisableApolloDisplay();
                GraphicsWindow gw = Window as GraphicsWindow;
                if (gw != null)
                    gw.ForceTransparent(true);
                set = true;
            }

            private void Reset()
            {
                if (!set)
                    return;
                SpecialResults.EnableApolloDisplay();
                GraphicsWindow gw = Window as GraphicsWindow;
                if (gw != null)
                    gw.ForceTransparent(false);
                set = false;
            }
        }

        #endregion

        #region SurfAnim proxy class

        /// <summary>
        /// Proxy over the single shared SrSurfaceAnimationTool, copying animation settings between
        /// its data object and the tool and mirroring frequency and scale on the deformation
        /// sliders.
        /// </summary>
        internal class SurfaceAnimationToolProxy : VisToolProxy, ISurfaceAnimationToolProxy
        {
            /// <summary>
            /// The proxy of one ISrSurfaceAnimationToolData, over SrSurfaceAnimationTool.Instance.
            /// During post-document load the visibility is left to be set later from the data, as
            /// for the other tool proxies.
            /// </summary>
            public SurfaceAnimationToolProxy(ISrSurfaceAnimationToolData toolData)
                : base(toolData, ApolloUnits.IsSmallUnits(((IEvaluation)toolData).Context.Document))
            {
                // Every instance of this proxy assigns the same tool instance, so the last
                // SetValues call decides what the tool shows.
                VisTool = SrSurfaceAnimationTool.Instance;
                if (!IsInPostDocumentLoad)
                    SetVisibleFromData();
            }

            /// <summary>
            /// Set by DisableApolloDisplay to whether animation was running, so EnableApolloDisplay
            /// can start it again.
            /// </summary>
            private bool reanimate;

            #region Accessors
            private ISrSurfaceAnimationToolData SurfaceAnimationToolData
            {
                get { return ToolData as ISrSurfaceAnimationToolData; }
            }

            public ISurfaceAnimationTool Tool
            {
                get { return VisTool as ISurfaceAnimationTool; }
            }
            #endregion

            #region Overrides
            /// <summary>
            /// Visibility is applied first, and values are pushed only when the tool ends up
            /// visible.
            /// </summary>
            public override void SetVisibleFromData()
            {
                Tool.Visible = SurfaceAnimationToolData.Visible;
                if (Tool.Visible)
                    SetValues();
            }

            public override void SetValues()
            {
                Tool.TrueScale = SurfaceAnimationToolData.TrueScale;
                Tool.AnimateForwardBack = SurfaceAnimationToolData.AnimateForwardBack;
                // The data keeps doubles while the tool takes floats, so these values are narrowed
                // here.
                Tool.Frequency = (float)SurfaceAnimationToolData.Frequency;
                Tool.Scale = (float)SurfaceAnimationToolData.Scale;
                Tool.ColorsOn = SurfaceAnimationToolData.ColorsOn;
                Tool.AnimateColors = SurfaceAnimationToolData.AnimateColors;

                SyncUI();
            }

            /// <summary>
            /// Before the tool turns on, the shown result switches to the summed deformation;
            /// nothing happens while ignoreVisibleChange is set.
            /// </summary>
            private void ToolBeforeSetToolVisible(object sender, ToolVisibilityChangeEventArgs args)
            {
                if (ignoreVisibleChange)
                    return;

                if (args.NewValue) //Surf anim was just turned ON
                    SpecialResultsResultsManager.Instance.SetValue(ResultType.Deformation, null, ComponentType.SUM);
            }

            /// <summary>
            /// On turning off, the saved result values are restored only when no solution switch is
            /// under way and the solution is modal or structural; otherwise they are discarded.
            /// Then the Apollo display is re-enabled for the surface animation type. On turning on,
            /// animation starts.
            /// </summary>
            private void ToolAfterSetToolVisible(object sender, ToolVisibilityChangeEventArgs args)
            {
                if (ignoreVisibleChange)
                    return;

                if (!Tool.Visible) //Surf anim was just turned OFF
                {
                    ISpecialResultsSolutionManager ssMgr = SpecialResults.SolutionManager;
                    if (!ssMgr.IsSwitchingSolution && (ssMgr.IsModalSolution() || ssMgr.IsStructuralSolution()))
                        SpecialResultsResultsManager.Instance.RestorePreviousValues();
                    else
                        SpecialResultsResultsManager.Instance.ClearPrevResultsValues();

                    SpecialResults.EnableApolloDisplay(VisualizationToolType.SurfaceAnimation);
                }
                else
                    Tool.StartAnimation();

            }

            /// <summary>
            /// Detaches both visibility handlers from the tool before the base dispose; the check
            /// covers a proxy whose VisTool is null.
            /// </summary>
            public override void Dispose()
            {
                if (VisTool != null)
                {
                    VisTool.BeforeSetToolVisible -= ToolBeforeSetToolVisible;
                    VisTool.AfterSetToolVisible -= ToolAfterSetToolVisible;
                }

                base.Dispose();
            }

            /// <summary>
            /// The speed slider shows twice the frequency (1.5 gives 3.0), and the scale slider
            /// shows scale as a share of its maximum (0.25 with maximum 100 gives 25). The flag
            /// lets slider change handlers tell these updates apart from user edits.
            /// </summary>
            protected override void SyncUI()
            {
                if (!IsActive)
                    return;

                using (new SetFlag(SpecialResults.isProgrammaticChange))
                {
                    SpecialResults.deformationSpeedSlider.SetValue(SurfaceAnimationToolData.Frequency * 2.0);
                    SpecialResults.deformationScaleSlider.SetValue(SurfaceAnimationToolData.Scale * SpecialResults.deformationScaleSlider.Maximum);
                }
            }

            /// <summary>
            /// Restarts the animation after the base re-enables the display, and clears the flag so
            /// only one restart happens per disable.
            /// </summary>
            public override void EnableApolloDisplay()
            {
                base.EnableApolloDisplay();
                if (reanimate)
                {
                    Tool.StartAnimation();
                    reanimate = false;
                }
            }

            /// <summary>
            /// IsAnimating is read before the base call disables the display, so the state from
            /// before the disable is kept.
            /// </summary>
            public override void DisableApolloDisplay()
            {
                reanimate = IsAnimating;
                base.DisableApolloDisplay();
            }

            #endregion

            #region Public

            /// <summary>
            /// The chained assignment stores the value in the data first and then gives the same
            /// value to the tool.
            /// </summary>
            public bool TrueScale
            {
                get
                {
                    return Tool.TrueScale;
                }
                set
                {
                    Tool.TrueScale = SurfaceAnimationToolData.TrueScale = value;
                }
            }

            public bool AnimateForwardBack
            {
                get
                {
                    return Tool.AnimateForwardBack;
                }
                set
                {
                    Tool.AnimateForwardBack = SurfaceAnimationToolData.AnimateForwardBack = value;
                }
            }

            /// <summary>
            /// The data keeps the full double, but the getter reads the tool's float, so it can
            /// return a rounded value.
            /// </summary>
            public double Frequency
            {
                get
                {
                    return Tool.Frequency;
                }
                set
                {
                    SurfaceAnimationToolData.Frequency = value;
                    Tool.Frequency = (float)value;
                }
            }

            public double Scale
            {
                get
                {
                    return Tool.Scale;
                }
                set
                {
                    SurfaceAnimationToolData.Scale = value;
                    Tool.Scale = (float)value;
                }
            }

            public bool ColorsOn
            {
                get
                {
                    return Tool.ColorsOn;
                }
                set
                {
                    Tool.ColorsOn = SurfaceAnimationToolData.ColorsOn = value;
                }
            }

            public bool AnimateColors
            {
                get
                {
                    return Tool.AnimateColors;
                }
                set
                {
                    Tool.AnimateColors = SurfaceAnimationToolData.AnimateColors = value;
                }
            }

            #endregion
        }
        #endregion
        #region Vector proxy class

        /// <summary>
        /// Proxy over its own SrVectorTool, unlike the surface animation proxy, copying sizing,
        /// culling and symbol settings between the data object and the tool and mirroring them on
        /// the vector sliders.
        /// </summary>
        internal class VectorToolProxy : VisToolProxy, IVectorToolProxy
        {
            public VectorToolProxy(ISrVectorToolData toolData)
                : base(toolData, ApolloUnits.IsSmallUnits(((IEvaluation)toolData).Context.Document))
            {
                VisTool = new SrVectorTool();

                if (!IsInPostDocumentLoad)
                    SetVisibleFromData();
            }

            #region Accessors
            private ISrVectorToolData VectorToolData
            {
                get { return ToolData as ISrVectorToolData; }
            }

            public ISrVectorTool Tool
            {
                get { return VisTool as ISrVectorTool; }
            }

            /// <summary>
            /// Setters here write the data before the tool; the getters read only the tool.
            /// </summary>
            public VectorToolSizingMode SizingMode
            {
                get
                {
                    return Tool.SizingMode;
                }
                set
                {
                    VectorToolData.SizingMode = value;
                    Tool.SizingMode = value;
                }
            }

            public double Radius
            {
                get
                {
                    return Tool.Radius;
                }
                set
                {
                    VectorToolData.Radius = value;
                    Tool.Radius = (float)value;
                }
            }

            public VectorToolCullingMode CullingMode
            {
                get
                {
                    return Tool.CullingMode;
                }
                set
                {
                    VectorToolData.CullingMode = value;
                    Tool.CullingMode = value;
                }
            }

            public double MaxCulling
            {
                get
                {
                    return Tool.MaxCulling;
                }
                set
                {
                    VectorToolData.MaxCulling = value;
                    Tool.MaxCulling = (float)value;
                }
            }

            public double MinCulling
            {
                get
                {
                    return Tool.MinCulling;
                }
                set
                {
                    VectorToolData.MinCulling = value;
                    Tool.MinCulling = (float)value;
                }
            }

            public int SymbolCount
            {
                get
                {
                    return Tool.SymbolCount;
                }
                set
                {
                    VectorToolData.SymbolCount = value;
                    Tool.SymbolCount = value;
                }
            }

            public int MaxSteps
            {
                get
                {
                    return Tool.MaxSteps;
                }
                set
                {
                    VectorToolData.MaxSteps = value;
                    Tool.MaxSteps = value;
                }
            }
            #endregion

            #region Overrides

            public override void SetVisibleFromData()
            {
                // Visibility is read from the base ToolData; the remaining values are pushed only
                // when the tool is visible.
                Tool.Visible = ToolData.Visible;
                if (Tool.Visible)
                    SetValues();
            }

            /// <summary>
            /// Radius and both culling limits are narrowed from double to float on the way to the
            /// tool.
            /// </summary>
            public override void SetValues()
            {
                Tool.SizingMode = VectorToolData.SizingMode;
                Tool.Radius = (float)VectorToolData.Radius;
                Tool.CullingMode = VectorToolData.CullingMode;
                Tool.MaxCulling = (float)VectorToolData.MaxCulling;
                Tool.MinCulling = (float)VectorToolData.MinCulling;
                Tool.SymbolCount = VectorToolData.SymbolCount;
                Tool.MaxSteps = VectorToolData.MaxSteps;

                SyncUI();
            }

            /// <summary>
            /// The culling slider carries a range, so the minimum and maximum culling go to its low
            /// and high thumbs.
            /// </summary>
            protected override void SyncUI()
            {
                if (!IsActive)
                    return;

                using (new SetFlag(SpecialResults.isProgrammaticChange))
                {
                    SpecialResults.vectorRadiusSlider.SetValue(VectorToolData.Radius);
                    SpecialResults.vectorCullingSlider.SetLowValue(VectorToolData.MinCulling);
                    SpecialResults.vectorCullingSlider.SetHighValue(VectorToolData.MaxCulling);
                    SpecialResults.vectorMaxStepsSlider.SetValue(VectorToolData.MaxSteps);
                    SpecialResults.vectorSymbolCountSlider.SetValue(VectorToolData.SymbolCount);
                }
            }
            #endregion
        }
        #endregion
      #endregion

        #endregion
    }
}
