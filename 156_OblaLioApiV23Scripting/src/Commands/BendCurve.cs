using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Linq;
using System.Reflection;

namespace OblaLio.Api.V23.Scripting.Commands
{
  using Session = OblaLio.UserInterface.Session;
  /// <summary>
  /// Command to bend a sketch curve
  /// </summary>
  [ScriptGeneratorType(typeof(SketchBendCurveCommandInitializer))]
  public class BendCurve
  {
    /// <summary>
    /// Private so the class only exposes its static entry point.
    /// </summary>
    private BendCurve()
    {
    }

    /// <summary>
    /// Bend a sketch curve by dragging the midpoint of the curve
    /// </summary>
    /// <param name="selection">The selection of curves to be transformed</param>
    /// <param name="dirZ">The direction to bend the curve</param>
    /// <param name="dragPoint">The point to drag the curve</param>
    /// <param name="options">The bend options</param>
    /// <param name="info">The command information that is used to keep track of state</param>
    /// <returns>A CommandResult indicating whether the command executed or if there was an error</returns>
    [SelectionValidationAttribute2("Bend", "selection", SelectionType.Curve, 1, ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptCurveSelectionError")]
    public static SketchBlendCurveResult Execute(ISelection selection, [LocalizedParameter("dirZ", "ScriptDirZ", null)] Direction dirZ, [LocalizedParameter("dragPoint", "ScriptDragPoint", null)] Point dragPoint, [LocalizedParameter("options", "ScriptOptions", null)] BendOptions options, ICommandInfo info = null)
    {
      var validations = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
      // Only the first evaluation that is a sketch curve is bent, and any further curves are
      // ignored. If none is a sketch curve, null reaches the initializer.
      var sketchCurve = SelectionValidation.SelectionValid(validations, selection, "selection").FirstOrDefault(e => e is ISketchCurve) as ISketchCurve;
      try
      {
        info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
        IInteractionWindow window = InteractionWindow.ActiveWindow;
        // options is dereferenced here without a null check, so a script must pass a BendOptions
        // instance.
        var init = new SketchBendCurveCommandInitializer(window, sketchCurve, dirZ.RemoveWrapper(), dragPoint.RemoveWrapper(), options.DragByOrigin, info);
        init.Execute();
      }
      catch (ArgumentException)
      {
        // Argument errors go back to the script unchanged.
        throw;
      }
      catch (Exception ex)
      {
        // An ArgumentException wrapped inside another exception is unwrapped so the script sees
        // the real message. Any other exception stops here, and the method returns a result
        // built with false.
        if (ex.InnerException is ArgumentException)
          throw ex.InnerException;
        return new SketchBlendCurveResult(false, info);
      }
      return new SketchBlendCurveResult(true, info);
    }
  }
}
