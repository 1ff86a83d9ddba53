/*
 * Records trimming two sketch curves to a corner. GeneratePreScript writes a selection point for
 * each curve it is given, at the parameter held in that curve's pair. GenerateScript, run after
 * it, adds an optional SketchCornerOptions block and the SketchCorner.Create call with both
 * selection points.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class TrimCornerScriptGenerator
        : ScriptGenerator<OblaLio.Commands.TrimCornerCommandInitializer>
  {
    private string _selectionString = null;
    public override void GeneratePreScript(TrimCornerCommandInitializer initializer)
    {
      // Reset to empty so that a pair with a null curve adds no line and nothing from an earlier
      // run remains; the second line is appended after the first.
      _selectionString = string.Empty;
      if (initializer.FirstPair.First != null)
      {
        _selectionString = string.Format("curveOneSelPoint = {0}\n",
              ScriptingHelper.GenerateSelectionPoint(initializer.FirstPair.First, initializer.FirstPair.Second.Param));
      }
      if (initializer.SecondPair.First != null)
      {
        _selectionString += string.Format("curveTwoSelPoint = {0}\n",
              ScriptingHelper.GenerateSelectionPoint(initializer.SecondPair.First, initializer.SecondPair.Second.Param));
      }
    }
    public override string GenerateScript(TrimCornerCommandInitializer initializer)
    {
      var sb = new StringBuilder();
      sb.Append(_selectionString);

      bool optionsSpecified = false;
      // TrimOne is recorded as options.TrimOneSide and is written only when it is true or when
      // verbose recording is on.
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.TrimOne)
      {
        sb.AppendLine("options = SketchCornerOptions()");
        sb.AppendLine(string.Format("options.TrimOneSide = {0}",
                  ScriptingHelper.GenerateCodeForParameter(initializer.TrimOne)));
        optionsSpecified = true;
      }
      sb.AppendLine(string.Format("result = SketchCorner.Create(curveOneSelPoint, curveTwoSelPoint{0})",
               optionsSpecified ? ", options" : string.Empty));

      return sb.ToString();
    }
  }
}
