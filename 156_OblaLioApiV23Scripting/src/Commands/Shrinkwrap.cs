/*
 * Runs a mesh shrinkwrap from a script. The main Create checks the body and face selections
 * against its own validation attributes and fills in missing options and command info. It then
 * turns each evaluation into a selection point and passes everything to
 * MeshShrinkwrapCommandInitializer, returning its result together with the command info. The
 * shorter overload forwards to it with an empty face selection.
 */
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using System.Linq;
using System.Reflection;
using OblaLio.Commands.AdditiveManufacturing;

namespace OblaLio.Api.V23.Scripting.Commands
{
  using Session = OblaLio.UserInterface.Session;
  using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
  /// <summary>
  /// The Shrinkwrap command
  /// </summary>
  public class Shrinkwrap
  {
    private Shrinkwrap()
    {
    }

    [SelectionValidationAttribute2("Shrinkwrap", "bodies", SelectionType.All, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptSelectionError")]
    [SelectionValidationAttribute2("Shrinkwrap", "faces", SelectionType.All, -1, ValidationComparer.Equal, "ScriptSecondarySelection", null, "ScriptSelectionError")]
    public static ShrinkwrapResult Create(ISelection bodies, ISelection faces, [LocalizedParameter("options", "ScriptOptions", null)] ShrinkwrapOptions options = null, ICommandInfo info = null)
    {
      // Reads the validation attributes declared on this method by reflection; SelectionValid then
      // applies the one whose parameter name matches each selection.
      var validations = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
      var bodyEvaluations = SelectionValidation.SelectionValid(validations, bodies, "bodies");
      var faceEvaluations = SelectionValidation.SelectionValid(validations, faces, "faces");

      // Options are optional, so a default instance supplies every setting the initializer needs.
      if (options == null)
      {
        options = new ShrinkwrapOptions();
      }

      // When the caller passes no command info, a temporary one is created so the returned result
      // always carries one.
      info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

      IInteractionWindow window = InteractionWindow.ActiveWindow;
      // Each evaluated object is wrapped as a selection point with no pick location.
      var bodyObj = bodyEvaluations.Select(eval => new SelectionPoint(eval, null)).ToList();

      // A null face selection becomes an empty list, so the initializer always receives a list.
      var faceObj = faces == null ? new System.Collections.Generic.List<SelectionPoint>() : faceEvaluations.Select(eval => new SelectionPoint(eval, null)).ToList();
      var minSize = options.MinSize;
      var maxSize = options.MaxSize;
      bool useDefaultAngle = options.AngleTolerance.HasValue;
      var angle = options.AngleTolerance ?? 0.766044443118978;
      var normal = options.CurvatureNormalAngle;
      var keepOriginal = options.KeepOriginal;
      // A null secondary size is passed on as -1.
      var secondarySize = options.SecondarySize ?? -1d;

      var init = new MeshShrinkwrapCommandInitializer(window, bodyObj, faceObj, minSize, maxSize, useDefaultAngle, angle, normal, keepOriginal, secondarySize, info, true);
      var result = init.Execute();
      
      return new ShrinkwrapResult(result, info);
    }

    /// <summary>
    /// Wrapped closed 3D bodies in a tighter envelope while maintaining sharp corners
    /// </summary>
    /// <param name="bodies">The selection of bodies that will be shrinkwrapped</param>
    /// <param name="options">The shrinkwrap options</param>
    /// <param name="info">The command information that is used to keep track of state</param>
    /// <returns>A CommandResult indicating whether the command executed or if there was an error</returns>
    public static CommandResult Create(ISelection bodies, ShrinkwrapOptions options = null, ICommandInfo info = null)
    {
      // Supplies a new, empty selection for the faces parameter and lets the main overload do all
      // the work.
      return Create(bodies, new Selection.Selection(), options, info);
    }
  }
}
