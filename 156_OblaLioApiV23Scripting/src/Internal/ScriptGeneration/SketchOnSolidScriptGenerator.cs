/*
 * Records sketching on a solid from vertices paired with the objects they lie on.
 * GeneratePreScript builds a pairs list with one PointDesignObjectPair per vertex and stores it.
 * GenerateScript, run after it, writes optional options, then that list, then SketchOnSolid.Create
 * with pairs and the body selection.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class SketchOnSolidScriptGenerator : ScriptGenerator<SketchOnSolidCommandInitializer>
  {
    private string _selectionString;

    public override void GeneratePreScript(SketchOnSolidCommandInitializer initializer)
    {
      StringBuilder stringBuilder = new StringBuilder();
      stringBuilder.AppendLine("pairs = List[PointDesignObjectPair]()");
      // Each vertex's evaluation is wrapped in a one-element array so GenerateSelection writes it
      // as its own selection. With no vertices, the list is created but left empty.
      foreach (KeyValuePair<Point3D, IEvaluation> vertex in initializer.Vertices)
      {
        object[] second = new object[2]
        {
          (object) ScriptingHelper.GenerateCodeForParameter((object) vertex.Key),
          (object) ScriptingHelper.GenerateSelection((IEnumerable<IEvaluation>) new IEvaluation[1]
          {
            vertex.Value
          })
        };
        stringBuilder.AppendLine(string.Format("pairs.Add(PointDesignObjectPair(\n\t{0},\n\t{1}))", second));
      }
      this._selectionString = stringBuilder.ToString();
    }

    public override string GenerateScript(SketchOnSolidCommandInitializer initializer)
    {
      StringBuilder stringBuilder = new StringBuilder();
      bool hasOptions = false;
      // Options are written only when IsPeriodic is true or verbose recording is on. IsPeriodic is
      // formatted directly into the line instead of going through GenerateCodeForParameter.
      if (initializer.IsPeriodic || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
      {
        stringBuilder.AppendLine("options = SketchOnSolidOptions()");
        stringBuilder.AppendLine(string.Format("options.IsPeriodic = {0}", (object) initializer.IsPeriodic));
        hasOptions = true;
      }
      stringBuilder.AppendLine(this._selectionString);
      stringBuilder.AppendLine(string.Format("result = SketchOnSolid.Create(pairs, {0}{1})", (object) ScriptingHelper.GenerateSelection((IEnumerable<IEvaluation>) new IEvaluation[1]
      {
        initializer.NomBody
      }), hasOptions ? (object) ", options" : (object) string.Empty));
      return stringBuilder.ToString();
    }
  }
}
