/*
 * Exposes the engine's global result display as one shared tool: result type, display mode, colour
 * mode, component, composite and isosurface values, ray caster mode and modal set are read and
 * written straight through the graphics and result-metadata singletons. The instance is created
 * lazily by Instance or by Reset. It starts hidden and listens for completed session commands so
 * it can hide itself when the active design has no special results solution or no solve session is
 * active. Showing restores the last mode chosen through DisplayMode and turns the surface
 * animation tool off, while hiding sets the engine mode to Hide, which is also what Visible tests.
 * Several setters take effect only in a matching display mode or solution type.
 */
using ApolloAdapter;
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.VisualizationTool;
using OblaLio.UserInterface;
using OblaLio.SessionCore;
using UI = OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation
{
    // The graphics' display mode (OblaLio.DisplayMode is another); the interface's colour, ray caster and component types.
    using DisplayMode = ApolloAdapter.DisplayMode;
    using DisplayColorMode = OblaLio.VisualizationTool.DisplayColorMode;
    using RayCasterMode = OblaLio.VisualizationTool.RayCasterMode;
    using ScComponentType = OblaLio.VisualizationTool.ScComponentType;

    public class SrResult : SrVisualizationToolBase, ISrResult
    {
        #region Fields

        /// <summary>
        /// Backing field for the shared instance; it is replaced whenever it is null or disposed.
        /// </summary>
        static SrResult instance;

        /// <summary>
        /// Current modal set; it changes only while a harmonic response solution is active.
        /// </summary>
        int modalSet = 1;
        /// <summary>
        /// Last mode chosen through DisplayMode; Show reapplies it because the engine's own mode is
        /// overwritten with Hide while the tool is hidden.
        /// </summary>
        DisplayMode displayMode;
        bool showMaxMin;
        #endregion

        #region Properties
        static IApolloInputManager InputManager { get { return ApolloInputManager.Instance; } }
        IApolloGraphics Graphics { get { return ApolloGraphics.Instance; } }

        /// <summary>
        /// Creates a fresh instance when none exists or the previous one was disposed, so this
        /// getter never hands back a disposed object.
        /// </summary>
        public static SrResult Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new SrResult();
                }
                return instance;
            }
        }

        #endregion

        /// <summary>
        /// Private, so instances come only from Instance and Reset; each one stays subscribed to
        /// the session's command event until it is disposed.
        /// </summary>
        SrResult()
        {
            ApolloDisplayMode = ApolloAdapter.DisplayMode.Hide;
            Session.Current.CommandCompleted += new EventHandler<CommandCommittedEventArgs>(CommandCompleted);
        }

        /// <summary>
        /// Walks from the active window to its document context, design and root part, and stops
        /// quietly at any null; the tool is hidden only when the root part has no special results
        /// solution child or no solve session is active.
        /// </summary>
        private void CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            OblaLio.UserInterface.IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow != null)
            {
               IEvalContext context = DocManager.Instance.GetContext(activeWindow.Document);
               if (context != null)
               {
                   IDesign design = Design.GetDesign(context);
                   if (design != null)
                   {
                       IPart rootPart = design.RootPart;
                       if (rootPart != null)
                       {
                            if(!rootPart.GetChildren<ISpecialResultsSolution>().Any()
                                || ApolloSolveSession.ActiveSession == null )
                                this.Visible = false;
                       }
                   }
               }
            }
        }

        /// <summary>
        /// Disposes a live instance, which unsubscribes it from the session, before replacing it,
        /// so only the new instance keeps listening.
        /// </summary>
        public static void Reset()
        {
            if (instance != null && !instance.IsDisposed)
                instance.Dispose();

            instance = new SrResult();
        }

        public override void Dispose()
        {
            // A new delegate for the same instance method still removes the earlier subscription,
            // because delegates compare by target and method.
            Session.Current.CommandCompleted -= new EventHandler<CommandCommittedEventArgs>(CommandCompleted);
            base.Dispose();
        }

        /// <summary>
        /// Frame for cut plane
        /// </summary>
        public override IFrame Frame
        {
            // Delegated to the shared cut plane tool, so both tools always report the same frame.
            get { return SrCutPlaneTool.Instance.Frame; }
            set { SrCutPlaneTool.Instance.Frame=value; }
        }

        public override bool Visible
        {
            // Visibility is derived from the engine mode and not stored; any mode other than Hide
            // counts as visible.
            get { return ApolloDisplayMode != ApolloAdapter.DisplayMode.Hide; }
            set
            {
                base.Visible = value;
            }
        }
        /// <summary>
        /// Showing the result display turns the surface animation tool off, so the two are not
        /// shown together.
        /// </summary>
        protected override void Show()
        {
            ApolloDisplayMode = displayMode;

            SrSurfaceAnimationTool.Instance.Visible = false;
        }

        protected override void Hide()
        {
            if (!this.Visible)
                return;

            ApolloDisplayMode = ApolloAdapter.DisplayMode.Hide;
        }

        /// <summary>
        /// Replaces the shared instance rather than resetting this one, so this object ends up
        /// disposed and callers holding it need to fetch Instance again.
        /// </summary>
        public override void ResetTool()
        {
            Reset();
        }

        public int ResultType
        {
            get { return (int)ApolloResultMetadata.UiResultType; }
            set
            {
                // The int is cast to the ResultType enum. The UI result changes only when metadata
                // exists for that type and it differs from the current UI type, or no UI type is
                // set yet, so an unknown type is ignored.
                IApolloResultMetadata resultMetadata = ApolloResultMetadata.GetResultMetadataForType((ResultType)value);
                var resultType = ApolloResultMetadata.NullableUiResultType;

                if (resultMetadata != null && (!resultType.HasValue || resultType.Value != resultMetadata.Type))
                    ApolloResultMetadata.UiResult = resultMetadata;
            }
        }

        public bool CutPlaneOn
        {
            get { return SrCutPlaneTool.Instance.Visible; }
            set
            {
                // Re-applying the stored mode makes the engine pick up the new cut plane state,
                // but only while the result is visible, so a hidden display stays hidden.
                SrCutPlaneTool.Instance.Visible = value;

                //Need to 'reset' the cut plane display if viewer is visible
                if (Visible)
                    ApolloDisplayMode = displayMode;
            }
        }

        public int DisplayMode
        {
            get { return (int)ApolloDisplayMode; }
            set
            {
                // The stored mode and the engine mode are set together, so the next Show restores
                // this value.
                DisplayMode dm = (DisplayMode)value;

                displayMode = dm;
                ApolloDisplayMode = displayMode;
            }
        }

        public DisplayColorMode ColorMode
        {
            get { return (DisplayColorMode)Graphics.ColorMode; }
            set { Graphics.ColorMode = (ApolloAdapter.DisplayColorMode)value; }
        }

        public void SetSlicePlaneDisplay()
        {
            ApolloDisplayMode = ApolloAdapter.DisplayMode.SlicePlaneOnly;
        }

        /// <summary>
        /// All display mode reads and writes go through the engine graphics singleton, and Visible,
        /// Show and Hide all depend on it.
        /// </summary>
        DisplayMode ApolloDisplayMode
        {
            get { return Graphics.DisplayMode; }
            set { Graphics.DisplayMode = value; }
        }

        public ScComponentType Component
        {
            // The graphics count X, Y, Z from 0 and SUM after them; the interface's SUM comes first.
            get { return Graphics.DisplayComponent == ComponentType.SUM ? ScComponentType.SUM : (ScComponentType)((int)Graphics.DisplayComponent + 1); }
            // For example, interface Y as value 2 becomes graphics value 1, and graphics Z at 2
            // reads back as interface value 3.
            set { Graphics.DisplayComponent = value == ScComponentType.SUM ? ComponentType.SUM : (ComponentType)((int)value - 1); }
        }

        /// <summary>
        /// Stored locally for the getter and pushed to the graphics on every set, even when the
        /// value is unchanged.
        /// </summary>
        public bool ShowMaxMin 
        {
            get => showMaxMin;
            set
            {
                showMaxMin = value;
                Graphics.ShowMinMax(showMaxMin);
            }
        }

        /// <summary>
        /// Clamps into 0..1: 1.4 becomes 1, -0.3 becomes 0 and 0.25 passes through unchanged.
        /// </summary>
        double LimitToRange(double valueIn)
        {
            if (valueIn > 1)
                return 1;
            if (valueIn < 0)
                return 0;
            return valueIn;
        }

        /// <summary>
        /// The setter is ignored unless the engine is in Composite mode, while reads always return
        /// the legend's current value; CompositeCenter follows the same rule.
        /// </summary>
        public double CompositeBandwidth
        {
            get { return SrLegendInstance.Bandwidth; }
            set
            {
                if (ApolloDisplayMode != ApolloAdapter.DisplayMode.Composite)
                    return;
                
                SrLegendInstance.Bandwidth = (float)LimitToRange(value);
            }
        }

        public double CompositeCenter
        {
            get { return SrLegendInstance.Center; }
            set
            {
                if (ApolloDisplayMode != ApolloAdapter.DisplayMode.Composite)
                    return;
                
                SrLegendInstance.Center = (float)LimitToRange(value);
            }
        }

        /// <summary>
        /// Can only be set in Isosurface display mode; the clamped value is narrowed to float.
        /// </summary>
        public double Isovalue
        {
            get { return Graphics.IsoValue; }
            set
            {
                if (ApolloDisplayMode != ApolloAdapter.DisplayMode.Isosurface)
                    return;

                double limitValue = LimitToRange(value);
                Graphics.IsoValue = (float)limitValue;
                
            }
        }

        public double PercentVoxel
        {
            get { return Graphics.PercentVoxel; }
            set { Graphics.PercentVoxel = (float)value; }
        }

        public RayCasterMode RayCasterMode
        {
            get { return (RayCasterMode)Graphics.RayCasterMode; }
            set 
            {
                // Reassigning Isovalue sends it through the clamp again before the ray caster mode
                // changes; outside Isosurface display mode this has no effect.
                switch ( value )
                {
                    case RayCasterMode.IsosurfaceBetter:
                    case RayCasterMode.IsosurfaceBest:
                    case RayCasterMode.IsosurfaceCompositeBetter:
                    case RayCasterMode.IsosurfaceCompositeBest:
                        Isovalue = Isovalue; // Make sure existing isovalue is within a valid top level set data value range
                        break;
                }

                // The cast relies on the two enums sharing numeric values.
                Graphics.RayCasterMode = (ApolloAdapter.RayCasterMode)value; 

                // Don't show legend for isosurface
                if (value == RayCasterMode.Isosurface || value == RayCasterMode.IsosurfaceBetter || value == RayCasterMode.IsosurfaceBest)
                {
                    // Red color for isosurface results
                    ColorMode = DisplayColorMode.Constant;
                }
                else
                {
                    // The composite isosurface variants also fall here and get spectrum colouring.
                    ColorMode = DisplayColorMode.Spectrum;
                }

                
            }
        }

        public bool UseLevelSetNormalsForRendering
        {
            get { return Graphics.UseLevelSetNormalsForRendering; }
            set { Graphics.UseLevelSetNormalsForRendering = value; }
        }

        public bool UseOriginalFacetsForRendering
        {
            get { return Graphics.UseOriginalFacetsForRendering; }
            set { Graphics.UseOriginalFacetsForRendering = value; }
        }

        /// <summary>
        /// For structural and non-linear structural solutions, splits the available results into
        /// deformation and other results, keeping the order within each group. Deformation results
        /// go first when prioritizeTop is true and last otherwise; for example, A, D, B with D a
        /// deformation result gives D, A, B. Any other solution type, or null, returns the list in
        /// the order the metadata gives it.
        /// </summary>
        public static IList<IApolloResultMetadata> GetOrderedAvailableResults( SrSolutionType? solutionType = null, bool prioritizeTop = true )
        {
            // Place on displacement results if primary display result type. Benefits Structural FEA
            if (solutionType != null && ( solutionType == SrSolutionType.StructuralSolutionType || solutionType == SrSolutionType.NonLinearStructural ))
            {
                List<IApolloResultMetadata> results = new List<IApolloResultMetadata>();
                List<IApolloResultMetadata> displacementResults = new List<IApolloResultMetadata>();

                foreach (var result in ApolloResultMetadata.GetAvailableResults())
                {
                    // Match the deformation (displacement) results
                    if (result.Type == ApolloAdapter.ResultType.Deformation)
                    {
                        displacementResults.Add(result);
                    }
                    else
                    {
                        results.Add(result);
                    }
                }

                // Insert displacement results of prioritizeTop
                if (displacementResults.Any())
                {
                    if (prioritizeTop)
                        results.InsertRange(0, displacementResults);
                    else
                        results.AddRange(displacementResults);
                }

                return results;
            }

            // Possibly modify this order with any additional result types you want to have priority
            return ApolloResultMetadata.GetAvailableResults().ToList();
        }

        /// <summary>
        /// Returns -1 when no metadata exists for the type, so callers can tell an unknown type
        /// from a real count.
        /// </summary>
        public static int GetComponentCount(ApolloAdapter.ResultType resultType)
        {
            IApolloResultMetadata resultMetadata = ApolloResultMetadata.GetResultMetadataForType(resultType);
            if (resultMetadata == null)
                return -1;

            return resultMetadata.ComponentCount;
        }

        /// <summary>
        /// Any count of 1 or less, including -1 for an unknown type, gives the single component X. Counts above 1
        /// give the vector magnitude SUM.
        /// </summary>
        public static ComponentType GetDefaultComponent(ResultType resultType)
        {
            int count = SrResult.GetComponentCount(resultType);

            ComponentType componentType = ComponentType.X;
            if (count > 1)
                componentType = ComponentType.SUM;

            return componentType;
        }

        public int ModalSet
        {
            get { return modalSet; }
            set
            {
                // The new set is accepted only for a harmonic response solution; otherwise the
                // value is dropped and the previous set stays.
                ApolloSolutionDefinitionManaged.SolutionWrapper solutionWrapper = InputManager.CurrentDocument.ActiveSolution;
                if (solutionWrapper == null || solutionWrapper.SolutionType != ApolloSolutionDefinitionManaged.SolutionType.HarmonicResponse)
                    return;

                modalSet = value;
                Graphics.SetCurrentSet(modalSet);
            }
        }
    }
}
