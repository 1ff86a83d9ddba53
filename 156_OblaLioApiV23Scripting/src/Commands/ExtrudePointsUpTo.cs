/*
 * Script entry point that extrudes selected points, datum points or sketch curves along a
 * direction until they reach a target selection. Both selections are validated against the
 * method's own SelectionValidationAttribute2 attributes. The points are then mapped to 3D
 * positions and a part is chosen, and ExtrudePointUpToCommandInitializer runs the command; its
 * boolean outcome becomes the result. No input value short-circuits to a no-op success.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using System.Reflection;
using OblaLio.Api.V23.Geometry;
using Direction = OblaLio.Api.V23.Geometry.Direction;

namespace OblaLio.Api.V23.Scripting.Commands
{
  using IPart = OblaLio.IPart;
  [ScriptGeneratorType(typeof(ExtrudePointUpToCommandInitializer))]
  public class ExtrudePointsUpTo
  {
    private ExtrudePointsUpTo() {}

    [LocalizedParameter("extrudeDirection", "ScriptExtrudeDirection", null)]
    [SelectionValidationAttribute2("ExtrudePoints", "selection", (SelectionType)176, 0, (ValidationComparer)0, "ScriptSelection", null, "ScriptPointDatumPointCurveSelectionError")]
    [SelectionValidationAttribute2("ExtrudePoints", "upToSelection", (SelectionType)32767, 0, (ValidationComparer)0, "ScriptSecondarySelection", null, "ScriptSelectionError")]
    [LocalizedParameter("options", "ScriptOptions", null)]
    [ScriptGeneratorMethodId(1)]
    public static ExtrudePointsUpToCommandResult Execute(ISelection selection, Direction extrudeDirection, ISelection upToSelection, ExtrudePointCommandOptions options, ICommandInfo info = null)
    {

      // Rules for both "selection" and "upToSelection" come from this method's attributes, so each
      // string below must match a parameter name declared there.
      List<SelectionValidationAttribute2> attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
      ICollection<IEvaluation> pointSelection = SelectionValidation.SelectionValid(attributes, selection, "selection");
      ICollection<IEvaluation> upToSelectionCollection = SelectionValidation.SelectionValid(attributes, upToSelection, "upToSelection");

      // Every path past validation reaches this line, so the result carries either the caller's
      // info or a temporary one.
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
      IPart part = null;
      Dictionary<IEvaluation, Point3D> evaluationPositions = new Dictionary<IEvaluation, Point3D>();

      foreach (IEvaluation point in pointSelection)
      {
        if (point is OblaLio.IDatumPoint)
        {
          // The dictionary rejects a repeated evaluation, so each item must appear once and match
          // only one type check.
          evaluationPositions.Add(point, ((OblaLio.IDatumPoint)point).Point);
        }
        if (point is ISegmentPoint)
        {
          evaluationPositions.Add(point, ((ICurveEvaluation)point).Point);
        }
        if (point is OblaLio.Sketch.SketchCurve)
        {
          Point3D pointPosition = new Point3D(0,0,0);
          // A sketch curve contributes the start point of its trimmed curve.
          pointPosition = ((OblaLio.Sketch.SketchCurve)point).TrimmedCurve.StartPoint;
          evaluationPositions.Add(point, pointPosition);
        }
        IPart parentPart = point.Parent as IPart;
        // The last item with an IPart parent decides the part; the part stays null when no item
        // has one.
        if (parentPart != null)
          part = parentPart;
      }
      bool backwards = options.Backwards;
      bool bothSides = options.BothSides;
      // Only the first evaluation of upToSelection becomes the target. Any others are ignored, and
      // an empty selection passes null.
      ExtrudePointUpToCommandInitializer commandInitializer = new ExtrudePointUpToCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow,
        part, evaluationPositions, Direction.Unwrap("direction", extrudeDirection), upToSelectionCollection.FirstOrDefault(), backwards, true, false, bothSides, info);

      return new ExtrudePointsUpToCommandResult(commandInitializer.Execute(), info);
    }
  }
}
