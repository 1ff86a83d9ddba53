/*
 * Turns a create-constraint command into recorded script text in two calls. GeneratePreScript
 * builds the lines that define selection variables and stores them in _preScriptString;
 * GenerateScript then puts that text in front of a single result = Constraint.CreateX(...) line.
 * Both methods dispatch on the constraint type. One-selection types define curveSelList,
 * Concentric and EqualRadius define baseSel and targetSel from whole selections, the point-based
 * two-selection types define baseSel and targetSel as selection points with curve parameters, and
 * EqualDistance defines four such points. Types whose case only breaks get an empty pre-script and
 * an empty script, and values outside the listed cases throw ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// The variable names each pre-script builder writes must match the names the matching script
    /// builder uses, so renaming curveSelList, baseSel, targetSel or the numbered variants has to
    /// be done on both sides.
    /// </summary>
    public class CreateConstraintScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<DCMCreateConstraintCommandInitializer>
    {
        /// <summary>
        /// Holds the pre-script text between the two calls. It is null until GeneratePreScript
        /// first runs and is overwritten, not appended to, on every call, so GeneratePreScript must
        /// run for the same initializer just before GenerateScript.
        /// </summary>
        private string _preScriptString;

        /// <summary>
        /// Picks the selection-variable builder for the constraint type. Fixed goes through its own
        /// wrapper but emits the same curveSelList line as Horizontal and Vertical.
        /// </summary>
        public override void GeneratePreScript(DCMCreateConstraintCommandInitializer initializer)
        {
            // Stays empty for the types whose case only breaks, and GenerateScript also returns an
            // empty string for those same types.
            string preScript = string.Empty;
            switch (initializer.ConstraintType)
            {
                case ConstraintType.Horizontal:
                case ConstraintType.Vertical:
                    GenerateOneSelectionPreScript(initializer, out preScript);
                    break;
                case ConstraintType.AutoDimension:
                    break;
                case ConstraintType.Fixed:
                    GenerateFixedConstraintPreScript(initializer, out preScript);
                    break;
                case ConstraintType.AutoBind:
                    break;
                case ConstraintType.Concentric:
                case ConstraintType.EqualRadius:
                    GenerateTwoSelectionsPreScript(initializer, out preScript);
                    break;
                case ConstraintType.Angle:
                    break;
                case ConstraintType.Parallel:
                case ConstraintType.Perpendicular:
                case ConstraintType.Tangent:
                case ConstraintType.Coincident:
                case ConstraintType.Midpoint:
                    GenerateTwoSelectionPointsPreScript(initializer, out preScript);
                    break;
                case ConstraintType.PointOnCurve:
                    break;
                case ConstraintType.Symmetric:
                    break;
                case ConstraintType.EqualDistance:
                    GenerateFourSelectionPointsPreScript(initializer, out preScript);
                    break;
                case ConstraintType.Radius:
                    break;
                case ConstraintType.Diameter:
                    break;
                case ConstraintType.DistanceBetween:
                    break;
                case ConstraintType.Distance:
                    break;
                case ConstraintType.Offset:
                    break;
                case ConstraintType.VerticalPlacement:
                    break;
                case ConstraintType.HorizontalPlacement:
                    break;
                case ConstraintType.VerticalDimension:
                    break;
                case ConstraintType.HorizontalDimension:
                    break;
                case ConstraintType.EasyDimension:
                    break;
                case ConstraintType.Area:
                    break;
                case ConstraintType.Length:
                    break;
                case ConstraintType.Chamfer:
                    break;
                case ConstraintType.Fillet:
                    break;
                case ConstraintType.Slot:
                    break;
                case ConstraintType.Ellipse:
                    break;
                case ConstraintType.Periodic:
                    break;
                case ConstraintType.EllipticalCorner:
                    break;
                case ConstraintType.RoundedCorner:
                    break;
                case ConstraintType.RoundedSlot:
                    break;
                case ConstraintType.ArcAngle:
                    break;
                case ConstraintType.SemiEllipse:
                    break;
                case ConstraintType.IsoConstraint:
                    break;
                default:
                    // Reached only for enum values not named above, so a new ConstraintType must
                    // be added both here and in GenerateScript.
                    throw new ArgumentOutOfRangeException();
            }
            // Stored even when empty, which clears any text left over from an earlier initializer.
            _preScriptString = preScript;
        }

        /// <summary>
        /// Builds the final text for the same constraint type. Every handler reads _preScriptString
        /// and ignores the initializer, so the output depends on the last GeneratePreScript call.
        /// For example, Parallel returns the baseSel and targetSel lines, a line break, then result
        /// = Constraint.CreateParallel(baseSel, targetSel) and a line break.
        /// </summary>
        public override string GenerateScript(DCMCreateConstraintCommandInitializer initializer)
        {
            // Despite its name this is a plain string, and it stays empty for the types whose case
            // only breaks.
            var sb = string.Empty;
            switch (initializer.ConstraintType)
            {
                case ConstraintType.Horizontal:
                    GenerateHorizontalConstraintScript(initializer, out sb);
                    break;
                case ConstraintType.Vertical:
                    GenerateVerticalConstraintScript(initializer, out sb);
                    break;
                case ConstraintType.Fixed:
                    GenerateFixedConstraintScript(initializer, out sb);
                    break;
                case ConstraintType.AutoBind:
                    break;
                case ConstraintType.Concentric:
                    GenerateConcentricConstraintScript(initializer, out sb);
                    break;
                case ConstraintType.Angle:
                    break;
                case ConstraintType.Parallel:
                    GenerateParallelConstraintScript(initializer, out sb);
                    break;
                case ConstraintType.Perpendicular:
                    GeneratePerpendicularConstraintScript(initializer, out sb);
                    break;
                case ConstraintType.Coincident:
                    GenerateCoincidentConstraintScript(initializer, out sb);
                    break;
                case ConstraintType.Tangent:
                    GenerateTangentConstraintScript(initializer, out sb);
                    break;
                case ConstraintType.Radius:
                    break;
                case ConstraintType.Diameter:
                    break;
                case ConstraintType.DistanceBetween:
                    break;
                case ConstraintType.Distance:
                    break;
                case ConstraintType.EqualRadius:
                    GenerateEqualRadiusConstraintScript(initializer, out sb);
                    break;
                case ConstraintType.EqualDistance:
                    GenerateEqualDistanceScript(initializer, out sb);
                    break;
                case ConstraintType.Midpoint:
                    GenerateMidpointConstraintScript(initializer, out sb);
                    break;
                case ConstraintType.PointOnCurve:
                    break;
                case ConstraintType.VerticalPlacement:
                    break;
                case ConstraintType.HorizontalPlacement:
                    break;
                case ConstraintType.VerticalDimension:
                    break;
                case ConstraintType.HorizontalDimension:
                    break;
                case ConstraintType.EasyDimension:
                    break;
                case ConstraintType.Area:
                    break;
                case ConstraintType.Length:
                    break;
                case ConstraintType.Offset:
                    break;
                case ConstraintType.Chamfer:
                    break;
                case ConstraintType.Fillet:
                    break;
                case ConstraintType.Symmetric:
                    break;
                case ConstraintType.Slot:
                    break;
                case ConstraintType.Ellipse:
                    break;
                case ConstraintType.Periodic:
                    break;
                case ConstraintType.EllipticalCorner:
                    break;
                case ConstraintType.RoundedCorner:
                    break;
                case ConstraintType.RoundedSlot:
                    break;
                case ConstraintType.ArcAngle:
                    break;
                case ConstraintType.SemiEllipse:
                    break;
                case ConstraintType.AutoDimension:
                    break;
                case ConstraintType.IsoConstraint:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return sb;
        }

        /// <summary>
        /// Adds nothing to the one-selection builder; the empty assignment satisfies the out
        /// parameter and is replaced at once.
        /// </summary>
        private void GenerateFixedConstraintPreScript(DCMCreateConstraintCommandInitializer initializer, out string preScript)
        {
            preScript = string.Empty;
            GenerateOneSelectionPreScript(initializer, out preScript);
        }

        /// <summary>
        /// Reads only the first sketch selection and prefers its CurvePoint over its CurveEval. The
        /// curve line is built first and replaced when a point exists, so the result is always a
        /// single curveSelList = ... line with no trailing newline.
        /// </summary>
        private void GenerateOneSelectionPreScript(DCMCreateConstraintCommandInitializer initializer, out string preScript)
        {
            preScript = string.Empty;

            preScript = ("curveSelList" + " = " + ScriptingHelper.GenerateSelection(new
                List<IEvaluation> { CollectionHelper.GetFirstMember(initializer.SketchSelections).CurveEval }));
            // A non-null CurvePoint replaces the curve selection built just above.
            if (CollectionHelper.GetFirstMember(initializer.SketchSelections).CurvePoint != null)
            {
                preScript = ("curveSelList" + " = " + ScriptingHelper.GenerateSelection(new
                    List<IEvaluation> { CollectionHelper.GetFirstMember(initializer.SketchSelections).CurvePoint }));
            }
        }

        /// <summary>
        /// Needs at least two sketch selections and reads only indexes 0 and 1. Each side uses its
        /// CurvePoint when present and otherwise its CurveEval, and no curve parameter is attached.
        /// </summary>
        private void GenerateTwoSelectionsPreScript(DCMCreateConstraintCommandInitializer initializer, out string preScript)
        {
            preScript = string.Empty;
            IEvaluation baseSelection = initializer.SketchSelections[0].CurveEval;
            if (initializer.SketchSelections[0].CurvePoint != null)
            {
                baseSelection = initializer.SketchSelections[0].CurvePoint;
            }
            IEvaluation tgtSelection = initializer.SketchSelections[1].CurveEval;
            if (initializer.SketchSelections[1].CurvePoint != null)
            {
                tgtSelection = initializer.SketchSelections[1].CurvePoint;
            }
            // The second line uses Append so the text ends without a newline; the script builders
            // supply that line break with AppendLine.
            var sb = new StringBuilder();
            sb.AppendLine("baseSel" + " = " + ScriptingHelper.GenerateSelection(new
                List<IEvaluation> { baseSelection }));
            sb.Append("targetSel" + " = " + ScriptingHelper.GenerateSelection(new
                List<IEvaluation> { tgtSelection }));
            preScript = sb.ToString();
        }

        /// <summary>
        /// Works like the two-selection builder, except that each selection without a CurvePoint is
        /// written as a selection point on its curve, carrying the parameter of a help point
        /// projected onto that curve. The base side always takes HelpPoints[0]. The target side
        /// takes HelpPoints[1] when there are at least two help points, and HelpPoints[0]
        /// otherwise.
        /// </summary>
        private void GenerateTwoSelectionPointsPreScript(DCMCreateConstraintCommandInitializer initializer, out string preScript)
        {
            preScript = string.Empty;
            // Read unconditionally, so HelpPoints must not be null even when both selections carry
            // points.
            int nHelpPoints = initializer.HelpPoints.Count;
            var baseHelpOnCurve = false;
            var tgtHelpOnCurve = false;
            var baseHelpParam = 0.0;
            var tgtHelpParam = 0.0;
            IEvaluation baseSelection = initializer.SketchSelections[0].CurveEval;
            if (initializer.SketchSelections[0].CurvePoint != null)
            {
                baseSelection = initializer.SketchSelections[0].CurvePoint;
            }
            else
            {
                baseHelpOnCurve = true;
                baseHelpParam = GenerateHelpParameter(initializer.SketchSelections[0].CurveEval, initializer.HelpPoints[0]);
            }

            IEvaluation tgtSelection = initializer.SketchSelections[1].CurveEval;
            if (initializer.SketchSelections[1].CurvePoint != null)
            {
                tgtSelection = initializer.SketchSelections[1].CurvePoint;
            }
            else
            {
                tgtHelpOnCurve = true;
                // With one help point, both curves are parameterised from HelpPoints[0]; with two,
                // the target uses HelpPoints[1]. The index ignores whether the base used a help
                // point, so a point base with a curve target and two help points still uses
                // HelpPoints[1].
                if (nHelpPoints > 1)
                {
                    tgtHelpParam = GenerateHelpParameter(initializer.SketchSelections[1].CurveEval, initializer.HelpPoints[1]);
                }
                else
                {
                    tgtHelpParam = GenerateHelpParameter(initializer.SketchSelections[1].CurveEval, initializer.HelpPoints[0]);
                }
            }

            // Built without parameters first, then replaced by the parameterised form when this
            // side came from a curve. The helper then receives a one-element nullable-double array
            // holding the projected parameter.
            string baseSelectionString = ScriptingHelper.GenerateSelectionPoint(baseSelection);
            if (baseHelpOnCurve)
            {
                baseSelectionString = ScriptingHelper.GenerateSelectionPoint(baseSelection, new double?[] { baseHelpParam });
            }

            string tgtSelectionString = ScriptingHelper.GenerateSelectionPoint(tgtSelection);
            if (tgtHelpOnCurve)
            {
                tgtSelectionString = ScriptingHelper.GenerateSelectionPoint(tgtSelection, new double?[] { tgtHelpParam });
            }
            // The output has the same shape as GenerateTwoSelectionsPreScript, so the same baseSel
            // and targetSel names feed every two-selection script.
            var sb = new StringBuilder();
            sb.AppendLine("baseSel" + " = " + baseSelectionString);
            sb.Append("targetSel" + " = " + tgtSelectionString);
            preScript = sb.ToString();
        }

        /// <summary>
        /// Four-selection version used by EqualDistance: selections 0 and 1 become baseSel1 and
        /// baseSel2, and selections 2 and 3 become targetSel1 and targetSel2. A curve selection at
        /// index i is parameterised from HelpPoints[min(i, count - 1)]. For example, with two help
        /// points, selection 0 uses HelpPoints[0] and selections 1, 2 and 3 all use HelpPoints[1].
        /// Needs four sketch selections, and at least one help point whenever any selection lacks a
        /// CurvePoint.
        /// </summary>
        private void GenerateFourSelectionPointsPreScript(DCMCreateConstraintCommandInitializer initializer, out string preScript)
        {
            preScript = string.Empty;
            int nHelpPoints = initializer.HelpPoints.Count;
            var baseHelpOnCurve1 = false;
            var baseHelpOnCurve2 = false;
            var tgtHelpOnCurve1 = false;
            var tgtHelpOnCurve2 = false;
            var baseHelpParam1 = 0.0;
            var baseHelpParam2 = 0.0;
            var tgtHelpParam1 = 0.0;
            var tgtHelpParam2 = 0.0;
            IEvaluation baseSelection1 = initializer.SketchSelections[0].CurveEval;
            if (initializer.SketchSelections[0].CurvePoint != null)
            {
                baseSelection1 = initializer.SketchSelections[0].CurvePoint;
            }
            else
            {
                baseHelpOnCurve1 = true;
                baseHelpParam1 = GenerateHelpParameter(initializer.SketchSelections[0].CurveEval, initializer.HelpPoints[0]);
            }

            IEvaluation baseSelection2 = initializer.SketchSelections[1].CurveEval;
            if (initializer.SketchSelections[1].CurvePoint != null)
            {
                baseSelection2 = initializer.SketchSelections[1].CurvePoint;
            }
            else
            {
                baseHelpOnCurve2 = true;
                if (nHelpPoints > 1)
                {
                    baseHelpParam2 = GenerateHelpParameter(initializer.SketchSelections[1].CurveEval, initializer.HelpPoints[1]);
                }
                else
                {
                    baseHelpParam2 = GenerateHelpParameter(initializer.SketchSelections[1].CurveEval, initializer.HelpPoints[0]);
                }              
            }

            IEvaluation tgtSelection1 = initializer.SketchSelections[2].CurveEval;
            if (initializer.SketchSelections[2].CurvePoint != null)
            {
                tgtSelection1 = initializer.SketchSelections[2].CurvePoint;
            }
            else
            {
                tgtHelpOnCurve1 = true;
                // Falls back to the last available help point, as the cascade for selection 3
                // below also does.
                if (nHelpPoints > 2)
                {
                    tgtHelpParam1 = GenerateHelpParameter(initializer.SketchSelections[2].CurveEval, initializer.HelpPoints[2]);
                }
                else if (nHelpPoints > 1)
                {
                    tgtHelpParam1 = GenerateHelpParameter(initializer.SketchSelections[2].CurveEval, initializer.HelpPoints[1]);
                }
                else
                {
                    tgtHelpParam1 = GenerateHelpParameter(initializer.SketchSelections[2].CurveEval, initializer.HelpPoints[0]);
                }
            }

            IEvaluation tgtSelection2 = initializer.SketchSelections[3].CurveEval;
            if (initializer.SketchSelections[3].CurvePoint != null)
            {
                tgtSelection2 = initializer.SketchSelections[3].CurvePoint;
            }
            else
            {
                tgtHelpOnCurve2 = true;
                if (nHelpPoints > 3)
                {
                    tgtHelpParam2 = GenerateHelpParameter(initializer.SketchSelections[3].CurveEval, initializer.HelpPoints[3]);
                }
                else if (nHelpPoints > 2)
                {
                    tgtHelpParam2 = GenerateHelpParameter(initializer.SketchSelections[3].CurveEval, initializer.HelpPoints[2]);
                }
                else if (nHelpPoints > 1)
                {
                    tgtHelpParam2 = GenerateHelpParameter(initializer.SketchSelections[3].CurveEval, initializer.HelpPoints[1]);
                }
                else
                {
                    tgtHelpParam2 = GenerateHelpParameter(initializer.SketchSelections[3].CurveEval, initializer.HelpPoints[0]);
                }
            }

            // Each of the four strings is first built plain, then rebuilt with its single
            // parameter only for the sides taken from a curve.
            string baseSelectionString1 = ScriptingHelper.GenerateSelectionPoint(baseSelection1);
            if (baseHelpOnCurve1)
            {
                baseSelectionString1 = ScriptingHelper.GenerateSelectionPoint(baseSelection1, new double?[] { baseHelpParam1 });
            }

            string baseSelectionString2 = ScriptingHelper.GenerateSelectionPoint(baseSelection2);
            if (baseHelpOnCurve2)
            {
                baseSelectionString2 = ScriptingHelper.GenerateSelectionPoint(baseSelection2, new double?[] { baseHelpParam2 });
            }

            string tgtSelectionString1 = ScriptingHelper.GenerateSelectionPoint(tgtSelection1);
            if (tgtHelpOnCurve1)
            {
                tgtSelectionString1 = ScriptingHelper.GenerateSelectionPoint(tgtSelection1, new double?[] { tgtHelpParam1 });
            }

            string tgtSelectionString2 = ScriptingHelper.GenerateSelectionPoint(tgtSelection2);
            if (tgtHelpOnCurve2)
            {
                tgtSelectionString2 = ScriptingHelper.GenerateSelectionPoint(tgtSelection2, new double?[] { tgtHelpParam2 });
            }

            // The first three lines end with a newline and the last does not, matching the other
            // builders so that the script's AppendLine closes it.
            var sb = new StringBuilder();
            sb.AppendLine("baseSel1" + " = " + baseSelectionString1);
            sb.AppendLine("baseSel2" + " = " + baseSelectionString2);
            sb.AppendLine("targetSel1" + " = " + tgtSelectionString1);
            sb.Append("targetSel2" + " = " + tgtSelectionString2);
            preScript = sb.ToString();
        }

        /// <summary>
        /// Returns the curve parameter of the help point's projection onto the curve behind the
        /// evaluation's proxy trimmed curve. The evaluation must implement IHasCurveProxy and that
        /// curve must implement IHasCurve; otherwise an as-cast yields null and the next member
        /// access throws NullReferenceException.
        /// </summary>
        private double GenerateHelpParameter(IEvaluation evaluation, Point3D helpPoint)
        {
            var curveEval = evaluation as IHasCurveProxy;
            var curveProxyEval =  curveEval.ProxyTrimmedCurve.Curve as IHasCurve;
            return curveProxyEval.ProjectPoint(helpPoint).Param;
        }

        //generate script string
        private void GenerateFixedConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
        {
            // Writes the stored pre-script followed by result =
            // Constraint.CreateFixed(curveSelList). The interpolation only inserts the closing
            // parenthesis, so the variable name is fixed text that must match
            // GenerateOneSelectionPreScript.
            var sb = new StringBuilder();
            sb.AppendLine(_preScriptString);
            sb.AppendLine("result" + $" = Constraint.CreateFixed(" + $"curveSelList{")"}");
            script = sb.ToString();
        }

        /// <summary>
        /// This function is used to record template:
        /// SelList curveSelList = "ANY,0,2@0:1073741824"
        /// Constraint Constraint.CreateVertical(curveSelList)
        /// </summary>
        /// <param name="initializer"></param>
        /// <param name="script"></param>
        private void GenerateVerticalConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
        {
            var sb = new StringBuilder();
            sb.AppendLine(_preScriptString);
            sb.AppendLine("result" + $" = Constraint.CreateVertical(" + $"curveSelList{")"}");
            script = sb.ToString();
        }

        /// <summary>
        /// Same shape as the vertical builder, differing only in the Constraint.CreateHorizontal
        /// call.
        /// </summary>
        private void GenerateHorizontalConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
        {
            var sb = new StringBuilder();
            sb.AppendLine(_preScriptString);
            sb.AppendLine("result" + $" = Constraint.CreateHorizontal(" + $"curveSelList{")"}");
            script = sb.ToString();
        }

        /// <summary>
        /// The interpolation holes contain only string literals, so the line reads exactly result =
        /// Constraint.CreateEqualRadius(baseSel, targetSel). Here baseSel and targetSel come from
        /// GenerateTwoSelectionsPreScript, without curve parameters.
        /// </summary>
        private void GenerateEqualRadiusConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
        {
            var sb = new StringBuilder();
            sb.AppendLine(_preScriptString);
            sb.AppendLine("result" + $" = Constraint.CreateEqualRadius(" + $"{"baseSel"}{", "}{"targetSel"}{")"}");
            script = sb.ToString();
        }

        /// <summary>
        /// Shares the whole-selection baseSel and targetSel from GenerateTwoSelectionsPreScript
        /// with the equal-radius builder.
        /// </summary>
        private void GenerateConcentricConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
        {
            var sb = new StringBuilder();
            sb.AppendLine(_preScriptString);
            sb.AppendLine("result" + $" = Constraint.CreateConcentric(" + $"{"baseSel"}{", "}{"targetSel"}{")"}");
            script = sb.ToString();
        }

        /// <summary>
        /// Uses the baseSel and targetSel selection points from
        /// GenerateTwoSelectionPointsPreScript, which may carry projected curve parameters.
        /// </summary>
        private void GenerateCoincidentConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
        {
            var sb = new StringBuilder();
            sb.AppendLine(_preScriptString);
            sb.AppendLine("result" + $" = Constraint.CreateCoincident(" + $"{"baseSel"}{", "}{"targetSel"}{")"}");
            script = sb.ToString();
        }

        /// <summary>
        /// Takes the same selection-point inputs as the coincident builder; only the Constraint
        /// method called differs.
        /// </summary>
        private void GenerateParallelConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
        {
            var sb = new StringBuilder();
            sb.AppendLine(_preScriptString);
            sb.AppendLine("result" + $" = Constraint.CreateParallel(" + $"{"baseSel"}{", "}{"targetSel"}{")"}");
            script = sb.ToString();
        }

        private void GeneratePerpendicularConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
        {
            var sb = new StringBuilder();
            sb.AppendLine(_preScriptString);
            sb.AppendLine("result" + $" = Constraint.CreatePerpendicular(" + $"{"baseSel"}{", "}{"targetSel"}{")"}");
            script = sb.ToString();
        }

        private void GenerateTangentConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
        {
            var sb = new StringBuilder();
            sb.AppendLine(_preScriptString);
            sb.AppendLine("result" + $" = Constraint.CreateTangent(" + $"{"baseSel"}{", "}{"targetSel"}{")"}");
            script = sb.ToString();
        }

        private void GenerateMidpointConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
        {
            var sb = new StringBuilder();
            sb.AppendLine(_preScriptString);
            sb.AppendLine("result" + $" = Constraint.CreateMidpoint(" + $"{"baseSel"}{", "}{"targetSel"}{")"}");
            script = sb.ToString();
        }

        /// <summary>
        /// Produces result = Constraint.CreateEqualDistance(baseSel1, baseSel2, targetSel1,
        /// targetSel2), in the order the four sketch selections were read.
        /// </summary>
        private void GenerateEqualDistanceScript(DCMCreateConstraintCommandInitializer initializer, out string script)
        {
            var sb = new StringBuilder();
            sb.AppendLine(_preScriptString);
            sb.AppendLine("result" + $" = Constraint.CreateEqualDistance(" + $"{"baseSel1"}{", "}{"baseSel2"}{", "}{"targetSel1"}{", "}{"targetSel2"}{")"}");
            script = sb.ToString();
        }
    }
}
