/*
 * Writes script lines that set a profile on each beam, in one of two forms depending on the
 * recording's selection mode. Objects mode writes one Execute line that refers to named script
 * objects; any other mode writes inline selections of the beam and profile and then Execute. An
 * empty beam list gives an empty string.
 */
using System.Text;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Collections;
using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Api = global::OblaLio.Api;
	using Session = OblaLio.UserInterface.Session;
	public class SetBeamProfileScriptGenerator : Api.Scripting.ScriptGenerator<SetBeamProfileCommandInitializer>
	{
		public override string GenerateScript(SetBeamProfileCommandInitializer initializer)
		{
			StringBuilder command = new StringBuilder();
			foreach (var beam in initializer.Beams)
			{
				if (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode == ScriptSelectionMode.Objects)
				{
					// ToObject gives script objects whose names are used with ".Item"; the profile
					// is converted again for each beam inside the loop.
					var input = ScriptingHelper.ToObject(beam);
					var inputProfile = ScriptingHelper.ToObject(new SelectionPoint(initializer.Profile, null));
					command.AppendLine(string.Format("result = SetBeamProfile.Execute({0}.Item, {1}.Item)", input.Name, inputProfile.Name));
				}
				else
				{
					// The beam and profile variables are assigned again for every beam, so after
					// the loop result holds only the last beam's result.
					command.AppendLine(string.Format("beam = {0}", ScriptingHelper.GenerateSelection(ListHelper.List((ISelectionPoint)beam))));
					command.AppendLine(string.Format("profile = {0}", ScriptingHelper.GenerateSelection(ListHelper.List(initializer.Profile))));
					command.AppendLine("result = SetBeamProfile.Execute(beam, profile)");
				}
			}

			return command.ToString();
		}
	}
}
