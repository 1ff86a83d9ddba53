/*
 * Records a beam-extraction command as a script. GeneratePreScript stores a "selection = ..." line
 * built from the initializer's points, only when BodyItems is not null. GenerateScript writes that
 * line and then an ExtractBeam.Execute call, and returns null when no selection line was stored.
 */
using System.Linq;
using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
	public class ExtractBeamScriptGenerator : ScriptGenerator<ExtractBeamFromSolidCommandInitializer>
	{
		private string selectionString;
		
		public override void GeneratePreScript(ExtractBeamFromSolidCommandInitializer initializer)
		{
			if (initializer.BodyItems != null)
				selectionString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.Points.Cast<ISelectionPoint>().ToList()));
		}

		public override string GenerateScript(ExtractBeamFromSolidCommandInitializer initializer)
		{
			if(!string.IsNullOrEmpty(selectionString))
			{
				var commandInfo = initializer.CommandInfo;
				// The command name, when present, follows the selection argument, hence the
				// leading comma.
				var commandName = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
			    StringBuilder sb = new StringBuilder();
                sb.AppendLine(selectionString);
				sb.AppendLine(string.Format("result = ExtractBeam.Execute(selection{0})", commandName ));
                return sb.ToString();
			}

			return null;
		}
	}
}
