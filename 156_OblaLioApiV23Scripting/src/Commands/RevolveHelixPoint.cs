/*
 * Script entry point that turns a selected point into a helix about an axis line. The selection is
 * validated from the method's own SelectionValidationAttribute2 attributes, and a zero height or
 * pitch ends the call as a no-op success. Otherwise the selected items are mapped to positions and
 * a part is picked, and RevolveHelixPointCommandInitializer runs with the helix settings read from
 * options. Only the first collected evaluation reaches the initializer; the mapped positions are
 * not passed on.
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
  [ScriptGeneratorType(typeof(RevolveHelixPointCommandInitializer))]
  public class RevolveHelixPoint
  {
    private RevolveHelixPoint() {}

    [LocalizedParameter("revolveAxis", "ScriptRevolveAxis", null)]
    [SelectionValidationAttribute2("ExtrudePoints", "selection", (SelectionType)176, 0, (ValidationComparer)0, "ScriptSelection", null, "ScriptPointDatumPointCurveSelectionError")]
    [LocalizedParameter("options", "ScriptOptions", null)]
    public static RevolveHelixPointCommandResult Execute(ISelection selection, Line revolveAxis, RevolveHelixPointCommandOptions options, ICommandInfo info = null)
    {
      // The validation rules are read by reflection from this method's attributes; "selection"
      // must match the parameter name declared there.
      List<SelectionValidationAttribute2> attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
      ICollection<IEvaluation> pointSelection = SelectionValidation.SelectionValid(attributes, selection, "selection");

      // A height or pitch equal to zero within Accuracy tolerance yields success with null info
      // and no command. Validation has already run by this point.
      if (Accuracy.EqualDoubles(options.Height, 0) || Accuracy.EqualDoubles(options.Pitch, 0))
        return new RevolveHelixPointCommandResult(true, null);

      // A temporary command info is created only when the caller supplied none.
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
      IPart part = null;
      Dictionary<IEvaluation, Point3D> evaluationPositions = new Dictionary<IEvaluation, Point3D>();

      // A position is gathered for every item even though only the first key is used below. Add
      // still throws on a repeated evaluation.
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
          Point3D pointPosition = new Point3D(0,0,0);
          pointPosition = ((OblaLio.Sketch.SketchCurve)point).TrimmedCurve.StartPoint;
          evaluationPositions.Add(point, pointPosition);
        }
        // The last item whose parent is an IPart decides the part; the part is null when no item
        // has one.
        IPart parentPart = point.Parent as IPart;
        if (parentPart != null)
          part = parentPart;
      }
      double height = options.Height;
      double pitch = options.Pitch;
      double taperAngle = options.TaperAngle;
      bool helixRightHanded = options.HelixRightHanded;
      bool pullSymmetric = options.PullSymmetric;
      bool backwards = options.Backwards;
      bool bothSides = options.BothSides;
      // FirstOrDefault takes whichever entry the dictionary enumerates first; with no entries the
      // key is null. Every setting comes from options except one literal true flag.
      RevolveHelixPointCommandInitializer commandInitializer = new RevolveHelixPointCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow,
        part, evaluationPositions.FirstOrDefault().Key, Line.Unwrap("line", revolveAxis), height, pitch, taperAngle, helixRightHanded, pullSymmetric, backwards, true, bothSides, info);

      return new RevolveHelixPointCommandResult(commandInitializer.Execute(), info);
    }
  }
}
