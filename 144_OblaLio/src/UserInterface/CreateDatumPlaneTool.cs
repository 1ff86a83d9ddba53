/*
 * Provides an interactive tool that proposes datum planes from what the user points at and creates
 * them on request. IsValid, Render, Click and TreeClicked all go through
 * CreateRefDatumCommandTestOrExecute. With makeDatum false it only tests and returns candidate
 * planes, which drive preselection and the preview highlight; with makeDatum true it also runs the
 * creation commands. The SelectAlignedToScreen mode takes the screen-aligned path, which builds a
 * plane parallel to the view. Every other mode takes the in-space path, which derives planes from
 * sketch curves, section state, coordinate systems or lines.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Drawing;
    using OblaLio.Geometry;
    using OblaLio.Properties;
    using OblaLio.Sketch;
    using OblaLio.UICommands;

    /// <summary>
    /// Subclass of the reference-geometry tool that supplies the datum-plane guide command names
    /// and status hints through overrides, and adds the plane-specific test, preview and creation
    /// logic.
    /// </summary>
    internal class CreateDatumPlaneTool : CreateReferenceGeometryTool
    {
        public CreateDatumPlaneTool(IInteractionWindow window) : base(window)
        {
        }

        /// <summary>
        /// A target is accepted when a dry run on that single point yields a plane. Otherwise the
        /// decision falls back to the base tool, so other reference geometry can still be
        /// preselected.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection)
        {
            if (target is null)
            {
                return false;
            }

            var selectionPoint = new SelectionPoint(target);

            // makeDatum and select are both false, so nothing is created; only the boolean result
            // matters and the planes are discarded.
            if (CreateRefDatumCommandTestOrExecute(
                new List<SelectionPoint> { selectionPoint }, Window, AlignToScreen, false, false,
                out _))
            {
                return true;
            }

            return base.IsValid(target, preselection);
        }

        public override void Click()
        {
            // Clicking empty space clears the selection and creates nothing.
            IEvaluation pre = CurrentContext.Preselection;
            if (pre is null)
            {
                Window.ResetSelection();
                return;
            }

            //add or refine the transient datum 
            if (Mode == ToolMode.Progressive && !(pre is TransientPlane))
            {
                // In progressive mode, any preselected object that is not already a TransientPlane
                // is added as transient geometry. Clicking the TransientPlane itself falls through
                // to creation below.
                Window.AddTransientGeometry(pre);
                return;
            }

            //or create one

            var clicked = new List<SelectionPoint> { CurrentContext.PreselectionPoint };
            // The legacy flag is passed as the select argument, so created planes are selected
            // only when LegacyBehavior.IsLegacy(1.298) is true.
            bool legacyRefineBehavior = LegacyBehavior.IsLegacy(1.298);
            CreateRefDatumCommandTestOrExecute(clicked, Window, AlignToScreen, true, legacyRefineBehavior, out _);

            // Under that legacy setting the tool is cancelled after each click, giving one plane
            // per activation; otherwise the tool stays active for further clicks.
            if (LegacyBehavior.IsLegacy(1.298))
            {
                ToolManager.Instance.CancelTool(this, Window);
            }
        }

        public override bool SupportsLightweightFaces => IsEnabled;

        protected override string SelectToolGuideCommandName => "ToolGuideCreateDatumPlaneSelect";

        protected override string SelectAlignedToolGuideCommandName => "ToolGuideCreateDatumPlaneAlignedToScreen";

        protected override string ProgressiveToolGuideCommandName => "ToolGuideCreateDatumPlaneProgressive";

        protected override string SelectToolGuideStatusHint => HintResources.PlaneToolSelectStatusHint;

        protected override string ProgressiveToolGuideStatusHint => HintResources.PlaneToolBuildPlaneStatusHint;

        /// <summary>
        /// The two selection modes are grouped as buttons aligned middle-left, and the progressive
        /// command is added as a separate button.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            UICommand[] selectButtons =
            {
                UICommandManager.Instance.GetUICommand(SelectToolGuideCommandName),
                UICommandManager.Instance.GetUICommand(SelectAlignedToolGuideCommandName)
            };
            dialog.AddButtonGroup(selectButtons, ButtonGroupAlignment.MiddleLeft);

            dialog.AddButton(UICommandManager.Instance.GetUICommand(ProgressiveToolGuideCommandName));
        }

        /// <summary>
        /// Dispatches on alignToScreen. select is used only by the in-space path. Both paths assign
        /// a new list to planes before any early return, so planes is never null for callers such
        /// as Render.
        /// </summary>
        public static bool CreateRefDatumCommandTestOrExecute(
            ICollection<SelectionPoint> selectionPoints, IInteractionWindow window, bool alignToScreen, bool makeDatum, bool select,
            out ICollection<IPlane> planes)
        {
            if (alignToScreen)
            {
                return CreateRefDatumCommandTestOrExecuteAlignedToScreen(selectionPoints, window, makeDatum, out planes);
            }
            return CreateRefDatumCommandTestOrExecuteInSpace(selectionPoints, window, makeDatum, select, out planes);
        }

        private static bool CreateRefDatumCommandTestOrExecuteAlignedToScreen(
            ICollection<SelectionPoint> selectionPoints, IInteractionWindow window, bool makeDatum, out ICollection<IPlane> planes)
        {
            planes = new List<IPlane>();
            // Screen alignment needs exactly one point; zero or several points fail the test.
            if (selectionPoints.Count != 1)
            {
                return false;
            }

            IPlane screenPlane = window.ActiveView.ScreenPlane;
            SelectionPoint clickPoint = selectionPoints.GetFirstMember();
            if (clickPoint.IsEmpty)
            {
                return false;
            }

            // By default the plane's axes are the screen's, so the plane faces the viewer.
            Direction dirX = screenPlane.DirX;
            Direction dirY = screenPlane.DirY;
            // When the clicked object yields an axis that is not along the view direction, the
            // plane's X is turned to follow that axis as seen on screen. For example, an axis
            // running diagonally across the screen gives a diagonal X, while the plane still faces
            // the viewer.
            ILine axis = LineFactory.GetAxisFromObject(clickPoint.Target);
            if (!(axis is null))
            {
                if (!axis.Direction.IsParallelTo(screenPlane.DirZ))
                {
                    Point3D projected0 = screenPlane.ProjectPoint(axis.Origin).Point;
                    Point3D projected1 = screenPlane.ProjectPoint(axis.Evaluate(1).Point).Point;
                    // If both projected points coincide, the difference has no direction, so the
                    // screen axes are kept.
                    if (projected0 != projected1)
                    {
                        dirX = (projected1 - projected0).Direction;
                        // Y is rebuilt as view normal cross new X, keeping the pair orthogonal and
                        // in the screen plane.
                        dirY = Vector.Cross(screenPlane.DirZ, dirX).Direction;
                    }
                }
            }

            IPlane plane = null;
            // The origin is the refined pick point when there is one, otherwise the centre of the
            // target's bounding box. A target with neither, or with an empty box, yields no plane
            // and the test fails.
            if (clickPoint.RefinedPoint.HasValue)
            {
                plane = new Plane(clickPoint.RefinedPoint.Value, dirX, dirY);
            }
            else if (clickPoint.Target is IBounded bounded)
            {
                Box bound = bounded.GetBoundingBox(Matrix.Identity);
                if (!bound.IsEmpty)
                {
                    plane = new Plane(bound.Center, dirX, dirY);
                }
            }

            if (!(plane is null))
            {
                if (makeDatum)
                {
                    IPart part = CurrentPartHelper.GetCurrentPart(window);
                    CreateDatumPlanesCommand.Execute(window, part, plane);
                }
              
                // The plane is returned whether or not it was created, so the preview shows
                // exactly what a click would make.
                planes.Add(plane);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries several cases in order, and the first that applies decides the result:
        /// section-view sketch curves, an empty section selection, coordinate systems only, then a
        /// section plane or a line-derived plane.
        /// </summary>
        private static bool CreateRefDatumCommandTestOrExecuteInSpace(
            ICollection<SelectionPoint> selectionPoints, IInteractionWindow window, bool makeDatum, bool select,
            out ICollection<IPlane> planes)
        {
            planes = new List<IPlane>();
            ICollection<ISketchCurve> sketchCurves = new List<ISketchCurve>();
            var evaluations = new List<IEvaluation>(selectionPoints.Count);
            foreach (SelectionPoint point in selectionPoints)
            {
                evaluations.Add(point.Target);
                // Generated sketch curves are left out, so only user-drawn curves feed the layout
                // and single-line cases.
                if (point.Target is ISketchCurve curve && !curve.IsGeneratedCurve)
                {
                    sketchCurves.Add(curve);
                }
            }

            if (window.ShowSection && sketchCurves.Count > 0)
            {
                // Only curves whose grandparent is a part are used. If none remain, evaluation
                // continues with the later cases.
                ICollection<ISketchCurve> curves = sketchCurves.Filter(c => c.Parent.Parent is IPart);
                if (curves.Count > 0)
                {
                    if (makeDatum)
                    {
                        // This case reports success without adding planes, so Render draws no
                        // highlight for it.
                        CreateLayoutFromSketchCurvesCommand.Execute(window.RootContext, curves);
                    }
                    return true;
                }
            }

            if (window.ShowSection && selectionPoints.Count == 0)
            {
                // The pattern is true when the window is not a DrawingWindow, or is one with
                // SketchingOnPart true. Only a DrawingWindow sketching off-part skips this case,
                // and then the method returns false.
                if (window as DrawingWindow is not { SketchingOnPart: false })
                {
                    IPart part = CurrentPartHelper.GetCurrentPart(window);
                    IPlane planeArg = window.SectionPlane;
                    if (makeDatum)
                    {
                        CreateDatumPlanesCommand.Execute(window, part, selectionPoints.Cast<ISelectionPoint>().ToList());
                    }
                    return true;
                }
            }
            else
            {
                var coordinateSystems = new List<ICoordinateSystem>();
                bool isSketchOnly = true;
                // Every target must be a coordinate system. The first one that is not stops the
                // loop and rules this case out.
                foreach (SelectionPoint point in selectionPoints)
                {
                    if (point.Target is ICoordinateSystem coord)
                    {
                        coordinateSystems.Add(coord);
                    }
                    else
                    {
                        isSketchOnly = false;
                        break;
                    }
                }
                if (coordinateSystems.Count > 0 & isSketchOnly)
                {
                    IPart part = CurrentPartHelper.GetCurrentPart(window);
                    foreach (ICoordinateSystem coord in coordinateSystems)
                    {
                        // Each coordinate system yields its three principal planes, XY, YZ and ZX;
                        // two selected systems give six preview planes.
                        planes.Add(new Plane(coord.Origin, coord.DirX, coord.DirY));
                        planes.Add(new Plane(coord.Origin, coord.DirY, coord.DirZ));
                        planes.Add(new Plane(coord.Origin, coord.DirZ, coord.DirX));
                    }
                    if (makeDatum)
                    {
                        CreateDatumPlanesCommand.Execute(window, part, selectionPoints.Cast<ISelectionPoint>().ToList(), default(DatumType), select);
                    }
                    return true;
                }

 
                // Otherwise a plane is looked for among the selections themselves.
                IPlane plane = ToolPlaneFactory.TryGetSectionPlane(selectionPoints);

                IPart currentPart = CurrentPartHelper.GetCurrentPart(window);

                IPlane unique = null;
                // A single user-drawn line in a sketch gives a plane containing the line and the
                // sketch normal, which stands perpendicular to the sketch.
                if (sketchCurves.Count == 1)
                {
                    ISketchCurve curve = sketchCurves.GetFirstMember();
                    ILine curveLine = curve.TrimmedCurve.GetCurve<ILine>();
                    if (!(curveLine is null) && curve.Parent is ISketch parent)
                    {
                        unique = new Plane(curveLine.Origin, curveLine.Direction, parent.Plane.DirZ);
                    }
                }

                // Only when no section plane was found, a line fitted through all selected objects
                // gives an arbitrary plane through it. If that succeeds, it replaces the
                // sketch-line plane chosen above.
                if (plane is null)
                {
                    ILine curveLine = LineFactory.CreateLineFromObjects(evaluations);
                    if (!(curveLine is null))
                    {
                        unique = PlaneFactory.GetArbitraryPlaneThroughAxis(curveLine);
                    }
                }

                ICollection<IEvaluation> evaluationArg;
                // A derived plane is created without the source evaluations; a plane taken from
                // the selections passes them to the command.
                if (!(unique is null))
                {
                    evaluationArg = null;
                    plane = unique;
                }
                else
                {
                    evaluationArg = SelectionPoint.Evaluations(selectionPoints);
                }

                // A current part is required even for the dry run, so without one nothing is
                // previewed or created.
                if (!(plane is null) && !(currentPart is null))
                {
                    if (makeDatum)
                    {
                        CreateDatumPlanesCommand.Execute(window, currentPart, plane, evaluationArg, default(DatumType), select);
                    }
                    planes.Add(plane);
                    return true;
                }
            }

            return false;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            SelectionPoint selection = CurrentContext.PreselectionPoint;
            // In aligned mode the test is attempted even without a preselection point.
            if (!selection.IsEmpty || (selection.IsEmpty && Mode == ToolMode.SelectAlignedToScreen))
            {
                if (CreateRefDatumCommandTestOrExecute(selection.Collection(), Window, AlignToScreen, false, false, out var planes))
                {
                    IInteractionWindow window = Window;
                    IPart currentPart = CurrentPartHelper.GetCurrentPart(Window);

                    // highlight suggested diagnostic plane
                    var fillColor = Color.FromArgb(50, Color.LightGray);
                    // The previous depth state is saved and restored after the loop, so other
                    // rendering is unaffected.
                    int depthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
                    bool infinite = !LegacyBehavior.IsLegacy(1.32);
                    foreach (IPlane plane in planes)
                    {
                        if (!(plane is null))
                        {
                            // either shade the part
                            BoxUV bounds = BoxUV.Empty;
                            if (!(currentPart is null))
                            {
                                // The highlight is first sized to the part's extent in the plane,
                                // using an unbounded extent unless LegacyBehavior.IsLegacy(1.32)
                                // is true.
                                bounds = DatumPlaneDisplay.GetPartExtent(window, currentPart, plane, infinite);
                            }

                            // or shade around the point
                            if (bounds == BoxUV.Empty)
                            {
                                // calculate around 1/5 the view
                                var scene = render.OriginalScene as GraphicsScene;
                                Rectangle viewRect = scene.ViewRect;
                                int extent = viewRect.Width;
                                if (extent > viewRect.Height)
                                {
                                    extent = viewRect.Height;
                                }
                                // Half-size is a fifth of the shorter viewport side. For example,
                                // a 1000×600 view gives 120 pixels; with pixelSize 0.001 that is
                                // 0.12 units, and at zoom 4 it becomes 0.12/√4 = 0.06.
                                extent /= 5;
                                Point3D origin = plane.Origin;
                                double x = pixelSize * extent;
                                double zoom = scene.Zoom;
                                if (zoom > 1)
                                {
                                    x /= Math.Sqrt(zoom);
                                }

                                Vector vector = plane.DirX * x;
                                Vector vector2 = plane.DirY * x;
                                // Offset points around the origin are projected into the plane's
                                // parameter space and united into the rectangle to shade.
                                bounds = BoxUV.Unite(bounds, new BoxUV(plane.ProjectPoint(new Point3D(origin + vector + vector2)).Param));
                                bounds = BoxUV.Unite(bounds, new BoxUV(plane.ProjectPoint(new Point3D(origin - vector + vector2)).Param));
                                bounds = BoxUV.Unite(bounds, new BoxUV(plane.ProjectPoint(new Point3D(origin - vector - vector2)).Param));
                                bounds = BoxUV.Unite(bounds, new BoxUV(plane.ProjectPoint(new Point3D(origin - vector + vector2)).Param));
                            }

                            render.HighLightPlane(plane, bounds, fillColor);
                        }
                    }
                    DxWrapper.Gx.Device.SetDepthState(depthState);
                }
            }

            // The base rendering runs whether or not a plane was previewed.
            return base.Render(render, pixelSize, highLight);
        }

        private bool AlignToScreen => Mode == ToolMode.SelectAlignedToScreen;

        /// <summary>
        /// A tree click creates at once, skipping the progressive mode, and returns whether
        /// anything was created; under the legacy setting the tool is then cancelled through
        /// OnCancel.
        /// </summary>
        public override bool TreeClicked(IEvaluation obj)
        {
            var selectionPoint = new SelectionPoint(obj);

            bool legacyRefineBehavior = LegacyBehavior.IsLegacy(1.298);
            bool executed = CreateRefDatumCommandTestOrExecute(selectionPoint.Collection(),
                                                               Window, AlignToScreen, true, legacyRefineBehavior, out _);

            if (executed && LegacyBehavior.IsLegacy(1.298))
            {
                OnCancel(EventArgs.Empty);
            }

            return executed;
        }
    }
}
