/*
 * Records a fix of all beam splits in two steps on the same instance. GeneratePreScript turns each
 * chosen intersection into argument text made of a two-point selection and an external
 * intersection type, taking included intersections when FromSelection is true and excluded ones
 * otherwise. GenerateScript returns null without a scripting context or with recording off;
 * otherwise it writes any needed options and then one of three forms: excluding the stored
 * intersections from the found problem areas, fixing them as a group of BeamSplit objects, or
 * finding and fixing all. With no stored entries the find-and-fix form is used.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Api = global::OblaLio.Api;
	using Session = OblaLio.UserInterface.Session;
	public class FixAllBeamSplitsScriptGenerator : Api.Scripting.ScriptGenerator<FixAllSplitBeamsCommandInitializer>
	{
		/// <summary>
		/// Each entry is argument text of the form "selection, type", read by GenerateScript on the
		/// same instance.
		/// </summary>
		private ICollection<string> _points;

		public override void GeneratePreScript(FixAllSplitBeamsCommandInitializer initializer)
		{
			// A new list on each call keeps entries from an earlier command out of this one.
			_points = new List<string>();
			// The source list follows FromSelection, matching GenerateScript: included
			// intersections become group members, excluded ones become ExcludeProblemArea calls.
			foreach (IHasBeamIntersection v in (initializer.FromSelection ? initializer.Include : initializer.ExcludePoints))
			{
				// The selection holds the target point and the tool beam, the beam selected with
				// the target point's selection info.
				string select = ScriptingHelper.GenerateSelection(new List<ISelectionPoint>() {
					v.Intersection.TargetPoint,
					new SelectionPoint(v.Intersection.ToolBeam, v.Intersection.TargetPoint.SelectionInfo)
				});
				// The internal in/out type is mapped to its external form before being written as
				// a parameter.
				_points.Add(string.Format("{0}, {1}", select, ScriptingHelper.GenerateCodeForParameter(IntersectionTypeHelper.GetExternal(v.Intersection.InOutType))));
			}
		}

		public override string GenerateScript(FixAllSplitBeamsCommandInitializer initializer)
		{
			if (Session.Current.ScriptingContext == null)
				return null;
			if (!Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
				return null;

			StringBuilder command = new StringBuilder();
			ICommandInfo commandInfo = initializer.CommandInfo;
			string cmdId = commandInfo == null ? string.Empty : commandInfo.Name;
			// Example: a command named X gives cmdId "X" and name ", X"; a null command info or an
			// empty name leaves both empty.
			string name = (string.IsNullOrEmpty(cmdId)) ? string.Empty : ", " + cmdId;

			StringBuilder options = new StringBuilder();
			// IgnoreSimilarPercent is written when it differs from the default; IgnoreEndCases
			// only when false, so true is treated as the default; verbose recording writes both.
			if (!Accuracy.EqualDoubles(initializer.SimilarityValue, FixBeamSplitsOptions.DefaultIgnoreSimilarPercent) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				options.AppendLine(string.Format("options.IgnoreSimilarPercent = {0}", ScriptingHelper.GenerateCodeForDouble(initializer.SimilarityValue)));
			if (!initializer.IgnoreEndCases || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				options.AppendLine(string.Format("options.IgnoreEndCases = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.IgnoreEndCases)));

			bool bIsOptionSetUsed = false;
			if (!string.IsNullOrEmpty(options.ToString()))
			{
				command.AppendLine("options = FixBeamSplitsOptions()");
				command.Append(options);
				bIsOptionSetUsed = true;
			}

			if (!initializer.FromSelection &&
				_points != null && _points.Count > 0)
			{
				command.AppendLine(string.Format("command = FixBeamSplits({0})", bIsOptionSetUsed ? "options" : string.Empty));
				command.AppendLine("problemAreas = command.FindProblemAreas()");
				foreach (var point in _points)
				{
					command.AppendLine(string.Format("command.ExcludeProblemArea({0})", point));
				}
				command.AppendLine(string.Format("result = command.Fix({0})", cmdId));
			}
			else if (initializer.FromSelection &&
				_points != null && _points.Count > 0)
			{
				command.AppendLine("group = List[BeamSplit]()");
				foreach (string point in _points)
				{
					// Each entry's two parts become the two constructor arguments of BeamSplit.
					command.AppendLine(string.Format("group.Add(BeamSplit({0}))", point));
				}
				if (bIsOptionSetUsed)
				{
					command.AppendLine(string.Format("result = FixBeamSplits.FixGroup(group, options{0})", name));
				}
				else
				{
					command.AppendLine(string.Format("result = FixBeamSplits.FixGroup(group{0})", name));
				}
			}
			else
			{
				// Reached when _points is null or empty.
				if (bIsOptionSetUsed)
				{
					command.AppendLine(string.Format("result = FixBeamSplits.FindAndFix(options{0})", name));
				}
				else
				{
					command.AppendLine(string.Format("result = FixBeamSplits.FindAndFix({0})", cmdId));
				}
			}

			return command.ToString();
		}
	}
}
