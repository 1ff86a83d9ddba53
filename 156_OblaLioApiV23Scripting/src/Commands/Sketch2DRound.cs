/*
 * Creates rounded or chamfered corners between two sketch curves, and writes script text that
 * replays such a corner. Create and GetFilletTable both start with
 * GetSketchCurveDataFromSelections, which turns two selection points into a segment, its trimmed
 * curve and a picked point on it. Create hands those to a fillet command initializer and runs it.
 * GetFilletTable computes the fillet itself and returns a table of changes, with the new corner
 * curve under a null key and trimmed pieces under each original curve. GenerateScript2DRound reads
 * such a change set, taking the null-key entry as the corner curve, and prints matching
 * SelectionPoint and Sketch2DRound.Create calls.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Collections;
    using Geometry;
    using Helpers;
    using Internal;
    using Internal.ScriptGeneration;
    using Scripting;
    using Scripting.Commands;
    using Selection;
    using Sketch;
    using OblaLio.Commands;
    using UserInterface;
    using SelectionPoint = OblaLio.Api.V23.Scripting.Selection.SelectionPoint;
    using Point3D = OblaLio.Geometry.Point3D;
    using Geometry = OblaLio.Geometry;
    using FilletHelper = OblaLio.Geometry.FilletHelper;
    using ParamPoint = OblaLio.Geometry.ParamPoint;
    using SelectionValidationAttribute2 = OblaLio.Scripting.SelectionValidationAttribute2;
    using ValueParameterAttribute = OblaLio.Scripting.ValueParameterAttribute;
    using LocalizedParameterAttribute = OblaLio.Scripting.LocalizedParameterAttribute;
    #endregion

    /// <summary>
    /// Creates fillets between 2D curves
    /// </summary>
    public class Sketch2DRound
    {
        #region Script Generation
        /// <summary>
        /// Returns null, meaning no script can be written, when the options are of the wrong type,
        /// when there is no null-key entry or more than one, or when any selected curve maps to a
        /// null result curve.
        /// </summary>
        internal static string GenerateScript2DRound(IGenerateCurveScript generator)
        {
            StringBuilder builder = new StringBuilder();

            Sketch2DRoundOptions options = generator.Options as Sketch2DRoundOptions;

            if (options == null)
                return null;

            ITrimmedCurve webTrimmedCurve = null;

            IList<IWireCurve> selectionCurves = new List<IWireCurve>();

            foreach (KeyValuePair<IWireCurve, ICollection<ITrimmedCurve>> keyValuePair in generator.Changes)
            {
                if (keyValuePair.Key == null)
                {
                    if (webTrimmedCurve != null)
                        return null;
                    // The null key holds the generated corner; only its first result curve is
                    // used.
                    webTrimmedCurve = keyValuePair.Value.FirstOrDefault();
                }
                else
                {
                    if (keyValuePair.Value.Any(v => v == null))
                        return null;
                    selectionCurves.Add(keyValuePair.Key);
                }
            }

            if (webTrimmedCurve == null)
                return null;

            Circle generatedCircle = webTrimmedCurve.Geometry as Circle;
            // When the change set lists no original curves, the first curve of each of the two
            // option curve entries is used as the selection instead.
            if (selectionCurves.IsEmpty())
                selectionCurves = WireCurveGeneral.Wrap(new List<ISketchCurve>
                {
                    options.Curves[0].First as ISketchCurve, options.Curves[1].First as ISketchCurve
                });


            ICollection<RecordInfo> records;
            // Records one selection string and curve per distinct recorded curve; both picks on
            // one curve give a single record.
            generator.RecordSelection(selectionCurves, out records, true, "selection");
            List<ITrimmedCurve> intializedCurves = records.Select(info => info.Curve).ToList();

            Point point1 = webTrimmedCurve.StartPoint;
            Point point2 = webTrimmedCurve.EndPoint;
            double startParam = 0;
            double endParam = 0;
            string startCurveSelection = records.ToList()[0].SelectionString;

            string endCurveSelection = string.Empty;
            // A single record means both ends of the corner lie on the same curve, so that curve
            // and its selection string are used for both picks.
            if (selectionCurves.Count <= 2 && records.Count == 1)
            {
                intializedCurves.Add(records.First().Curve);
                endCurveSelection = startCurveSelection;
            }
            else if (selectionCurves.Count == 2 && records.Count == 2)
            {
                endCurveSelection = records.ToList()[1].SelectionString;
            }

            // The corner's start and end points are matched to the two curves in either order. For
            // example, if the corner starts on the second curve, point2 is projected onto the
            // first curve and point1 onto the second. If neither order fits, both parameters stay
            // 0.
            if (intializedCurves[0] != null && intializedCurves[1] != null)
            {
                if (intializedCurves[0].ContainsPoint(point1) && intializedCurves[1].ContainsPoint(point2))
                {
                    startParam = intializedCurves[0].ProjectPoint(point1).Param;
                    endParam = intializedCurves[1].ProjectPoint(point2).Param;
                }
                else if (intializedCurves[0].ContainsPoint(point2) && intializedCurves[1].ContainsPoint(point1))
                {
                    startParam = intializedCurves[0].ProjectPoint(point2).Param;
                    endParam = intializedCurves[1].ProjectPoint(point1).Param;
                }
            }

            builder.AppendLine(string.Format("curveSelPoint1 = SelectionPoint.Create(" + startCurveSelection + ", {0})", ScriptingHelper.GenerateCodeForParameter(startParam)));
            builder.AppendLine(string.Format("curveSelPoint2 = SelectionPoint.Create(" + endCurveSelection + ", {0})", ScriptingHelper.GenerateCodeForParameter(endParam)));

            bool optionsIsUsed = false;
            // The options object is written only in verbose mode or when a value differs from what
            // the script leaves as default, that is Chamfer true or Trim false.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.Chamfer || !options.Trim)
            {
                builder.AppendLine("options = Sketch2DRoundOptions()");
                optionsIsUsed = true;
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.Chamfer)
            {
                builder.AppendLine(string.Format("options.Chamfer = {0}", ScriptingHelper.GenerateCodeForParameter(options.Chamfer)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !options.Trim)
            {
                builder.AppendLine(string.Format("options.Trim = {0}", ScriptingHelper.GenerateCodeForParameter(options.Trim)));
            }

            // The radius is taken from the corner when it is a circle; a corner that is not a
            // circle, such as a chamfer line, is written with radius 0.
            builder.AppendLine(string.Format("result = Sketch2DRound.Create(curveSelPoint1, curveSelPoint2, {0}{1})",
                generatedCircle != null ? ScriptingHelper.GenerateCodeForLength(generatedCircle.Radius) : ScriptingHelper.GenerateCodeForLength(0), optionsIsUsed ? ", options" : string.Empty));

            return builder.ToString();
        }
        #endregion

        /// <summary>
        /// Creates a rounded corner or chamfer between the segments of two selections
        /// </summary>
        /// <param name="selection1">A selection of the first curve.</param>
        /// <param name="selection2">A selection of the second curve.</param>
        /// <param name="radius">The radius used to create the rounded corner. This parameter is only required if the options parameter is not set to the chamfer option.</param>
        /// <param name="options">Creates the 2D round options. Curves to trim options can be set.</param>
        [SelectionValidationAttribute2("Sketch2DRound", "selection1")]
        [SelectionValidationAttribute2("Sketch2DRound", "selection2", errorKey = "ScriptSelectionError", validationDescription = "ScriptSecondarySelection")]
        [ValueParameter("radius", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptRadius", null)]
        [LocalizedParameter("options")]
        public static Commands.CommandResults.SketchCurveResult Create(ISelection selection1, ISelection selection2, double radius, CommandOptions.Sketch2DRoundOptions options = null)
        {
            // These out values are filled and validated by GetSketchCurveDataFromSelections, which
            // throws ArgumentException on any unusable selection.
            ISegment curve1;
            Geometry.ITrimmedCurve firstTrimmedCurve;
            Point3D pointOnFirstTrimmedCurve;
            ISegment curve2;
            Geometry.ITrimmedCurve secondTrimmedCurve;
            Point3D pointOnSecondTrimmedCurve;
            GetSketchCurveDataFromSelections(selection1, selection2, out curve1, out firstTrimmedCurve, out pointOnFirstTrimmedCurve, out curve2, out secondTrimmedCurve, out pointOnSecondTrimmedCurve);

            if (options == null)
                options = new CommandOptions.Sketch2DRoundOptions();

            // The active window's root context is passed as both context arguments, and the script
            // options are copied into the command's own options type with no third value.
            Create2DFilletCommandInitializer commandInit = new Create2DFilletCommandInitializer(
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext,
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext,
                    curve1, curve2,
                    pointOnFirstTrimmedCurve, pointOnSecondTrimmedCurve,
                    radius,
                    new OblaLio.Commands.Sketch2DRoundOptions(options.Trim, options.Chamfer, null));

            // The success flag is the result of Execute, and the curves are whatever the
            // initializer reports as created or modified.
            return new Commands.CommandResults.SketchCurveResult(commandInit.Execute(), commandInit.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Returns null when no fillet can be built. With radius 0 the fillet overload without a
        /// radius is used; setView is passed to the plane lookup and point is not read here.
        /// </summary>
        internal static ModifiedCurveTable GetFilletTable(ISelection selection1, ISelection selection2, bool chamfer, bool trim, bool setView = true, Point? point = null, double radius = 0)
        {
            ISegment curve1;
            Geometry.ITrimmedCurve firstTrimmedCurve;
            Point3D pointOnFirstTrimmedCurve;
            ISegment curve2;
            Geometry.ITrimmedCurve secondTrimmedCurve;
            Point3D pointOnSecondTrimmedCurve;
            GetSketchCurveDataFromSelections(selection1, selection2, out curve1, out firstTrimmedCurve, out pointOnFirstTrimmedCurve, out curve2, out secondTrimmedCurve, out pointOnSecondTrimmedCurve);

            // Every curve in the active sketches is collected so the trim step can cut the two
            // curves against the whole sketch.
            IEnumerable<Geometry.ITrimmedCurve> sketchCurves = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>().
                CurvesInActiveSketches.Select(curve => curve.TrimmedCurve);

            // The sketch plane is derived from the two picked curves, and the fillet is built in
            // that plane.
            Plane plane = ScriptSketchHelper.SketchPlaneFromCurves(OblaLio.Api.V23.Geometry.TrimmedCurve.Wrap(new[] { firstTrimmedCurve, secondTrimmedCurve }), setView);
            // The picked points become parameter points on their curves; they tell the fillet
            // which side of each curve to keep.
            ParamPoint startu = FilletHelper.GetCurveParamPoint(firstTrimmedCurve, pointOnFirstTrimmedCurve);
            ParamPoint endu = FilletHelper.GetCurveParamPoint(secondTrimmedCurve, pointOnSecondTrimmedCurve);

            Geometry.ITrimmedCurve fillet;
            if (!Accuracy.LengthIsZero(radius))
            {
                if (!FilletHelper.Fillet(Plane.Unwrap("plane", plane), startu, endu, radius, out fillet))
                    return null;
            }
            else
            {
                if (!FilletHelper.Fillet(Plane.Unwrap("plane", plane), startu, endu, out fillet))
                    return null;
            }

            ModifiedCurveTable modifiedCurveTable = new ModifiedCurveTable();

            IList<Geometry.ITrimmedCurve> newTrimmedCurve1List;
            IList<Geometry.ITrimmedCurve> newTrimmedCurve2List;
            // Trimming is computed from the round corner's end points before any chamfer swap, so
            // a chamfer shares those end points.
            FilletHelper.TrimCurvesForFillet(fillet, startu, endu, sketchCurves.ToList(), out newTrimmedCurve1List, out newTrimmedCurve2List);

            // A chamfer keeps the round corner's end points but replaces the arc with a straight
            // line between them.
            if (chamfer)
                fillet = new Geometry.LineSegment(fillet.StartPoint, fillet.EndPoint);

            modifiedCurveTable.Add(null, fillet);
            // Only curves whose master is a SketchCurve and that have no sub-curves get trim
            // entries. A curve with no pieces left is entered with a null value.
            if (trim)
            {
                if (curve1.GetMaster() is SketchCurve && firstTrimmedCurve.SubCurves.Count == 0)
                {
                    if (newTrimmedCurve1List.Count > 0)
                        modifiedCurveTable.AddRange((ISketchCurve)curve1, newTrimmedCurve1List);
                    else 
                        modifiedCurveTable.Add((ISketchCurve)curve1, null);
                }

                // The Equals check keeps the same curve from being entered twice when both picks
                // are on one curve.
                if (!Equals(curve2, curve1) && curve2.GetMaster() is SketchCurve && secondTrimmedCurve.SubCurves.Count == 0)
                {
                    if (newTrimmedCurve2List.Count > 0)
                        modifiedCurveTable.AddRange((ISketchCurve)curve2, newTrimmedCurve2List);
                    else
                        modifiedCurveTable.Add((ISketchCurve)curve2, null);
                }
            }

            return modifiedCurveTable;
        }

        /// <summary>
        /// Both selections go through the same checks: each must be a SelectionPoint with exactly
        /// one evaluation, that evaluation must be a segment with a trimmed curve, it must carry
        /// exactly one parameter, and the point at that parameter must lie on the trimmed curve.
        /// </summary>
        private static void GetSketchCurveDataFromSelections(ISelection selection1, ISelection selection2, out ISegment firstCurve, out OblaLio.Geometry.ITrimmedCurve firstTrimmedCurve, out Point3D pointOnCurve1, out ISegment secondCurve, out OblaLio.Geometry.ITrimmedCurve secondTrimmedCurve, out Point3D pointOnCurve2)
        {
            SelectionPoint sketchSelPoint1 = selection1 as SelectionPoint;
            if (sketchSelPoint1 == null || SelectionMethods.GetEvaluations(sketchSelPoint1).Count != 1)
                throw new System.ArgumentException("Parameter \"selection\" must contain a single curve.");

            firstTrimmedCurve = null; firstCurve = null;

            firstCurve = SelectionMethods.GetEvaluations(selection1).First() as ISegment;
            if (firstCurve != null)
                firstCurve.TryGetTrimmedCurve(out firstTrimmedCurve);

            if (firstTrimmedCurve == null)
                throw new System.ArgumentException("Parameter \"selection\" must contain a single curve.");

            double?[] params1 = sketchSelPoint1.GetParams();
            if (params1 == null || params1.Length != 1)
                throw new System.ArgumentException("Input parameter is not a valid one");

            // A parameter with no value is read as 0.
            double param1 = params1.First().GetValueOrDefault();
            pointOnCurve1 = firstTrimmedCurve.Evaluate(param1).Point;
            // Evaluating can give a point on the underlying geometry outside the trimmed range, so
            // the point is checked against the trimmed curve itself.
            if(!firstTrimmedCurve.ContainsPoint(pointOnCurve1))
                throw new System.ArgumentException("Input parameter is not a valid one");

            SelectionPoint sketchSelPoint2 = selection2 as SelectionPoint;
            if (sketchSelPoint2 == null || SelectionMethods.GetEvaluations(sketchSelPoint2).Count != 1)
                throw new System.ArgumentException("Parameter \"selection\" must contain a single curve.");

            secondTrimmedCurve = null; secondCurve = null;

            secondCurve = SelectionMethods.GetEvaluations(selection2).First() as ISegment;
            if (secondCurve != null)
                secondCurve.TryGetTrimmedCurve(out secondTrimmedCurve);

            if (secondTrimmedCurve == null)
                throw new System.ArgumentException("Parameter \"selection\" must contain a single curve.");

            double?[] params2 = sketchSelPoint2.GetParams();
            if (params2 == null || params2.Length != 1)
                throw new System.ArgumentException("Input parameter is not a valid one");

            // Same as the first pick: a parameter with no value is read as 0 and the point must
            // fall within the trimmed curve.
            double param2 = params2.First().GetValueOrDefault();
            pointOnCurve2 = secondTrimmedCurve.Evaluate(param2).Point;
            if (!secondTrimmedCurve.ContainsPoint(pointOnCurve2))
                throw new System.ArgumentException("Input parameter is not a valid one");
        }
    }
}
