/*
 * Builds short display strings for script values, using "<br/>" as the line break: legacy smart
 * variables, components, groups, document objects, command results, fix-command options,
 * selections, datums, parts, geometry evaluations and intervals. Each GetText overload formats one
 * value type, and several call other overloads for their parts. For example, smart-variable text
 * formats its first unwrapped evaluation, and curve and surface evaluations format their point.
 * The object and IDocObject overloads return ToString only when the runtime type declares its own
 * ToString; otherwise they return an empty string. AddUI for a script smart variable passes the
 * evaluations of its temporary match to the AddUI overload that takes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Commands.ScriptObject;
using OblaLio.Commands.ScriptObject.Legacy;
using OblaLio.Geometry;
using OblaLio.Scripting.Legacy;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Commands;
using CommandOptions = OblaLio.Api.V16.Scripting.Commands.CommandOptions;

namespace OblaLio.Api.V16.Scripting.Internal
{
	using Api = global::OblaLio.Api;
	public partial class FlyoutData : OblaLio.Api.Scripting.IFlyoutData
	{
		/// <summary>
		/// The deleted, no-match and empty-evaluation cases each return the "Deprecated Smart
		/// Variable" header plus a single reason. With one evaluation, the prefix is chosen in this
		/// order: Bound state, then a weight equal to the full weight ("Full Match"), else a
		/// percentage. With several evaluations, the branches return a new string without the
		/// header, adding BaseName and "..." after the first evaluation's text.
		/// </summary>
		private string GetText(IEvalSmartVariable_Legacy smartVariable)
		{
			StringBuilder builder = new StringBuilder("Deprecated Smart Variable::<br/>    ");
			// The deleted state is checked before BoundOrBestMatch, so no match is looked up for a
			// deleted variable.
			if (smartVariable.State == SmartVariableState_Legacy.Deleted)
			{
				builder.AppendLine("Deleted object");
				return builder.ToString();
			}
			var match = smartVariable.BoundOrBestMatch(null);
			if (match == null)
			{
				builder.AppendLine("No match");
				return builder.ToString();
			}
			var evals = match.Evaluations;
			if (evals.Count == 0)
			{
				builder.AppendLine("No match");
				return builder.ToString();
			}
			double totalWeight = match.FullWeight;
			if (evals.Count == 1)
			{
				if (smartVariable.State == SmartVariableState_Legacy.Bound)
				{
					builder.AppendLine("Bound To:<br/>    " + GetText(RemoveWrapper(evals.First())));
					return builder.ToString();
				}
				else if (Accuracy.EqualLengths(match.Weight, totalWeight))
				{
					builder.AppendLine("Full Match:<br/>    " + GetText(RemoveWrapper(evals.First())));
					return builder.ToString();
				}
				else
				{
					// The cast truncates the percentage rather than rounding it. For example,
					// Weight 2 and FullWeight 3 give 66.66, which prints "Partial Match 66%".
					builder.AppendLine(string.Format("Partial Match {0}%:<br/>    ", (int)(match.Weight / totalWeight * 100)) + GetText(RemoveWrapper(evals.First())));
					return builder.ToString();
				}
			}
			else if (evals.Count > 1)
			{
				string displayText = GetText(RemoveWrapper(evals.First())) + "...";
				if (smartVariable.State == SmartVariableState_Legacy.Bound)
				{
					return "Bound To:<br/>    " + smartVariable.BaseName + ":<br/>    " + displayText;
				}
				else if (Accuracy.EqualLengths(match.Weight, totalWeight))
				{
					return "Full Match:<br/>    " + smartVariable.BaseName + ":<br/>    " + displayText;
				}
				else
				{
					return string.Format("Partial Match {0}%:<br/>    ", (int)(match.Weight / totalWeight * 100)) + smartVariable.BaseName + ":<br/>    " + displayText;
				}
			}
			return string.Empty;
		}

		private string GetText(Component comp)
		{
			// The source is resolved to its master occurrence before naming, so the text names the
			// master evaluation. CaptionHelper supplies the name when the master has no IHasName.
			IEvaluation evaluation = ComponentGeneral.Unwrap("value", comp).Source;
			evaluation = OblaLio.Occurrence.GetMaster<IEvaluation>(evaluation);
			var iHasName = evaluation as IHasName;
			if (iHasName != null)
				return string.Format("Component = {0}", iHasName.Name);
			else
				return string.Format("Component = {0}", OblaLio.CaptionHelper.GetName(evaluation, true));
		}

		private string GetText(ComponentGeneral comp)
		{
			// This matches the Component overload, except that it starts from SourceOccurrence
			// rather than Source.
			IEvaluation evaluation = ComponentGeneral.Unwrap("value", comp).SourceOccurrence;
			evaluation = OblaLio.Occurrence.GetMaster<IEvaluation>(evaluation);
			var iHasName = evaluation as IHasName;
			if (iHasName != null)
				return string.Format("Component = {0}", iHasName.Name);
			else
				return string.Format("Component = {0}", OblaLio.CaptionHelper.GetName(evaluation, true));
		}

		private string GetText(Group group)
		{
			return string.Format("Group = {0}", group.Name);
		}

		private string GetText(IDocObject docObject)
		{
			// Deleted objects are reported before reflection is tried on them.
			if (docObject.IsDeleted)
				return "Deleted Object";

			try
			{
				// GetMethods lists public methods, including inherited ones. A ToString declared
				// by any type other than object or ValueType means the type supplies its own text.
				// Otherwise the result is empty rather than the type name. Any exception thrown
				// here or by ToString also yields an empty string.
				if (docObject.GetType().GetMethods().Any(m => (m.Name == "ToString" && m.DeclaringType != typeof(object) && m.DeclaringType.FullName != "System.ValueType")))
					return docObject.ToString();
			}
			catch { }

			return string.Empty;
		}

		private string GetText(CommandResult command)
		{
			return String.Format("Result, Success={0}", command.Success);
		}
		
		private string GetText(FixCommandResult command)
		{
			return String.Format("FixResult, Success={0}, No of ProblemAreas fixed={1}", command.Success, command.Fixes);
		}

		private string GetText(CommandOptions.FixMissingFacesOptions opts)
		{
			return "MissingFacesOptions: <br/>" +
				String.Format("Angle = {0}<br/>", opts.Angle) +
				String.Format("Distance = {0}<br/>", opts.Distance) +
				String.Format("FixMethod = {0}<br/>", opts.FixMethod.ToString()) +
				String.Format("AllowMultiPatch = {0}", opts.AllowMultiPatch.ToString());
		}

		private string GetText(CommandOptions.FixGapsOptions opts)
		{
			return "FixGapsOptions: <br/>" +
				String.Format("Angle = {0}<br/>", opts.Angle) +
				String.Format("Distance = {0}<br/>", opts.Distance);
		}

		private string GetText(CommandOptions.FixSmallFacesOptions opts)
		{
			string s = String.Empty;
			s = "SmallFacesOptions: <br/>";
			// A null Area prints only "AreaEnabled = False". When Area is set, its value follows
			// on its own line. For example, Area null and Width 0.5 give "AreaEnabled =
			// False<br/>WidthEnabled = True<br/>Width = 0.5<br/>". Width is handled the same way.
			s += String.Format("AreaEnabled = {0}<br/>", opts.Area.HasValue);
				if (opts.Area.HasValue)
					s += String.Format("Area = {0}<br/>", opts.Area);
			s += String.Format("WidthEnabled = {0}<br/>", opts.Width.HasValue);
				if (opts.Width.HasValue)
					s += String.Format("Width = {0}<br/>", opts.Width);
            return s;
		}

		private string GetText(CommandOptions.FixSplitEdgesOptions opts)
		{
			string s = String.Empty;
			s = "SplitEdgesOptions: <br/>";
			// Each nullable limit prints an enabled flag, and its value only when present. Note
			// that the labels are "Length" and "Angle", not the property names.
			s += String.Format("MaxEdgeLengthEnabled = {0}<br/>", opts.MaxEdgeLength.HasValue);
			if (opts.MaxEdgeLength.HasValue)
				s += String.Format("Length = {0}<br/>", opts.MaxEdgeLength);
            s += String.Format("MinEdgeAngleEnabled = {0}<br/>", opts.MinEdgeAngle.HasValue);
				if (opts.MinEdgeAngle.HasValue)
					s += String.Format("Angle = {0}<br/>", opts.MinEdgeAngle);
			return s;
		}

		private string GetText(CommandOptions.FixShortEdgesOptions opts)
		{
			return "ShortEdgesOptions: <br/>" +
				String.Format("Max Edge Length = {0}<br/>", opts.MaxEdgeLength);
		}

		private string GetText(OblaLio.Api.V16.Scripting.Selection.ISelection selection)
		{
			ICollection<IEvaluation> evals;
			// If resolving the selection's evaluations throws, the selection is reported as
			// deleted.
			try
			{
				evals = OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(selection);
			}
			catch
			{
				return "Deleted Object";
			}
			var s = String.Format("Selection: ");
			// Each of the four kinds is listed only when its count is above zero. Evaluations of
			// any other kind are not reported. For two bodies and five faces the result is
			// "Selection: Bodies = 2 Faces = 5 ", with a trailing space.
			if (evals.Count(eval => eval is INominalBody) > 0)
			{
				s += String.Format("Bodies = {0} ", GetText(evals.Count(eval => eval is INominalBody)));
			}
			if (evals.Count(eval => eval is INominalFace) > 0)
			{
				s += String.Format("Faces = {0} ", GetText(evals.Count(eval => eval is INominalFace)));
			}
			if (evals.Count(eval => eval is INominalEdge) > 0)
			{
				s += String.Format("Edges = {0} ", GetText(evals.Count(eval => eval is INominalEdge)));
			}
			if (evals.Count(eval => eval is IDatumBase) > 0)
			{
				s += String.Format("Datums = {0} ", GetText(evals.Count(eval => eval is IDatumBase)));
			}
			return s;
		}

		private string GetText(OblaLio.IDatumPoint datum)
		{
			// Doubled braces are literal braces, so the point text appears inside "{...}".
			return string.Format("DatumPoint, point = {{{0}}}", GetText(datum.Point));
		}

		private string GetText(OblaLio.IDatumLine datum)
		{
			return string.Format(
				"DatumLine, origin={{{0}}}, direction={{{1}}} ",
				GetText(datum.Line.Origin),
				GetText(datum.Line.Direction));
		}

		private string GetText(OblaLio.IComponent datum)
		{
			// The name of the component and the name of its Source are both given, separated by a
			// comma.
			return string.Format(
				"Component, name={0},{1} ",
				OblaLio.CaptionHelper.GetName(datum, true),
				OblaLio.CaptionHelper.GetName(datum.Source, true));
		}

		private string GetText(Part part)
		{
			return string.Format(
				"Part, name={0}",
				part.DisplayName);
		}

		private string GetText(Api.V16.Geometry.CurveEvaluation curveEval)
		{
			return string.Format("Curve Evaluation: ") + GetText(WrapperHelper.RemoveWrapper(curveEval.Point));
		}

		private string GetText(Api.V16.Geometry.SurfaceEvaluation surfaceEval)
		{
			return string.Format("Surface Evaluation: ") + GetText(WrapperHelper.RemoveWrapper(surfaceEval.Point));
		}

		private string GetText(Api.V16.Geometry.Interval interval)
		{
			// This prints, for example, "Interval: {0, 1}" for an interval from 0 to 1.
			return string.Format(
				"Interval: {{{0}, {1}}}",
				interval.Start,
				interval.End);
		}

		private string GetText(Api.V16.Scripting.Commands.MidsurfaceOffsetFaces pair)
		{
			return string.Format("MidsurfaceFacePair: Face1 {0}, Face2 {1}", pair.Face1, pair.Face2);
		}

		private string GetText(object ob)
		{
			try
			{
				// A null argument makes GetType throw. The catch turns that into an empty string,
				// as it does for a type without its own ToString.
				if (ob.GetType().GetMethods().Any(m => (m.Name == "ToString" && m.DeclaringType != typeof(object) && m.DeclaringType.FullName != "System.ValueType")))
					return ob.ToString();
			}
			catch { }

			return string.Empty;
		}

		private IEnumerable<Object> AddUI(OblaLio.IScriptSmartVariable obj)
		{
			// The deleted and no-match cases return an empty list rather than null, so callers can
			// enumerate the result without a check.
			if (obj.State == OblaLio.SmartVariableState.Deleted)
				return new List<Object>();
			var smartVariableMatch = obj.TempMatch;
			if (smartVariableMatch == null)
				return new List<Object>();
			return AddUI(SmartVariableMatchHelper.GetEvaluations(smartVariableMatch));
		}
	}
}
