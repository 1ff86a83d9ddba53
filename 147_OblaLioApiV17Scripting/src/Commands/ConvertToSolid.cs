/*
 * Converts the faceted meshes found in a script selection into solids by passing them to the
 * mesh-to-solid command initializer, then wraps the command's outcome and command info in a result
 * object.
 */
#pragma warning disable 1591
using OblaLio.Api.V17.Scripting.Selection;

namespace OblaLio.Api.V17.Scripting.Commands
{
  using OblaLio.Commands;
  using OblaLio.Commands.Script;
  using System.Linq;
  
  [ScriptGeneratorTypeAttribute(typeof(OblaLio.Commands.MeshToSolidCommandInitializer))]
  public class ConvertToSolid
  {
    public static CommandResults.ConvertToSolidResult Execute(Selection.ISelection selection, bool mergeFaces, ICommandInfo info = null)
    {      
      // Only evaluations that are meshes are kept, and other selected items are ignored. A
      // selection with no mesh throws before any command info is created.
      var meshes = selection.GetEvaluations().OfType<OblaLio.IMesh>();
      if(!meshes.Any())
        throw new System.ArgumentException("Invalid selection: expected at least on faceted body");

      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
      return new CommandResults.ConvertToSolidResult(new MeshToSolidCommandInitializer(meshes.Cast<OblaLio.IEvaluation>().ToList(), mergeFaces, info).Execute(), info);
    }
  }
}
#pragma warning restore 1591
