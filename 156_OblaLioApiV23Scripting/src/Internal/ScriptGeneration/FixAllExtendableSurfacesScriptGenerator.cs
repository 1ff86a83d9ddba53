using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
	/// <summary>
	/// <see cref="ScriptGenerator{T}"/> for <see cref="FixAllExtendableSurfacesCommandInitializer"/>.
	/// </summary>
	public class FixAllExtendableSurfacesScriptGenerator : ScriptGenerator<FixAllExtendableSurfacesCommandInitializer>
	{
		private List<string> _excludedAreas;

		/// <summary>
		/// Every option except distance defaults to false, so a flag is written only when it is
		/// true, unless recording is verbose. All defaults together with non-verbose recording give
		/// an empty string.
		/// </summary>
		internal static string GetOptions(double distance, bool allowPartialIntersection, bool merge, bool trimSurface, bool allowSameBody, bool allowExtendToCurves)
		{
			var lines = new StringBuilder();
			if (!UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord &&
				OblaLio.Geometry.Accuracy.EqualDoubles(distance, FixExtendableSurfacesOptions.DefaultMaxEdgeDistance) &&
				!allowPartialIntersection && !merge && !trimSurface && !allowSameBody && !allowExtendToCurves)
					return string.Empty;
			
			lines.AppendLine("options = FixExtendableSurfacesOptions()");
			
			if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
				!OblaLio.Geometry.Accuracy.EqualDoubles(distance, FixExtendableSurfacesOptions.DefaultMaxEdgeDistance))
			{
				lines.AppendLine(string.Format("options.Distance = {0}", ScriptingHelper.GenerateCodeForLength(distance)));
			}

			if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || allowPartialIntersection)
			{
				lines.AppendLine(string.Format("options.AllowPartialIntersection = {0}", allowPartialIntersection));
			}

			if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || merge)
			{
				lines.AppendLine(string.Format("options.Merge = {0}", merge));
			}

			if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || trimSurface)
			{
				lines.AppendLine(string.Format("options.TrimSurface = {0}", trimSurface));
			}

			if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || allowSameBody)
			{
				lines.AppendLine(string.Format("options.AllowSameBody = {0}", allowSameBody));
			}

			if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || allowExtendToCurves)
			{
				lines.AppendLine(string.Format("options.AllowExtendToCurves = {0}", allowExtendToCurves));
			}
			return lines.ToString().Trim();
		}


		/// <summary>
		/// Prepare script parameters before the editor exits recording mode. Use this method to save parameters that will be
		/// used in the script generation to ensure that parameters relevant to the operation, such as the state of the
		/// cancellable thumbnail editor are processed and ignored when the script is later generated.
		/// </summary>
		/// <param name="initializer">The initializer passed through to <see cref="GenerateScript(FixAllExtendableSurfacesCommandInitializer)"/>.</param>
		public override void GeneratePreScript(FixAllExtendableSurfacesCommandInitializer initializer)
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
		public override string GenerateScript(FixAllExtendableSurfacesCommandInitializer initializer)
		{
			var script = new StringBuilder();
			var options = GetOptions(initializer.MaxDistance ?? FixExtendableSurfacesOptions.DefaultMaxEdgeDistance, initializer.AllowPartialIntersection,
				initializer.IsDoMerge, !initializer.Forward, initializer.SameBody, initializer.ExtendToCurves);
			if (!string.IsNullOrEmpty(options))
				script.AppendLine(options.Trim());

			// Areas to exclude require an explicit command instance so that exclusions can be
			// applied between finding and fixing.
			if (_excludedAreas.Any())
			{
				// An empty pair of parentheses constructs the command with default options.
				script.AppendLine(string.Format("command = FixExtendableSurfaces({0})", string.IsNullOrEmpty(options) ? string.Empty : "options"));
				script.AppendLine("problemAreas = command.FindProblemAreas()");
				foreach (var excludedSelection in _excludedAreas)
				{
					script.AppendLine(string.Format("command.ExcludeProblemArea({0})", excludedSelection));
				}
				script.AppendLine(string.Format("result = command.Fix()"));
			}
			else
				script.AppendLine(string.IsNullOrEmpty(options) ? string.Format("result = FixExtendableSurfaces.FindAndFix()") : string.Format("result = FixExtendableSurfaces.FindAndFix(options)"));
			return script.ToString();
		}
	}
}
