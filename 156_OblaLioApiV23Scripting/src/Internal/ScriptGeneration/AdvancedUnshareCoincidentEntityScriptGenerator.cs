/*
 * Records the advanced unshare command as script in two steps. GeneratePreScript gathers the
 * initializer's edges, beams, faces, edge points and beam points to unshare into one selection
 * line kept in a field. GenerateScript, which must be called afterwards, writes that line followed
 * by an Unshare.FixSpecific call. The selection order follows the five loops, so all edges come
 * before all beams, then faces, edge points and beam points.
 */
using System.Linq;

using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;


using ScriptGenerator = OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.AdvancedUnshareCoincidentEntityCommandInitializer>;
using OblaLio.UserInterface;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class AdvancedUnshareCoincidentEntityScriptGenerator : ScriptGenerator
  {
    private string selectionString;

    public override void GeneratePreScript(AdvancedUnshareCoincidentEntityCommandInitializer initializer)
    {
      ICollection<SelectionPoint> points = new Collection<SelectionPoint>();
      foreach (SelectionPoint edgePoint in initializer.EdgesToUnshare)
      {
        // Each of the five loops keeps a point only when it has a Target and
        // ShareTopologyHelper.IsValidTargetForUnShare accepts that target; the null test comes
        // first so the helper never receives a null.
        if (edgePoint.Target != null && ShareTopologyHelper.IsValidTargetForUnShare(edgePoint.Target))
          points.Add(edgePoint);
      }

      foreach (SelectionPoint beam in initializer.BeamsToUnshare)
      {
        if (beam.Target != null && ShareTopologyHelper.IsValidTargetForUnShare(beam.Target))
          points.Add(beam);
      }

      foreach (SelectionPoint face in initializer.FacesToUnshare)
      {
        if (face.Target != null && ShareTopologyHelper.IsValidTargetForUnShare(face.Target))
          points.Add(face);
      }

      foreach (SelectionPoint edgePointToUnshare in initializer.EdgePointsToUnshare)
      {
        if (edgePointToUnshare.Target != null && ShareTopologyHelper.IsValidTargetForUnShare(edgePointToUnshare.Target))
          points.Add(edgePointToUnshare);
      }

      foreach (SelectionPoint beamPointToUnshare in initializer.BeamPointsToUnshare)
      {
        if (beamPointToUnshare.Target != null && ShareTopologyHelper.IsValidTargetForUnShare(beamPointToUnshare.Target))
          points.Add(beamPointToUnshare);
      }

      // The trailing \n lets GenerateScript append the call directly after this line.
      selectionString = string.Format("selection = {0}\n",
          ScriptingHelper.GenerateSelection(points.Cast<ISelectionPoint>().ToList()));
    }

    public override string GenerateScript(AdvancedUnshareCoincidentEntityCommandInitializer initializer)
    {
      System.Text.StringBuilder script = new System.Text.StringBuilder();
      // No options are emitted for this command; the script is just the stored selection line and
      // the call.
      script.Append(selectionString);


      ICommandInfo commandInfo = initializer.CommandInfo;
      // When command info is present, its name is passed as an extra argument in the
      // output.
      script.AppendFormat("result = Unshare.FixSpecific(selection{0})\n", commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
      return script.ToString();
    }
  }
}
