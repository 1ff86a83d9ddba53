/*
 * Builds and replays a two-curve sketch fillet or chamfer. Create and GetFilletTable turn two
 * selection points into a ModifiedCurveTable: its null key holds the new arc or line, and each
 * source curve maps to its trimmed pieces. SketchCurveModificationCommandInitializer then executes
 * that table. GenerateScript2DRound works the other way, reading such a change set back from the
 * generator and writing script lines that call Create with equivalent selection points, radius and
 * options.
 */
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Internal;
using OblaLio.Api.V17.Scripting.Internal.ScriptGeneration;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V17.Scripting.Helpers;
using SelectionPoint = OblaLio.Api.V17.Scripting.Selection.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Class that contains all api scripting commands for Sketch2DRound.
    /// </summary>
    public class Sketch2DRound
    {
        /// <summary>
        /// Returns null whenever the change set cannot be expressed as one Create call: the options
        /// are not Sketch2DRoundOptions, there is more than one null-keyed entry or none at all, or
        /// any source curve maps to a null replacement.
        /// </summary>
        internal static string GenerateScript2DRound(IGenerateCurveScript generator)
        {
            StringBuilder scriptBuilder = new StringBuilder();

            var sketch2DFilletOptions = generator.Options as OblaLio.Commands.Sketch2DRoundOptions;
            if (sketch2DFilletOptions == null)
            {
                return null;
            }

            OblaLio.Api.V17.Geometry.ITrimmedCurve circle = null;
            IList<IWireCurve> curveTableKeys = new List<IWireCurve>();

            // A null key marks the created fillet curve; every other key is a source curve that
            // must have only non-null replacements, so a curve trimmed away entirely stops script
            // generation.
            foreach (var curve in generator.Changes)
            {
                if (curve.Key == null)
                {
                    if (circle != null)
                    {
                        return null;
                    }

                    // Only the first curve of the null-keyed entry is used as the fillet; its
                    // start and end points locate the selection parameters below.
                    circle = curve.Value.FirstOrDefault();
                }
                else
                {
                    if (curve.Value.Any(v => v == null))
                    {
                        return null;
                    }

                    curveTableKeys.Add(curve.Key);
                }
            }

            if (circle == null)
            {
                return null;
            }

            // When the created curve's geometry is not a circle, arc stays null and a length of
            // zero is written as the radius.
            var arc = circle.Geometry as OblaLio.Api.V17.Geometry.Circle;

            //If a fillet exists without source curve, it is probably just a corner fillet. Collect source curves from options
            if (curveTableKeys.IsEmpty())
            {
                // This fallback reads the first two entries of the options' Curves, so it needs at
                // least two there.
                curveTableKeys = WireCurveGeneral.Wrap(new List<ISketchCurve> { sketch2DFilletOptions.Curves[0].First as ISketchCurve, sketch2DFilletOptions.Curves[1].First as ISketchCurve});
            }

            //Try to collect as few targets as possible
            ICollection<RecordInfo> outRecords;
            // Each returned record pairs a recorded selection string with its curve; one record
            // may stand for both keys, which the branches below handle.
            generator.RecordSelection(curveTableKeys, out outRecords, true, "selection");
            List<OblaLio.Api.V17.Geometry.ITrimmedCurve> trimmedCurves = outRecords.Select(info => info.Curve).ToList();

            var point1 = circle.StartPoint;
            var point2 = circle.EndPoint;

            var param1 = 0.0;
            var param2 = 0.0;

            // The first record always supplies the first selection.
            var selection1 = outRecords.ToList()[0].SelectionString;
            var selection2 = string.Empty;
            // With a single record, its curve is added a second time so trimmedCurves has two
            // entries, and both selection points reuse the same selection string.
            if (curveTableKeys.Count <= 2 && outRecords.Count == 1)
            {
                trimmedCurves.Add(outRecords.First().Curve);
                selection2 = selection1;
            }
            else if (curveTableKeys.Count == 2 && outRecords.Count == 2)
            {
                selection2 = outRecords.ToList()[1].SelectionString;
            }

            // The arc endpoints are matched to the curves in either order. Whichever curve
            // contains an endpoint gets that endpoint's projected parameter, so the same end is
            // used on replay. If neither order matches, both parameters stay 0.0.
            if (trimmedCurves[0] != null && trimmedCurves[1] != null)
            {
                if (trimmedCurves[0].ContainsPoint(point1) && trimmedCurves[1].ContainsPoint(point2))
                {
                    param1 = trimmedCurves[0].ProjectPoint(point1).Param;
                    param2 = trimmedCurves[1].ProjectPoint(point2).Param;
                }
                else if (trimmedCurves[0].ContainsPoint(point2) && trimmedCurves[1].ContainsPoint(point1))
                {
                    param1 = trimmedCurves[0].ProjectPoint(point2).Param;
                    param2 = trimmedCurves[1].ProjectPoint(point1).Param;
                }
            }

            // The selection strings are spliced into the format text as they are; only the
            // parameter goes through GenerateCodeForParameter.
            scriptBuilder.AppendLine(String.Format("curveSelPoint1 = SelectionPoint.Create(" + selection1 + ", {0})",
                      ScriptingHelper.GenerateCodeForParameter(param1)));

            scriptBuilder.AppendLine(String.Format("curveSelPoint2 = SelectionPoint.Create(" + selection2 + ", {0})",
                      ScriptingHelper.GenerateCodeForParameter(param2)));

            // An options object is written only for verbose recording or non-default values. For
            // example, Chamfer false, Trim true and no verbose recording give just "result =
            // Sketch2DRound.Create(curveSelPoint1, curveSelPoint2, <radius>)".
            bool specifyOptions = false;
            if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                sketch2DFilletOptions.Chamfer ||
                !sketch2DFilletOptions.Trim)
            {
                scriptBuilder.AppendLine("options = Sketch2DRoundOptions()");
                specifyOptions = true;
            }

            if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                sketch2DFilletOptions.Chamfer)
            {
                scriptBuilder.AppendLine(String.Format("options.Chamfer = {0}", ScriptingHelper.GenerateCodeForParameter(sketch2DFilletOptions.Chamfer)));
            }

            if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !sketch2DFilletOptions.Trim)
            {
                scriptBuilder.AppendLine(String.Format("options.Trim = {0}", ScriptingHelper.GenerateCodeForParameter(sketch2DFilletOptions.Trim)));
            }

            // The options argument is appended to the call only when the options block above was
            // emitted, so the script never names an undefined variable.
            string option = String.Empty;
            if (specifyOptions)
            {
                option = ", options";
            }

            scriptBuilder.AppendLine("result = Sketch2DRound.Create(curveSelPoint1, curveSelPoint2, " +
                                     (arc != null ? ScriptingHelper.GenerateCodeForLength(arc.Radius) : ScriptingHelper.GenerateCodeForLength(0)) +
                                     option +
                                     ")");
            return scriptBuilder.ToString();
        }

        /// <summary>
        /// Fillets 2 existing sketch curves with the provided radius.
        /// </summary>
        /// <param name="selection1">
        /// Selection object containing the first curve for the filleting. Expects a single curve containing a selection point.
        /// </param>
        /// <param name="selection2">Selection object containing the second curve for the filleting. Expects a single curve containing a selection point.</param>
        /// <param name="radius">Radius value to use for the fillet arc or chamfer length to use for the chamfer element.</param>
        /// <param name="options">
        /// Sketch2DRoundOptions created by the app. With these options, the chamfer mode can be chosen, and the curve selection can
        /// be trimmed.
        /// </param>
        /// <returns>
        /// Returns a SketchCurveResult object containing whether the command was completed successfully and the newly created curves.
        /// </returns>
        public static SketchCurveResult Create(ISelection selection1, ISelection selection2, double radius, OblaLio.Api.V17.Scripting.Commands.CommandOptions.Sketch2DRoundOptions options = null)
        {
            // Missing options fall back to a default Sketch2DRoundOptions instance.
            if (options == null)
            {
                options = new OblaLio.Api.V17.Scripting.Commands.CommandOptions.Sketch2DRoundOptions();
            }

            // No point is passed and setView keeps its default of true; the table is null when the
            // fillet could not be computed.
            var filletTable = GetFilletTable(selection1, selection2, options.Chamfer, options.Trim, point: null, radius: radius);

            // The same Sketch2DFillet command type serves both fillet and chamfer, since the table
            // already holds the final curve shape; Execute's return becomes the success flag.
            var commandInitializer = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, SketchCommandType.Sketch2DFillet, false, filletTable);
            return new SketchCurveResult(commandInitializer.Execute(), commandInitializer.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Throws ArgumentException unless each selection is a SelectionPoint on exactly one sketch
        /// curve with exactly one parameter. Returns null when FilletHelper cannot build the
        /// fillet. Otherwise the table maps null to the new curve and, when trim is set, each
        /// editable source curve to its trimmed pieces.
        /// </summary>
        internal static ModifiedCurveTable GetFilletTable(ISelection selection1, ISelection selection2, bool chamfer, bool trim, bool setView = true, OblaLio.Api.V17.Geometry.Point? point = null, double radius = 0.0)
        {
            var selectionPoint1 = selection1 as SelectionPoint;

            if (selectionPoint1 == null ||
                selectionPoint1.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            }

            // Get selected curve and param point.
            var curve1 = selectionPoint1.GetEvaluations().First() as ISketchCurve;
            if (curve1 == null)
            {
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            }

            var parameters1 = selectionPoint1.GetParams();
            if (parameters1 == null || parameters1.Length != 1)
            {
                throw new ArgumentException("Input parameter is not a valid one");
            }

            // A null parameter value becomes 0.0 here.
            var param1 = parameters1.GetFirstMember().GetValueOrDefault();
            // The parameter is evaluated on the underlying curve to give the XYZ point the user
            // picked.
            var selectionPoint =
                ((OblaLio.Geometry.IHasCurve)curve1.TrimmedCurve).Evaluate(param1).Point;

            var selectionPoint2 = selection2 as SelectionPoint;

            if (selectionPoint2 == null ||
                selectionPoint2.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            }

            // Get selected curve and param point.
            var curve2 = selectionPoint2.GetEvaluations().First() as ISketchCurve;
            if (curve2 == null)
            {
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            }

            var parameters2 = selectionPoint2.GetParams();
            if (parameters2 == null || parameters2.Length != 1)
            {
                throw new ArgumentException("Input parameter is not a valid one");
            }

            var param2 = parameters2.GetFirstMember().GetValueOrDefault();
            var selectionPoint22 =
                ((OblaLio.Geometry.IHasCurve)curve2.TrimmedCurve).Evaluate(param2).Point;

            // Get other curves that we're not selecting for the fillet.
            var otherCurves = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>().CurvesInActiveSketches
                .Select(curve => curve.TrimmedCurve);

            // The fillet is computed in the plane derived from both selected curves; setView is
            // passed through to that helper.
            var plane = ScriptSketchHelper.SketchPlaneFromCurves(
                OblaLio.Api.V17.Geometry.TrimmedCurve.Wrap(new OblaLio.Geometry.ITrimmedCurve[] { curve1.TrimmedCurve, curve2.TrimmedCurve }), setView);

            // Find out where the selection point was on the selected curve in XYZ coordinates.
            var curvePoint1 = FilletHelper.GetCurveParamPoint(curve1.TrimmedCurve, selectionPoint);
            var curvePoint2 = FilletHelper.GetCurveParamPoint(curve2.TrimmedCurve, selectionPoint22);

            // Calculate the fillet using this information.
            OblaLio.Geometry.ITrimmedCurve filletCurve;

            // A radius within Accuracy's zero tolerance uses the overload without a radius; if
            // either overload fails, the method returns null.
            if (!OblaLio.Api.V17.Geometry.Accuracy.LengthIsZero(radius))
            {
                if (!FilletHelper.Fillet(OblaLio.Api.V17.Geometry.Plane.Unwrap("plane", plane), curvePoint1, curvePoint2,
                                          radius,
                                          out filletCurve, desireCircleFillet: false))
                {
                    return null;
                }
            }
            else
            {
                if (!FilletHelper.Fillet(OblaLio.Api.V17.Geometry.Plane.Unwrap("plane", plane), curvePoint1, curvePoint2,
                                          out filletCurve))
                {
                    return null;
                }
            }

            // Create the results table.
            var filletTable = new ModifiedCurveTable();

            IList<OblaLio.Geometry.ITrimmedCurve> splitTrimmedCurves1, splitTrimmedCurves2;
            // Trimming is computed from the arc before any chamfer conversion. The chamfer line
            // reuses the arc's endpoints, so the trimmed pieces still meet it.
            FilletHelper.TrimCurvesForFillet(filletCurve, curvePoint1, curvePoint2,
                                              otherCurves.ToList(),
                                              out splitTrimmedCurves1, out splitTrimmedCurves2);

            if (chamfer)
            {
                filletCurve = new OblaLio.Geometry.LineSegment(filletCurve.StartPoint, filletCurve.EndPoint);
            }

            // The null key is where GenerateScript2DRound looks for the created curve.
            filletTable.Add(null, filletCurve);

            if (trim)
            {

                // Only curves that are not generated and have no sub-curves are changed. An empty
                // split maps the curve to null, which removes it.
                if (!curve1.IsGeneratedCurve && curve1.TrimmedCurve.SubCurves.Count == 0)
                {
                    if (splitTrimmedCurves1.Count > 0)
                    {
                        filletTable.AddRange(curve1, splitTrimmedCurves1);
                    }
                    else
                    {
                        filletTable.Add(curve1, null);
                    }
                }

                // The Equals check keeps a curve from being added twice when both selection points
                // lie on the same curve.
                if (!Equals(curve2, curve1) && !curve2.IsGeneratedCurve && curve2.TrimmedCurve.SubCurves.Count == 0)
                {
                    if (splitTrimmedCurves2.Count > 0)
                    {
                        filletTable.AddRange(curve2, splitTrimmedCurves2);
                    }
                    else
                    {
                        filletTable.Add(curve2, null);
                    }
                }
            }

            return filletTable;
        }
    }
}
