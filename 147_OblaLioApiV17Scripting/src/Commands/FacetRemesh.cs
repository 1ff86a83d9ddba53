/*
 * Remeshes selected faceted meshes and mesh points through the core remesh command, gated on an
 * additive-manufacturing license. The overload without a selection reads the active selection and
 * delegates. The main overload runs the command and counts what it created. When new mesh points
 * exist, it makes them, together with the input points returned by GetAliveObjects, the active
 * selection.
 */
#pragma warning disable 1591
using OblaLio.Api.V17.Scripting.Selection;

namespace OblaLio.Api.V17.Scripting.Commands
{
  using System;
  using OblaLio.Commands;
  using OblaLio.Commands.Script;
  using Geometry;
  using Collections;
  using System.Collections.Generic;
  using System.Linq;
  using UserInterface;

  public class FacetRemesh
  {
    public static CommandResults.FacetRemeshResult Create(Selection.ISelection selection, CommandOptions.FacetRemeshOptions options = null, ICommandInfo info = null)
    {
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
      // The license is checked before the selection is read or any command is built.
      if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
      {
        throw new System.Exception("Improper license");
      }

      var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
      if (options == null)
      {
        options = new CommandOptions.FacetRemeshOptions();
      }

      // In the list passed to the command, meshes come first and mesh points after them.
      var meshes = selection.GetEvaluations().OfType<OblaLio.IMesh>().ToList();
      var meshPoints = selection.GetEvaluations().OfType<OblaLio.IMeshPoint>().ToList();
      var selectedItems = new List<OblaLio.IEvaluation>();
      selectedItems.AddRange(meshes);
      selectedItems.AddRange(meshPoints);

      Int32 createdItemCount = 0;

      // Angle tolerance and maximum edge length come from the options. The two -1.0 arguments and
      // the two boolean flags are fixed in this call.
      var command = new MeshRemeshCommandInitializer(window, selectedItems, options.AngleTolerance, -1.0, options.MaxEdgeLength, -1.0, false, true, info);
      command.Execute();

      // Created meshes add at most one to the count however many there are, while each created
      // mesh point adds one. The result reports success when the count is above zero. For example,
      // created meshes plus three points give a count of four.
      if (command.CreatedMeshes != null)
      {
        createdItemCount++;
      }

      var createdMeshePoints = command.CreatedMeshePoints;
      if (createdMeshePoints != null)
      {
        createdItemCount += createdMeshePoints.Count;
        List<OblaLio.IEvaluation> finalSel = null;

        if (createdMeshePoints.Count > 0)
        {
          finalSel = new List<OblaLio.IEvaluation>();
          finalSel.AddRange(createdMeshePoints);
          finalSel.AddRange(meshPoints.GetAliveObjects());
        }

        // Runs only when the block above has not already built the list, so each item is added
        // once to the final selection.
        if (finalSel == null && createdMeshePoints.Count > 0)
        {
          if (finalSel == null)
          {
            finalSel = new List<OblaLio.IEvaluation>();
          }
          finalSel.AddRange(createdMeshePoints);
          finalSel.AddRange(meshPoints.GetAliveObjects());
        }

        if (finalSel != null)
        {
          Selection.Selection.Create(DocObjectGeneral.Wrap(finalSel)).SetActive();
        }
      }

      return new CommandResults.FacetRemeshResult(createdItemCount > 0, info);
    }

    public static CommandResults.FacetRemeshResult Create(CommandOptions.FacetRemeshOptions options = null, ICommandInfo info = null)
    {
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
      if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
      {
        throw new System.Exception("Improper license");
      }

      return Create(Selection.Selection.GetActive(), options, info);
    }
  }
}
#pragma warning restore 1591
