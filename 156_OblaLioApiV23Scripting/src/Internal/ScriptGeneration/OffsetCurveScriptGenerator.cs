/*
 * Records offsetting sketch curves by a distance. A single GenerateScript call writes the curve
 * selection, an optional SketchOffsetOptions block, the distance and the SketchOffsetCurve.Create
 * call. GeneratePreScript does nothing, so no state is kept between calls.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class OffsetCurveScriptGenerator : ScriptGenerator<OffsetCurveCommandInitializer>
  {
    public override void GeneratePreScript(OffsetCurveCommandInitializer initializer)
    {
    }

    public override string GenerateScript(OffsetCurveCommandInitializer initializer)
    {
      StringBuilder stringBuilder = new StringBuilder();
      stringBuilder.AppendLine(string.Format("curvesToOffset = {0}", ScriptingHelper.GenerateSelection(initializer.CurvesToOffset)));
      bool hasOptions = false;
      // The options object is created when verbose recording is on or when either option differs
      // from its plain case, meaning offset one way and gap mode OriginalYoungestParent. The two
      // tests below repeat these conditions, so an option line appears only when the options
      // object exists.
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.OffsetBothWays || initializer.OffsetGapMode != global::OblaLio.Modeler.OffsetCurveGapType.OriginalYoungestParent)
      {
        stringBuilder.AppendLine("options = SketchOffsetOptions()");
        hasOptions = true;
      }
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.OffsetBothWays)
        stringBuilder.AppendLine(string.Format("options.OffsetBothWays = {0}", ScriptingHelper.GenerateCodeForParameter((object) initializer.OffsetBothWays)));
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.OffsetGapMode != global::OblaLio.Modeler.OffsetCurveGapType.OriginalYoungestParent)
        stringBuilder.AppendLine(string.Format("options.OffsetGapMode = {0}", ScriptingHelper.GenerateCodeForParameter((object) initializer.OffsetGapMode)));
      stringBuilder.AppendLine(string.Format("offsetDistance = {0}", ScriptingHelper.GenerateCodeForLength(initializer.Distance)));
      // hasOptions adds ", options" to the call only when the options object was written above.
      stringBuilder.AppendLine(string.Format("result = SketchOffsetCurve.Create(curvesToOffset, offsetDistance{0})", hasOptions ? (object) ", options" : (object) string.Empty));
      return stringBuilder.ToString();
    }
  }
}
