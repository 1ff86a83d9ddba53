using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using EvalTrackerCommandInitializer = OblaLio.Commands.Script.EvalTrackerCommandInitializer;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
	/// <summary>
	/// <see cref="ScriptGenerator{T}"/> for <see cref="FixAllImprintCurvesAndPointsCommandInitializer"/>
	/// </summary>
	public class FixAllImprintCurvesAndPointsScriptGenerator : ScriptGenerator<FixAllImprintCurvesAndPointsCommandInitializer>
	{
		/// <summary>
		/// One selection string is kept per excluded area, in the order the initializer gives them.
		/// </summary>
		private List<string> _excludedAreas;

		/// <summary>
		/// Prepare script parameters before the editor exits recording mode. Use this method to save parameters that will be
		/// used in the script generation to ensure that parameters relevant to the operation, such as the state of the
		/// cancellable thumbnail editor are processed and ignored when the script is later generated.
		/// </summary>
		/// <param name="initializer">The initializer passed through to <see cref="GenerateScript(FixAllImprintCurvesAndPointsCommandInitializer)"/>.</param>
		public override void GeneratePreScript(FixAllImprintCurvesAndPointsCommandInitializer initializer)
		{
			_excludedAreas = new List<string>();
			foreach (ICollection<SelectionPoint> area in initializer.ExcludedAreas)
				_excludedAreas.Add(ScriptingHelper.GenerateSelection(area.Cast<ISelectionPoint>().ToList(), orderDependent: false));
		}

		/// <summary>
		/// Generates a command sequence equivalent to manually activating the command.
		/// </summary>
		/// <param name="initializer">The initializer for the command.</param>
		/// <returns>The generated command sequence</returns>
		public override string GenerateScript(FixAllImprintCurvesAndPointsCommandInitializer initializer)
		{
			var script = new StringBuilder();
			// An empty result means every value is at its default and recording is not verbose, so
			// no options object is created.
			var options = GetOptions(initializer.Tolerance, initializer.SearchFaces, initializer.SearchEdges, initializer.SearchCurves, initializer.ImprintInstanceType);
			if (!string.IsNullOrEmpty(options))
			{
				script.AppendLine(options.Trim());
			}
			var cmdInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
			var nameStr = cmdInfo == null ? string.Empty : ((IScriptObject)cmdInfo).Name;
			var nameParam = cmdInfo == null ? string.Empty : ", " + nameStr;
			// Excluded areas need the command object form, because problem areas must be found
			// before any of them can be excluded.
			if (_excludedAreas.Any())
			{
				script.AppendLine(string.Format("command = FixImprint({0})", string.IsNullOrEmpty(options) ? string.Empty : "options"));
				script.AppendLine("problemAreas = command.FindProblemAreas()");
				foreach (var excludedSelection in _excludedAreas)
				{
					script.AppendLine(string.Format("command.ExcludeProblemArea({0})", excludedSelection));
				}
				// Here the name is passed as the only argument, without a leading comma, since Fix
				// takes no other arguments.
				script.AppendLine(string.Format("result = command.Fix({0})", nameStr));
			}
			else
				script.AppendLine(string.IsNullOrEmpty(options) ? string.Format("result = FixImprint.FindAndFix({0})", nameStr) : string.Format("result = FixImprint.FindAndFix(options{0})", nameParam));
			return script.ToString();
		}

		/// <summary>
		/// Search flags default to true, so a flag is written only when it is false, unless
		/// recording is verbose.
		/// </summary>
		internal static string GetOptions(double distance, bool faces, bool edges, bool curves, ImprintInstanceType imprintInstanceType)
		{
			var lines = new StringBuilder();
			if (!UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord &&
				Accuracy.EqualDoubles(distance, FixImprintOptions.DeaultTolerance) && faces && edges && curves &&
				imprintInstanceType == ImprintInstanceType.All)
				return string.Empty;

			lines.AppendLine("options = FixImprintOptions()");
			if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
				!Accuracy.EqualDoubles(distance, FixImprintOptions.DeaultTolerance))
			{
				lines.AppendLine(string.Format("options.Tolerance = {0}", ScriptingHelper.GenerateCodeForLength(distance)));
			}
			if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !faces)
			{
				lines.AppendLine(string.Format("options.SearchFaces = {0}", faces));
			}
			if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !edges)
			{
				lines.AppendLine(string.Format("options.SearchEdges = {0}", edges));
			}
			if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !curves)
			{
				lines.AppendLine(string.Format("options.SearchCurves = {0}", curves));
			}
			if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
				imprintInstanceType != ImprintInstanceType.All)
			{
				lines.AppendLine("options.ImprintInstanceType = " + ScriptingHelper.GenerateCodeForParameter(imprintInstanceType));
			}
			return lines.ToString().Trim();
		}
	}
}
