/*
 * Writes script lines that set the same rigidity on each beam, with one line per beam in Objects
 * selection mode and two otherwise. The rigidity is formatted as a parameter each time it is
 * written. An empty beam list gives an empty string, since the builder is cleared first.
 */
using OblaLio.Api.V16.Scripting;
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
	public class SetBeamRigidityScriptGenerator : Api.Scripting.ScriptGenerator<SetBeamRigidityCommandInitializer>
	{
		/// <summary>
		/// This builder is a field; it is cleared at the start of each GenerateScript call, so
		/// each call returns only its own lines.
		/// </summary>
		StringBuilder command = new StringBuilder();
		public override string GenerateScript(SetBeamRigidityCommandInitializer initializer)
		{
			command.Clear();
			foreach (var beam in initializer.Beams)
			{
				// Objects mode refers to the beam through its named script object, so no selection
				// is written.
				if (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode == ScriptSelectionMode.Objects)
				{
					var input = ScriptingHelper.ToObject(beam);
					command.AppendLine(string.Format("result = SetBeamRigidity.Execute({0}.Item, {1})", input.Name,
						ScriptingHelper.GenerateCodeForParameter(initializer.Rigidity)));
				}
				else
				{
					// The beam variable is assigned again for each beam, so after the loop result
					// holds only the last beam's result.
					command.AppendLine(string.Format("beam = {0}", ScriptingHelper.GenerateSelection(ListHelper.List((ISelectionPoint)beam))));
					command.AppendLine(string.Format("result = SetBeamRigidity.Execute(beam, {0})", ScriptingHelper.GenerateCodeForParameter(initializer.Rigidity)));
				}
			}

			return command.ToString();
		}
	}
}
