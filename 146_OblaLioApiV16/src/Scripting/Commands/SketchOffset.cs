/*
 * Records sketch-curve offsets as script text and replays them. GenerateScriptOffset turns
 * recorded CurveOffsetOptions into a call to one of the Create overloads. It writes the distance
 * form when re-running the offset from the stored distance reproduces the recorded curves, and the
 * point form otherwise. Each Create overload checks the selection through CheckInput and turns its
 * second argument into a 3D pick point. GetCurves then chains and offsets the curves, and Execute
 * commits the result as one sketch-modification command on the active window.
 */
namespace OblaLio.Api.V16.Scripting.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using OblaLio.Api.V16;
    using OblaLio.Api.V16.Geometry;
    using OblaLio.Api.V16.ScriptGeneration;
    using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
    using OblaLio.Api.V16.Scripting.Internal;
    using OblaLio.Api.V16.Scripting.Selection;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    using OffsetCurveGapType = OblaLio.Modeler.OffsetCurveGapType;

    using ITrimmedCurve = OblaLio.Api.V16.Geometry.ITrimmedCurve;
    using Plane = OblaLio.Api.V16.Geometry.Plane;
    using Point = OblaLio.Api.V16.Geometry.Point;

    public class SketchOffset
    {
        /// <summary>
        /// Returns null when the generator's options are not offset options, and then writes no
        /// script. The emitted script binds selection, then options if needed, then result, in that
        /// order.
        /// </summary>
        internal static string GenerateScriptOffset(IGenerateCurveScript generator)
        {
            var text = new StringBuilder();

            var options = generator.Options as CurveOffsetOptions;
            if (options == null)
                return null;

            // Only sketch curves are kept, so any other curves in the options are left out of both
            // the trial offset and the recorded selection.
            var curves = (from curve in options.Curves.OfType<ISketchCurve>()
                         select curve).ToList();
            var sketchCurves = OblaLio.Api.V16.Geometry.TrimmedCurve.Wrap(curves.Select(curve => curve.TrimmedCurve).ToList());

            // FindPoint rebuilds the pick point that the distance form would compute on replay, so
            // the trial below offsets exactly what SketchOffset.Create(selection, distance) would
            // produce.
            var point = FindPoint(sketchCurves, Plane.Wrap(options.SectionPlane), options.Distance);
            var sketchOffsetOptions = new CommandOptions.SketchOffsetOptions()
            {
                OffsetBothWays = options.OffsetBothWays,
                OffsetGapMode = OffsetCurveGapTypeHelper.GetExternalGapType(options.OffsetGapMode)
            };

            bool distanceOffset;
            try
            {
                // The curves held in the generator's changes are the recorded result that the
                // trial offset is compared against.
                var toolCurves = generator.Changes.GetValues(null);
                var offset_curves = GetCurves(sketchCurves, point, Plane.Wrap(options.SectionPlane), sketchOffsetOptions);

                // The distance form is chosen only when the trial gives the same number of curves
                // and each trial curve matches some recorded curve as Same. For example, 3
                // recorded and 3 matching trial curves give false, while 2 trial curves against 3
                // recorded give true, and the point form is written.
                distanceOffset = !(offset_curves.Count == toolCurves.Count && offset_curves.All(nC => toolCurves.Any(tC => tC.Unwrap("curve").CompareGeometry(nC) == GeometryComparison.Same)));
            }
            catch (Exception)
            {
                // Any failure of the trial falls back to the point form, which replays from the
                // recorded pick point instead of recomputing one.
                distanceOffset = true;
            }

            ICollection<RecordInfo> collection;
            // RecordSelection writes the lines that bind the curves to the script variable
            // selection, which both Create calls below reference.
            text.AppendLine(generator.RecordSelection(WireCurveGeneral.Wrap(curves.ToList()), out collection, "selection"));

            bool hasAdditionalOptions = false;
            // An options object is written when verbose recording is on or when either option
            // differs from its default (one-way offset, gap mode None). hasAdditionalOptions then
            // appends the options argument to the Create call.
            if (OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.OffsetBothWays ||
                options.OffsetGapMode != OffsetCurveGapType.None)
            {
                text.AppendLine("options = SketchOffsetOptions()");
                hasAdditionalOptions = true;
            }

            if (OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.OffsetBothWays)
            {
                text.AppendLine(string.Format("options.OffsetBothWays = {0}", options.OffsetBothWays.GenerateCodeForParameter()));
            }

            if (OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                options.OffsetGapMode != OffsetCurveGapType.None)
            {
                text.AppendLine(string.Format("options.OffsetGapMode = {0}", options.OffsetGapMode.GenerateCodeForParameter()));
            }

            if (distanceOffset)
            {
                // The recorded pick point is written as (U, V) on the active window's section
                // plane, matching the Point2D overload, which evaluates it back on that plane.
                var site_param = Window.Unwrap("Window", Window.ActiveWindow).SectionPlane.ProjectPoint(options.Point).Param;
                text.AppendLine(string.Format("point = {0}", Point2D.Create(site_param.U, site_param.V).GenerateCodeForParameter()));
                text.AppendLine(string.Format("result = SketchOffset.Create(selection, point{0})", (hasAdditionalOptions ? ", options" : string.Empty)));
            }
            else
            {
                text.AppendLine(string.Format("result = SketchOffset.Create(selection, {0}{1})", options.Distance.GenerateCodeForLength(), (hasAdditionalOptions ? ", options" : string.Empty)));
            }
            return text.ToString();
        }

        internal static IEnumerable<ITrimmedCurve> GetTrimmedCurvesFromSelection(ISelection curves)
        {
            // A null selection yields null rather than an empty sequence, and CheckInput turns
            // that into an empty list.
            if (curves == null)
                return null;

            // Only wire curves contribute, and other selected items are skipped.
            return from curve in curves.Items.OfType<IWireCurve>() select curve.Shape;
        }

        /// <summary>
        /// The 3D point is used directly as the pick point. The offset distance becomes its
        /// distance to the nearest point of the first chain, measured after GetCurves adjusts it.
        /// </summary>
        public static Commands.CommandResults.SketchCurveResult Create(ISelection selection, Point point, CommandOptions.SketchOffsetOptions options = null)
        {
            var tuple = CheckInput(selection);
            return Execute(GetCurves(tuple.Item1, point.Unwrap("point"), tuple.Item2, options ?? new CommandOptions.SketchOffsetOptions()));
        }

        public static Commands.CommandResults.SketchCurveResult Create(ISelection selection, Point2D point, CommandOptions.SketchOffsetOptions options = null)
        {
            var tuple = CheckInput(selection);
            var site = Window.Unwrap("Window", Window.ActiveWindow).SectionPlane;
            // Throws when no section plane is active, since the (X, Y) pair is evaluated as (U, V)
            // on that plane.
            if (site == null)
                throw new ArgumentException("Must have an active sketch plane");
            var inputPoint = site.Evaluate(new ParamUV(point.X, point.Y)).Point;
            return Execute(GetCurves(tuple.Item1, inputPoint, tuple.Item2, options ?? new CommandOptions.SketchOffsetOptions()));
        }

        /// <summary>
        /// FindPoint places a pick point the given distance from the first curve's midpoint, and
        /// GetCurves measures the distance back from it. A negative distance puts the point on the
        /// opposite side of the curve.
        /// </summary>
        public static Commands.CommandResults.SketchCurveResult Create(ISelection selection, double distance, CommandOptions.SketchOffsetOptions options = null)
        {
            var tuple = CheckInput(selection);
            var point = FindPoint(tuple.Item1, tuple.Item2, distance);
            return Execute(GetCurves(tuple.Item1, point, tuple.Item2, options ?? new CommandOptions.SketchOffsetOptions()));
        }

        /// <summary>
        /// Adds every new curve to one ModifiedCurveTable under a null key and commits them as a
        /// single SketchOffset command in the active window's root context. The result pairs the
        /// command's return value with the created or modified curves.
        /// </summary>
        private static Commands.CommandResults.SketchCurveResult Execute(ICollection<OblaLio.Geometry.ITrimmedCurve> newCurves)
        {
            var table = new ModifiedCurveTable();
            table.AddRange(null, newCurves);

            var initializer = new SketchCurveModificationCommandInitializer(Window.Unwrap("Window", Window.ActiveWindow).RootContext, SketchCommandType.SketchOffset, false, table, null);
            return new Commands.CommandResults.SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Throws ArgumentException when the selection holds no wire curves or the curves do not
        /// share one sketch plane. Otherwise it returns the curves together with that plane.
        /// </summary>
        private static Tuple<ICollection<ITrimmedCurve>, Plane> CheckInput(ISelection selection)
        {
            var curves = (GetTrimmedCurvesFromSelection(selection) ?? Enumerable.Empty<ITrimmedCurve>()).ToList();
            if (curves == null || !curves.Any())
                throw new ArgumentException("Parameter \"selection\" must contain at least one curve.");

            //get the plane the sketch is on
            var plane = ScriptSketchHelper.SketchPlaneFromCurves(curves.ToList(), true);
            if (plane == null)
                throw new ArgumentException("All curves must be on the same plane");
            return new Tuple<ICollection<ITrimmedCurve>, Plane>(curves, plane);
        }

        /// <summary>
        /// Rotates the unit tangent at the first curve's proportional midpoint (EvalProportion 0.5)
        /// by a quarter turn about the plane normal, which gives an in-plane perpendicular. For
        /// example, a tangent along X on the XY plane with distance 2 moves the point 2 units along
        /// the Y axis from the midpoint. Only the first curve of the collection is used.
        /// </summary>
        private static OblaLio.Geometry.Point3D FindPoint(ICollection<ITrimmedCurve> orig, Plane plane, double distance)
        {
            var firstCurve = orig.First().Unwrap("curve");
            var rotation = OblaLio.Geometry.Matrix.CreateRotationAboutAxis(new OblaLio.Geometry.Line(plane.Frame.Origin.Unwrap("point"), plane.Frame.DirZ.Unwrap("dir")), Math.PI / 2);

            var evaluation = firstCurve.EvalProportion(0.5);

            var offsetVector = rotation * evaluation.Tangent.UnitVector * distance;

            return evaluation.Point + offsetVector;
        }

        private static ICollection<OblaLio.Geometry.ITrimmedCurve> GetCurves(ICollection<ITrimmedCurve> orig, OblaLio.Geometry.Point3D point, Plane plane, CommandOptions.SketchOffsetOptions options)
        {
            // create the chain
            var chains = OffsetHelper.GetChainsForOffset(orig.ToList().Unwrap("curves"));

            // Throws when OffsetHelper forms no chain. Only the first chain is used to measure the
            // distance, but every chain is passed on to be offset.
            if (chains.FirstOrDefault() == null)
            {
                throw new ArgumentException("Unable to create curve chain.");
            }

            // project point into plane so the distance is correct
            var chain = chains.GetFirstMember();
            var projectPoint = chain.ProjectPoint(point);
            // When the chain has a nonzero tangent at the nearest point, the pick point is moved
            // into the plane through that point normal to the tangent, so the measured gap is
            // perpendicular to the chain. With a zero tangent the point is used as given.
            if (!projectPoint.Tangent.IsZero)
            {
                var derivedPlane = new OblaLio.Geometry.Plane(projectPoint.Point, projectPoint.Tangent);
                point = derivedPlane.ContainsPoint(point) ? point : derivedPlane.ProjectPoint(point).Point;
            }

            // The distance passed is the length from the nearest chain point to the adjusted pick
            // point. The point itself is also passed, so OffsetChains receives both its distance
            // and its position.
            return OffsetHelper.OffsetChains((point - projectPoint.Point).Magnitude, point, options.OffsetBothWays, options.OffsetGapMode.GetInternalGapType(), chains, plane.Unwrap("plane"));
        }
    }
}
