/*
 * Records a fix of all beam connections in two steps on the same instance: GeneratePreScript turns
 * each gap into a selection string and stores it in _points, and GenerateScript later reads those
 * strings. GenerateScript returns null when there is no scripting context or recording is off. It
 * writes an options object only if at least one option line is needed, then picks one of three
 * script forms: excluding the stored gaps from the found problem areas, fixing them as an explicit
 * group, or finding and fixing everything. If GeneratePreScript has not run, or found no gaps, the
 * find-and-fix form is used.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Text;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Api = global::OblaLio.Api;
	using Session = OblaLio.UserInterface.Session;
	public class FixAllBeamConnectionsScriptGenerator : Api.Scripting.ScriptGenerator<FixAllConnectBeamsCommandInitializer>
	{
		/// <summary>
		/// State shared between the two calls: one selection string per gap, in the order of
		/// initializer.Gaps.
		/// </summary>
		private ICollection<string> _points;

		public override void GeneratePreScript(FixAllConnectBeamsCommandInitializer initializer)
		{
			// Each gap is a pair whose two items go to the single-gap generator's
			// GetSelectionPoints, so both generators map a gap to sketch objects in the same way.
			_points = (from p in initializer.Gaps
					   select ScriptingHelper.GenerateSelection(FixBeamConnectionsScriptGenerator.GetSelectionPoints(p.Item1, p.Item2))).ToList();
		}

		public override string GenerateScript(FixAllConnectBeamsCommandInitializer initializer)
		{
			if (Session.Current.ScriptingContext == null)
				return null;
			if (!Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
				return null;

			StringBuilder command = new StringBuilder();
			StringBuilder options = new StringBuilder();
			bool bIsOptionSetUsed = false;
			// Option lines are gathered in their own builder so that the options constructor line
			// is written only when at least one option is set.
			if (!Accuracy.EqualLengths(initializer.Distance, FixBeamConnectionsOptions.DefaultDistance) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				options.AppendLine(string.Format("options.Distance = {0}", ScriptingHelper.GenerateCodeForLength(initializer.Distance)));
			if (initializer.FreeEndsOnly || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				options.AppendLine(string.Format("options.FreeEndsOnly = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.FreeEndsOnly)));

			// Example: with Distance at its default, FreeEndsOnly false and no verbose recording,
			// no options are written and the script is "result = FixBeamConnections.FindAndFix()".
			if (!string.IsNullOrEmpty(options.ToString()))
			{
				command.AppendLine("options = FixBeamConnectionsOptions()");
				command.Append(options);
				bIsOptionSetUsed = true;
			}

			// A selection that was excluded by the user
			if (!initializer.FromSelection &&
				_points != null && _points.Count > 0)
			{
				// The stored gaps are the ones the user left out; problem areas are found first,
				// each stored gap is excluded, and Fix handles the rest.
				command.AppendLine(string.Format("command = FixBeamConnections({0})", bIsOptionSetUsed ? "options" : string.Empty));
				command.AppendLine("problemAreas = command.FindProblemAreas()");
				foreach (var point in _points)
				{
					command.AppendLine(string.Format("command.ExcludeProblemArea({0})", point));
				}
				command.AppendLine(string.Format("result = command.Fix()"));
			}
			else if (initializer.FromSelection &&
				_points != null && _points.Count > 0)
			{
				// Here the stored gaps are the ones the user chose, so they are passed as the
				// group to fix.
				command.AppendLine("group = List[ISelection]()");
				foreach (string point in _points)
				{
					command.AppendLine(string.Format("group.Add({0})", point));
				}
				if (bIsOptionSetUsed)
				{
					command.AppendLine(string.Format("result = FixBeamConnections.FixGroup(group, options)"));
				}
				else
				{
					command.AppendLine(string.Format("result = FixBeamConnections.FixGroup(group)"));
				}
			}
			else
			{
				// Reached when _points is null or empty, whatever FromSelection holds.
				if (bIsOptionSetUsed)
				{
					command.AppendLine(string.Format("result = FixBeamConnections.FindAndFix(options)"));
				}
				else
				{
					command.AppendLine(string.Format("result = FixBeamConnections.FindAndFix()"));
				}
			}

			return command.ToString();
		}
	}
}
