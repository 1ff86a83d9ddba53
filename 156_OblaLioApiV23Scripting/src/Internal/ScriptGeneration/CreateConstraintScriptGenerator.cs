/*
 * Turns a create-constraint command initializer into script text in two steps that share the
 * _preScriptString field. GeneratePreScript looks at the constraint type and writes lines that
 * assign the selections to script variables: curveSelList for one list, baseSel and targetSel for
 * two entries, or baseSel1, baseSel2, targetSel1 and targetSel2 for four. GenerateScript then
 * emits that stored text followed by a single Constraint.Create… call whose argument names must
 * match those variables. The two methods must be called in that order on the same instance for the
 * same constraint type, or the call refers to variables that were never assigned. Symmetric throws
 * in both methods, and a type in neither switch yields empty text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class CreateConstraintScriptGenerator : ScriptGenerator<DCMCreateConstraintCommandInitializer>
  {
    /// <summary>
    /// Holds the selection lines from the most recent GeneratePreScript call and is overwritten on
    /// each call; it stays null until the first call, so GenerateScript run before then begins with
    /// an empty line.
    /// </summary>
    private String _preScriptString = null;

    #region Base implementation

    public override void GeneratePreScript(DCMCreateConstraintCommandInitializer initializer)
    {
      String preScript = String.Empty;
      // Each group writes the variable names that the matching Constraint.Create… call in
      // GenerateScript reads, so moving a type to another group means changing its script method
      // too.
      switch (initializer.ConstraintType)
      {
        case ConstraintType.EqualLength:
        case ConstraintType.Concentric:
        case ConstraintType.EqualRadius:
        case ConstraintType.Midpoint:
          GenerateTwoSelectionsPreScript(initializer, out preScript);
          break;
        case ConstraintType.Vertical:
        case ConstraintType.Horizontal:
          GenerateOneSelectionPreScript(initializer, out preScript);
          break;
        case ConstraintType.Fixed:
          GenerateFixedConstraintPreScript(initializer, out preScript);
          break;
        case ConstraintType.Parallel:
        case ConstraintType.Perpendicular:
        case ConstraintType.Coincident:
        case ConstraintType.Tangent:
          GenerateTwoSelectionPointsPreScript(initializer, out preScript);
          break;
        case ConstraintType.EqualDistance:
          GenerateFourSelectionPointsPreScript(initializer, out preScript);
          break;
        case ConstraintType.Symmetric:
          // Symmetric gets no selection text here; it throws, and the field keeps its previous
          // value.
          throw new ArgumentOutOfRangeException();
        // Unlisted types leave preScript empty, so the stored field becomes an empty string.
        default:
          break;
      }
      // Stored so GenerateScript can put it in front of the constraint call; this replaces any
      // earlier value.
      _preScriptString = preScript;
    }

    public override string GenerateScript(DCMCreateConstraintCommandInitializer initializer)
    {
      String script = String.Empty;
      // Each branch adds one call after the stored pre-script, and its arguments must be the
      // variables that GeneratePreScript wrote for the same type.
      switch (initializer.ConstraintType)
      {
        case ConstraintType.EqualLength:
          GenerateEqualLengthConstraintScript(initializer, out script);
          break;
        case ConstraintType.Symmetric:
          throw new ArgumentOutOfRangeException();
        case ConstraintType.Horizontal:
          GenerateHorizontalConstraintScript(initializer, out script);
          break;
        case ConstraintType.Vertical:
          GenerateVerticalConstraintScript(initializer, out script);
          break;
        case ConstraintType.Fixed:
          GenerateFixedConstraintScript(initializer, out script);
          break;
        case ConstraintType.Concentric:
          GenerateConcentricConstraintScript(initializer, out script);
          break;
        case ConstraintType.Parallel:
          GenerateParallelConstraintScript(initializer, out script);
          break;
        case ConstraintType.Perpendicular:
          GeneratePerpendicularConstraintScript(initializer, out script);
          break;
        case ConstraintType.Coincident:
          GenerateCoincidentConstraintScript(initializer, out script);
          break;
        case ConstraintType.Tangent:
          GenerateTangentConstraintScript(initializer, out script);
          break;
        case ConstraintType.EqualRadius:
          GenerateEqualRadiusConstraintScript(initializer, out script);
          break;
        case ConstraintType.EqualDistance:
          GenerateEqualDistanceScript(initializer, out script);
          break;
        case ConstraintType.Midpoint:
          GenerateMidpointConstraintScript(initializer, out script);
          break;
        // Unlisted types return an empty string without the stored pre-script.
        default:
          break;
      }
      return script;
    }
    #endregion

    /// <summary>
    /// Fixed uses the same single-list form as Vertical and Horizontal, so the script reads
    /// curveSelList; the empty assignment is replaced at once by the callee's output.
    /// </summary>
    private void GenerateFixedConstraintPreScript(DCMCreateConstraintCommandInitializer initializer,
                                                    out String preScript)
    {
      preScript = String.Empty;
      GenerateOneSelectionPreScript(initializer, out preScript);
    }

    /// <summary>
    /// Puts every entry of SketchSelections into one list, taking CurvePoint when it is set and
    /// CurveEval otherwise, so the list has exactly one item per selection; with no selections an
    /// empty list is passed to GenerateSelection.
    /// </summary>
    private void GenerateOneSelectionPreScript(DCMCreateConstraintCommandInitializer initializer, out string preScript)
    {
      preScript = string.Empty;

      var selectionList = new List<IEvaluation>();
      foreach (SketchSelection sketchSelection in initializer.SketchSelections)
      {
        if (sketchSelection.CurvePoint != null)
        {
          selectionList.Add(sketchSelection.CurvePoint);
        }
        else
        {
          selectionList.Add(sketchSelection.CurveEval);
        }
      }
      // Written without a trailing newline; the AppendLine in the script method ends the line.
      preScript = "curveSelList = " + ScriptingHelper.GenerateSelection(selectionList);
    }

    /// <summary>
    /// Reads only entries 0 and 1 of SketchSelections, so any later entries are ignored; each side
    /// prefers CurvePoint over CurveEval, the same rule the single-list form uses.
    /// </summary>
    private void GenerateTwoSelectionsPreScript(DCMCreateConstraintCommandInitializer initializer, out String preScript)
    {
      preScript = String.Empty;

      IEvaluation baseSelection = initializer.SketchSelections[0].CurveEval;
      if (initializer.SketchSelections[0].CurvePoint != null)
      {
        baseSelection = initializer.SketchSelections[0].CurvePoint;
      }

      IEvaluation targetSelection = initializer.SketchSelections[1].CurveEval;
      if (initializer.SketchSelections[1].CurvePoint != null)
      {
        targetSelection = initializer.SketchSelections[1].CurvePoint;
      }

      StringBuilder builder = new StringBuilder();
      builder.AppendLine("baseSel = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { baseSelection }));
      // Append rather than AppendLine, so the text ends without a newline and the script method's
      // AppendLine completes the line.
      builder.Append("targetSel = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { targetSelection }));
      preScript = builder.ToString();
    }

    /// <summary>
    /// Uses each selection's Evaluation and pairs help points with selections by position:
    /// HelpPoints[0] goes to selection 0 and HelpPoints[1] to selection 1. A parameter is passed
    /// only when that help point exists and the evaluation is an ISketchCurve; otherwise null is
    /// passed. For example, with one help point and two curves, only baseSel gets a parameter.
    /// </summary>
    private void GenerateTwoSelectionPointsPreScript(DCMCreateConstraintCommandInitializer initializer, out String preScript)
    {
      preScript = String.Empty;

      IEvaluation baseEvaluation = initializer.SketchSelections[0].Evaluation;
      Double?[] baseParam = null;
      Int32 helpCount = initializer.HelpPoints.Count;
      if (helpCount > 0 && baseEvaluation is ISketchCurve)
      {
        baseParam = new Double?[] { GenerateHelpParameter(baseEvaluation as ISketchCurve, initializer.HelpPoints[0]) };
      }

      StringBuilder builder = new StringBuilder();
      builder.AppendLine("baseSel = " + ScriptingHelper.GenerateSelectionPoint(baseEvaluation, baseParam));

      // Reset so the target selection never reuses the base selection's parameter when its own
      // condition fails.
      baseParam = null;
      IEvaluation targetEvaluation = initializer.SketchSelections[1].Evaluation;
      if (helpCount > 1 && targetEvaluation is ISketchCurve)
      {
        baseParam = new Double?[] { GenerateHelpParameter(targetEvaluation as ISketchCurve, initializer.HelpPoints[1]) };
      }

      // AppendLine here leaves a trailing newline, so the script method's AppendLine adds one
      // blank line after the selections.
      builder.AppendLine("targetSel = " + ScriptingHelper.GenerateSelectionPoint(targetEvaluation, baseParam));

      preScript = builder.ToString();
    }

    /// <summary>
    /// Follows the same position pairing over four selections, so HelpPoints[i] applies only to
    /// SketchSelections[i] for i from 0 to 3. A help count of 2, for example, gives parameters at
    /// most to baseSel1 and baseSel2. Indexes 0 to 3 must exist in SketchSelections.
    /// </summary>
    private void GenerateFourSelectionPointsPreScript(DCMCreateConstraintCommandInitializer initializer, out String preScript)
    {
      preScript = String.Empty;

      IEvaluation baseEvaluation = initializer.SketchSelections[0].Evaluation;
      Double?[] baseParam = null;
      Int32 helpCount = initializer.HelpPoints.Count;
      if (helpCount > 0 && baseEvaluation is ISketchCurve)
      {
        baseParam = new Double?[] { GenerateHelpParameter(baseEvaluation as ISketchCurve, initializer.HelpPoints[0]) };
      }

      StringBuilder builder = new StringBuilder();
      builder.AppendLine("baseSel1 = " + ScriptingHelper.GenerateSelectionPoint(baseEvaluation, baseParam));


      // Cleared before each selection so a parameter from the previous one never carries over.
      baseParam = null;
      baseEvaluation = initializer.SketchSelections[1].Evaluation;
      if (helpCount > 1 && baseEvaluation is ISketchCurve)
      {
        baseParam = new Double?[] { GenerateHelpParameter(baseEvaluation as ISketchCurve, initializer.HelpPoints[1]) };
      }
      builder.AppendLine("baseSel2 = " + ScriptingHelper.GenerateSelectionPoint(baseEvaluation, baseParam));

      baseParam = null;
      IEvaluation targetEvaluation = initializer.SketchSelections[2].Evaluation;
      if (helpCount > 2 && targetEvaluation is ISketchCurve)
      {
        baseParam = new Double?[] { GenerateHelpParameter(targetEvaluation as ISketchCurve, initializer.HelpPoints[2]) };
      }
      builder.AppendLine("targetSel1 = " + ScriptingHelper.GenerateSelectionPoint(targetEvaluation, baseParam));

      baseParam = null;
      targetEvaluation = initializer.SketchSelections[3].Evaluation;
      if (helpCount > 3 && targetEvaluation is ISketchCurve)
      {
        baseParam = new Double?[] { GenerateHelpParameter(targetEvaluation as ISketchCurve, initializer.HelpPoints[3]) };
      }
      builder.AppendLine("targetSel2 = " + ScriptingHelper.GenerateSelectionPoint(targetEvaluation, baseParam));

      preScript = builder.ToString();
    }

    /// <summary>
    /// Projects the help point onto the Curve of the sketch curve's TrimmedCurve and returns the
    /// parameter of the projected point, which then marks the picked spot on that curve.
    /// </summary>
    private double GenerateHelpParameter(ISketchCurve curve, Point3D helpPoint)
    {
      return curve.TrimmedCurve.Curve.ProjectPoint(helpPoint).Param;
    }
    /// <summary>
    /// Like each script method below, this writes the stored pre-script and then one call that
    /// assigns to result; here the pre-script must have defined curveSelList.
    /// </summary>
    private void GenerateFixedConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine(_preScriptString);
      builder.AppendLine("result = Constraint.CreateFixed(curveSelList)");
      script = builder.ToString();
    }

    private void GenerateVerticalConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine(_preScriptString);
      builder.AppendLine("result = Constraint.CreateVertical(curveSelList)");
      script = builder.ToString();
    }

    private void GenerateHorizontalConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine(_preScriptString);
      builder.AppendLine("result = Constraint.CreateHorizontal(curveSelList)");
      script = builder.ToString();
    }

    /// <summary>
    /// Reads baseSel and targetSel from the two-selection pre-script, which prefers curve points
    /// over curve evaluations.
    /// </summary>
    private void GenerateEqualRadiusConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine(_preScriptString);
      builder.AppendLine("result = Constraint.CreateEqualRadius(baseSel, targetSel)");
      script = builder.ToString();
    }

    private void GenerateConcentricConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine(_preScriptString);
      builder.AppendLine("result = Constraint.CreateConcentric(baseSel, targetSel)");
      script = builder.ToString();
    }

    private void GenerateCoincidentConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine(_preScriptString);
      builder.AppendLine("result = Constraint.CreateCoincident(baseSel, targetSel)");
      script = builder.ToString();
    }

    /// <summary>
    /// Parallel, Perpendicular, Coincident and Tangent read baseSel and targetSel from the
    /// point-selection pre-script, which may carry projected help-point parameters.
    /// </summary>
    private void GenerateParallelConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine(_preScriptString);
      builder.AppendLine("result = Constraint.CreateParallel(baseSel, targetSel)");
      script = builder.ToString();
    }
    private void GeneratePerpendicularConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine(_preScriptString);
      builder.AppendLine("result = Constraint.CreatePerpendicular(baseSel, targetSel)");
      script = builder.ToString();
    }
    private void GenerateTangentConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine(_preScriptString);
      builder.AppendLine("result = Constraint.CreateTangent(baseSel, targetSel)");
      script = builder.ToString();
    }
    private void GenerateEqualLengthConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine(_preScriptString);
      builder.AppendLine("result = Constraint.CreateEqualLength(baseSel, targetSel)");
      script = builder.ToString();
    }
    private void GenerateMidpointConstraintScript(DCMCreateConstraintCommandInitializer initializer, out string script)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine(_preScriptString);
      builder.AppendLine("result = Constraint.CreateMidpoint(baseSel, targetSel)");
      script = builder.ToString();
    }
    /// <summary>
    /// The four argument names match the four variables written by
    /// GenerateFourSelectionPointsPreScript, in the order base, base, target, target.
    /// </summary>
    private void GenerateEqualDistanceScript(DCMCreateConstraintCommandInitializer initializer, out string script)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine(_preScriptString);
      builder.AppendLine("result = Constraint.CreateEqualDistance(baseSel1, baseSel2, targetSel1, targetSel2)");
      script = builder.ToString();
    }
  }
}
