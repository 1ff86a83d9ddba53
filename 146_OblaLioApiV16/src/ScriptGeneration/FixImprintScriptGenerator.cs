/*
 * Records a fix of specific imprints. GeneratePreScript stores a selection string built from the
 * evaluations. GenerateScript writes it as a selection variable, then picks FixSpecificFaces,
 * FixSpecificEdges or FixSpecificCurves from the imprint type.
 */
using System;
using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
	public class FixImprintScriptGenerator : ScriptGenerator<FixImprintCommandInitializer>
	{
		private string _selectionString;

		public override void GeneratePreScript(FixImprintCommandInitializer initializer)
		{
			_selectionString = ScriptingHelper.GenerateSelection(initializer.Evals);
		}

		public override string GenerateScript(FixImprintCommandInitializer initializer)
		{
			StringBuilder builder = new StringBuilder();

			var commandInfo = initializer.CommandInfo;
			// The leading comma lets the name follow the selection; without command info only the
			// selection is passed.
			var commandName = commandInfo == null ? string.Empty : ", " + commandInfo.Name;

			builder.AppendLine(string.Format("selection = {0}", _selectionString));
			switch (initializer.Type)
			{
				case ImprintType.Faces:
					builder.AppendLine(string.Format("result = FixImprint.FixSpecificFaces(selection{0})", commandName) );
					break;
				case ImprintType.Edges:
					builder.AppendLine(string.Format("result = FixImprint.FixSpecificEdges(selection{0})", commandName) );
					break;
				case ImprintType.Curves:
					builder.AppendLine(string.Format("result = FixImprint.FixSpecificCurves(selection{0})", commandName) );
					break;
				// Any imprint type other than the three handled throws
				// ArgumentOutOfRangeException.
				default:
					throw new ArgumentOutOfRangeException();
			}

			return builder.ToString();
		}
	}
}
