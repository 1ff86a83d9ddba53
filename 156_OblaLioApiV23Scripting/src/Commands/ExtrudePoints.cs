/*
 * Script entry points that extrude selected points, datum points or sketch curves along a
 * direction. Execute validates the selection against its own SelectionValidationAttribute2
 * attributes, maps each item to a 3D position, picks a part and hands everything to
 * ExtrudePointCommandInitializer, whose boolean outcome becomes the result. SetDimension first
 * turns a dimension measured against a reference into a distance and then calls Execute, so both
 * share the zero-distance shortcut and the same command path.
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
using Accuracy = OblaLio.Geometry.Accuracy;
using Direction = OblaLio.Api.V23.Geometry.Direction;

namespace OblaLio.Api.V23.Scripting.Commands
{
  using IPart = OblaLio.IPart;
  [ScriptGeneratorType(typeof(ExtrudePointCommandInitializer))]
  public class ExtrudePoints
  {
    private ExtrudePoints(){}

    [ValueParameter("distance", (ScriptValueType)4, -double.MaxValue, double.MaxValue, true, "ScriptDistance", null)]
    [LocalizedParameter("origin", "ScriptOrigin", null)]
    [LocalizedParameter("extrudeDirection", "ScriptExtrudeDirection", null)]
    [SelectionValidationAttribute2("ExtrudePoints", "selection", (SelectionType)176, 0, (ValidationComparer)0, "ScriptSelection", null, "ScriptPointDatumPointCurveSelectionError")]
    [LocalizedParameter("options", "ScriptOptions", null)]
    [ScriptGeneratorMethodId(1)]
    public static ExtrudePointsCommandResult Execute(ISelection selection, Point origin, Direction extrudeDirection, double distance, ExtrudePointCommandOptions options, ICommandInfo info = null)
    {
      // The validation rules are read from this method's own attributes through reflection, so
      // they live only in the attribute list above. The "selection" string passed next must match
      // the parameter name declared there.
      List<SelectionValidationAttribute2> attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
      ICollection<IEvaluation> pointSelection = SelectionValidation.SelectionValid(attributes, selection, "selection");
      // Validation has already run at this point. A distance equal to zero within Accuracy
      // tolerance is treated as a no-op: the call reports success, builds no command and returns
      // null info.
      if (Accuracy.EqualDoubles(distance, 0))
        return new ExtrudePointsCommandResult(true, null);

      // A temporary command info is created only when the caller passed none; SetDimension
      // forwards its own info here.
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
      // Ends as the parent of the last selected item whose Parent is an IPart, or null when no
      // item has one.
      IPart part = null;
      Dictionary<IEvaluation, Point3D> evaluationPositions = new Dictionary<IEvaluation, Point3D>();
      foreach (IEvaluation point in pointSelection)
      {
        if (point is OblaLio.IDatumPoint)
        {
          // Dictionary.Add throws on a repeated key, so each evaluation must appear once and match
          // at most one of these three type checks.
          evaluationPositions.Add(point, ((OblaLio.IDatumPoint)point).Point);
        }
        if (point is ISegmentPoint)
        {
          evaluationPositions.Add(point, ((ICurveEvaluation)point).Point);
        }
        if (point is OblaLio.Sketch.SketchCurve)
        {
          Point3D pointPosition = new Point3D(0, 0, 0);
          // A sketch curve is extruded from the start point of its trimmed curve.
          pointPosition = ((OblaLio.Sketch.SketchCurve)point).TrimmedCurve.StartPoint;
          evaluationPositions.Add(point, pointPosition);
        }
        IPart parentPart = point.Parent as IPart;
        if (parentPart != null)
          part = parentPart;
      }
      bool backwards = options.Backwards;
      bool bothSides = options.BothSides;
      ExtrudePointCommandInitializer commandInitializer = new ExtrudePointCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow,
        part, evaluationPositions, Point.Unwrap("point", origin), Direction.Unwrap("direction", extrudeDirection), distance, backwards, true, false, bothSides, info);

      // The initializer's Execute return value becomes Succeeded, and the info used for the run
      // goes back to the caller with it.
      return new ExtrudePointsCommandResult(commandInitializer.Execute(), info);
    }

    [ValueParameter("dimension", (ScriptValueType)4, -double.MaxValue, double.MaxValue, true, "ScriptDimension", null)]
    [LocalizedParameter("origin", "ScriptOrigin", null)]
    [LocalizedParameter("extrudeDirection", "ScriptExtrudeDirection", null)]
    [SelectionValidationAttribute2("ExtrudePoints", "selection", (SelectionType)32767, 0, (ValidationComparer)0, "ScriptSelection", null, "ScriptSelectionError")]
    [SelectionValidationAttribute2("ExtrudePoints", "reference", (SelectionType)32767, 0, (ValidationComparer)0, "ScriptSecondarySelection", null, "ScriptSelectionError")]
    [LocalizedParameter("options", "ScriptOptions", null)]
    [ScriptGeneratorMethodId(2)]
    public static ExtrudePointsCommandResult SetDimension(ISelection selection, Point origin, Direction extrudeDirection, ISelection reference, double dimension, ExtrudePointCommandOptions options, ICommandInfo info = null)
    {
      // Only the first evaluation of reference feeds the measurement; an empty reference passes
      // null. The command-type value is passed as a literal.
      double? distance = TransformDistanceFromRulerDimension.GetDistance(WrapperHelper.RemoveWrapper(origin), SelectionMethods.GetEvaluations(reference).FirstOrDefault(), dimension, WrapperHelper.RemoveWrapper(extrudeDirection), (TransformDistanceFromRulerDimension.TransformCommandType)2);
      // No distance could be derived, so the call reports failure with the caller's info, which
      // may be null, and no command runs.
      if (!distance.HasValue)
        return new ExtrudePointsCommandResult(false, info);
      // The derived distance goes through Execute, so a derived distance of zero still ends in the
      // no-op success.
      return Execute(selection, origin, extrudeDirection, distance.Value, options, info);
    }
  }
}
