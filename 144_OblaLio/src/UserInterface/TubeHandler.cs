/*
 * Sizes a tube around already selected path segments and then builds it through a command. The
 * constructor turns the segments into trimmed curves and joins them into chains. As the cursor
 * moves, ProcessPoint or the ray fallback finds the nearest chain and points the single
 * SketchDimension at it. Render previews the tube at the dimension's value, and Create passes that
 * value to CreateTubeCommand. The wentToFallback flag lets one fallback point pass through the
 * next ProcessPoint unchanged.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface.Snap;
using IGeometry = OblaLio.Geometry.IGeometry;

namespace OblaLio.UserInterface
{
    public class TubeHandler : SketchHandler
    {
        /// <summary>
        /// This is the only snap provider used when there is no sketching plane; see SnapProviders.
        /// </summary>
        readonly SnapProvider3D snapProvider;
        readonly ICollection<ISegment> paths;

        ICurveEvaluation closestEvaluation;

        /// <summary>
        /// Created in InitializeCreationDimensions. Its Value is the size that is previewed and
        /// sent to the command, and its Geometry is repointed to the nearest chain on each pick.
        /// </summary>
        SketchDimension dimension;


        readonly List<ITrimmedCurve> curves;
        readonly ICollection<CurveChain> chains;

        /// <summary>
        /// Set by the ray fallback so that the next ProcessPoint returns its point without
        /// searching again; ProcessPoint clears it.
        /// </summary>
        bool wentToFallback;

        /// <summary>
        /// One point gives the tube's radius about the selected paths; the paths' curves are
        /// joined into chains, to which the radius is measured.
        /// </summary>
        public TubeHandler(IInteractionWindow window, ICollection<ISegment> paths)
            : base(window, 1)
        {
            this.paths = paths;
            snapProvider = new SnapProvider3D(this);
            curves = new List<ITrimmedCurve>();
            // Segments that have no trimmed curve are skipped, so curves can hold fewer items than
            // paths, or none.
            foreach (ISegment path in paths)
            {
                ITrimmedCurve curve;
                if (path.TryGetTrimmedCurve(out curve))
                    curves.Add(curve);
            }
            // Chains are built once with the length tolerance, and all distance searches run
            // against them. The curves list is kept for the preview and for the command.
            chains = CurveChain.Create(curves, Accuracy.LengthAccuracy);
        }

        public override bool IsEnabled
        {
            set
            {
                base.IsEnabled = value;
                if (value)
                    InitializeCreationDimensions();
            }
        }

        public override IInteractionContext CurrentContext
        {
            get
            {
                IDesignContext designContext = null;
                // Looks up the design context from the path segments; if none is found, the base
                // handler's context is used.
                var context = DesignContextHelper.GetDesignContext(Window.RootContext, new CollectionConverter<ISegment, IEvaluation>(paths), null, ref designContext);
                return context ?? base.CurrentContext;
            }
        }

        public void DoCursorWarp()
        {
            while (true)
            {
                // Both loops end after their first pass, so only the first curve is used, and
                // nothing happens if there are no curves.
                var graphics = CurrentContext.ActiveGraphics;

                foreach (var curve in curves)
                {

                    var curveEval = curve.EvalProportion(0.5);

                    // Moves the cursor beside the first curve's midpoint, along a perpendicular to
                    // its tangent scaled by a tenth of the length (2 for a curve of length 20).
                    var testPoint = curveEval.Point + curve.Length * .1 * curveEval.Tangent.ArbitraryPerpendicular;
                    graphics.WarpCursor(testPoint);
                    break;
                }
                break;
            }
        }

        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {

            // Returns without creating anything unless the pick is complete, has a vertex, has an
            // enabled dimension and has a design context. Every path returns an empty list,
            // because the command makes the tube.
            if (!complete)
                return EmptyCollection<ISketchCurve>.Default;
            if (Vertices.Count < 1)
                return EmptyCollection<ISketchCurve>.Default;
            if ((dimension == null) || !dimension.IsEnabled)
                return EmptyCollection<ISketchCurve>.Default;

            var designContext = CurrentContext as IDesignContext;

            if (designContext == null)
                return EmptyCollection<ISketchCurve>.Default;

            // ForceCut is the default; if the active tool is a Sketch3dGeometryTool, its
            // ExtrudeMode is used instead.
            var type = ExtrudeType.ForceCut;

            if (Window.ActiveTool is Sketch3dGeometryTool tool)
                type = tool.ExtrudeMode;

            UpdateCreationDimensions(true);

            var command = new CreateTubeCommand(Window.RootContext, designContext, curves, type, dimension.Value);
            command.SegPaths = paths;

            Window.Session.ExecuteCommand(command);

            SetToolCommand.Execute(Window, new SelectionTool(Window, SelectionToolMode.Normal), UICommandHelper.SelectCommand.Text);

            return EmptyCollection<ISketchCurve>.Default;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            while (true)
            {
                // With no window nothing is drawn. Before the first vertex, only the base
                // rendering runs.
                if (Window == null) return true;
                if (Vertices.Count < 1)
                    return base.Render(render, pixelSize, highLight);

                var options = Window.VisualOverrides;

                var context = Window.GetActiveContext<IDesignContext>();

                Color color;

                if (context.CurrentLayer != null)
                    color = context.CurrentLayer.GetColor(options);
                else
                    color = context.CreationColor ?? Color.Blue;

                color = Color.FromArgb(140, color);

                if (dimension != null && dimension.Geometry != null)
                {
                    var value = dimension.Value;

                    foreach (var curve in curves)
                    {
                        var line = curve.GetCurve<ILine>();
                        var circle = curve.GetCurve<ICircle>();

                        // Lines, and arcs that are short for their radius, are drawn as one
                        // straight cylinder between the end points. For example, an arc of length
                        // 10 on radius 100 gives 75 < 100.
                        if (line != null || (circle != null && 7.5 * curve.Length < circle.Radius))
                            render.DrawCylinder(curve.StartPoint, curve.EndPoint, value, color, DepthBuffer.Indifferent, true, true, true);
                        else if (circle != null)
                        {
                            // The torus is oriented by the direction from the centre to the start
                            // point. If the start point is at the centre, that direction is zero
                            // and the arc is not drawn.
                            var wind = (curve.StartPoint - circle.Origin).Direction;
                            if (!wind.IsZero)
                                render.DrawTorus(circle.Origin, wind, circle.DirZ,
                                    circle.Radius, value, 0, curve.Interval.Span,
                                    color, DepthBuffer.Indifferent, true, true, true);
                        }
                        else
                        {
                            // Any other curve is drawn as a high-accuracy polyline with one
                            // cylinder for each pair of consecutive points.
                            var polyLine = curve.GetPolyline(PolylineAccuracy.High);
                            var length = polyLine.Length;
                            for (var i = 0; i < length - 1; i++)
                                render.DrawCylinder(polyLine[i], polyLine[i + 1], value, color, DepthBuffer.Indifferent, true, true, true);
                        }
                    }

                }
                base.Render(render, pixelSize, highLight);
                return true;
            }
        }

        protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            isValidPickpoint = true;
            // A point from the ray fallback has already had its chain chosen, so it is returned
            // once and the flag is cleared.
            if (wentToFallback)
            {
                wentToFallback = false;
                return cursorPoint;
            }


            // When snapping is off and a chain is already chosen, the dimension keeps its current
            // geometry.
            if (DisableSnap && dimension.Geometry != null)
                return cursorPoint;

            closestEvaluation = null;
            var minDist = 0.0;

            foreach (var curve in chains)
            {
                var evaluation = curve.ProjectPoint(cursorPoint);
                var dist = (evaluation.Point - cursorPoint).Magnitude;

                // The first chain is always taken. A later chain replaces it only when
                // CompareLength ranks its distance as shorter.
                if (closestEvaluation == null || Accuracy.CompareLength(dist, minDist) == -1)
                {
                    closestEvaluation = evaluation;
                    minDist = dist;

                    dimension.Geometry =
                        new ShortestDistanceUIDimensionGeometry(curve, false, true);
                }
            }

            // The cursor point comes back unchanged; the search only repoints the dimension to the
            // nearest chain.
            return cursorPoint;
        }

        protected override Point3D? TryConvertCursorRayFallback(ILine ray)
        {
            // Set even when no chain matches, so the next ProcessPoint also passes the base
            // fallback's point through.
            wentToFallback = true;
            closestEvaluation = null;
            var minDist = 0.0;

            foreach (var curve in chains)
            {
                if (TrimHelper.TryGetParamOnTrack(TrimmedCurve.Create(curve), ray, out double curveParam, out double projParam))
                {
                    // projParam is ranked like a distance: the smallest value wins, and minDist
                    // holds it.
                    if (closestEvaluation == null || Accuracy.CompareLength(projParam, minDist) == -1)
                    {
                        closestEvaluation = curve.Evaluate(curveParam);
                        minDist = projParam;
                        dimension.Geometry = new ShortestDistanceUIDimensionGeometry(curve, false, true);
                    }
                }
            }

            if (closestEvaluation != null)
                return ray.ProjectPoint(closestEvaluation.Point).Point;
            return base.TryConvertCursorRayFallback(ray);
        }

        public override ICollection<ISnapProvider> SnapProviders
        {
            get
            {
                // Without a sketching plane only the 3D provider is used; with a plane, the base
                // providers are used.
                if (CurrentContext.SketchingPlane == null)
                    return new ISnapProvider[] { snapProvider };
                return base.SnapProviders;
            }
        }

        protected override SnapSettings OverrideSnapSettings
        {
            get
            {
                if (CurrentContext.SketchingPlane == null)
                    return SnapSettings.NoSketch;
                return null;
            }
        }

        protected override void InitializeCreationDimensions()
        {
            RemoveSketchDimensions();
            // Old dimensions are always removed first. A new one is created, added and focused
            // only when the state is 0.
            if (CurrentState == 0)
            {
                dimension = new SketchDimension(this, Window.RootUIObject);
                Window.RootUIObject.Add(dimension);
                Window.RootUIObject.AdvanceFocus();
            }
        }
    }

    internal class SnapProvider3D : ISnapProvider
    {
        readonly SketchHandler handler;

        public SnapProvider3D(SketchHandler handler)
        {
            this.handler = handler;
        }

        /// <summary>
        /// Yields at most one snap: the projection onto the first candidate that is a geometric
        /// object, is not deleted, is not a nominal face, has geometry and lies within the hit
        /// distance.
        /// </summary>
        public IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            foreach (var hit in CurrentContext.SnapManager.SnapCandidates)
                if (hit.Eval is IGeometric body && !body.IsDeleted && !(body is INominalFace))
                {
                    IGeometry temp;
                    if (body.TryGetGeometry(out temp))
                    {
                        var point = temp.ProjectPoint(cursorPoint);
                        if (Point3D.GetDistanceOfTwoPoints(point, cursorPoint) <= snapInfo.HitDistance)
                        {
                            yield return new Snap3DInstance(point, true);
                            break;
                        }
                    }
                }
        }

        public bool NeedsCurve => false;

        public SnapCategory Category => SnapCategory.SnapCurve;

        public void Reset()
        {

        }

        public IInteractionContext CurrentContext => handler.CurrentContext;
    }

}
#pragma warning restore 1591
