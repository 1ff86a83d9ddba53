/*
 * Turns a recorded fix of specific imprint curves or points into script text. GeneratePreScript
 * has to run first: it stores the selection expression and one `specificPoints.Add(...)` line per
 * location point in two fields. Each point is written as an expression on the first selected item
 * that contains it. GenerateScript then emits the selection, a list built from those lines, the
 * options block and a `FixImprint.FixSpecific` call.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using EvalTrackerCommandInitializer = OblaLio.Commands.Script.EvalTrackerCommandInitializer;
using OblaLio.Geometry;
using OblaLio.Sketch;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
	using IDesignEdge = OblaLio.IDesignEdge;
	using IDesignFace = OblaLio.IDesignFace;
	using IBeam = OblaLio.IBeam;

	/// <summary>
	/// <see cref="ScriptGenerator{T}"/> for <see cref="FixSpecificCurveOrPointImprintCommandInitializer"/>
	/// </summary>
	public class FixSpecificImprintCurveOrPointScriptGenerator : ScriptGenerator<FixSpecificCurveOrPointImprintCommandInitializer>
	{
		/// <summary>
		/// Script expression for the whole selection, set by GeneratePreScript and read by
		/// GenerateScript.
		/// </summary>
		private string _selectionString;
		/// <summary>
		/// Newline-terminated `specificPoints.Add(...)` lines, one per location point that could be
		/// placed on a selected item.
		/// </summary>
		private string _pointsString;

		/// <summary>
		/// Prepare script parameters before the editor exits recording mode. Use this method to save parameters that will be
		/// used in the script generation to ensure that parameters relevant to the operation, such as the state of the
		/// cancellable thumbnail editor are processed and ignored when the script is later generated.
		/// </summary>
		/// <param name="initializer">The initializer passed through to <see cref="GenerateScript(FixSpecificCurveOrPointImprintCommandInitializer)"/>.</param>
		public override void GeneratePreScript(FixSpecificCurveOrPointImprintCommandInitializer initializer)
		{
			_selectionString = ScriptingHelper.GenerateSelection(initializer.Evals);
			_pointsString = string.Empty;
			// A point that lies on no selected item gets an empty string back and is left out, so
			// the script may hold fewer points than were recorded.
			foreach (var item in initializer.LocationPoints)
			{
				var pointsStr = GetTopologySpecificParametricPoints(initializer.Evals, item);
				if (!string.IsNullOrEmpty(pointsStr))
				{
					_pointsString += string.Format("specificPoints.Add(" + pointsStr + ")\n");
				}
			}
		}

		/// <summary>
		/// Generates a command sequence equivalent to manually activating the command.
		/// </summary>
		/// <param name="initializer">The initializer for the command.</param>
		/// <returns>The generated command sequence</returns>
		public override string GenerateScript(FixSpecificCurveOrPointImprintCommandInitializer initializer)
		{
			var script = new StringBuilder();
			// When command info is present, its script name becomes a trailing argument; otherwise
			// the call ends after the points or options.
			var cmdInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
			var nameStr = cmdInfo == null ? string.Empty : ((IScriptObject)cmdInfo).Name;
			var nameParam = cmdInfo == null ? string.Empty : ", " + nameStr;
			script.AppendLine(string.Format("selection = {0}", _selectionString));

			// The list is declared before the stored Add lines so they have something to append
			// to.
			script.AppendLine("specificPoints = List[Point]()");
			script.AppendLine(_pointsString ?? "");

			// The result always includes the constructor line, so the options form of the call
			// below is the one emitted.
			var optionsString = GetOptions(initializer.Tolerance, initializer.ImprintInstanceType);
			if (!string.IsNullOrEmpty(optionsString))
			{
				script.AppendLine(optionsString.Trim());
			}
			script.AppendLine(string.IsNullOrEmpty(optionsString) ? string.Format("result = FixImprint.FixSpecific(selection, specificPoints{0})", nameParam) : string.Format("result = FixImprint.FixSpecific(selection, specificPoints, options{0})", nameParam));
			return script.ToString();
		}

		/// <summary>
		/// Tests the selected items in order and uses the first that contains the point, then
		/// expresses the point through that item's parameter space instead of as raw coordinates.
		/// </summary>
		private string GetTopologySpecificParametricPoints(ICollection<IEvaluation> selEvals, Point3D point)
		{
			var str = string.Empty;
			foreach (var item in selEvals)
			{
				// An edge point is written as its own selection's Point, with no proportion
				// needed.
				if (item is IEdgePoint edgePoint && edgePoint.ContainsPoint(point))
				{
					str = string.Format("{0}.Point", ScriptingHelper.GenerateSelection(new List<IEvaluation> { edgePoint }));
					break;
				}
				else if (item is IBeam beam && beam.ContainsPoint(point)
						&& beam.TryGetTrimmedCurve(out var beamCurve))
				{
					var parameter = beamCurve.ProjectPoint(point).Param;
					// Turns the projected parameter into a 0 to 1 fraction of the trimmed
					// interval; for interval [2, 6] and parameter 3 this gives (3 - 2) / 4 = 0.25.
					var proportion = (parameter - beamCurve.Interval.Start) / beamCurve.Interval.Span;
					// InvariantCulture keeps the decimal separator a dot in the script whatever
					// the current culture is.
					str = string.Format(CultureInfo.InvariantCulture, "{0}.Items[0].EvalProportion({1}).Point", ScriptingHelper.GenerateSelection(new List<IEvaluation> { beam }), proportion);
					break;
				}
				else if (item is ISketchCurve curve && curve.ContainsPoint(point)
						&& curve.TryGetTrimmedCurve(out var trimmedCurve))
				{
					var parameter = trimmedCurve.ProjectPoint(point).Param;
					var proportion = (parameter - trimmedCurve.Interval.Start) / trimmedCurve.Interval.Span;
					str = string.Format(CultureInfo.InvariantCulture, "{0}.Items[0].EvalProportion({1}).Point", ScriptingHelper.GenerateSelection(new List<IEvaluation> { curve }), proportion);
					break;
				}
				else if (item is INominalEdge edge && edge.ContainsPoint(point))
				{
					var proportion = (((IHasCurve)((IDesignEdge)edge).ModelerEdge).ProjectPoint(point).Param - ((ITrimmedCurve)((IDesignEdge)edge).ModelerEdge).Interval.Start) / ((ITrimmedCurve)((IDesignEdge)edge).ModelerEdge).Interval.Span;
					str = string.Format(CultureInfo.InvariantCulture, "{0}.Items[0].EvalProportion({1}).Point", ScriptingHelper.GenerateSelection(new List<IEvaluation> { edge }), proportion);
					break;
				}
				else if (item is INominalFace nomFace && nomFace.ContainsPoint(point))
				{
					// Faces need two fractions, taken separately over the U and V intervals of the
					// face's parameter box.
					var uProportion = (((IHasSurface)((IDesignFace)nomFace).ModelerFace).ProjectPoint(point).Param.U - ((ITrimmedSurface)((IDesignFace)nomFace).ModelerFace).BoxUV.IntervalU.Start) / ((ITrimmedSurface)((IDesignFace)nomFace).ModelerFace).BoxUV.IntervalU.Span;
					var vProportion = (((IHasSurface)((IDesignFace)nomFace).ModelerFace).ProjectPoint(point).Param.V - ((ITrimmedSurface)((IDesignFace)nomFace).ModelerFace).BoxUV.IntervalV.Start) / ((ITrimmedSurface)((IDesignFace)nomFace).ModelerFace).BoxUV.IntervalV.Span;
					str = string.Format(CultureInfo.InvariantCulture, "{0}.Items[0].EvalProportion({1}, {2}).Point", ScriptingHelper.GenerateSelection(new List<IEvaluation> { nomFace }), uProportion, vProportion);
					break;
				}
			}
			// Empty when no item contains the point.
			return str;
		}

		/// <summary>
		/// Properties are written only during verbose recording or when they differ from their
		/// defaults, so a default run yields just the constructor line.
		/// </summary>
		internal static string GetOptions(double distance, ImprintInstanceType imprintInstanceType)
		{
			var lines = new StringBuilder();
			lines.AppendLine("options = FixImprintOptions()");
			if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
				!Accuracy.EqualDoubles(distance, Scripting.Commands.CommandOptions.FixImprintOptions.DeaultTolerance))
			{
				lines.AppendLine("options.Tolerance = " + ScriptingHelper.GenerateCodeForLength(distance));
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
