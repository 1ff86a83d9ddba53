/*
 * Records a fix-all-imprints command. GeneratePreScript turns each excluded area into a selection
 * string and keeps the list in a field that GenerateScript reads, so it must run first.
 * GenerateScript writes an optional options block from GetOptions. With exclusions it builds a
 * FixImprint command, finds problem areas, excludes each stored area and calls Fix; otherwise it
 * writes a single FindAndFix call.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Session = OblaLio.UserInterface.Session;
	public class FixAllImprintsScriptGenerator : ScriptGenerator<FixAllImprintCommandInitializer>
	{
		private List<string> _excludedAreas;
		public override void GeneratePreScript(FixAllImprintCommandInitializer initializer)
		{
			// The list is recreated on each call, so areas from an earlier command do not carry
			// over.
			_excludedAreas = new List<string>();

			foreach (var item in initializer.ExcludedAreas)
			{
				_excludedAreas.Add(ScriptingHelper.GenerateSelection(item.Cast<ISelectionPoint>().ToList(), null, true));
			}
		}

		public override string GenerateScript(FixAllImprintCommandInitializer initializer)
		{
			StringBuilder builder = new StringBuilder();
			var options = GetOptions(initializer.Tolerance, initializer.SearchFaces, initializer.SearchEdges , initializer.SearchCurves);
			if (!string.IsNullOrEmpty(options))
			{
				builder.AppendLine(options.Trim());
			}

			var commandInfo = initializer.CommandInfo;
			var commandName = commandInfo == null ? string.Empty : commandInfo.Name;
			// Fix and the bare FindAndFix take the name as their only argument, while
			// FindAndFix(options, name) needs a separating comma.
			var commandNameWithComma = commandInfo == null ? string.Empty : ", " + commandName;

			if (_excludedAreas.Any())
			{
				// The options variable is passed only if an options block was written above.
				builder.AppendLine(string.Format("command = FixImprint({0})", string.IsNullOrEmpty(options) ? string.Empty : "options" ));
				builder.AppendLine("problemAreas = command.FindProblemAreas()");
				foreach (var exclude in _excludedAreas)
				{
					builder.AppendLine(string.Format("command.ExcludeProblemArea({0})", exclude));
				}
				builder.AppendLine(string.Format("result = command.Fix({0})", commandName ));
			}
			else
			{
                builder.AppendLine(string.IsNullOrEmpty(options)
                    ? string.Format("result = FixImprint.FindAndFix({0})", commandName)
                    : string.Format("result = FixImprint.FindAndFix(options{0})", commandNameWithComma));
			}

			return builder.ToString();
		}

		/// <summary>
		/// Returns an empty string when verbose recording is off and every setting is at its
		/// default, meaning the tolerance equals FixImprintOptions.DeaultTolerance by
		/// Accuracy.EqualDoubles and all three searches are on. Otherwise it returns the options
		/// lines with the trailing newline trimmed. Each line is written under verbose recording or
		/// when its value differs from the default.
		/// </summary>
		internal static string GetOptions(double distance, bool faces, bool edges, bool curves)
		{
			StringBuilder optionsbuilder = new StringBuilder();

			var shouldCreateOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
				!Accuracy.EqualDoubles(distance, FixImprintOptions.DeaultTolerance) ||
				faces == false || edges == false || curves == false;

			if (!shouldCreateOptions)
				return string.Empty;

			optionsbuilder.AppendLine("options = FixImprintOptions()");

			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualDoubles(distance, FixImprintOptions.DeaultTolerance))
				optionsbuilder.AppendLine(string.Format("options.Tolerance = {0}", ScriptingHelper.GenerateCodeForLength(distance)));

			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || faces == false)
				optionsbuilder.AppendLine(string.Format("options.SearchFaces = {0}", faces ));

			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || edges == false)
				optionsbuilder.AppendLine(string.Format("options.SearchEdges = {0}", edges ));

			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || curves == false)
				optionsbuilder.AppendLine(string.Format("options.SearchCurves = {0}", curves ));

			return optionsbuilder.ToString().Trim();
		}
	}
}
