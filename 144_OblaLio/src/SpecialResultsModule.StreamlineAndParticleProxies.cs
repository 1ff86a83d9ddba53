/*
 * Proxies that keep saved tool data and a live visualization tool in step, for streamline,
 * particle and LIC tools. Each proxy copies values from its data object onto the tool, scaling
 * lengths for small units, and mirrors them onto the UI sliders while a programmatic-change flag
 * is held. Property setters write the data first and then the tool, so both hold the same value.
 * Static helpers pick a starting frame from inlet boundary conditions, or else from the first
 * active body. Start-value fields record a value when a manipulation begins, and later relative
 * calls add their offsets to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;
using SF = OblaLio.SpecialResultsFoundation;
using HandleAxis = OblaLio.VisualizationTool.HandleAxis;
using FaceGeometry = OblaLio.Modeler.FaceGeometry;

namespace OblaLio
{
    internal partial class SpecialResultsModule : BaseModule, ISpecialResultsModule
    {
        internal partial class StreamlineToolProxy : VisToolProxy, IStreamlineToolProxy
        {
            /// <summary>
            /// Typed view of VisTool; the constructor assigns it, so every member that uses Tool
            /// depends on that assignment having run.
            /// </summary>
            private IStreamlineTool Tool
            {
                get => (IStreamlineTool)VisTool;
            }

            /// <summary>
            /// The small-units flag is worked out once from the document and handed to the base.
            /// During post-document load the visibility is not applied here; it is left to a later
            /// SetVisibleFromData call.
            /// </summary>
            public StreamlineToolProxy(IStreamlineToolData toolData, IStreamlineTool tool, IDocument document) : base(toolData, OblaLio.SpecialResultsFoundation.ApolloUnits.IsSmallUnits(document))
            {
                VisTool = tool;
                if (!IsInPostDocumentLoad) SetVisibleFromData();
            }

            /// <summary>
            /// Only a visible tool receives the full set of values; a hidden tool keeps whatever it
            /// had until it is shown again.
            /// </summary>
            public override void SetVisibleFromData()
            {
                Tool.Visible = ToolData.Visible;
                if (Tool.Visible)
                    SetValues();
            }

            /// <summary>
            /// With arrows on, the arrow-specific tail length is used instead of the plain one.
            /// SetValues and SyncUI both use this helper, so the tool and the slider show the same
            /// value.
            /// </summary>
            double GetToolDataTailLength() => StreamlineToolData.DrawArrows ? StreamlineToolData.ArrowTailLength : StreamlineToolData.TailLength;

            double GetToolDataInterval() => StreamlineToolData.DrawArrows ? StreamlineToolData.ArrowInterval : StreamlineToolData.Interval;

            /// <summary>
            /// Copies every streamline value from the data onto the tool, narrowing doubles to
            /// float, and forces Continuous on each time. SyncUI runs last, so the sliders match
            /// what the tool now holds.
            /// </summary>
            public override void SetValues()
            {
                Tool.Continuous = true;
                SetToolScaleXFromData();
                SetToolScaleYFromData();
                SetToolFrameFromData();
                Tool.Reverse = StreamlineToolData.Reverse;
                Tool.DrawArrows = StreamlineToolData.DrawArrows;
                Tool.DeltaT = (float)StreamlineToolData.DeltaT;
                Tool.Width = (float)StreamlineToolData.Width;
                Tool.Length = (float)StreamlineToolData.Length;
                Tool.TailLength = (float)GetToolDataTailLength();
                Tool.MaxSteps = StreamlineToolData.MaxSteps;
                Tool.SeedCount = StreamlineToolData.SeedCount;
                Tool.Interval = (float)GetToolDataInterval();
                Tool.AnimationSpeed = (float)StreamlineToolData.AnimationSpeed;
                SyncUI();
            }

            /// <summary>
            /// The data holds a radius, while the tool takes a full extent, so the radius is
            /// doubled before small-units scaling: for example, Rx 0.5 gives ScaleX 1.0.
            /// </summary>
            private void SetToolScaleXFromData()
            {
                Tool.ScaleX = (float)ScaleValueForSmallUnits(StreamlineToolData.Rx * 2);
            }

            private void SetToolScaleYFromData()
            {
                Tool.ScaleY = (float)ScaleValueForSmallUnits(StreamlineToolData.Ry * 2);
            }

            private void SetToolFrameFromData()
            {
                Tool.Frame = ScaleValueForSmallUnits(ToolData.Frame);
            }

            /// <summary>
            /// Sliders are only touched for the active proxy. The writes happen inside SetFlag on
            /// isProgrammaticChange, so slider handlers that check that flag can tell these updates
            /// from user input.
            /// </summary>
            protected override void SyncUI()
            {
                if (!IsActive)
                    return;

                using (new SetFlag(SpecialResults.isProgrammaticChange, true, true))
                {
                    SpecialResults.streamlinesDeltaTSlider.SetValue(StreamlineToolData.DeltaT);
                    SpecialResults.streamlinesWidthSlider.SetValue(StreamlineToolData.Width);
                    SpecialResults.streamlinesLengthSlider.SetValue(StreamlineToolData.Length);
                    // Tail length and interval go through the same arrow-aware helpers as
                    // SetValues.
                    SpecialResults.streamlinesTailLengthSlider.SetValue(GetToolDataTailLength());
                    SpecialResults.streamlinesMaxStepsSlider.SetValue(StreamlineToolData.MaxSteps);
                    SpecialResults.streamlinesSeedCountSlider.SetValue(StreamlineToolData.SeedCount);
                    SpecialResults.streamlinesIntervalSlider.SetValue(GetToolDataInterval());
                    SpecialResults.SetStreamlinesAnimationSpeedSliderValue(StreamlineToolData.AnimationSpeed);
                }
            }

            /// <summary>
            /// Grows both radii from the values captured by SetStartRadius, not from the current
            /// ones. For example, a start radius of 2 with scale 0.5 gives 3, and scale -1 gives 0,
            /// which SetRadius raises to minRad.
            /// </summary>
            public void Scale(double scale)
            {
                SetRadius(HandleAxis.X, xStartRadius + xStartRadius * scale, true);
                SetRadius(HandleAxis.Y, yStartRadius + yStartRadius * scale, true);
            }

            /// <summary>
            /// Restores the frame that StartFrame holds.
            /// </summary>
            public void ResetToStartFrame()
            {
                Frame = StartFrame;
            }
            
            /// <summary>
            /// Axes other than X and Y are ignored.
            /// </summary>
            public void ResetToStartRadius(HandleAxis axis)
            {
                switch (axis)
                {
                    case HandleAxis.X:
                        SetRadius(axis, xStartRadius, true);
                        break;
                    case HandleAxis.Y:
                        SetRadius(axis, yStartRadius, true);
                        break;
                }
            }

            /// <summary>
            /// Records the current radius as the base for later relative SetRadius calls and for
            /// Scale; call it when a drag starts, before any offsets are applied.
            /// </summary>
            public void SetStartRadius(HandleAxis axis)
            {
                switch (axis)
                {
                    case HandleAxis.X:
                        xStartRadius = XRadius;
                        break;
                    case HandleAxis.Y:
                        yStartRadius = YRadius;
                        break;
                }
            }

            /// <summary>
            /// When isAbs is false, value is an offset from the start radius, not from the current
            /// radius. The result is clamped below at minRad but has no upper bound. For example,
            /// start 1 with offset -2 gives -1, which becomes minRad.
            /// </summary>
            public void SetRadius(HandleAxis axis, double value, bool isAbs = false)
            {
                if (axis == HandleAxis.X)
                {
                    var r = isAbs ? value : xStartRadius + value;
                    r = r < minRad ? minRad : r;
                    XRadius = r;
                }

                if (axis == HandleAxis.Y)
                {
                    var r = isAbs ? value : yStartRadius + value;
                    r = r < minRad ? minRad : r;
                    YRadius = r;
                }
            }

            /// <summary>
            /// Exact equality works here because the clamp in SetRadius assigns minRad itself.
            /// </summary>
            public bool IsAtMin()
            {
                return XRadius == minRad || YRadius == minRad;
            }

            /// <summary>
            /// Lazy iterator over inlet boundary conditions in the active solution, yielding one
            /// seed frame and bounding box per face or mesh-point evaluation whose selection box is
            /// not empty. Nothing is yielded when there is no active window.
            /// </summary>
            public static IEnumerable<Tuple<IFrame, Box>> GetAllInletFrames()
            {
                var window = InteractionWindow.ActiveWindow;
                var sm = MainForm.Instance.SpecialResults.SolutionManager;
                if (window == null)
                    yield break;

                foreach (var bc in CurrentPartHelper.GetRootPart(window).GetChildren<INominalBoundaryCondition>().Where(b => b.IsInActiveSolution && NominalBoundaryCondition.IsInletType(b.Type)))
                {
                    foreach (var e in bc.Evals)
                    {
                        // A single evaluation is tested as a face and then, separately, as a mesh
                        // point, so the two blocks are independent of each other.
                        var na = e as INominalFace;
                        if (na != null)
                        {
                            // An empty selection box skips this evaluation without yielding
                            // anything.
                            var ob = OrientedBox.GetSelectionBox(window.RootContext, na, null, false);
                            if (ob.IsEmpty == false)
                            {
                                IFrame f = ob.Frame;

                                var a = na.ModelerFace;

                                var m = FaceGeometry.MidPoint(a);
                                var n = FaceGeometry.Normal(a);

                                var o = na.GetBoundingBox(Matrix.Identity);

                                // The seed point is moved back from the face midpoint along the
                                // normal by 2% of the bounding-box diameter: for a diameter of 10,
                                // the point moves 0.2 against n.
                                var d = m - o.Diameter * 0.02 * n;


                                var dir = f.DirZ;
                                // A vector boundary condition with a set, non-zero direction
                                // overrides the selection box's Z axis as the frame direction.
                                if (bc.IsVectorBC && bc.VectorDirection != null && !bc.VectorDirection.Value.IsZero)
                                {
                                    dir = bc.VectorDirection.Value;
                                }

                                yield return new Tuple<IFrame, Box>(new Frame(
                                        d,
                                        dir
                                    ),
                                    o);
                            }
                        }

                        var nm = e as IMeshPoint;
                        if (nm != null)
                        {
                            var ob = OrientedBox.GetSelectionBox(window.RootContext, nm, null, false);
                            if (ob.IsEmpty == false)
                            {
                                IFrame f = ob.Frame;

                                // Mesh points whose facet centre cannot be found are skipped.
                                if (nm.TryGetFacetsCenter(true, out var m, out var n))
                                {
                                    var o = nm.GetBoundingBox(Matrix.Identity);

                                    // Same 2% pull-back as for faces, here from the facet centre.
                                    var d = m - o.Diameter * 0.02 * n;

                                    var dir = f.DirZ;
                                    if (bc.IsVectorBC && bc.VectorDirection != null && !bc.VectorDirection.Value.IsZero)
                                    {
                                        dir = bc.VectorDirection.Value;
                                    }

                                    yield return new Tuple<IFrame, Box>(new Frame(
                                        d,
                                        dir
                                    ),
                                    o);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Chooses the starting frame for a new streamline tool, returning null when there is
            /// no active window. For fluid solutions it prefers the first inlet frame that no
            /// existing streamline handle group already uses. Otherwise it falls back to the first
            /// active body. The box stays empty unless it comes from an inlet.
            /// </summary>
            public static Tuple<IFrame, Box> GetInitialFrame()
            {
                var window = InteractionWindow.ActiveWindow;
                if (window == null)
                {
                    return null;
                }

                var sm = MainForm.Instance.SpecialResults.SolutionManager;

                IFrame frame = null;
                Box selBox = Box.Empty;

                var srHandleGroups = SpecialResultsModule.GetHandleGroups(VisualizationToolType.StreamlineTool);
                if (sm.IsFluidSolution())
                {
                    foreach (var t in GetAllInletFrames())
                    {
                        // found stays true only when no existing handle group has the same frame
                        // as this inlet.
                        bool found = true;
                        foreach (var srHandleGroup in srHandleGroups)
                        {
                            if (FrameBase.CompareFrames(srHandleGroup.Frame, t.Item1) == GeometryComparison.Same)
                            {
                                found = false;
                                break;
                            }
                        }

                        // The frame is assigned before the found test, so if every inlet is
                        // already in use, the last inlet's frame is the one kept.
                        frame = t.Item1;
                        selBox = t.Item2;

                        if (found)
                            break;
                    }
                }

                // Body fallback: the box centre with the box's Y direction, or the origin with Z
                // when the box is empty. With no active body, frame stays null and is returned
                // inside the tuple.
                if (frame == null)
                {
                    var b = SrBodyManagerHelper.FirstActiveBody;
                    if (b != null)
                    {
                        var ob = OrientedBox.GetSelectionBox(window.RootContext, b, null, false);
                        if (ob.IsEmpty == false)
                        {
                            frame = new Frame(ob.Center, ob.Frame.DirY);
                        }
                        else
                        {
                            frame = new Frame(Point3D.Origin, Direction.DirZ);
                        }
                    }
                }

                return new Tuple<IFrame, Box>(frame, selBox);
            }

            /// <summary>
            /// Delegates straight to the tool and returns its result.
            /// </summary>
            public bool Export(string filePath)
            {
                return this.Tool.Export(filePath);
            }
        }

        internal class ParticleToolProxy : VisToolProxy, IParticleToolProxy
        {
            /// <summary>
            /// The proxy of one ISrParticleToolData, over new SrParticleTool(toolData.IsEmitter).
            /// During post-document load the visibility is left to be set later from the data, as
            /// for the other tool proxies.
            /// </summary>
            public ParticleToolProxy(ISrParticleToolData toolData)
                : base(toolData, ApolloUnits.IsSmallUnits(((IEvaluation)toolData).Context.Document))
            {
                VisTool = new SrParticleTool(toolData.IsEmitter);
                if (!IsInPostDocumentLoad)
                    SetVisibleFromData();
            }

            /// <summary>
            /// Values captured at the start of an emitter drag; relative SetEmitterRadius and
            /// SetEmissionRate calls add their offsets to these.
            /// </summary>
            private double emitterStartRadius;
            private int emitterStartRate;

            private ISrParticleToolData ParticleToolData
            {
                get { return ToolData as ISrParticleToolData; }
            }

            /// <summary>
            /// Held while the emitter sliders are set from code, in SetEmitterRadius and
            /// SetEmissionRate.
            /// </summary>
            public Flag IgnoreSliderValueChange;

            private IParticleTool Tool => (IParticleTool)VisTool;

            /// <summary>
            /// Values are pushed before StartAnimation, so the animation begins with the current
            /// settings.
            /// </summary>
            public override void SetVisibleFromData()
            {
                Tool.Visible = ToolData.Visible;
                if (Tool.Visible)
                {
                    SetValues();
                    Tool.StartAnimation();
                }
            }

            /// <summary>
            /// The emitter mode is synchronised first, because the branch below reads IsEmitter
            /// from the tool. Emitter mode pushes radius, rate and position; the other mode pushes
            /// the min and max gate. The shared values follow, then SyncUI.
            /// </summary>
            public override void SetValues()
            {
                if (Tool.IsEmitter != ParticleToolData.IsEmitter)
                {
                    Tool.IsEmitter = ParticleToolData.IsEmitter;
                }

                if (IsEmitter)
                {
                    SetEmitterRadiusFromData();
                    Tool.EmissionRate = ParticleToolData.EmissionRate;
                    // Passes the current frame origin back through the Frame setter, which resends
                    // the scaled position to the tool.
                    SetEmitterPosition(Frame.Origin);
                }
                else
                {
                    Tool.MinGate = (float)ParticleToolData.MinGate;
                    Tool.MaxGate = (float)ParticleToolData.MaxGate;
                }

                Tool.DeltaT = (float)ParticleToolData.DeltaT;
                Tool.Size = ParticleToolData.Size;
                Tool.Transparency = (float)ParticleToolData.Transparency;
                Tool.ColorOn = ParticleToolData.ColorOn;
                SyncUI();
            }

            protected override void SyncUI()
            {
                if (!IsActive)
                    return;

                using (new SetFlag(SpecialResults.isProgrammaticChange, true, true))
                {
                    // DeltaT is mapped onto the slider range: DeltaT 0.25 with a maximum of 100
                    // sets 25. Transparency is inverted: 0.2 becomes 0.8 times the maximum.
                    SpecialResults.particlesDeltaTSlider.SetValue(ParticleToolData.DeltaT * SpecialResults.particlesDeltaTSlider.Maximum);
                    SpecialResults.particlesSizeSlider.SetValue(ParticleToolData.Size);
                    SpecialResults.particlesTransparencySlider.SetValue((1 - ParticleToolData.Transparency) * SpecialResults.particlesTransparencySlider.Maximum);
                    // Only the sliders that belong to the current mode are updated.
                    if (IsEmitter)
                    {
                        SpecialResults.particlesEmissionRateSlider.SetValue(SpecialResults.ConvertToParticlesEmissionRateSliderValue(ParticleToolData.EmissionRate));
                        SpecialResults.particlesEmissionEmitterRadiusSlider.SetValue(SpecialResults.ConvertToParticlesEmitterRadiusSliderValue(ParticleToolData.EmitterRadius));
                    }
                    else
                    {
                        SpecialResults.particlesFilterSlider.SetLowValue(ParticleToolData.MinGate);
                        SpecialResults.particlesFilterSlider.SetHighValue(ParticleToolData.MaxGate);
                    }
                }
            }

            /// <summary>
            /// Besides storing the frame, the setter sends the small-units-scaled origin to the
            /// tool; a null frame is stored but the tool is not moved.
            /// </summary>
            public override IFrame Frame
            {
                get => base.Frame;
                set
                {
                    base.Frame = value;
                    if (value != null)
                    {
                        var sv = ScaleValueForSmallUnits(value);
                        Tool.SetPosition(sv.Origin.X, sv.Origin.Y, sv.Origin.Z);
                    }
                }
            }

            public bool IsEmitter
            {
                get => Tool.IsEmitter;
                // The chained assignment writes the data first and then the tool, with the same
                // value.
                set => Tool.IsEmitter = ParticleToolData.IsEmitter = value;
            }

            public double EmitterRadius
            {
                // Reads the data, not the tool, because the tool holds the scaled float copy.
                get => ParticleToolData.EmitterRadius;
                set
                {
                    ParticleToolData.EmitterRadius = value;
                    SetEmitterRadiusFromData();
                }
            }

            private void SetEmitterRadiusFromData()
            {
                Tool.EmitterRadius = (float)ScaleValueForSmallUnits(ParticleToolData.EmitterRadius);
            }

            public int EmissionRate
            {
                get => ParticleToolData.EmissionRate;
                set => Tool.EmissionRate = ParticleToolData.EmissionRate = value;
            }

            public double DeltaT
            {
                // The getter returns the tool's float value, so it can differ slightly from the
                // double stored in the data.
                get => Tool.DeltaT;
                set
                {
                    ParticleToolData.DeltaT = value;
                    Tool.DeltaT = (float)value;
                }
            }

            public double MinGate
            {
                get => Tool.MinGate;
                set
                {
                    ParticleToolData.MinGate = value;
                    Tool.MinGate = (float)value;
                }
            }

            public double MaxGate
            {
                get => Tool.MaxGate;
                set
                {
                    ParticleToolData.MaxGate = value;
                    Tool.MaxGate = (float)value;
                }
            }

            public bool ColorOn
            {
                get => Tool.ColorOn;
                set => Tool.ColorOn = ParticleToolData.ColorOn = value;
            }

            public double PlaneThickeness
            {
                get => Tool.PlaneThickeness;
                set
                {
                    ParticleToolData.PlaneThickeness = value;
                    Tool.PlaneThickeness = (float)value;
                }
            }

            public int Size
            {
                get => Tool.Size;
                set => Tool.Size = ParticleToolData.Size = value;
            }

            public double Transparency
            {
                get => Tool.Transparency;
                set
                {
                    ParticleToolData.Transparency = value;
                    Tool.Transparency = (float)value;
                }
            }

            public void ResetToEmitterStartRadius()
            {
                SetEmitterRadius(emitterStartRadius, true);
            }

            public void SetEmitterStartRadius()
            {
                emitterStartRadius = EmitterRadius;
            }

            /// <summary>
            /// Does nothing unless the tool is an emitter. A relative value is added to
            /// emitterStartRadius, then clamped: results at or below LengthAccuracy become 1.1
            /// times LengthAccuracy, and results above MaxEmitterRadius become that maximum.
            /// Callers that come from the slider pass isSlider so the slider is not written back.
            /// </summary>
            public void SetEmitterRadius(double value, bool isAbs = false, bool isSlider = false)
            {
                if (!Tool.IsEmitter)
                    return;

                var maxRad = SpecialResults.MaxEmitterRadius;

                var r = isAbs ? value : emitterStartRadius + value;
                EmitterRadius = r <= Accuracy.LengthAccuracy ? Accuracy.LengthAccuracy * 1.1 : 
                                r > maxRad ? maxRad : r;
                // Repeats the push that the EmitterRadius setter already made.
                SetEmitterRadiusFromData();
                if(!isSlider)
                {
                    using (new SetFlag(IgnoreSliderValueChange, true, true))
                    {
                        SpecialResults.particlesEmissionEmitterRadiusSlider.SetValue(
                            SpecialResults.ConvertToParticlesEmitterRadiusSliderValue((float)EmitterRadius));
                    }
                }
            }

            public void ResetToStartEmissionRate()
            {
                SetEmissionRate(emitterStartRate, true);
            }

            public void SetStartEmissionRate()
            {
                emitterStartRate = EmissionRate;
            }

            /// <summary>
            /// Does nothing unless the tool is an emitter. A relative rate is added to
            /// emitterStartRate.
            /// </summary>
            public void SetEmissionRate(int rate, bool isAbs = false, bool isSlider = false)
            {
                if (!Tool.IsEmitter)
                    return;

                var r = isAbs ? rate : emitterStartRate + rate;
                // The rate is clamped to 0 through 20000: for example, start 100 with offset -150
                // gives -50, which becomes 0.
                EmissionRate = r < 0 ? 0 : r > 20000 ? 20000 : r;

                if(!isSlider)
                {
                    using (new SetFlag(IgnoreSliderValueChange, true, true))
                    {
                        SpecialResults.particlesEmissionRateSlider.SetValue(SpecialResults.ConvertToParticlesEmissionRateSliderValue(EmissionRate));
                    }
                }
            }

            public void ResetToEmitterStartPosition()
            {
                // Moves the emitter back to the origin of StartFrame.
                SetEmitterPosition(StartFrame.Origin);
            }

            /// <summary>
            /// The current Frame must already be set, since its Z direction is kept for the new
            /// frame; only the origin changes.
            /// </summary>
            public void SetEmitterPosition(Point3D location)
            {
                if (!Tool.IsEmitter)
                    return;
                Frame = new Frame(location, Frame.DirZ);
            }

            /// <summary>
            /// Starting frame for a particle tool, in this order of preference: the active particle
            /// handle group's frame, then the first inlet frame of a fluid solution, then the
            /// centre of the first active body's box, then the origin with Z.
            /// </summary>
            public static IFrame GetInitialFrame()
            {
                var window = InteractionWindow.ActiveWindow;
                IFrame frame = null;
                var sr = MainForm.Instance.SpecialResults;
                var activeParticleHandleGroup = sr.ActiveParticleHandleGroup;
                if (activeParticleHandleGroup != null)
                {
                    frame = activeParticleHandleGroup.Frame;
                }
                else
                {
                    if (sr.SolutionManager.IsFluidSolution())
                    {
                        // Unlike the streamline version, this takes the first inlet without
                        // checking whether it is already in use.
                        var t = StreamlineToolProxy.GetAllInletFrames().FirstOrDefault();
                        if (t != null)
                        {
                            frame = t.Item1;
                        }
                    }

                    // This loop body runs at most once, because every path breaks out.
                    while (frame == null)
                    {
                        // Without an active window, the origin with Z is used.
                        if (window == null)
                        {
                            frame = new Frame(Point3D.Origin, Direction.DirZ);
                            break;
                        }

                        var b = SrBodyManagerHelper.FirstActiveBody;
                        var ob = OrientedBox.GetSelectionBox(window.RootContext, b, null, false);
                        var p = ob.Center;
                        if (ob.IsEmpty == false)
                        {
                            // This frame is built from the box's X and Y directions, where the
                            // streamline fallback uses only its Y direction.
                            frame = new Frame(p, ob.Frame.DirX, ob.Frame.DirY);
                            break;
                        }

                        frame = new Frame(Point3D.Origin, Direction.DirZ);
                        break;
                    }
                }

                return frame;
            }
        }

        internal partial class LICToolProxy : VisToolProxy, ILICToolProxy
        {
            /// <summary>
            /// The proxy of one ISrLICToolData, over new SrLICTool(). During post-document load the
            /// visibility is left to be set later from the data, as for the other tool proxies.
            /// </summary>
            public LICToolProxy(ISrLICToolData toolData)
                : base(toolData, ApolloUnits.IsSmallUnits(((IEvaluation)toolData).Context.Document))
            {
                VisTool = new SrLICTool();
                if (!IsInPostDocumentLoad)
                    SetVisibleFromData();
            }

            private double minSize;

            private ISrLICToolData LICToolData
            {
                get { return ToolData as ISrLICToolData; }
            }

            public ILICTool Tool => VisTool as ILICTool;

            #region Manipulation properties

            public double ScaleStart { get; set; }
            public double ScaleXStart { get; set; }
            public double ScaleYStart { get; set; }

            /// <summary>
            /// Each scale setter stores the value in the data and then pushes the
            /// small-units-scaled float to the tool. The getters read the unscaled data.
            /// </summary>
            public double Scale
            {
                get => LICToolData.Scale;
                set
                {
                    LICToolData.Scale = value;
                    SetScaleFromData();
                }
            }
            private void SetScaleFromData()
            {
                Tool.Scale = (float) ScaleValueForSmallUnits(LICToolData.Scale);
            }
            public double ScaleX
            {
                get => LICToolData.ScaleX;
                set
                {
                    LICToolData.ScaleX = value;
                    SetScaleXFromData();
                }
            }
            private void SetScaleXFromData()
            {
                Tool.ScaleX = (float) ScaleValueForSmallUnits(LICToolData.ScaleX);
            }
            public double ScaleY
            {
                get => LICToolData.ScaleY;
                set
                {
                    LICToolData.ScaleY = value;
                    SetScaleYFromData();

                }
            }
            private void SetScaleYFromData()
            {
                Tool.ScaleY = (float) ScaleValueForSmallUnits(LICToolData.ScaleY);
            }

            /// <summary>
            /// The tool receives the data frame after small-units scaling.
            /// </summary>
            private void SetFrameFromData()
            {
                Tool.Frame = ScaleValueForSmallUnits(LICToolData.Frame);
            }            
            /// <summary>
            /// The getter reads the tool, while the setter writes both the data and the tool.
            /// </summary>
            public LICToolTracingMode TracingMode
            {
                get => Tool.TracingMode;
                set
                {
                    LICToolData.TracingMode = value;
                    Tool.TracingMode = value;
                }
            }
            public LICToolOrientationMode OrientationMode
            {
                get => Tool.OrientationMode;
                set
                {
                    LICToolData.OrientationMode = value;
                    Tool.OrientationMode = value;
                }
            }
            #endregion Manipulation properties

            /// <summary>
            /// As in the streamline proxy, values are pushed only when the tool is visible; no
            /// animation is started here.
            /// </summary>
            public override void SetVisibleFromData()
            {
                Tool.Visible = ToolData.Visible;
                if (Tool.Visible)
                    SetValues();
            }
        }

    }
}
