/*
 * Runs the mesh select-by-source-geometry command from a script. It collects the reference
 * evaluations into a set and the mesh evaluations into a list, executes the command through the
 * current session, and wraps the command's resulting selection as the return value.
 */
#pragma warning disable 1591
using OblaLio.Api.V17.Scripting.Selection;

namespace OblaLio.Api.V17.Scripting.Commands
{
  using System;
  using System.Collections.Generic;
  using Geometry;
  using UserInterface;
  using OblaLio.Commands;
  using OblaLio.Commands.Script;

  public class FacetSelectBySourceGeometry
  {
    public static Selection.ISelection Create(Selection.ISelection referenceGeometry, Selection.ISelection meshes, ICommandInfo info = null)
    {
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
      if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
      {
        throw new System.Exception("Improper license");
      }
      
      var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;

      // A hash set is used, so a reference item that appears twice is passed only once.
      var refList = new HashSet<OblaLio.IEvaluation>();
      foreach(var item in referenceGeometry.GetEvaluations())
      {
        refList.Add(item);
      }

      ICollection<OblaLio.IMesh> meshList = new List<OblaLio.IMesh>();
      foreach (var item in meshes.GetEvaluations())
      {
        // Non-mesh items in the mesh selection are dropped. An empty list is still passed to the
        // command.
        if(item is OblaLio.IMesh)
        {
          meshList.Add(item as OblaLio.IMesh);
        }
      }

      var command = new MeshSelectBySourceGeometryCommand(window, refList, meshList);
      OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
      return new Selection.Selection(command.Selection.CreateWrapper());
    }

  }
}
#pragma warning restore 1591
