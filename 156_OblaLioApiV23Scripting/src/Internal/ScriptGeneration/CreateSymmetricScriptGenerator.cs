/*
 * Produces script text for a symmetric constraint in two calls on one instance. GeneratePreScript
 * stores lines that assign the axis selection and a two-curve target selection in
 * _preScriptString. GenerateScript writes that stored text, adds a SymmetricConstraintOptions
 * object only when verbose recording is on or SymmetricEnds is set, and ends with the
 * CreateSymmetric call. Calling GenerateScript first leaves baseSel and targetSel unassigned in
 * the script.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Api.V23.Geometry;
using OblaLio.UserInterface;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class CreateSymmetricScriptGenerator : ScriptGenerator<CreateSymmetricConstraintCommandInitializer>
  {
    /// <summary>
    /// Selection lines from the last GeneratePreScript call; null until that call.
    /// </summary>
    private String _preScriptString = null;

    #region Base implementation
    public override void GeneratePreScript(CreateSymmetricConstraintCommandInitializer initializer)
    {
      String preScript;
      GenerateSymmetricPreScript(initializer, out preScript);
      _preScriptString = preScript;
    }

    public override string GenerateScript(CreateSymmetricConstraintCommandInitializer initializer)
    {
      String script;
      GenerateSymmetricScript(initializer, out script);
      return script;
    }
    #endregion

    private void GenerateSymmetricPreScript(CreateSymmetricConstraintCommandInitializer initializer,
                                                                         out String preScript)
    {
      preScript = String.Empty;

      IEvaluation axisOfSymmetry = initializer.AxisOfSymmetry;
      StringBuilder builder = new StringBuilder();
      // The axis is written as a point selection with no parameter.
      builder.AppendLine("baseSel = " + ScriptingHelper.GenerateSelectionPoint(axisOfSymmetry, null));

      IEvaluation anchorCurve = initializer.AnchorCurve;
      IEvaluation targetCurve = initializer.TargetCurve;
      // Target comes before anchor in the single selection list, and this order is kept in the
      // script.
      builder.AppendLine("targetSel = " + ScriptingHelper.GenerateSelection(new List<IEvaluation>() { targetCurve, anchorCurve }));

      preScript = builder.ToString();
    }

    private void GenerateSymmetricScript(CreateSymmetricConstraintCommandInitializer initializer,
                                                                         out String script)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine(_preScriptString);

      // When verbose recording is on, the options are written out even if SymmetricEnds has its
      // default value.
      Boolean generateOptionStringRecorded = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord;
      Boolean generateOptionString = generateOptionStringRecorded || initializer.SymmetricEnds;

      if (generateOptionString)
      {
        builder.AppendLine("options = SymmetricConstraintOptions()");
      }

      // Example: with verbose off and SymmetricEnds true, the script creates the options, sets
      // SymmetricEnds to the generated code for true, and passes options as the third argument;
      // with both false, no option lines appear and the call has two arguments.
      if (generateOptionString)
      {
        builder.AppendLine("options.SymmetricEnds = " +
                           ScriptingHelper.GenerateCodeForParameter(initializer.SymmetricEnds));
      }

      builder.AppendLine("result = Constraint.CreateSymmetric(baseSel, targetSel" +
                          (generateOptionString ? ", options" : String.Empty) + ")");
      script = builder.ToString();
    }
  }
}
