/*
 * Creates sketch curves offset from selected planar curves, either through a given 3D or
 * sketch-plane point or by a given distance. For the point overloads, CheckInput gathers the
 * selected wire curves and their common sketch plane, GetCurves chains those curves and offsets
 * the chains so the result passes through the point, and Execute adds the new curves through a
 * CreateAndActivateDimensions modification command. The distance overload instead computes a side
 * point with FindPoint and passes the selection's evaluations, the distance and that point to an
 * OffsetCurveCommandInitializer. Every public path needs at least one curve, with all curves on
 * one plane, and throws ArgumentException otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using Plane = OblaLio.Api.V23.Geometry.Plane;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Sets of commands to control sketch curves.
    /// </summary>
    /// <version-update type="new-command">10</version-update>
    public class SketchOffsetCurve
    {
        /// <summary>
        /// The constructor is private, so the class is used only through its static members.
        /// </summary>
        SketchOffsetCurve()
        {
        }

        /// <summary>
        /// Keeps only selected items that are wire curves and returns their shapes; a null
        /// selection gives null rather than an empty sequence.
        /// </summary>
        internal static IEnumerable<OblaLio.Api.V23.Geometry.ITrimmedCurve> GetTrimmedCurvesFromSelection(ISelection curves)
        {
            if (curves == null)
                return null;

            return curves.Items.OfType<IWireCurve>().Select(curve => curve.Shape);
        }
        /// <summary>
        /// Creates an offset curve with an offset through a specified point.
        /// </summary>
        /// <version-update type="new-command">10</version-update>
        /// <param name="selection">Trimmed curves for the offset.</param>
        /// <param name="point">Point for the offset.</param>
        /// <param name="options">Command options.</param>
        /// <returns>Result of the command.</returns>
        public static SketchCurveResult Create(ISelection selection, Point point, SketchOffsetOptions options = null)
        {
            var input = CheckInput(selection);

            // A null options argument is replaced by default SketchOffsetOptions.
            return Execute(GetCurves(input.Item1, Point.Unwrap("point", point), input.Item2, options ?? new SketchOffsetOptions()));
        }

        /// <summary>
        /// Creates an offset curve with an offset through a specified point.
        /// </summary>
        /// <version-update type="new-command">14.2</version-update>
        /// <param name="selection">Trimmed curves for the offset.</param>
        /// <param name="point">Point for the offset.</param>
        /// <param name="options">Command options.</param>
        /// <returns>Result of the command.</returns>
        public static SketchCurveResult Create(ISelection selection, Point2D point, SketchOffsetOptions options = null)
        {
            // The selection is validated before the section plane is checked, so a bad selection
            // fails first.
            var input = CheckInput(selection);

            var activeSketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (activeSketchPlane == null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }

            // The Point2D is read as (U, V) on the active section plane, not in the plane found
            // from the curves.
            var sketchPoint = activeSketchPlane.Evaluate(new ParamUV(point.X, point.Y)).Point;

            return Execute(GetCurves(input.Item1, sketchPoint, input.Item2, options ?? new SketchOffsetOptions()));
        }

        /// <summary>
        /// Creates an offset curve.
        /// </summary>
        /// <version-update type="new-command">13.1</version-update>
        /// <param name="selection">Trimmed curves for the offset.</param>
        /// <param name="distance">Distance for the offset.</param>
        /// <param name="options">Command options.</param>
        /// <returns>Result of the command.</returns>
        [SelectionValidationAttribute2("SketchOffset", "selection")]
        [ValueParameter("distance", ScriptValueType.Distance)]
        [LocalizedParameter("options")]
        public static SketchCurveResult Create(ISelection selection, double distance, SketchOffsetOptions options = null)
        {
            // The raw evaluations are captured for the initializer, while the curve list below is
            // used to find the sketch plane and the side point.
            var evals = CollectionHelper.ToList(selection.GetEvaluations());
            var curvesLocal = GetTrimmedCurvesFromSelection(selection).ToList();
            if (curvesLocal == null || !curvesLocal.Any())
            {
                throw new ArgumentException("Parameter \"selection\" must contain at least one curve.");
            }

            var plane = curvesLocal.ToList().SketchPlaneFromCurves(true);
            if (plane == null)
            {
                throw new ArgumentException("All curves must be on the same plane");
            }


            var input = CheckInput(selection);

            // The point marks which side of the curves the offset goes to; the initializer
            // receives both it and the distance.
            var point = FindPoint(input.Item1, input.Item2, distance);

            if (options == null)
            {
                options = new SketchOffsetOptions();
            }
            // OffsetBothWays and the gap type come from the options, and the plane found from the
            // curves is unwrapped to the internal type.
            var initializer = new OffsetCurveCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                                                                InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                                                                evals, distance, point, options.OffsetBothWays,
                                                                options.OffsetGapMode.GetInternalGapType(),
                                                                Plane.Unwrap("plane", plane));
            return new SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// All new curves go under a null key, so they are added as new sketch curves, using
        /// CreateAndActivateDimensions rather than the CreateFromGuides used by spline creation.
        /// </summary>
        static SketchCurveResult Execute(ICollection<OblaLio.Geometry.ITrimmedCurve> newCurves)
        {
            var temp = new OblaLio.Sketch.ModifiedCurveTable();
            temp.AddRange(null, newCurves);
            var modificationInitializer = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                                                                OblaLio.Commands.SketchCommandType.CreateAndActivateDimensions,
                                                                false, temp);
            // Execute runs before CreatedOrModifiedCurves is read, since arguments evaluate left
            // to right.
            return new SketchCurveResult(modificationInitializer.Execute(), modificationInitializer.CreatedOrModifiedCurves);
        }

        static Tuple<ICollection<Geometry.ITrimmedCurve>, Plane> CheckInput(ISelection selection)
        {
            List<Geometry.ITrimmedCurve> orig = GetTrimmedCurvesFromSelection(selection)?.ToList();
            if (orig == null || !orig.Any())
            {
                throw new ArgumentException("Parameter \"selection\" must contain at least one curve.");
            }

            var plane = orig.ToList().SketchPlaneFromCurves(true);
            if (plane == null)
            {
                throw new ArgumentException("All curves must be on the same plane");
            }
            return new Tuple<ICollection<Geometry.ITrimmedCurve>, Plane>(orig, plane);
        }

        /// <summary>
        /// Takes the point halfway along the first curve (proportion 0.5) and moves from it by
        /// distance along the tangent turned a quarter turn about the plane's normal.
        /// </summary>
        internal static OblaLio.Geometry.Point3D FindPoint(ICollection<Geometry.ITrimmedCurve> orig, Plane plane, double distance)
        {
            var curve = Geometry.TrimmedCurve.Unwrap("curve", orig.First());
            OblaLio.Geometry.Matrix rot = OblaLio.Geometry.Matrix.CreateRotationAboutAxis(new OblaLio.Geometry.Line(Point.Unwrap("point", plane.Frame.Origin), Geometry.Direction.Unwrap("dir", plane.Frame.DirZ)),
                                                                Math.PI / 2);
            var eval = curve.EvalProportion(0.5);
            // The turned tangent lies in the plane, perpendicular to the curve; for tangent (1, 0,
            // 0) at (5, 0, 0) in the XY plane it points along Y, so distance 2 gives (5, 2, 0) or
            // (5, -2, 0), and the sign of distance picks the side.
            var offset = rot * eval.Tangent.UnitVector * distance;
            return eval.Point + offset;
        }

        internal static ICollection<OblaLio.Geometry.ITrimmedCurve> GetCurves(ICollection<Geometry.ITrimmedCurve> orig,
                                                                                 OblaLio.Geometry.Point3D point, Plane plane,
                                                                                 SketchOffsetOptions options)
        {
            // Curves are joined into chains first; if no chain can be formed the method throws.
            var chains = OffsetHelper.GetChainsForOffset(Geometry.TrimmedCurve.Unwrap("curves", orig.ToList()));
            if (chains.FirstOrDefault() == null)
            {
                throw new ArgumentException("Unable to create curve chain.");
            }

            // Only the first chain is used to find the foot point of the through point.
            var eval = chains.GetFirstMember().ProjectPoint(point);
            // With a non-zero tangent, the point is moved onto the plane through the foot point
            // normal to that tangent, so the distance is measured straight out from the chain
            // rather than partly along it.
            if (!eval.Tangent.IsZero)
            {
                var wrkPlane = new OblaLio.Geometry.Plane(eval.Point, eval.Tangent);
                point = wrkPlane.ContainsPoint(point) ? point : wrkPlane.ProjectPoint(point).Point;
            }
            // The offset distance is the gap between the adjusted point and its foot; for example,
            // foot (0, 0, 0) and point (0, 3, 0) give distance 3.
            return OffsetHelper.OffsetChains((point - eval.Point).Magnitude, point, options.OffsetBothWays,
                                             options.OffsetGapMode.GetInternalGapType(), chains, Plane.Unwrap("plane", plane));
        }
    }
}
