/*
 * Converts a selected topology-optimization result mesh into a new body and records it with the
 * optimization settings, detaches the module's slider and solver handlers, fills static preset
 * tables, and defines ResultProxy. For a conversion, the command handler picks one of two
 * conversion paths from the mesh's smoothing flag, then passes the new body and a
 * boundary-condition reference map to ProcessNewTopoOptResultOutput, which names, colors and
 * registers it. ResultProxy mirrors one persisted result record onto the single shared SrResult
 * tool: each setter writes the record and the tool together, and SyncUI then refreshes the legend.
 * Cut-plane state is also reflected by an analysis slice-plane datum that is created, shown or
 * hidden through appended session commands.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.UserInterface;
using System.Drawing;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Windows.Input;
using Melmedex.HistoryTracking;
using ElroNia;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Tools;
using OblaLio.UICommands;
using ApolloAdapter;
using System.IO.Compression;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Point = System.Windows.Point;
using System.ComponentModel;
using OblaLio.VisualizationTool;
using OblaLio.SpecialResultsFoundation;
using Size = System.Windows.Size;
using Task = System.Threading.Tasks.Task;
using VectorToolCullingMode = OblaLio.VisualizationTool.VectorToolCullingMode;
using DisplayColorMode = OblaLio.VisualizationTool.DisplayColorMode;

namespace OblaLio
{
    internal partial class SpecialResultsModule : BaseModule, ISpecialResultsModule
    {

        /// <summary>
        /// Does nothing without an active window, a live selected mesh, stored optimization
        /// settings and a stored reference map for that mesh. All the work runs inside one session
        /// command titled with the UI command's text.
        /// </summary>
        private void convertTopoOptMeshToCADCommand_Execute(object sender, UICommandEventArgs e)
        {
            var win = InteractionWindow.ActiveWindow;
            if (win == null)
                return;
            var uiCommand = (UICommand) sender;
            // Takes the first mesh among the selected tree evaluations; the command stops unless
            // that mesh is alive.
            var topoOptResultMesh = GetSelectedEvalsInTree().OfType<IMesh>().FirstOrDefault();
            if(!topoOptResultMesh.IsAlive())
                return;
            Session.Current.ExecuteCommand(uiCommand.Text, () =>
            {
                var segmentationEnabled = IncubatorOptions.ShowSegmentation;
                var rootPart = win.GetRootPart();
                if (TryGetTopoOptSettingsFromBodyNode(out var topoOptSettings, out var siblings))
                {
                    // The smoothing flag stored for this mesh chooses the conversion path below
                    // and is passed on so the settings record how the result was made.
                    var convertWithSmoothing = topoOptSettings.IsMeshSmoothed(topoOptResultMesh);
                    // Maps each boundary-condition reference to its counterpart on the result
                    // mesh. When no map is stored it stays null and no body is created.
                    var bcRefToNewRefsMap =
                        topoOptSettings.Definition.TryGetBcRefToNewRefsMap(topoOptResultMesh, out var originalMap)
                            ? originalMap
                            : null;
                    if (bcRefToNewRefsMap != null)
                    {
                        List<IEvaluation> newBodies = new List<IEvaluation>();
                        // The dictionary handed to the mesh helper starts with one entry per
                        // boundary-condition reference in the map, each seeded with the pair (-1,
                        // false).
                        Dictionary<IEvaluation, Tuple<double, bool>> bcRefToNewVoxelHeight =
                            new Dictionary<IEvaluation, Tuple<double, bool>>();
                        // Starts empty and goes to the mesh helper; on the unsmoothed path this
                        // dictionary, not the stored map, is the one recorded for the new body.
                        var bcToFaceRefMap = new Dictionary<IEvaluation, IEvaluation>();

                        foreach (var bcRef in bcRefToNewRefsMap.Keys)
                            bcRefToNewVoxelHeight.Add(bcRef, new Tuple<double, bool>(-1, false));

                        // One progress step on the smoothed path, two on the unsmoothed one; the
                        // tracker is disposed when the block ends.
                        var progressSteps = convertWithSmoothing ? 1 : 2;
                        using (var progress = new ProgressTrackerTask(Properties.Resources.MeshConvertOptionsTitle,
                                   progressSteps, ProgressTrackerTask.Options.PopupWithDelay))
                        {
                            if (!convertWithSmoothing)
                            {
                                // Unsmoothed path: a mesh body is rebuilt from the result data and
                                // given the fixed reimport name from resources.
                                var newMeshBody = MeshBodyHelper.CreateMeshFromApolloData(rootPart, progress, null,
                                    topoOptResultMesh, newBodies,
                                    bcRefToNewVoxelHeight, bcToFaceRefMap, true);
                                if (newMeshBody != null)
                                    ProcessNewTopoOptResultOutput(win,
                                        topoOptSettings, newMeshBody, convertWithSmoothing, bcToFaceRefMap,
                                        name: Properties.Resources.SrTopoOptResultReimportName);
                            }
                            else
                            {
                                // Smoothed path: a CAD body is built from the smoothed mesh and
                                // the stored map, is named after the source mesh, and keeps the
                                // stored map.
                                var newBody = MeshBodyHelper.CreateCADFromSmoothMeshAndBCs(rootPart, progress,
                                    topoOptResultMesh, bcRefToNewRefsMap);
                                if (newBody != null)
                                    ProcessNewTopoOptResultOutput(win,
                                        topoOptSettings, newBody, convertWithSmoothing, bcRefToNewRefsMap,
                                        name: CaptionHelper.GetName(topoOptResultMesh, true));
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Names and colors the new body, optionally maps it into a container occurrence and hides
        /// it, then registers it with the optimization settings. Name and color go onto the body
        /// itself before any occurrence mapping, while hiding and registration use the mapped body.
        /// With null settings only the appearance steps run; a null body does nothing at all.
        /// </summary>
        private void ProcessNewTopoOptResultOutput(IInteractionWindow window,
            ITopologyOptimizationData topoOptSettings, IEvaluation newBody, bool convertWithSmoothing,
            IDictionary<IEvaluation, IEvaluation> bcRefToNewRefsMap,
            IPart containerPart = null,
            string name = null, bool hideNewBody = false)
        {
            if (newBody == null)
                return;
            if(!string.IsNullOrEmpty(name))
                CaptionHelper.SetName(newBody, name);
            // FromArgb with three arguments gives an opaque color with red 0, green 128 and blue
            // 255.
            if (newBody is IHasColor hc)
                AppearanceHelper.SetColor(hc, Color.FromArgb(0, 128, 255));
            var occBody = newBody;
            // Only when the container is an occurrence is the body replaced by its equivalent
            // occurrence in that container; the conversion command passes no container, so there
            // the body is used as is.
            if (containerPart is IOccurrence occ)
                occBody = Occurrence.GetEquivalentOccurrence(containerPart, newBody);
            // Hiding uses the window's visual overrides and applies only when the mapped body
            // supports visibility.
            if (hideNewBody)
            {
                if (occBody is IHasVisibility hv)
                    AppearanceHelper.SetVisible(hv, false, window.VisualOverrides);
            }

            if (topoOptSettings == null)
                return;
            topoOptSettings.AddResultBody(occBody, convertWithSmoothing);
            // When the registered body is an occurrence, every map value is swapped for its
            // equivalent under that occurrence, keeping the keys. For example {bcA -> face1}
            // becomes {bcA -> face1 as seen through occBody}. The copy goes into a new dictionary,
            // so the caller's map is left unchanged.
            if (occBody is IOccurrence occBodyPlusOccValue)
            {
                var newRefsMap = new Dictionary<IEvaluation, IEvaluation>();
                foreach (var oldBcRefsToNewRefsMap in bcRefToNewRefsMap)
                {
                    newRefsMap.Add(oldBcRefsToNewRefsMap.Key,
                        Occurrence.GetEquivalentOccurrence(occBody, oldBcRefsToNewRefsMap.Value));
                }

                bcRefToNewRefsMap = newRefsMap;
            }

            // The map is stored against the same body that was registered above, occurrence or
            // not.
            topoOptSettings.Definition.AddBcRefToNewRefsMap(occBody, bcRefToNewRefsMap);
        }
        
        /// <summary>
        /// Fills two static tables once per type. cullingRanges maps each vector-tool preset key to
        /// a culling mode (null meaning no culling) and a low–high fraction range: gradient presets
        /// split at 0.25, magnitude presets at 0.5, and the no-culling preset spans 0 to 1.
        /// MiniToolbarCalcCommands starts with an empty command list for each of the five listed
        /// solution types.
        /// </summary>
        static SpecialResultsModule()
        {
            cullingRanges = new Dictionary<string, Tuple<VectorToolCullingMode?, double, double>>()
            {
                {
                    "SrVectorToolPresentNoCulling",
                    new Tuple<VectorToolCullingMode?, double, double>(null, 0, 1)
                },
                {
                    "SrVectorToolPresentGradientCullingLow",
                    new Tuple<VectorToolCullingMode?, double, double>(VectorToolCullingMode.Gradient, 0, 0.25)
                },
                {
                    "SrVectorToolPresentGradientCullingHigh",
                    new Tuple<VectorToolCullingMode?, double, double>(VectorToolCullingMode.Gradient, 0.25, 1)
                },
                {
                    "SrVectorToolPresentMagnitudeCullingLow",
                    new Tuple<VectorToolCullingMode?, double, double>(VectorToolCullingMode.Magnitude, 0, 0.5)
                },
                {
                    "SrVectorToolPresentMagnitudeCullingHigh",
                    new Tuple<VectorToolCullingMode?, double, double>(VectorToolCullingMode.Magnitude, 0.5, 1)
                }
            };
            MiniToolbarCalcCommands = new Dictionary<SrSolutionType, ICollection<UICommand>>()
            {
                {SrSolutionType.ModalSolutionType, new List<UICommand>()},
                {SrSolutionType.TopologyOptimizationVolumeOnly, new List<UICommand>()},
                {SrSolutionType.StructuralSolutionType, new List<UICommand>()},
                {SrSolutionType.ThermalSolutionType, new List<UICommand>()},
                {SrSolutionType.TopologyOptimization, new List<UICommand>()},
            };
        }

        /// <summary>
        /// Takes event-handler arguments so it can itself be attached to an event. Each handler is
        /// removed from both the Changed and the Changing event; in C#, removing a handler that was
        /// never added has no effect.
        /// </summary>
        private void UnhookDeformationSliders(object sender, EventArgs args)
        {
            deformationScaleSlider.ValueChanged -= DeformationScaleSliderOnValueChanged;
            deformationSpeedSlider.ValueChanged -= DeformationSpeedSliderOnValueChanged;
            deformationScaleSlider.ValueChanging -= DeformationScaleSliderOnValueChanged;
            deformationSpeedSlider.ValueChanging -= DeformationSpeedSliderOnValueChanged;
        }

        /// <summary>
        /// The filter slider has separate low and high events, so its min and max gate handlers are
        /// removed from each pair.
        /// </summary>
        private void UnhookParticlesSliders(object sender, EventArgs args)
        {
            particlesDeltaTSlider.ValueChanged -= ParticlesDeltaTSliderOnValueChanged;
            particlesSizeSlider.ValueChanged -= ParticlesSizeSliderOnValueChanged;
            particlesTransparencySlider.ValueChanged -= ParticlesTransparencySliderOnValueChanged;
            particlesFilterSlider.LowValueChanged -= ParticlesMinGateSliderOnValueChanged;
            particlesFilterSlider.HighValueChanged -= ParticlesMaxGateSliderOnValueChanged;
            particlesEmissionRateSlider.ValueChanged -= ParticlesEmissionRateSliderOnValueChanged;
            particlesEmissionEmitterRadiusSlider.ValueChanged -= ParticlesEmissionEmitterRadiusSliderOnValueChanged;
            particlesDeltaTSlider.ValueChanging -= ParticlesDeltaTSliderOnValueChanged;
            particlesSizeSlider.ValueChanging -= ParticlesSizeSliderOnValueChanged;
            particlesTransparencySlider.ValueChanging -= ParticlesTransparencySliderOnValueChanged;
            particlesFilterSlider.LowValueChanging -= ParticlesMinGateSliderOnValueChanged;
            particlesFilterSlider.HighValueChanging -= ParticlesMaxGateSliderOnValueChanged;
            particlesEmissionRateSlider.ValueChanging -= ParticlesEmissionRateSliderOnValueChanged;
            particlesEmissionEmitterRadiusSlider.ValueChanging -= ParticlesEmissionEmitterRadiusSliderOnValueChanged;
        }

        /// <summary>
        /// Besides the local controls, removes the handler from the ApolloInputManager singleton's
        /// event, which otherwise keeps a reference to this module for as long as the singleton
        /// lives.
        /// </summary>
        private void UnhookSolverControls(object sender, EventArgs args)
        {
            solverFidelitySlider.ValueChanging -= SolverFidelitySliderOnValueChanging;
            solverFidelitySlider.ValueChanged -= SolverFidelitySliderOnValueChanged;
            solverEndTime.ValueChanged -= solverEndTime_ValueChanged;
            manualTimeStep.ValueChanged -= manualTimeStep_ValueChanged;
            resolutionMultiplier.ValueChanged -= resolutionMultiplier_ValueChanged;
            percentVoxelSlider.ValueChanging -= PercentVoxelSliderOnValueChanging;
            percentVoxelSlider.ValueChanged -= PercentVoxelSliderOnValueChanged;
            ApolloInputManager.Instance.ResolutionMultiplierChanged -= ApolloInputManager_ResolutionMultiplierChanged;
        }

        /// <summary>
        /// The culling slider is a range slider, so low and high handlers are detached separately
        /// from both its changed and changing events.
        /// </summary>
        private void UnhookVectorSliders(object sender, EventArgs args)
        {
            vectorRadiusSlider.ValueChanged -= VectorRadiusSliderOnValueChanged;
            vectorMaxStepsSlider.ValueChanged -= VectorMaxStepsSliderOnValueChanged;
            vectorCullingSlider.LowValueChanged -= VectorMinCullingSliderOnValueChanged;
            vectorCullingSlider.HighValueChanged -= VectorMaxCullingSliderOnValueChanged;
            vectorSymbolCountSlider.ValueChanged -= VectorSymbolCountSliderOnValueChanged;
            vectorRadiusSlider.ValueChanging -= VectorRadiusSliderOnValueChanged;
            vectorMaxStepsSlider.ValueChanging -= VectorMaxStepsSliderOnValueChanged;
            vectorCullingSlider.LowValueChanging -= VectorMinCullingSliderOnValueChanged;
            vectorCullingSlider.HighValueChanging -= VectorMaxCullingSliderOnValueChanged;
            vectorSymbolCountSlider.ValueChanging -= VectorSymbolCountSliderOnValueChanged;
        }

        /// <summary>
        /// Removes each streamline slider's handler from both ValueChanged and ValueChanging,
        /// mirroring the other unhook methods.
        /// </summary>
        private void UnhookStreamlinesSliders(object sender, EventArgs args)
        {
            streamlinesSeedCountSlider.ValueChanged -= StreamlinesSeedCountSliderOnValueChanged;
            streamlinesWidthSlider.ValueChanged -= StreamlinesWidthSliderOnValueChanged;
            streamlinesMaxStepsSlider.ValueChanged -= StreamlinesMaxStepsSliderOnValueChanged;
            streamlinesDeltaTSlider.ValueChanged -= StreamlinesDeltaTSliderOnValueChanged;
            streamlinesLengthSlider.ValueChanged -= StreamlinesLengthSliderOnValueChanged;
            streamlinesTailLengthSlider.ValueChanged -= StreamlinesTailLengthSliderOnValueChanged;
            streamlinesAnimationSpeedSlider.ValueChanged -= StreamlinesAnimationSpeedSliderOnValueChanged;
            streamlinesIntervalSlider.ValueChanged -= StreamlinesIntervalSliderOnValueChanged;
            streamlinesSeedCountSlider.ValueChanging -= StreamlinesSeedCountSliderOnValueChanged;
            streamlinesWidthSlider.ValueChanging -= StreamlinesWidthSliderOnValueChanged;
            streamlinesMaxStepsSlider.ValueChanging -= StreamlinesMaxStepsSliderOnValueChanged;
            streamlinesDeltaTSlider.ValueChanging -= StreamlinesDeltaTSliderOnValueChanged;
            streamlinesLengthSlider.ValueChanging -= StreamlinesLengthSliderOnValueChanged;
            streamlinesTailLengthSlider.ValueChanging -= StreamlinesTailLengthSliderOnValueChanged;
            streamlinesAnimationSpeedSlider.ValueChanging -= StreamlinesAnimationSpeedSliderOnValueChanged;
            streamlinesIntervalSlider.ValueChanging -= StreamlinesIntervalSliderOnValueChanged;
        }

        internal partial class ResultProxy : VisToolProxy, ISrResultProxy
        {
            /// <summary>
            /// The proxy of one ISrResultData, over SrResult.Instance. During post-document load
            /// the visibility is left to be set later from the data, as for the other tool proxies.
            /// </summary>
            public ResultProxy(ISrResultData toolData)
                : base(toolData, ApolloUnits.IsSmallUnits(((IEvaluation)toolData).Context.Document))
            {
                // Every ResultProxy drives the same SrResult instance, so the tool shows whichever
                // proxy last pushed its values.
                VisTool = SrResult.Instance;
                // The handlers Dispose removes are attached here.
                SetEventHandlers();
                if (!IsInPostDocumentLoad)
                    SetVisibleFromData();
            }

            /// <summary>
            /// Both accessors use as-casts and yield null when the underlying object has another
            /// type.
            /// </summary>
            private ISrResultData ResultData => ToolData as ISrResultData;
            private ISrResult Result => VisTool as ISrResult;
            /// <summary>
            /// Cached slice-plane datum, looked up again by CutPlaneDatum whenever it is no longer
            /// alive.
            /// </summary>
            private IDatum cutPlaneDatum;
            private static OblaLio.Geometry.IFrame lastSectionFrame;
            private bool initialized;

            /// <summary>
            /// Handlers are removed before the base disposal runs.
            /// </summary>
            public override void Dispose()
            {
                UnsetEventHandlers();
                base.Dispose();
            }

            /// <summary>
            /// Values are pushed to the shared tool only when the record is visible, so a hidden
            /// proxy does not overwrite what another proxy is showing.
            /// </summary>
            public override void SetVisibleFromData()
            {
                Result.Visible = ToolData.Visible;
                if (Result.Visible) SetValues();
            }

            /// <summary>
            /// Pushes every stored setting onto the shared tool. The datum is updated before the
            /// tool's cut-plane flag, the transparency and section-plane sync follow, and SyncUI
            /// runs last so the legend reflects the values just applied.
            /// </summary>
            public override void SetValues()
            {
                Result.Frame = ResultData.Frame;
                Result.ResultType = ResultData.ResultType;
                Result.DisplayMode = (int) ResultData.RenderMethod;
                Result.ColorMode = DisplayColorMode.Web;
                ShowAnalysisDatum(ResultData.CutPlaneOn);
                Result.Component = ResultData.Component;
                Result.ShowMaxMin = ResultData.ShowMaxMin;
                Result.CompositeBandwidth = ResultData.CompositeBandwidth;
                Result.CompositeCenter = ResultData.CompositeCenter;
                Result.Isovalue = ResultData.Isovalue;
                Result.ModalSet = ResultData.ModalSet;
                // Flipping the tool's flag first makes the next assignment always change its
                // value, so the tool sees a change even when the record already matches it.
                Result.CutPlaneOn = !Result.CutPlaneOn;
                Result.CutPlaneOn = ResultData.CutPlaneOn;
                // Slice display applies only to volume-only topology optimization rendered as
                // slices; see IsSlicePlane.
                if (ResultData.CutPlaneOn && IsSlicePlane)
                    Result.SetSlicePlaneDisplay();

                UpdateTransparency();
                SyncCuttingPlaneWithScSectionPlane(syncScWithCuttingPlane: false);
                
                SyncUI();
            }

            /// <summary>
            /// Skipped unless this proxy is active. The programmatic-change flag is set only while
            /// the legend updates and is reset when the using block ends.
            /// </summary>
            protected override void SyncUI()
            {
                if (!IsActive) return;
                using (new SetFlag(SpecialResults.isProgrammaticChange, true))
                    MainForm.Instance.ViewModels.SpecialResults.Legend.UpdateUI();
            }

            public override OblaLio.Geometry.IFrame Frame
            {
                get => base.Frame;
                set
                {
                   // Clearing the frame switches the cut plane off through the CutPlaneOn setter,
                   // which updates the record, the tool and the datum.
                   base.Frame = value;
                   
                   if (value == null)
                       CutPlaneOn = false;
                }
            }

            public override bool Visible
            {
                get => base.Visible;
                set
                {
                    // base.Visible is set first, so when CutPlaneOn runs it sees the proxy as
                    // visible and does not call back into this setter. Showing re-applies a stored
                    // cut plane; hiding, or showing without one, hides the datum.
                    base.Visible = value;
                    if (value && ResultData.CutPlaneOn)
                        CutPlaneOn = true;
                    else
                        ShowAnalysisDatum(false);
                }
            }

            /// <summary>
            /// Restores only the display-related settings from a live record: no frame, component,
            /// composite, isovalue or modal set, no datum update and no legend sync. Visibility is
            /// assigned only when it differs from the record.
            /// </summary>
            public override void EnableApolloDisplay()
            {
                if (!ResultData.IsAlive()) return;

                Result.ResultType = ResultData.ResultType;
                Result.DisplayMode = (int) ResultData.RenderMethod;
                Result.ColorMode = DisplayColorMode.Web;
                Result.CutPlaneOn = ResultData.CutPlaneOn;
                if (ResultData.CutPlaneOn && IsSlicePlane)
                    Result.SetSlicePlaneDisplay();
                if (Result.Visible != ResultData.Visible) Result.Visible = ResultData.Visible;
                Result.ShowMaxMin = ResultData.ShowMaxMin;

                UpdateTransparency();
                SyncCuttingPlaneWithScSectionPlane(syncScWithCuttingPlane: false);
            }

            public override void DisableApolloDisplay()
            {
                // Only the tool's flag is cleared; the record keeps its value, so
                // EnableApolloDisplay can restore it.
                Result.ShowMaxMin = false;
                base.DisableApolloDisplay();
            }

            public int ResultType
            {
                // A dead record reads as a displacement result.
                get => ResultData.IsAlive() ? ResultData.ResultType : (int) ApolloAdapter.ResultType.Displacement;
                set
                {
                    if (!ResultData.IsAlive()) return;
                    // Writes the record and the tool, then may reset the component to the new
                    // type's default. A default of X replaces any component except Magnitude; a
                    // default of Composite replaces any component except X; any other default
                    // leaves the component alone. The replacement goes through the Component
                    // setter, so the legend is refreshed.
                    Result.ResultType = ResultData.ResultType = value;
                    var defaultComponent = SrResult.GetDefaultComponent((ApolloAdapter.ResultType) Result.ResultType);
                    if ((defaultComponent == ApolloAdapter.ComponentType.X &&
                         this.Component != ScComponentType.Magnitude) ||
                        (defaultComponent == ApolloAdapter.ComponentType.Composite &&
                         this.Component != ScComponentType.X))
                    {
                        this.Component = (ScComponentType)defaultComponent;
                    }
                }
            }

            public bool CutPlaneOn
            {
                // Reads false when the record is dead.
                get => ResultData.IsAlive() && ResultData.CutPlaneOn;
                set
                {
                    var activeWindow = InteractionWindow.ActiveWindow;
                    if (UserSettings.Default.ClipSceneWithGrid && activeWindow != null
                                                               && activeWindow.SectionMode !=
                                                               SectionMode.Disabled)
                        //Cannot enable cut plane if grid visibility section plane is enabled
                        return;
                    
                    // Writes the record and the tool in one chained assignment; turning the plane
                    // on also makes the proxy visible.
                    Result.CutPlaneOn = ResultData.CutPlaneOn = value;
                    if (value && !Visible)
                        Visible = value;
                    // The datum follows the new state: it is created or shown when on and hidden
                    // when off.
                    ShowAnalysisDatum(value);
                    if (value && IsSlicePlane)
                        Result.SetSlicePlaneDisplay();
                }
            }

            public IDatum CutPlaneDatum
            {
                // Searches again whenever the cached datum is dead, so a null result (no window,
                // root part or plane) leads to a fresh search on the next read.
                get {
                    if (!cutPlaneDatum.IsAlive()) cutPlaneDatum = FindAnalysisPlane();
                    return cutPlaneDatum; 
                }
                
            }

            /// <summary>
            /// Returns the first datum of analysis-slice-plane type found in the active window's
            /// root part, or null when there is no window, no root part or no such datum.
            /// </summary>
            private IDatum FindAnalysisPlane()
            {
                var win = InteractionWindow.ActiveWindow;
                if (win == null) return null;
                var rootPart = win.GetRootPart();
                if (rootPart == null) return null;
                
                foreach (var datum in rootPart.WalkDatums)
                {
                    if (datum.Type == DatumType.AnalysisSlicePlane) return datum;
                }
                return null;
            }

            /// <summary>
            /// Does nothing while undo is rolling or without an active window and root part.
            /// Changes are appended as session commands while session command completion is
            /// ignored. With no live plane, on creates one at GetInitialFrame and off does nothing;
            /// with a plane, it is shown only if currently hidden and hidden only if currently
            /// visible. It searches the part directly rather than using the cached datum.
            /// </summary>
            private void ShowAnalysisDatum(bool on)
            {
                if (UndoManagerBase.Instance.IsRolling) return;
                var window = InteractionWindow.ActiveWindow;
                if (window == null) return;
                var rootPart = window.GetRootPart();
                if (rootPart == null) return;
                var analysisPlane = FindAnalysisPlane();
                using (new SetFlag(BodyManagerBase.IgnoreSessionCommandCompleted))
                {
                    if (!analysisPlane.IsAlive())
                    {
                        if (on)
                        {
                            Session.Current.AppendCommand(Properties.Resources.SrCreateCutPlane, () =>
                            {
                                var frame = GetInitialFrame();
                                // The new plane passes through the initial frame's origin with
                                // that frame's Z direction as its normal.
                                var plane = new Plane(frame.Origin, frame.DirZ);
                                CreateDatumPlanesCommand.Execute(window, rootPart, plane,
                                    DatumType.AnalysisSlicePlane, false);
                            });
                        }
                    }
                    else
                    {
                        var currentVisibility = analysisPlane.IsVisible(window.VisualOverrides);
                        if (on && !currentVisibility)
                        {
                            Session.Current.AppendCommand(Properties.Resources.SrShowCutPlane, () =>
                            {
                                ChangeObjectVisibilityCommand.Execute(window, true, new[] {analysisPlane});
                            });
                        }
                        else if (!on && currentVisibility)
                        {
                            Session.Current.AppendCommand(
                                on ? Properties.Resources.SrShowCutPlane : Properties.Resources.SrHideCutPlane, () =>
                                {
                                    ChangeObjectVisibilityCommand.Execute(window, false, new[] {analysisPlane});
                                });
                        }
                    }
                }
            }

            /// <summary>
            /// True only when the parent solution is alive, is volume-only topology optimization,
            /// and the render method is Slice.
            /// </summary>
            public bool IsSlicePlane =>
                ((ISrVisualizationToolData) ToolData).Parent.IsAlive() &&
                ((ISrVisualizationToolData) ToolData).Parent.SolutionType == SrSolutionType.TopologyOptimizationVolumeOnly &&
                RenderMethod == ResultsRenderMethod.Slice;

            public ResultsRenderMethod RenderMethod
            {
                // A dead record reads as FeatureDetection.
                get => ResultData.IsAlive() ? (ResultsRenderMethod)ResultData.RenderMethod : ResultsRenderMethod.FeatureDetection;
                set
                {
                    // Setting a render method also makes the record visible and re-applies every
                    // value through SetValues.
                    if (!ResultData.IsAlive()) return;
                    ResultData.RenderMethod = (VisualizationTool.ResultsRenderMethod)value;
                    Result.DisplayMode = (int) value;
                    if (!ResultData.Visible) ResultData.Visible = true;
                    SetValues();
                }
            }

            public ScComponentType Component
            {
                // A dead record reads as Magnitude; the stored component is converted by name.
                get => ResultData.IsAlive() ? ToScComponentType(ResultData.Component) : ScComponentType.Magnitude;
                set
                {
                    if (!ResultData.IsAlive()) return;
                    // The component is converted by name for both the tool and the record, then
                    // the legend is refreshed.
                    Result.Component = ResultData.Component = ToVisualizationComponentType(value);
                    SyncUI();
                }
            }

            /// <summary>
            /// The proxy interface reads the visualization tool's render method, numbered as the
            /// program's own (the same value).
            /// </summary>
            VisualizationTool.ResultsRenderMethod ISrResultProxy.RenderMethod
            {
                // Both directions cast by number, relying on the two enums sharing values.
                get => (VisualizationTool.ResultsRenderMethod)RenderMethod;
                set => RenderMethod = (ResultsRenderMethod)value;
            }

            VisualizationTool.ScComponentType ISrResultProxy.Component
            {
                get => ToVisualizationComponentType(Component);
                // Unlike RenderMethod, the component passes by name in both directions.
                set => Component = ToScComponentType(value);
            }

            /// <summary>
            /// The two component enums number their members apart (the visualization tool puts SUM
            /// first), so a component passes between them by its name (X, Y, Z, SUM).
            /// </summary>
            private static VisualizationTool.ScComponentType ToVisualizationComponentType(ScComponentType component)
            {
                // Enum.Parse throws an ArgumentException if the name has no member in the target
                // enum; for example X becomes "X", which parses to the visualization tool's X.
                return (VisualizationTool.ScComponentType)Enum.Parse(typeof(VisualizationTool.ScComponentType), component.ToString());
            }

            private static ScComponentType ToScComponentType(VisualizationTool.ScComponentType component)
            {
                return (ScComponentType)Enum.Parse(typeof(ScComponentType), component.ToString());
            }

            public bool ShowMaxMin
            {
                // Reads false when the record is dead; setting it writes the record and the tool
                // and refreshes the legend.
                get => ResultData.IsAlive() && ResultData.ShowMaxMin;
                set
                {
                    if (!ResultData.IsAlive()) return;
                    Result.ShowMaxMin = ResultData.ShowMaxMin = value;
                    SyncUI();
                }
            }
            
            public double CompositeBandwidth
            {
                // Reads 0 when the record is dead; setting it writes the record and the tool
                // without a legend refresh.
                get => ResultData.IsAlive() ? ResultData.CompositeBandwidth : 0;
                set
                {
                    if (!ResultData.IsAlive()) return;
                    Result.CompositeBandwidth = ResultData.CompositeBandwidth = value;
                }
            }

            public double CompositeCenter
            {
                // Same pattern as CompositeBandwidth: 0 for a dead record, no legend refresh on
                // set.
                get => ResultData.IsAlive() ? ResultData.CompositeCenter : 0;
                set
                {
                    if (!ResultData.IsAlive()) return;
                    Result.CompositeCenter = ResultData.CompositeCenter = value;
                }
            }

            public double Isovalue
            {
                // Also 0 for a dead record and written to both record and tool without a legend
                // refresh.
                get => ResultData.IsAlive() ? ResultData.Isovalue : 0;
                set
                {
                    if (!ResultData.IsAlive()) return;
                    Result.Isovalue = ResultData.Isovalue = value;
                }
            }

            public int ModalSet
            {
                // A dead record reads as set 1; setting it refreshes the legend, unlike the
                // composite and isovalue setters.
                get => ResultData.IsAlive() ? ResultData.ModalSet : 1;
                set
                {
                    if (!ResultData.IsAlive()) return;
                    Result.ModalSet = ResultData.ModalSet = value;
                    SyncUI();
                }
            }

            /// <summary>
            /// Starts at the origin and moves to the bounding-box center of the first active
            /// solution body when that body is a nominal body (identity transform) or a mesh (its
            /// master transform). For example, bounds from (0,0,0) to (10,20,30) give the point
            /// (5,10,15). No bodies, another body type, or empty bounds leave the origin. The frame
            /// is built with the negative Y direction.
            /// </summary>
            public static OblaLio.Geometry.IFrame GetInitialFrame()
            {
                var point = Point3D.Origin;

                var bodies = SrBodyManagerHelper.ActiveSolutionBodies;
                if (bodies.Any())
                {
                    var nominal = bodies.FirstOrDefault() as INominalBody;
                    var mesh = bodies.FirstOrDefault() as IMesh;
                    Box bounds = Box.Empty;
                    if (nominal != null)
                        bounds = nominal.GetBoundingBox(Matrix.Identity);
                    if (mesh != null)
                        bounds = mesh.GetMeshDisplay().GetBoundingBox(mesh.MasterTransform);

                    if (!bounds.IsEmpty)
                        point = bounds.Center;
                }
                return new OblaLio.Geometry.Frame(point, -Direction.DirY);
            }
        }
    }
}
