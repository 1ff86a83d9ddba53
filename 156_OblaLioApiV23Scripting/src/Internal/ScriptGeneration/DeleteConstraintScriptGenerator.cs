/*
 * Writes the script for deleting a constraint. GeneratePreScript stores a selConstraint assignment
 * for the constraint instance to remove, and GenerateScript writes it before the Delete call, so
 * it must be called first on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class DeleteConstraintScriptGenerator : ScriptGenerator<DCMRemoveConstraintCommandInitializer>
  {
    private String preString;

    public override void GeneratePreScript(DCMRemoveConstraintCommandInitializer initializer)
    {
      preString = String.Empty;
      preString = ("selConstraint = " + ScriptingHelper.GenerateSelection(new List<IEvaluation> { initializer.ConstraintInstanceToRemove }));
    }

    public override string GenerateScript(DCMRemoveConstraintCommandInitializer initializer)
    {
      var scriptBuilder = new StringBuilder();
      scriptBuilder.AppendLine(preString);
      // The explicit "\n" plus AppendLine ends the script with an extra empty line.
      scriptBuilder.AppendLine("result = Constraint.Delete(selConstraint)\n");
      return scriptBuilder.ToString();
    }
  }
}
