/*
 * Turns selected sketch curves, constraints and dimension presentations on a planar datum into
 * replayable script text, one block of statements per item. OnDemandGenerateScript drives a pass
 * in a fixed order: curves first, then constraints, each wrapped in a try block, then dimensions.
 * Each curve kind has its own static writer, which projects 3D geometry into the sketch plane's UV
 * parameters and ends with a `result = ...Create(...)` statement. GenerateScriptForSketch appends
 * a SetName call that reads that `result`. Names given to curves go into a per-instance
 * dictionary, but the numbering counter is static and so shared by every generator.
 * GeneratePostScript writes replay checks that compare the curve and constraint counts taken now
 * with those found when the script runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Scripting.Helpers;
using OblaLio.Api.V18.Scripting.Commands;
using OblaLio.Collections;
using OblaLio.Commands.Scripting;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using SCVarsOps = OblaLio.Api.V18.Scripting.Internal.ScriptGeneration;
using SCV = OblaLio.Geometry;
using System.Text;
using OblaLio;
using Accuracy = OblaLio.Api.V18.Geometry.Accuracy;
using Direction = OblaLio.Api.V18.Geometry.Direction;
using DirectionUV = OblaLio.Api.V18.Geometry.DirectionUV;
using Plane = OblaLio.Geometry.Plane;
using Line = OblaLio.Geometry.Line;
using Circle = OblaLio.Geometry.Circle;
using Ellipse = OblaLio.Geometry.Ellipse;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;
using WireCurveGeneral = OblaLio.Api.V23.WireCurveGeneral;

namespace OblaLio.Api.V18.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// Writes the sketch script for a selection. The only state is the curve-name dictionary for
    /// this instance and the static counter shared by all instances. Most writers are static and
    /// build their text in a local StringBuilder, so they can be called in any order. The script
    /// they write, though, relies on statement order, because each block reuses variables such as
    /// `result`, `baseSel` and `options`.
    /// </summary>
    public class GenerateDelayedScript : ISketchScriptGenerator
    {
        /// <summary>
        /// Builds the full script for one selection by concatenating blocks in the order curves,
        /// constraints, dimensions. selDatum must implement IPlanarEvaluation, because the direct
        /// cast below throws otherwise. A writer that returns null adds nothing, since
        /// StringBuilder.Append ignores a null string.
        /// </summary>
        public string OnDemandGenerateScript(IList<ISketchCurve> selCurves, IDatum selDatum, IList<ISketchConstraintProxy> constraints, IList<IDimensionPresentation> dimensionPresentations)
        {
            StringBuilder result = new StringBuilder();

            // The plane is read once, and every curve in the loop is projected into this plane's
            // UV space.
            IPlane selPlane = ((IPlanarEvaluation)selDatum).Plane;

            // Curve blocks come first. Each one may be followed by a SetName line that refers to
            // the `result` its own create statement just assigned.
            foreach (ISketchCurve sketchCurve in selCurves)
            {
                result.Append(GenerateScriptForSketch(sketchCurve, selPlane));
            }

            // Constraint proxies that are SketchDimensionProxy are left out of this loop, so
            // dimensions are written only by the presentation loop below.
            foreach (ISketchConstraintProxy constraint in constraints)
            {
                if (!(constraint is SketchDimensionProxy))
                    result.Append(GenerateScriptForConstraint(constraint));
            }

            // Every dimension presentation is written with withValue set to true.
            foreach (IDimensionPresentation dimPresent in dimensionPresentations)
            {
                result.Append(GenerateScriptForDimension(dimPresent, selDatum, true));
            }

            return result.ToString();
        }

        /// <summary>
        /// Returns the name that GenerateScriptForSketch gave this curve. TryGetValue leaves the
        /// out value null when the curve was never named by this instance, so callers get null in
        /// that case.
        /// </summary>
        public string GetSketchName(ISketchCurve curve)
        {
            string result;
            _nameDictionary.TryGetValue(curve, out result);
            return result;
        }

        /// <summary>
        /// A static counter shared by every instance and never reset in this class, so numbering
        /// continues across generators. Two generators naming one curve each in turn give "Curve1"
        /// and then "Curve2".
        /// </summary>
        private static int _curveId = 1;
        /// <summary>
        /// Maps each named curve to its generated name for this instance only. Generating the same
        /// curve again overwrites its entry with the next number from the shared counter.
        /// </summary>
        readonly Dictionary<ISketchCurve, string> _nameDictionary = new Dictionary<ISketchCurve, string>();

        /// <summary>
        /// Returns a single statement that creates a datum plane on the active part, placed at the
        /// current sketch plane and carrying the given name between double quotes.
        /// </summary>
        public string GenerateScriptForCreateDatum(string name)
        {
            return String.Format("DatumPlane.Create(GetActivePart(), \"{0}\", ViewHelper.GetSketchPlane())", name);
        }

        /// <summary>
        /// Returns the initializer's script unchanged, so this generator adds nothing for surface
        /// solidification.
        /// </summary>
        public string ModifyScriptForSurfaceSolidificationCheck(IScripter initializer)
        {
            return initializer.Script;
        }

        /// <summary>
        /// Helper function to generate text for sketch activation
        /// </summary>
        /// <param name="datum">The input datum to sketch on</param>
        /// <param name="sketchContainer">The input sketch to activate</param>
        /// <returns>activation script for datum and sketch</returns>
        public string GenerateScriptForActivateSketch(IDatum datum, IDCMSketchCurveContainer sketchContainer)
        {
            // The datum is selected and activated before the sketch container inside it. The
            // explicit "\n" together with AppendLine leaves a blank line between the two pairs of
            // statements.
            StringBuilder result = new StringBuilder();

            result.AppendLine("datumToActivate = " + ScriptingHelper.GenerateSelection(ListHelper.List(datum)));
            result.AppendLine("result = SketchPlane.ActivateDatum(datumToActivate)\n");

            result.AppendLine("sketchToActivate = " + ScriptingHelper.GenerateSelection(ListHelper.List(sketchContainer)));
            result.AppendLine("result = SketchPlane.ActivateSketch(sketchToActivate)");
            return result.ToString();
        }

        /// <summary>
        /// Generates the script for constraints and wraps it into a try construct, to make sure,
        /// that the script does not stop if a constraint can not be created.
        /// </summary>
        public string GenerateScriptForConstraint(ISketchConstraintProxy sketchConstraint)
        {
            // A null block becomes the single statement pass, because a try body must contain at
            // least one statement.
            string value = DoGenerateScriptForConstraint(sketchConstraint) ?? "pass";
            // Line endings are first normalized to "\n" so a "\r\n" pair is indented once, not
            // twice; replacing "\n" last then indents every newline.
            value = value.Replace("\r\n", "\n")
                .Replace("\r", "\n")
                .Replace("\n", "\n    ");
            // Worked example: a block "a\r\nb\r\n" is normalized and indented to "a\n    b\n    ".
            // Placed into the template, it gives a try body of two indented statements, a line
            // holding only spaces, and then the except clause. That clause reports the exception
            // text through ApplicationHelper.ReportError, so the rest of the script keeps running.
            return String.Format("try:\n    {0}\nexcept Exception  as inst:\n    ApplicationHelper.ReportError(str(inst))\n    pass", value);
        }

        /// <summary>
        /// Dispatches on the constraint type to a helper chosen by how many selections that type
        /// takes. Each case indexes DimensionSelections directly, so the proxy must hold at least
        /// as many selections as the case reads: one, two, three or four. Reading past the end
        /// throws, and the try wrapper in the caller does not cover generation time.
        /// </summary>
        public string DoGenerateScriptForConstraint(ISketchConstraintProxy sketchConstraint)
        {
            ConstraintType constraintType = sketchConstraint.ConstraintType;
            switch (constraintType)
            {
                case ConstraintType.AutomaticFillet:
                    break;
                case ConstraintType.AutomaticChamfer:
                    break;
                case ConstraintType.Horizontal:
                case ConstraintType.Vertical:
                case ConstraintType.Fixed:
                    // The SCVarsOps alias names this same namespace, so these calls reach the
                    // static helpers of this class. Horizontal, Vertical and Fixed read only the
                    // first selection's evaluation.
                    return SCVarsOps.GenerateDelayedScript.GenerateConstraintForOneSelections(
                        sketchConstraint.DimensionSelections[0].Evaluation, constraintType);
                case ConstraintType.FilletReferenceFace:
                    break;
                case ConstraintType.FilletReferenceRadius:
                    break;
                case ConstraintType.FilletArcExtensions:
                    break;
                case ConstraintType.Coincident:
                case ConstraintType.Perpendicular:
                case ConstraintType.Tangent:
                case ConstraintType.Parallel:
                    // These four types also pass each selection's pick point. WriteSelection can
                    // then select a parameter on the curve near the pick instead of the whole
                    // curve.
                    return SCVarsOps.GenerateDelayedScript.GenerateConstraintForTwoSelectionPoints(
                        sketchConstraint.DimensionSelections[0].Evaluation,
                        sketchConstraint.DimensionSelections[1].Evaluation,
                        sketchConstraint.DimensionSelections[0].SelectionPoint,
                        sketchConstraint.DimensionSelections[1].SelectionPoint,
                        constraintType
                        );
                case ConstraintType.Concentric:
                case ConstraintType.EqualRadius:
                case ConstraintType.Midpoint:
                    // Concentric, EqualRadius and Midpoint pass only the two evaluations, so no
                    // pick parameter is written for them.
                    return SCVarsOps.GenerateDelayedScript.GenerateConstraintForTwoSelections(
                        sketchConstraint.DimensionSelections[0].Evaluation,
                        sketchConstraint.DimensionSelections[1].Evaluation,
                        constraintType);
                case ConstraintType.Diameter:
                    break;
                case ConstraintType.Angle:
                    break;
                case ConstraintType.CoincidentPair:
                    break;
                case ConstraintType.Symmetric:
                    // The third selection is passed first and becomes baseSel. The first and
                    // second selections form the two-item targetSel. Any change to the order of
                    // DimensionSelections changes which items play which role in the script.
                    return SCVarsOps.GenerateDelayedScript.GenerateConstraintForThreeSelections(
                        sketchConstraint.DimensionSelections[2].Evaluation,
                        sketchConstraint.DimensionSelections[0].Evaluation,
                        sketchConstraint.DimensionSelections[1].Evaluation, constraintType);
                case ConstraintType.EqualDistance2:
                    // The first two selections become baseSel1 and baseSel2, and the last two
                    // become targetSel1 and targetSel2. Each is written with its own pick point.
                    return SCVarsOps.GenerateDelayedScript.GenerateConstraintForFourSelectionPoints(
                        sketchConstraint.DimensionSelections[0].Evaluation,
                        sketchConstraint.DimensionSelections[1].Evaluation,
                        sketchConstraint.DimensionSelections[2].Evaluation,
                        sketchConstraint.DimensionSelections[3].Evaluation,
                        sketchConstraint.DimensionSelections[0].SelectionPoint,
                        sketchConstraint.DimensionSelections[1].SelectionPoint,
                        sketchConstraint.DimensionSelections[2].SelectionPoint,
                        sketchConstraint.DimensionSelections[3].SelectionPoint);
                case ConstraintType.EqualSpacing:
                    break;
            }
            // Unhandled constraint types yield null, which the caller replaces with a pass
            // statement, so the generated try block stays valid rather than breaking the
            // script.
            return null;
        }

        /// <summary>
        /// Writes a selection of the curve followed by SetMirrorLine with True. The curve must also
        /// implement IEvaluation, because the direct cast throws otherwise.
        /// </summary>
        public string GenerateMirrorScriptForSketch(ISketchCurve sketchCurve)
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine("# Set Mirror Curve");
            result.AppendLine(String.Format("curve = {0}", ScriptingHelper.GenerateSelection(ListHelper.List((IEvaluation)sketchCurve))));
            result.AppendLine("result = SketchHelper.SetMirrorLine(curve, True)\n");
            return result.ToString();
        }

        /// <summary>
        /// Same layout as the mirror block, but the selected curve is marked as a construction
        /// curve.
        /// </summary>
        public string GenerateConstructionScriptForSketch(ISketchCurve sketchCurve)
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine("# Set Construction Curve");
            result.AppendLine(String.Format("curve = {0}",
                ScriptingHelper.GenerateSelection(ListHelper.List((IEvaluation)sketchCurve))));
            result.AppendLine("result = SketchHelper.SetConstructionCurve(curve, True)\n");
            return result.ToString();
        }

        /// <summary>
        /// Generate sketch for specified sketch curve and sketch plane
        /// </summary>
        public string GenerateScriptForSketch(ISketchCurve sketchCurve, IPlane selPlane)
        {
            // The create block ends with a blank line. Any SetName text is appended directly after
            // it, so it follows the statement that assigned `result`.
            string createScript = DoGenerateScriptForSketch(sketchCurve, selPlane);
            // Only curves whose wrapped form implements IHasName get a generated name, a
            // dictionary entry and a SetName line. Other curves produce the create block alone.
            IHasName named = WireCurveGeneral.Wrap(sketchCurve) as IHasName;
            string postScript = string.Empty;
            if (named != null)
            {
                // The name is built from the shared counter before it is incremented. With the
                // counter at 1, the curve becomes "Curve1" and the next named curve gets "Curve2".
                string name = string.Format("Curve{0}", _curveId);
                _curveId++;
                _nameDictionary[sketchCurve] = name;
                // The SetName call reads the first created curve of the `result` set by the create
                // statement, so it must be emitted after that statement and before any other
                // statement reassigns `result`.
                postScript = String.Format("\nresult.CreatedCurves[0].SetName(\"{0}\")", name);
                // The null-conditional chain skips the update when the curve has no master smart
                // variable, no search characteristics, or no name characteristic among them.
                IMasterSmartVariable smartVariable =
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetMasterSmartVariable(sketchCurve);
                INameCharacteristic nameCharacteristic = smartVariable?.SearchCharacteristics?.OfType<INameCharacteristic>()
                    .FirstOrDefault();
                if (nameCharacteristic != null)
                {
                    // The name characteristic gets the same generated name that the script
                    // assigns, along with the fixed weight and search order used here.
                    // UpdateSearchOrder is called after SearchOrder is changed.
                    nameCharacteristic.EvalName = name;
                    nameCharacteristic.Weight = 10;
                    nameCharacteristic.SearchOrder = 1;
                    smartVariable.UpdateSearchOrder();
                }
            }
            return createScript + postScript;
        }

        /// <summary>
        /// Tests geometry kinds in order: line, circle, ellipse, polygon, point, spline. The first
        /// match wins. Any other geometry yields null, which adds no create block.
        /// </summary>
        private string DoGenerateScriptForSketch(ISketchCurve sketchCurve, IPlane selPlane)
        {
            if (sketchCurve.TrimmedCurve.IsGeometry<ILine>())
                return GenerateScriptForLine(sketchCurve.TrimmedCurve, selPlane);
            else if (sketchCurve.TrimmedCurve.IsGeometry<ICircle>())
                return GenerateScriptForCircle(sketchCurve.TrimmedCurve, selPlane);
            else if (sketchCurve.TrimmedCurve.IsGeometry<IEllipse>())
                return GenerateScriptForEllipse(sketchCurve.TrimmedCurve, selPlane);
            else if (sketchCurve.TrimmedCurve.IsGeometry<IPolygon>())
                return GenerateScriptForPolygon(sketchCurve.TrimmedCurve, selPlane);
            else if (sketchCurve.TrimmedCurve.IsGeometry<IPointCurve>())
                return GenerateScriptForPoint(sketchCurve.TrimmedCurve, selPlane);
            else if (sketchCurve.TrimmedCurve.IsGeometry<ISpline>())
                return GenerateScriptForSpline(sketchCurve.TrimmedCurve, selPlane);
            return null;
        }

        /// <summary>
        /// generate sketch for line
        /// </summary>
        /// <param name="tCurve">the trimed curve that need to generate script</param>
        /// <param name="sketchPlane">the sketch plane</param>
        /// <returns>the string of sketch</returns>
        static string GenerateScriptForLine(ITrimmedCurve tCurve, IPlane sketchPlane)
        {
            StringBuilder result = new StringBuilder();
            // IsGeometry only established that the curve has line geometry. This cast needs the
            // concrete Line class, and returns null without writing anything when it fails.
            Line line = tCurve.Curve as Line;

            if (line == null) return null;

            // The trimmed endpoints are first projected onto the line and then onto the sketch
            // plane. The UV parameters on the sketch plane become the start and end Point2D
            // values.
            Point3D pointOnStart = line.ProjectPoint(tCurve.StartPoint).Point;
            Point3D pointOnEnd = line.ProjectPoint(tCurve.EndPoint).Point;
            ParamUV startUV = sketchPlane.ProjectPoint(pointOnStart).Param;
            ParamUV endUV = sketchPlane.ProjectPoint(pointOnEnd).Param;

            result.AppendLine("# Sketch Line");
            result.AppendLine(String.Format("start = {0}", ScriptingHelper.GenerateCodeForParameter(
                OblaLio.Api.V18.Scripting.Commands.Point2D.Create(startUV.U, startUV.V))));
            result.AppendLine(String.Format("end = {0}", ScriptingHelper.GenerateCodeForParameter(
                OblaLio.Api.V18.Scripting.Commands.Point2D.Create(endUV.U, endUV.V))));
            // The create statement uses the two variables just written, so the order of start, end
            // and create must stay as it is.
            result.AppendLine("result = SketchLine.Create(start, end)\n");
            return result.ToString();
        }

        /// <summary>
        /// generate sketch for trimmed circle
        /// </summary>
        /// <param name="tCurve">the trimed curve that need to generate script</param>
        /// <param name="sketchPlane">the sketch plane</param>
        /// <returns>the string of sketch</returns>
        static string GenerateScriptForCircle(ITrimmedCurve tCurve, IPlane sketchPlane)
        {
            StringBuilder result = new StringBuilder();
            // A trimmed curve that is itself an Arc takes the three-point path. Any other circle
            // goes on to the branch that reads the underlying Circle below.
            if (tCurve is Arc)
            {
                Point3D startPoint = (tCurve as Arc).StartPoint;
                Point3D endPoint = (tCurve as Arc).EndPoint;
                ParamUV oriUV = sketchPlane.ProjectPoint((tCurve as Arc).Origin).Param;
                ParamUV startUV = sketchPlane.ProjectPoint(startPoint).Param;
                ParamUV endUV = sketchPlane.ProjectPoint(endPoint).Param;

                // The orientation check uses the view's current sketch plane, not the sketchPlane
                // argument. When ViewHelper returns no plane, no swap is made.
                OblaLio.Api.V18.Geometry.Plane sketchSurface = ViewHelper.GetSketchPlane();
                if (sketchSurface != null)
                {
                    // When the sketch plane's Z direction differs from the arc's DirZ, start and
                    // end are exchanged. SketchArc.Create then receives the ends in reversed
                    // order, so the arc is measured against the sketch plane's normal.
                    if (Direction.Unwrap("dir", sketchSurface.Frame.DirZ) != (tCurve as Arc).DirZ)
                    {
                        ParamUV temp = endUV;
                        endUV = startUV;
                        startUV = temp;
                    }
                }
                result.AppendLine("# Sketch Arc");
                result.AppendLine(String.Format("origin = {0}",
                    ScriptingHelper.GenerateCodeForParameter(
                        OblaLio.Api.V18.Scripting.Commands.Point2D.Create(oriUV.U, oriUV.V))));
                result.AppendLine(String.Format("start = {0}",
                    ScriptingHelper.GenerateCodeForParameter(
                        OblaLio.Api.V18.Scripting.Commands.Point2D.Create(startUV.U, startUV.V))));
                result.AppendLine(String.Format("end = {0}",
                    ScriptingHelper.GenerateCodeForParameter(
                        OblaLio.Api.V18.Scripting.Commands.Point2D.Create(endUV.U, endUV.V))));
                // The statement takes the origin, start and end variables written just above, so
                // the three assignments must come first.
                result.AppendLine("result = SketchArc.Create(origin, start, end)\n");
                return result.ToString();
            }
            // Handles circles and trimmed circles that are not Arc instances, through their
            // underlying Circle.
            Circle circle = tCurve.Curve as Circle;
            if (circle != null)
            {
                // Start and end are stored as parameters on the circle. They are written only in
                // the trimmed branch, as StartParam and EndParam.
                double startToProject = circle.ProjectPoint(tCurve.StartPoint).Param;
                double endToProject = circle.ProjectPoint(tCurve.EndPoint).Param;
                ParamUV oriUV = sketchPlane.ProjectPoint(circle.Origin).Param;
                result.AppendLine("# Sketch Circle");
                result.AppendLine(String.Format("origin = {0}", ScriptingHelper.GenerateCodeForParameter(
                    OblaLio.Api.V18.Scripting.Commands.Point2D.Create(oriUV.U, oriUV.V))));
                // A full circle needs both a span equal to 2π within EqualDoubles' tolerance and
                // identical endpoints, and it is written with the radius alone. A half circle has
                // a span of π, so it takes the options path with explicit axes and parameters.
                if (tCurve.Interval.Span.EqualDoubles(System.Math.PI * 2) && tCurve.StartPoint == tCurve.EndPoint)
                {
                    result.AppendLine(String.Format("result = SketchCircle.Create(origin, {0})\n",
                        ScriptingHelper.GenerateCodeForLength(circle.Radius)));
                }
                else
                {
                    result.AppendLine("options = SketchCircleOptions()");
                    // The plane passes through the world origin with the sketch plane's axes.
                    // Projecting a direction vector onto it as if it were a point keeps the sketch
                    // plane's position out of the result, so the UV pair holds only the
                    // direction's in-plane components.
                    Plane sketchbysurface = new Plane(Point3D.Origin, sketchPlane.DirX, sketchPlane.DirY);
                    ISurfaceEvaluation surfacedirX = sketchbysurface.ProjectPoint(new Point3D(circle.DirX.X, circle.DirX.Y, circle.DirX.Z));
                    ISurfaceEvaluation surfacedirY = sketchbysurface.ProjectPoint(new Point3D(circle.DirY.X, circle.DirY.Y, circle.DirY.Z));
                    result.AppendLine(String.Format("options.DirU = {0}", ScriptingHelper.GenerateCodeForParameter(
                        DirectionUV.Create(surfacedirX.Param.U, surfacedirX.Param.V))));
                    result.AppendLine(String.Format("options.DirV = {0}", ScriptingHelper.GenerateCodeForParameter(
                        DirectionUV.Create(surfacedirY.Param.U, surfacedirY.Param.V))));
                    result.AppendLine(String.Format("options.StartParam = {0}",
                        ScriptingHelper.GenerateCodeForParameter(startToProject)));
                    result.AppendLine(String.Format("options.EndParam = {0}",
                        ScriptingHelper.GenerateCodeForParameter(endToProject)));
                    // The options variable created above must already hold DirU, DirV, StartParam
                    // and EndParam when this create statement runs.
                    result.AppendLine(String.Format("result = SketchCircle.Create(origin, options, {0})\n",
                        ScriptingHelper.GenerateCodeForLength(circle.Radius)));
                }

                return result.ToString();
            }
            // When the trimmed curve is neither an Arc nor backed by a Circle, the result is an
            // empty string rather than null, so the caller appends nothing.
            return result.ToString();
        }

        /// <summary>
        /// generate sketch for ellipse (could be trimed or not)
        /// </summary>
        /// <param name="tCurve">the trimed curve that need to generate script</param>
        /// <param name="sketchPlane">the sketch plane</param>
        /// <returns>the string of sketch</returns>
        static string GenerateScriptForEllipse(ITrimmedCurve tCurve, IPlane sketchPlane)
        {
            StringBuilder result = new StringBuilder();

            // Requires the concrete Ellipse class, and returns null when the curve is some other
            // ellipse implementation.
            Ellipse ellipse = tCurve.Curve as Ellipse;
            if (ellipse == null) return null;

            ParamUV oriUV = sketchPlane.ProjectPoint(ellipse.Origin).Param;
            // Trim parameters on the ellipse. Like the circle's, they are written only when the
            // ellipse is trimmed.
            double startToProject = ellipse.ProjectPoint(tCurve.StartPoint).Param;
            double endToProject = ellipse.ProjectPoint(tCurve.EndPoint).Param;
            // The ellipse's DirX and DirY become majorDir and minorDir. They are projected onto an
            // origin-based copy of the sketch axes, so only their in-plane components are written.
            Plane sketchbysurface = new Plane(Point3D.Origin, sketchPlane.DirX, sketchPlane.DirY);
            ISurfaceEvaluation surfacedirX =
                sketchbysurface.ProjectPoint(new Point3D(ellipse.DirX.X, ellipse.DirX.Y, ellipse.DirX.Z));
            ISurfaceEvaluation surfacedirY =
                sketchbysurface.ProjectPoint(new Point3D(ellipse.DirY.X, ellipse.DirY.Y, ellipse.DirY.Z));

            result.AppendLine("# Sketch Ellipse");
            result.AppendLine(String.Format("origin = {0}",
                ScriptingHelper.GenerateCodeForParameter(
                    OblaLio.Api.V18.Scripting.Commands.Point2D.Create(oriUV.U, oriUV.V))));
            result.AppendLine(String.Format("majorDir = {0}",
                ScriptingHelper.GenerateCodeForParameter(DirectionUV.Create(surfacedirX.Param.U, surfacedirX.Param.V))));
            result.AppendLine(String.Format("minorDir = {0}",
                ScriptingHelper.GenerateCodeForParameter(DirectionUV.Create(surfacedirY.Param.U, surfacedirY.Param.V))));

            // Uses the same full-curve test as circles: a 2π span and identical endpoints. A
            // closed ellipse is created from its radii alone, and a partial one also gets
            // StartParam and EndParam through SketchEllipseOptions.
            if (tCurve.Interval.Span.EqualDoubles(System.Math.PI * 2) && tCurve.StartPoint == tCurve.EndPoint)
                result.AppendLine(String.Format("result = SketchEllipse.Create(origin, majorDir, minorDir, {0}, {1})\n",
                    ScriptingHelper.GenerateCodeForLength(ellipse.MajorRadius),
                    ScriptingHelper.GenerateCodeForLength(ellipse.MinorRadius)));
            else
            {
                result.AppendLine("options = SketchEllipseOptions()");
                result.AppendLine(String.Format("options.StartParam = {0}",
                    ScriptingHelper.GenerateCodeForParameter(startToProject)));
                result.AppendLine(String.Format("options.EndParam = {0}",
                    ScriptingHelper.GenerateCodeForParameter(endToProject)));
                result.AppendLine(String.Format("result = SketchEllipse.Create(origin, majorDir, minorDir, options, {0}, {1})\n",
                    ScriptingHelper.GenerateCodeForLength(ellipse.MajorRadius),
                    ScriptingHelper.GenerateCodeForLength(ellipse.MinorRadius)));
            }
            return result.ToString();
        }

        /// <summary>
        /// generate sketch for trimed polygon
        /// </summary>
        /// <param name="tCurve">the trimed curve that need to generate script</param>
        /// <param name="sketchPlane">the sketch plane</param>
        /// <returns>the string of sketch</returns>
        static string GenerateScriptForPolygon(ITrimmedCurve tCurve, IPlane sketchPlane)
        {
            StringBuilder result = new StringBuilder();

            // Requires the concrete Polygon class, and returns null otherwise.
            Polygon polygon = tCurve.Curve as Polygon;
            if (polygon == null) return null;

            ParamUV oriUV = sketchPlane.ProjectPoint(polygon.Origin).Param;
            // Trim parameters on the polygon curve. They are written only for a partial polygon.
            double startToProject = polygon.ProjectPoint(tCurve.StartPoint).Param;
            double endToProject = polygon.ProjectPoint(tCurve.EndPoint).Param;
            // As for circles and ellipses, this plane passes through the origin with the sketch
            // plane's DirX and DirY, so only the in-plane components of the axes are kept.
            Plane sketchbysurface = new Plane(Point3D.Origin, sketchPlane.DirX, sketchPlane.DirY);
            ISurfaceEvaluation surfacedirX =
                sketchbysurface.ProjectPoint(new Point3D(polygon.DirX.X, polygon.DirX.Y, polygon.DirX.Z));
            ISurfaceEvaluation surfacedirY =
                sketchbysurface.ProjectPoint(new Point3D(polygon.DirY.X, polygon.DirY.Y, polygon.DirY.Z));

            result.AppendLine("# Sketch Polygon");
            result.AppendLine(String.Format("origin = {0}", ScriptingHelper.GenerateCodeForParameter(
                OblaLio.Api.V18.Scripting.Commands.Point2D.Create(oriUV.U, oriUV.V))));
            result.AppendLine(String.Format("dirX = {0}",
                ScriptingHelper.GenerateCodeForParameter(DirectionUV.Create(surfacedirX.Param.U, surfacedirX.Param.V))));
            result.AppendLine(String.Format("dirY = {0}",
                ScriptingHelper.GenerateCodeForParameter(DirectionUV.Create(surfacedirY.Param.U, surfacedirY.Param.V))));
            // innerRadius is written as a length value, while numSides below is written as a plain
            // parameter, so unit handling applies to the radius only.
            result.AppendLine(String.Format("innerRadius = {0}",
                ScriptingHelper.GenerateCodeForLength(polygon.InnerRadius)));
            result.AppendLine(String.Format("numSides = {0}", ScriptingHelper.GenerateCodeForParameter(polygon.NumSides)));

            // Uses the same 2π-span and equal-endpoint test as circles and ellipses. A partial
            // polygon passes its StartParam and EndParam through SketchPolygonOptions as the last
            // argument.
            if (tCurve.Interval.Span.EqualDoubles(System.Math.PI * 2) && tCurve.StartPoint == tCurve.EndPoint)
                result.AppendLine("result = SketchPolygon.Create(origin, dirX, dirY, innerRadius, numSides)\n");
            else
            {
                result.AppendLine("options = SketchPolygonOptions()");
                result.AppendLine(String.Format("options.StartParam = {0}",
                    ScriptingHelper.GenerateCodeForParameter(startToProject)));
                result.AppendLine(String.Format("options.EndParam = {0}",
                    ScriptingHelper.GenerateCodeForParameter(endToProject)));
                result.AppendLine("result = SketchPolygon.Create(origin, dirX, dirY, innerRadius, numSides, options)\n");
            }
            return result.ToString();
        }

        /// <summary>
        /// generate sketch for point
        /// </summary>
        /// <param name="tCurve">the trimed curve that need to generate script</param>
        /// <param name="sketchPlane">the sketch plane</param>
        /// <returns>the string of sketch</returns>
        static string GenerateScriptForPoint(ITrimmedCurve tCurve, IPlane sketchPlane)
        {
            StringBuilder result = new StringBuilder();

            // Only the point curve's origin is used. It is projected to UV on the sketch plane and
            // becomes the single argument of SketchPoint.Create.
            IPointCurve point = tCurve.Curve as IPointCurve;
            if (point == null) return null;

            ParamUV pointParam = sketchPlane.ProjectPoint(point.Origin).Param;

            result.AppendLine("# Sketch Point");
            result.AppendLine(String.Format("point = {0}",
                ScriptingHelper.GenerateCodeForParameter(
                    OblaLio.Api.V18.Scripting.Commands.Point2D.Create(pointParam.U, pointParam.V))));
            result.AppendLine("result = SketchPoint.Create(point)\n");
            return result.ToString();
        }

        /// <summary>
        /// generate sketch for spline
        /// </summary>
        /// <param name="tCurve">the trimed curve that need to generate script</param>
        /// <param name="sketchPlane">the sketch plane</param>
        /// <returns>the string of sketch</returns>
        static string GenerateScriptForSpline(ITrimmedCurve tCurve, IPlane sketchPlane)
        {
            StringBuilder result = new StringBuilder();

            // Requires the concrete SplineCurve class, and returns null otherwise.
            SplineCurve spline = tCurve.Curve as SplineCurve;
            if (spline == null) return null;
            result.AppendLine("# Sketch Spline");
            result.AppendLine("points = List[Point2D]()");
            // Each point from GetPoints is projected into sketch UV and added to the script's
            // points list in the order returned. The script needs List and Point2D to be available
            // when it runs.
            foreach (Point3D point in spline.GetPoints())
            {
                ParamUV pointUV = sketchPlane.ProjectPoint(point).Param;
                result.AppendLine(String.Format("points.Add({0})", ScriptingHelper.GenerateCodeForParameter(
                    OblaLio.Api.V18.Scripting.Commands.Point2D.Create(pointUV.U, pointUV.V))));
            }
            // The spline's periodic flag is the first argument, followed by the list built above.
            result.AppendLine(String.Format("result = SketchNurbs.CreateFrom2DPoints({0}, points)\n", ScriptingHelper.GenerateCodeForParameter(spline.GetSplineOptions().Periodic)));
            return result.ToString();
        }

        #region Generate constraint

        /// <summary>
        /// The script that sets a dimension to an expression, written as the double form below is,
        /// with the expression text as the parameter's value. V18's script parameters carry no
        /// validation comment (the double form writes none), so the unit is not written.
        /// </summary>
        public string GenerateScriptForSetDimension(IDimension dimension, string value, int count, OblaLio.OptionValueType? unit)
        {
            // Writes three numbered statements: a selection, an assignment and a Modify call. The
            // count suffix keeps several dimension edits apart within one script; for count 3, the
            // lines use dimSel3 and dim3. value is written verbatim as the right-hand side of the
            // assignment, and unit is not used.
            StringBuilder result = new StringBuilder();
            result.AppendLine(String.Format("dimSel{1} = {0}",
                ScriptingHelper.GenerateSelection(new List<IEvaluation> { dimension }), count));
            result.AppendLine("# Start Parameters");
            result.AppendLine(String.Format("dim{1} = {0}", value, count));
            result.AppendLine("# End Parameters");
            result.AppendLine(String.Format("result = Dimension.Modify(dimSel{0}, dim{1})\n", count, count));
            return result.ToString();
        }

        public string GenerateScriptForSetDimension(IDimension dimension, double value, int count)
        {
            // Same layout as the expression overload, but the value is formatted numerically. An
            // angle dimension uses angle formatting and anything else uses length formatting.
            StringBuilder result = new StringBuilder();
            result.AppendLine(String.Format("dimSel{1} = {0}",
                ScriptingHelper.GenerateSelection(new List<IEvaluation> { dimension }), count));
            result.AppendLine("# Start Parameters");
            // The null check guards only the angle test. A null dimension falls to length
            // formatting.
            if ((dimension != null) && (dimension.SuperSketchDimensionProxy.ConstraintType == ConstraintType.Angle))
            {
                result.AppendLine(String.Format("dim{1} = {0}",
                    ScriptingHelper.GenerateCodeForAngle(value), count));
            }
            else
            {
                result.AppendLine(String.Format("dim{1} = {0}",
                    ScriptingHelper.GenerateCodeForLength(value), count));
            }
            result.AppendLine("# End Parameters");

            result.AppendLine(String.Format("result = Dimension.Modify(dimSel{0}, dim{1})\n", count, count));
            return result.ToString();
        }

        /// <summary>
        /// Generate block of script for selected dimension
        /// </summary>
        public string GenerateScriptForDimension(IDimensionPresentation dimPresent, IDatum selDatum, bool withValue)
        {
            // Writes the creation block for one dimension. It returns an empty string when the
            // presentation's points or the dimension's targets cannot be resolved. Length, radial,
            // diameter and arc-length dimensions use only the first item's targets. Planar and
            // angular dimensions need targets for both items.
            StringBuilder result = new StringBuilder();
            IDimension dim = dimPresent.Dimension;
            double dimValue = dim.Value;
            Point3D? startDim;
            Point3D? startDimText;
            Point3D? pick1;
            Point3D? pick2;
            // If the context cannot supply the points for this presentation, nothing is written
            // for the dimension.
            if (!OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.TryGetPointsFromDimension(dimPresent, out startDim, out startDimText, out pick1, out pick2))
                return result.ToString();
            // Both the dimension position and the text position must exist. They are cast to
            // Point3D below, which would throw on a null value.
            if ((startDimText == null) || (startDim == null))
                return result.ToString();

            // For a dimension that is an occurrence, the first item's determinants are read in the
            // master's context and then mapped to the equivalent occurrences. Otherwise they are
            // read in the dimension's own context.
            IOccurrence occ = dim as IOccurrence;
            List<IEvaluation> evaluation1 = new List<IEvaluation>();
            if (occ != null)
                evaluation1.AddRange(Occurrence.GetEquivalentOccurrences(occ, ((IHasDeterminants) dim.Items[0]).Determinants(occ.Master.Context)));
            else
                evaluation1.AddRange(((IHasDeterminants)dim.Items[0]).Determinants(((IEvaluation)dim).Context));

            // Type tests run in this order and the first match wins, so a dimension implementing
            // several of these interfaces is written as the earliest one.
            if (dim is ILengthDimension)
                result = result.Append(GenerateScriptForLengthDimension(evaluation1, selDatum,
                    (Point3D)startDimText, (Point3D)startDim, dimValue, withValue,
                    dim.DimensionConstraintType));
            else if (dim is IRadialDimension)
                result = result.Append(GenerateScriptForRadialDimension(evaluation1, selDatum,
                    (Point3D)startDimText, (Point3D)startDim, dimValue, withValue));
            else if (dim is IDiameterDimension)
                result = result.Append(GenerateScriptForDiameterDimension(evaluation1, selDatum,
                    (Point3D)startDimText, (Point3D)startDim, dimValue, withValue));
            else if (dim is IArcLengthDimension)
                result = result.Append(GenerateScriptForArcLengthDimension(evaluation1, selDatum,
                    (Point3D)startDimText, (Point3D)startDim, dimValue, withValue));
            else if (dim is IPlanarDimension || dim is IAngularDimension)
            {
                // evaluation collects the final first target and evaluation2 the raw determinants
                // of the first item. An item with no determinants ends generation with an empty
                // result.
                List<IEvaluation> evaluation = new List<IEvaluation>();
                List<IEvaluation> evaluation2 = new List<IEvaluation>();
                if (occ != null)
                    evaluation2.AddRange(Occurrence.GetEquivalentOccurrences(occ, ((IHasDeterminants)dim.Items[0]).Determinants(occ.Master.Context)));
                else
                    evaluation2.AddRange(((IHasDeterminants)dim.Items[0]).Determinants(((IEvaluation)dim).Context));
                if (evaluation2.Count == 0)
                    return result.ToString();
                // The sketch curve is the first determinant itself or, failing that, its parent.
                // curve1 can still be null, and the null-conditional call below allows for that.
                ISketchCurve curve1 = evaluation2.GetFirstMember() as ISketchCurve ??
                                      evaluation2.GetFirstMember().Parent as ISketchCurve;


                // When the first item derives point geometry, the target is narrowed to the
                // curve's point at that origin, with a datum point used as is in its place. If
                // neither applies, evaluation stays empty and the check below ends generation.
                PointGeometryCurve pointCurve1 = dim.Items[0].DerivedObject(dim.Context, true) as PointGeometryCurve;
                if (pointCurve1 != null)
                {
                    ICurvePoint point = curve1?.GetCurvePoint(pointCurve1.Origin);
                    if (point != null)
                    {
                        evaluation.Add(point);
                    }
                    else if (evaluation2.GetFirstMember() is IDatumPoint)
                    {
                        evaluation.Add(evaluation2.GetFirstMember());
                    }
                }
                else if (evaluation2.FirstOrDefault() != null)
                    evaluation.Add(evaluation2.FirstOrDefault());

                List<IEvaluation> evaluation3 = new List<IEvaluation>();
                // evaluation1 is reused here for the second item's determinants, resolved the same
                // way as the first item's.
                evaluation1 = new List<IEvaluation>();
                    if (occ != null)
                    evaluation1.AddRange(Occurrence.GetEquivalentOccurrences(occ, ((IHasDeterminants)dim.Items[1]).Determinants(occ.Master.Context)));
                else
                    evaluation1.AddRange(((IHasDeterminants)dim.Items[1]).Determinants(((IEvaluation)dim).Context));
                if (evaluation1.Count == 0)
                    return result.ToString();
                ISketchCurve curve2 = evaluation1?.GetFirstMember() as ISketchCurve ??
                                      evaluation1?.GetFirstMember().Parent as ISketchCurve;


                PointGeometryCurve pointCurve2 = dim.Items[1].DerivedObject(dim.Context, true) as PointGeometryCurve;
                if (pointCurve2 != null)
                {
                    ICurvePoint point = curve2?.GetCurvePoint(pointCurve2.Origin);
                    if (point != null)
                    {
                        evaluation3.Add(point);
                    }
                    else if (evaluation1.GetFirstMember() is IDatumPoint)
                    {
                        evaluation3.Add(evaluation1.GetFirstMember());
                    }
                }
                else if (evaluation1.FirstOrDefault() != null)
                    evaluation3.Add(evaluation1.FirstOrDefault());

                // Both targets must have been resolved before a planar or angular block can be
                // written.
                if ((evaluation.FirstOrDefault() == null) || (evaluation3.FirstOrDefault() == null))
                    return result.ToString();

                if (dim is IPlanarDimension)
                {
                    // A planar distance needs both pick points, which decide the span and whether
                    // a circle or ellipse centre is targeted.
                    if ((pick1 == null) || (pick2 == null))
                        return result.ToString();
                    result = result.Append(GenerateScriptForDistanceDimension(selDatum,
                        evaluation, evaluation3, (Point3D)pick1, (Point3D)pick2, dim.DimensionConstraintType));
                }
                else if (dim is IAngularDimension)
                {
                    startDim = dimPresent.DimensionCurve.MidPoint;
                    // The angle writer works from the dimension's own computed geometry rather
                    // than the pick points.
                    result = result.Append(GenerateScriptForAngleDimension(selDatum, evaluation,
                        evaluation3, dim));
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Generate the statements for a dimension of the type LengthDimension.
        /// </summary>
        static StringBuilder GenerateScriptForLengthDimension(List<IEvaluation> evaluations, IDatum selDatum,
            Point3D dimLinePosition,
            Point3D dimTextPosition, double value, bool withValue, DimensionConstraintType dimensionConstraintType)
        {
            // Writes a length dimension on a single target. Only Horizontal and Vertical map to
            // their own alignment, and every other constraint type becomes Aligned.
            StringBuilder result = new StringBuilder();

            result.AppendLine("# Create Length Dimension");

            result.AppendLine("dimTarget = " + ScriptingHelper.GenerateSelection(evaluations));

            switch (dimensionConstraintType)
            {
                case DimensionConstraintType.Horizontal:
                    result.AppendLine("alignment = DimensionAlignment.Horizontal");
                    break;
                case DimensionConstraintType.Vertical:
                    result.AppendLine("alignment = DimensionAlignment.Vertical");
                    break;
                default:
                    result.AppendLine("alignment = DimensionAlignment.Aligned");
                    break;
            }

            result.AppendLine("result = Dimension.CreateLength(dimTarget, alignment)\n");

            return result;
        }

        /// <summary>
        /// Generate the statements for a dimension of the type RadialDimension.
        /// </summary>
        static StringBuilder GenerateScriptForRadialDimension(List<IEvaluation> evaluations, IDatum selDatum,
            Point3D dimLinePosition,
            Point3D dimTextPosition, double value, bool withValue)
        {
            // Writes a radial dimension on the resolved target with no further options.
            StringBuilder result = new StringBuilder();

            result.AppendLine("# Create Radial Dimension");

            result.AppendLine("dimTarget = " + ScriptingHelper.GenerateSelection(evaluations));

            result.AppendLine("result = Dimension.CreateRadial(dimTarget)\n");

            return result;
        }

        /// <summary>
        /// Generate the statements for a dimension of the type DiameterDimension.
        /// </summary>
        static StringBuilder GenerateScriptForDiameterDimension(List<IEvaluation> evaluations, IDatum selDatum,
            Point3D dimLinePosition,
            Point3D dimTextPosition, double value, bool withValue)
        {
            // Writes a diameter dimension on the resolved target with no further options.
            StringBuilder result = new StringBuilder();

            result.AppendLine("# Create Diameter Dimension");

            result.AppendLine("dimTarget = " + ScriptingHelper.GenerateSelection(evaluations));

            result.AppendLine("result = Dimension.CreateDiameter(dimTarget)\n");


                

            return result;
        }

        /// <summary>
        /// Generate the statements for a dimension of the type ArcLengthDimension.
        /// </summary>
        static StringBuilder GenerateScriptForArcLengthDimension(List<IEvaluation> evaluations, IDatum selDatum,
            Point3D dimLinePosition,
            Point3D dimTextPosition, double value, bool withValue)
        {
            // Writes an arc-length dimension on the resolved target with no further options.
            StringBuilder result = new StringBuilder();

            result.AppendLine("# Create Arc Length Dimension");

            result.AppendLine("dimTarget = " + ScriptingHelper.GenerateSelection(evaluations));

            result.AppendLine("result = Dimension.CreateArcLength(dimTarget)\n");

            return result;
        }

        /// <summary>
        /// Method GenerateScriptForDistanceDimension
        /// specific for "Distance Dimension" situation.
        /// Since "Distance Dimension" has four ways to create:
        /// Distance, Horizontal, Vertical, Automatic
        /// </summary>
        static StringBuilder GenerateScriptForDistanceDimension(IDatum datum, List<IEvaluation> evaluations1, List<IEvaluation> evaluations2,
            Point3D pick1,
            Point3D pick2, DimensionConstraintType dimensionConstraintType)
        {
            // Writes a distance dimension between two targets. It chooses alignment from the
            // constraint type and span from the chirality of the two picks. It returns an empty
            // builder, discarding any lines already written, when a target cannot be resolved or
            // the chirality has no span.
            StringBuilder result = new StringBuilder();

            if ((evaluations1.FirstOrDefault() == null) || (evaluations2.FirstOrDefault() == null))
                return result;

            result.AppendLine("# Create Distance Dimension");

            // point to curve
            ICircle circle1 = (evaluations1.First() as IHasCurveProxy)?.ProxyTrimmedCurve.GetGeometry<ICircle>();
            // When the first pick lies on the centre of a circle or ellipse, measured with
            // Accuracy.LengthIsZero, the target becomes the segment's curve point at that centre
            // instead of the curve. If the evaluation is not a segment, or yields no such point,
            // the whole dimension is dropped.
            IEllipse ellipse1 = (evaluations1.First() as IHasCurveProxy)?.ProxyTrimmedCurve.GetGeometry<IEllipse>();
            ISegmentPoint segPoint1;
            if (circle1 != null && Accuracy.LengthIsZero(Point3D.GetDistanceOfTwoPoints(circle1.Origin, pick1)))
            {
                segPoint1 = (evaluations1.First() as ISegment)?.GetCurvePoint(circle1.Origin);
                if (segPoint1 != null)
                    result.AppendLine("dimTarget1 = " +
                                      ScriptingHelper.GenerateSelection(new List<IEvaluation> { segPoint1 }));
                else
                    return new StringBuilder();
            }
            else if (ellipse1 != null && Accuracy.LengthIsZero(Point3D.GetDistanceOfTwoPoints(ellipse1.Origin, pick1)))
            {
                segPoint1 = (evaluations1.First() as ISegment)?.GetCurvePoint(ellipse1.Origin);
                if (segPoint1 != null)
                    result.AppendLine("dimTarget1 = " +
                                      ScriptingHelper.GenerateSelection(new List<IEvaluation> { segPoint1 }));
                else
                    return new StringBuilder();
            }
            else
                result.AppendLine("dimTarget1 = " + ScriptingHelper.GenerateSelection(evaluations1));
            //curve to point
            ICircle circle2 = (evaluations2.First() as IHasCurveProxy)?.ProxyTrimmedCurve.GetGeometry<ICircle>();
            // The second target follows the same centre rule with the second pick.
            IEllipse ellipse2 = (evaluations2.First() as IHasCurveProxy)?.ProxyTrimmedCurve.GetGeometry<IEllipse>();
            ISegmentPoint segPoint2;
            if (circle2 != null && Accuracy.LengthIsZero(Point3D.GetDistanceOfTwoPoints(circle2.Origin, pick2)))
            {
                segPoint2 = (evaluations2.First() as ISegment)?.GetCurvePoint(circle2.Origin);
                if (segPoint2 != null)
                    result.AppendLine(
                        "dimTarget2 = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { segPoint2 }));
                else
                    return new StringBuilder();
            }
            else if (ellipse2 != null && Accuracy.LengthIsZero(Point3D.GetDistanceOfTwoPoints(ellipse2.Origin, pick2)))
            {
                segPoint2 = (evaluations2.First() as ISegment)?.GetCurvePoint(ellipse2.Origin);
                if (segPoint2 != null)
                    result.AppendLine(
                        "dimTarget2 = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { segPoint2 }));
                else
                    return new StringBuilder();
            }
            else
                result.AppendLine("dimTarget2 = " + ScriptingHelper.GenerateSelection(evaluations2));

            // dimVar carries the alignment into the chirality test. Horizontal and Vertical map to
            // their constraint types and anything else maps to None.
            ConstraintType dimVar;
            switch (dimensionConstraintType)
            {
                case DimensionConstraintType.Horizontal:
                    result.AppendLine("alignment = DimensionAlignment.Horizontal");
                    dimVar = ConstraintType.Horizontal;
                    break;
                case DimensionConstraintType.Vertical:
                    result.AppendLine("alignment = DimensionAlignment.Vertical");
                    dimVar = ConstraintType.Vertical;
                    break;
                default:
                    result.AppendLine("alignment = DimensionAlignment.Aligned");
                    dimVar = ConstraintType.None;
                    break;
            }

            // Get the chirality flag from sketch helper in super sketch.
            ChiralityFlag chirality = DimensionCreationData.GetChiralityCase(
                new List<SketchSelection>
                {
                    new SketchSelection(datum, evaluations1.First(), pick1),
                    new SketchSelection(datum, evaluations2.First(), pick2)
                }, dimVar);

            // Each of the four chirality cases maps to one span, for example Min_Max to
            // DimensionSpan.MinMax. Collinear or any other value returns an empty builder, so no
            // distance statement is emitted.
            switch (chirality)
            {
                case ChiralityFlag.Max_Max:
                    result.AppendLine("span = DimensionSpan.MaxMax");
                    break;

                case ChiralityFlag.Max_Min:
                    result.AppendLine("span = DimensionSpan.MaxMin");
                    break;

                case ChiralityFlag.Min_Max:
                    result.AppendLine("span = DimensionSpan.MinMax");
                    break;

                case ChiralityFlag.Min_Min:
                    result.AppendLine("span = DimensionSpan.MinMin");
                    break;

                case ChiralityFlag.Collinear:
                default:
                    return new StringBuilder();
            }

            // Uses dimTarget1, dimTarget2, alignment and span, which are all assigned above on
            // every path that reaches here.
            result.AppendLine("result = Dimension.CreateDistance(dimTarget1, dimTarget2, alignment, span)\n");

            return result;
        }

        /// <summary>
        /// Generate the statements for a dimension of the type Angle Dim between Lines.
        /// </summary>
        static StringBuilder GenerateScriptForAngleDimension(IDatum datum, List<IEvaluation> evaluations1, List<IEvaluation> evaluations2, IDimension dimension)
        {
            // Writes an angle dimension between two targets. The selection lines are built first,
            // but every failure path returns a new empty builder, so partial text never reaches
            // the script.
            StringBuilder result = new StringBuilder();

            result.AppendLine("# Create Angle Dimension");

            result.AppendLine("dimTarget1 = " + ScriptingHelper.GenerateSelection(evaluations1));

            result.AppendLine("dimTarget2 = " + ScriptingHelper.GenerateSelection(evaluations2));

            // Ensure we have separate lines that separate curves to create an angle dimension.
            IEvaluation curveEval1 = evaluations1.FirstOrDefault();
            IEvaluation curveEval2 = evaluations2.FirstOrDefault();

            if ((curveEval1 == null) || (curveEval2 == null))
                return new StringBuilder(); // So nothing will generate in sketch.

            // Get the dimension start directions
            IAngularDimensionGeometry dimGeometry = dimension?.CalculateGeometry() as IAngularDimensionGeometry;

            if (dimGeometry == null)
                return new StringBuilder(); // So nothing will generate in sketch.

            SketchSelection dimTarget1 = new SketchSelection(datum, curveEval1);
            SketchSelection dimTarget2 = new SketchSelection(datum, curveEval2);

            // Write out the simplified code to create the angle dimension based on chirality found here.
            bool setLine1Dir;
            bool setLine2Dir;
            double angle;
            // When direction senses cannot be computed for these selections, the dimension is
            // skipped.
            if (!AngleDimensionCreationData.ComputeDirectionSensesAndAngle(
                new List<SketchSelection>() {dimTarget1, dimTarget2}, dimGeometry.StartDirection, dimGeometry.EndDirection,
                out setLine1Dir, out setLine2Dir, out angle))
            {
                return new StringBuilder(); // So nothing will generate in script.
            }

            // flipped is True only when the two line senses disagree. For example, true and false
            // give True, while true and true, or false and false, give False.
            if (setLine1Dir != setLine2Dir)
            {
                result.AppendLine("flipped = " + "True");
            }
            else
            {
                result.AppendLine("flipped = " + "False");
            }

            result.AppendLine("result = Dimension.CreateAngle(dimTarget1, dimTarget2, flipped)\n");

            return result;
        }

        #endregion //Generate constraint


        public string GeneratePostScript(IDatum selDatum)
        {
            // Writes the replay checks for the datum. Curves are counted across every sketch
            // container under the datum, and constraints are every ISketchConstraintProxy child.
            // If any constraint is unsatisfied now, one error is reported to the status queue, and
            // the loop stops at the first unsatisfied constraint.
            StringBuilder result = new StringBuilder();

            int sketchLinesCount = selDatum.GetChildren<IDCMSketchCurveContainer>().SelectMany(p => p.SketchCurves).Count();
            IList<ISketchConstraintProxy> constraintCount = selDatum.GetChildren<ISketchConstraintProxy>();

            foreach (var constraint in constraintCount)
            {
                if (!constraint.Satisfied)
                {
                    OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(Modeler.Properties.Resources.ModelNotSatisfiedOnRecord, OblaLio.StatusMessageType.Error);                    
                    break;
                }
            }

            // The script collects up to three messages into warning, separated by ", ". For
            // example, with 5 curves recorded and 4 found on replay, only the curve-count message
            // is added. A non-empty warning is finally stored in self.__Warning.
            result.AppendLine("warning = str()");
            result.AppendLine("# Ensure satisfaction on replay");
            result.AppendLine("if (not ConstraintHelper.ModelSatisfied()):");
            result.AppendLine("    warning += '"+Modeler.Properties.Resources.ModelNotSatisfiedOnReplay+"'");
            result.AppendLine("# Ensure correct number of curves on replay");
            // The expected curve count is fixed into the script as a literal. With 5 curves now,
            // the line reads `if (ConstraintHelper.GetCurveCount() != 5):`.
            result.AppendLine(String.Format("if (ConstraintHelper.GetCurveCount() != {0}):", sketchLinesCount));
            result.AppendLine("    if (warning):");
            result.AppendLine("        warning +=', '");
            result.AppendLine("    warning += '" + Modeler.Properties.Resources.UnexpectedCurveCountOnReplay + "'");
            result.AppendLine("# Ensure correct number of constraints on replay");
            // The expected constraint count is the number of constraint children found above,
            // including unsatisfied ones.
            result.AppendLine(String.Format("if (ConstraintHelper.GetConstraintCount() != {0}):", constraintCount.Count));
            result.AppendLine("    if (warning):");
            result.AppendLine("        warning +=', '");
            result.AppendLine("    warning += '" + Modeler.Properties.Resources.UnexpectedConstraintCountOnReplay + "'");
            result.AppendLine("if (warning):");
            result.AppendLine("    self.__Warning = warning");
            
          return result.ToString();
        }

        #region Helper for generate constraint script

        /// <summary>
        /// Generate sketch constraint scripts for horizontal, vertical, fixed
        /// </summary>
        static string GenerateConstraintForOneSelections(IEvaluation eval, ConstraintType type)
        {
            // Writes a one-target constraint. The two switches keep the header comment and the
            // create call paired. A type other than Horizontal, Vertical or Fixed yields only the
            // targetSel line, with no create statement.
            StringBuilder result = new StringBuilder();

            switch (type)
            {
                case ConstraintType.Horizontal:
                    result.AppendLine("# Horizontal Constraint");
                    break;
                case ConstraintType.Vertical:
                    result.AppendLine("# Vertical Constraint");
                    break;
                case ConstraintType.Fixed:
                    result.AppendLine("# Fixed Constraint");
                    break;
            }

            result.AppendLine("targetSel = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { eval }));

            switch (type)
            {
                case ConstraintType.Horizontal:
                    result.AppendLine("result = Constraint.CreateHorizontal(targetSel)\n");
                    break;
                case ConstraintType.Vertical:
                    result.AppendLine("result = Constraint.CreateVertical(targetSel)\n");
                    break;
                case ConstraintType.Fixed:
                    result.AppendLine("result = Constraint.CreateFixed(targetSel)\n");
                    break;
            }
            return result.ToString();

        }

        /// <summary>
        /// Generate sketch constraint script for Symmetric
        /// </summary>
        public static string GenerateConstraintForThreeSelections(IEvaluation eval1, IEvaluation eval2,
            IEvaluation eval3, ConstraintType type)
        {
            // eval1 is written alone as baseSel, and eval2 and eval3 are written together as one
            // targetSel selection. Any type other than Symmetric produces only the two selection
            // lines.
            StringBuilder result = new StringBuilder();

            if (type == ConstraintType.Symmetric)
            {
                result.AppendLine("# Symmetric Constraint");
            }

            result.AppendLine("baseSel = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { eval1 }));
            result.AppendLine("targetSel = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { eval2, eval3 }));

            if (type == ConstraintType.Symmetric)
            {
                result.AppendLine("result = Constraint.CreateSymmetric(baseSel, targetSel)\n");
            }

            return result.ToString();
        }

        /// <summary>
        /// Generate sketch constraint script for concentric, midpoint, equalradius
        /// </summary>
        static string GenerateConstraintForTwoSelections(IEvaluation eval1, IEvaluation eval2, ConstraintType type)
        {
            // Both evaluations are written as whole selections without pick parameters. A type
            // other than the three handled here produces the selections with no create statement.
            StringBuilder result = new StringBuilder();

            switch (type)
            {
                case ConstraintType.Concentric:
                    result.AppendLine("# Concentric Constraint");
                    break;
                case ConstraintType.Midpoint:
                    result.AppendLine("# Midpoint Constraint");
                    break;
                case ConstraintType.EqualRadius:
                    result.AppendLine("# EqualRadius Constraint");
                    break;
            }

            result.AppendLine("baseSel = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { eval1 }));
            result.AppendLine("targetSel = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { eval2 }));


            switch (type)
            {
                case ConstraintType.Concentric:
                    result.AppendLine("result = Constraint.CreateConcentric(baseSel, targetSel)\n");
                    break;
                case ConstraintType.Midpoint:
                    result.AppendLine("result = Constraint.CreateMidpoint(baseSel, targetSel)\n");
                    break;
                case ConstraintType.EqualRadius:
                    result.AppendLine("result = Constraint.CreateEqualRadius(baseSel, targetSel)\n");
                    break;
            }
            return result.ToString();
        }

        /// <summary>
        /// Generate sketch constraint script for coincident, parallel, perpendicular, tangent
        /// </summary>
        static string GenerateConstraintForTwoSelectionPoints(IEvaluation eval1, IEvaluation eval2, Point3D? point1, Point3D? point2, ConstraintType type)
        {
            // Each selection goes through WriteSelection, so a pick point on a sketch curve
            // becomes a parameterised selection at that spot.
            StringBuilder result = new StringBuilder();
            switch (type)
            {
                case ConstraintType.Coincident:
                    result.AppendLine("# Coincident Constraint");
                    break;
                case ConstraintType.Parallel:
                    result.AppendLine("# Parallel Constraint");
                    break;
                case ConstraintType.Perpendicular:
                    result.AppendLine("# Perpendicular Constraint");
                    break;
                case ConstraintType.Tangent:
                    result.AppendLine("# Tangent Constraint");
                    break;
            }

            WriteSelection(eval1, point1, result, "baseSel");
            WriteSelection(eval2, point2, result, "targetSel");

            switch (type)
            {
                case ConstraintType.Coincident:
                    result.AppendLine("result = Constraint.CreateCoincident(baseSel, targetSel)\n");
                    break;
                case ConstraintType.Parallel:
                    result.AppendLine("result = Constraint.CreateParallel(baseSel, targetSel)\n");
                    break;
                case ConstraintType.Perpendicular:
                    result.AppendLine("result = Constraint.CreatePerpendicular(baseSel, targetSel)\n");
                    break;
                case ConstraintType.Tangent:
                    result.AppendLine("result = Constraint.CreateTangent(baseSel, targetSel)\n");
                    break;
            }
            return result.ToString();
        }

        /// <summary>
        /// Generate sketch constraint script for EqualDistance2
        /// </summary>
        static string GenerateConstraintForFourSelectionPoints(IEvaluation eval1, IEvaluation eval2, IEvaluation eval3,
            IEvaluation eval4, Point3D? point1, Point3D? point2,
            Point3D? point3, Point3D? point4)
        {
            // Writes one Equal Distance block with four selections, each resolved by
            // WriteSelection against its own pick point.
            StringBuilder result = new StringBuilder();

            result.AppendLine("# Equal Distance Constraint");

            // specical for EqualDistance2
            WriteSelection(eval1, point1, result, "baseSel1");
            WriteSelection(eval2, point2, result, "baseSel2");
            WriteSelection(eval3, point3, result, "targetSel1");
            WriteSelection(eval4, point4, result, "targetSel2");

            result.AppendLine("result = Constraint.CreateEqualDistance(baseSel1, baseSel2, targetSel1, targetSel2)\n");
            return result.ToString();
        }

        /// <summary>
        /// Helper function that does generate selection
        /// </summary>
        static void WriteSelection(IEvaluation eval, Point3D? point, StringBuilder command, string name)
        {
            // With a pick point and a sketch curve, the point is projected onto the curve's
            // untrimmed underlying curve. Its parameter is then written as the selection point.
            if (point != null)
            {
                ISketchCurve curveEval1 = eval as ISketchCurve;
                if (curveEval1 != null)
                {
                    double paramOfPoint = curveEval1.TrimmedCurve.Curve.ProjectPoint((Point3D)point).Param;
                    command.AppendLine(name + " = " + ScriptingHelper.GenerateSelectionPoint(curveEval1, new double?[] { paramOfPoint }));
                    return;
                }
            }
            // With no pick point, or with an evaluation that is not a sketch curve, the selection
            // is written without a parameter.
            command.AppendLine(name + " = " + ScriptingHelper.GenerateSelectionPoint(eval));
        }
        #endregion //Helper for generate constraint script
    }
}
