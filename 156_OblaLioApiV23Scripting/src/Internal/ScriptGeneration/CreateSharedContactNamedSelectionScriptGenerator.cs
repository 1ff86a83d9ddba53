/*
 * Records the command that builds a named selection from shared contacts. GeneratePreScript
 * flattens the initializer's contact topology lists into one selection line stored in a field.
 * GenerateScript, called after it, writes that line and a ShareTopologyNamedSelection.FixSpecific
 * call.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;


using ScriptGenerator = OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.CreateSharedContactNamedSelectionCommandInitializer>;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class CreateSharedContactNamedSelectionScriptGenerator : ScriptGenerator
  {
    private string selectionString;

    public override void GeneratePreScript(CreateSharedContactNamedSelectionCommandInitializer initializer)
    {
      Collection<SelectionPoint> points = new Collection<SelectionPoint>() ;
      foreach(IList<SelectionPoint> selPoints in initializer.ContactTopologyLists)
      {
        // Lists with zero or one point are skipped entirely, so only groups of two or more are
        // kept; e.g. lists of sizes 1, 3 and 2 contribute up to five points.
        if (selPoints.Count > 1)
        {
          foreach(SelectionPoint selPoint in selPoints)
          {
            // Within a kept list, points without a Target are still dropped, so a kept list may
            // add fewer points than its count.
            if(selPoint.Target != null)
              points.Add(selPoint);
          }
        }          
      }

      selectionString = string.Format("selection = {0}\n",
          ScriptingHelper.GenerateSelection(points.Cast<ISelectionPoint>().ToList()));
    }

    public override string GenerateScript(CreateSharedContactNamedSelectionCommandInitializer initializer)
    {
      System.Text.StringBuilder script = new System.Text.StringBuilder();
      script.Append(selectionString);


      ICommandInfo commandInfo = initializer.CommandInfo;
      // When command info is present, its name is passed as an extra argument.
      script.AppendFormat("result = ShareTopologyNamedSelection.FixSpecific(selection{0})\n", commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
      return script.ToString();
    }
  }
}
