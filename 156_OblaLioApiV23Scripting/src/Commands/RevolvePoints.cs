/*
 * Script entry point that revolves selected points, datum points or sketch curves about an axis
 * line by an angle. The selection is checked against the method's own
 * SelectionValidationAttribute2 attributes, and a zero angle returns success without doing any
 * work. Otherwise each item is mapped to a 3D position and a part is picked before
 * RevolvePointCommandInitializer runs. The method takes no options parameter, so every flag passed
 * to the initializer is a literal.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V23.Geometry;
using Accuracy = OblaLio.Geometry.Accuracy;
using Line = OblaLio.Api.V23.Geometry.Line;

namespace OblaLio.Api.V23.Scripting.Commands
{
  using IPart = OblaLio.IPart;
  [ScriptGeneratorType(typeof(RevolvePointCommandInitializer))]
  public class RevolvePoints
  {
    private RevolvePoints() { }

    [LocalizedParameter("revolveAxis", "ScriptRevolveAxis", null)]
    [ValueParameter("angle", (ScriptValueType)0, -double.MaxValue, double.MaxValue, true, "ScriptAngle", null)]
    [SelectionValidationAttribute2("SweepPoints", "selection", (SelectionType)176, 0, (ValidationComparer)0, "ScriptSelection", null, "ScriptPointDatumPointCurveSelectionError")]
    public static RevolvePointsCommandResult Execute(ISelection selection, Line revolveAxis, double angle, ICommandInfo info = null)
    {
      // The rules are read by reflection from this method's attributes; the "selection" string
      // must match the parameter name declared there.
      List<SelectionValidationAttribute2> attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
      ICollection<IEvaluation> pointSelection = SelectionValidation.SelectionValid(attributes, selection, "selection");
      // After validation, an angle of zero within Accuracy tolerance is a no-op that reports
      // success with null info.
      if (Accuracy.EqualDoubles(angle, 0))
        return new RevolvePointsCommandResult(true, null);

      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
      IPart part = null;
      Dictionary<IEvaluation, Point3D> evaluationPositions = new Dictionary<IEvaluation, Point3D>();
      // Each item adds its position. Add throws if an evaluation appears twice or matches more
      // than one type check.
      foreach (IEvaluation point in pointSelection)
      {
        if (point is OblaLio.IDatumPoint)
        {
          evaluationPositions.Add(point, ((OblaLio.IDatumPoint)point).Point);
        }
        if (point is ISegmentPoint)
        {
          evaluationPositions.Add(point, ((ICurveEvaluation)point).Point);
        }
        if (point is OblaLio.Sketch.SketchCurve)
        {
          // A sketch curve is revolved from the start point of its trimmed curve.
          Point3D pointPosition = new Point3D(0, 0, 0);
          pointPosition = ((OblaLio.Sketch.SketchCurve)point).TrimmedCurve.StartPoint;
          evaluationPositions.Add(point, pointPosition);
        }
        // The last item whose parent is an IPart decides the part; the part stays null when no
        // item has one.
        IPart parentPart = point.Parent as IPart;
        if (parentPart != null)
          part = parentPart;
      }
      // The angle is passed as given, while the four boolean flags are fixed here.
      RevolvePointCommandInitializer commandInitializer = new RevolvePointCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow,
        part, evaluationPositions, Line.Unwrap("line", revolveAxis), angle, false, false, true, false, info);

      return new RevolvePointsCommandResult(commandInitializer.Execute(), info);
    }
  }
}
