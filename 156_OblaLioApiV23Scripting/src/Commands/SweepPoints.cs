/*
 * Script entry point that sweeps selected points, datum points or sketch curves along a
 * trajectories selection for a distance. Both selections are validated against the method's own
 * SelectionValidationAttribute2 attributes before the zero-distance check runs. Otherwise each
 * point item is mapped to a 3D position and a part is picked. SweepPointCommandInitializer then
 * receives the positions and the whole trajectories collection, and its boolean outcome becomes
 * the result.
 */
using System.Collections.Generic;
using System.Linq;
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

namespace OblaLio.Api.V23.Scripting.Commands
{
  using IPart = OblaLio.IPart;
  [ScriptGeneratorType(typeof(SweepPointCommandInitializer))]
  public class SweepPoints
  {
    private SweepPoints(){}

    [ValueParameter("distance", (ScriptValueType)4, -double.MaxValue, double.MaxValue, true, "ScriptDistance", null)]
    [SelectionValidationAttribute2("SweepPoints", "selection", (SelectionType)176, 0, (ValidationComparer)0, "ScriptSelection", null, "ScriptPointDatumPointCurveSelectionError")]
    [SelectionValidationAttribute2("SweepPoints", "trajectories", (SelectionType)40, 0, (ValidationComparer)0, "ScriptSecondarySelection", null, "ScriptEdgeCurveSelectionError")]
    [LocalizedParameter("options", "ScriptOptions", null)]
    [ScriptGeneratorMethodId(1)]
    public static SweepPointsCommandResult Execute(ISelection selection, ISelection trajectories, double distance, SweepPointCommandOptions options, ICommandInfo info = null)
    {
      // The rules for "selection" and "trajectories" are read by reflection from this method's
      // attributes, so both strings must match the parameter names declared there.
      List<SelectionValidationAttribute2> attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
      ICollection<IEvaluation> pointSelection = SelectionValidation.SelectionValid(attributes, selection, "selection");
      ICollection<IEvaluation> trajectoriesSelection = SelectionValidation.SelectionValid(attributes, trajectories, "trajectories");

      // A distance of zero within Accuracy tolerance returns success with null info and builds no
      // command.
      if (Accuracy.EqualDoubles(distance, 0))
        return new SweepPointsCommandResult(true, null);

      // A temporary command info is created only when the caller passed none.
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
      IPart part = null;
      // The option flags are read once here and forwarded unchanged to the initializer.
      bool backwards = options.Backwards;
      bool bothSides = options.BothSides;
      Dictionary<IEvaluation, Point3D> evaluationPositions = new Dictionary<IEvaluation, Point3D>();
      // Add throws on a repeated evaluation, so each item must appear once and match only one type
      // check.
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
          Point3D pointPosition = new Point3D(0, 0, 0);
          // A sketch curve is swept from the start point of its trimmed curve.
          pointPosition = ((OblaLio.Sketch.SketchCurve)point).TrimmedCurve.StartPoint;
          evaluationPositions.Add(point, pointPosition);
        }
        IPart parentPart = point.Parent as IPart;
        // The last item whose parent is an IPart wins; the part stays null when no item has one.
        if (parentPart != null)
          part = parentPart;
      }

      // The whole trajectories collection is passed, not only its first item as ExtrudePointsUpTo
      // does with its target.
      SweepPointCommandInitializer commandInitializer = new SweepPointCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow,
        part, evaluationPositions, trajectoriesSelection, distance, backwards, false, true, bothSides, info);

      return new SweepPointsCommandResult(commandInitializer.Execute(), info);
    }
  }
}
