/*
 * Records a fix of one beam-connection gap. GeneratePreScript maps the gap to sketch objects with
 * GetSelectionPoints and keeps the selection text, and GenerateScript wraps it in a FixSpecific
 * call, returning null without a scripting context or with recording off. GetSelectionPoints is
 * public and static, and the fix-all generator also uses it: it maps the gap's end points, edges
 * and vertices through the curve map to sketch points or curves, adding each sketch object at most
 * once.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Api = global::OblaLio.Api;
	using Session = OblaLio.UserInterface.Session;
	using Edge = OblaLio.Modeler.CurveEdgeTable.Edge;
	using Vertex = OblaLio.Modeler.CurveEdgeTable.Vertex;

	public class FixBeamConnectionsScriptGenerator : Api.Scripting.ScriptGenerator<FixConnectBeamsCommandInitializer>
	{
		/// <summary>
		/// Set only when CurveTable is not null; otherwise it keeps whatever value it had before.
		/// </summary>
		private string _selectionString;

		public override string GenerateScript(FixConnectBeamsCommandInitializer initializer)
		{
			if (Session.Current.ScriptingContext == null)
				return null;
			if (!Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
				return null;

			// If the selection string is null, string.Format writes it as empty, giving
			// "FixSpecific()".
			return string.Format("result = FixBeamConnections.FixSpecific({0})", _selectionString);
		}

		public override void GeneratePreScript(FixConnectBeamsCommandInitializer initializer)
		{
			if (initializer.CurveTable != null)
			{
				List<ISelectionPoint> selectionList = GetSelectionPoints(initializer.Gap, initializer.CurveMap);
				_selectionString = ScriptingHelper.GenerateSelection(selectionList);
			}
		}

		/// <summary>
		/// Results follow pass order: end points first, then edges, then vertices; tempEvaluations
		/// is shared by all three passes, so a sketch object met twice is added only the first
		/// time.
		/// </summary>
		public static List<ISelectionPoint> GetSelectionPoints(FixCurveGapsHelper.Gap gap, Dictionary<ITrimmedCurve, ISketchCurve> curveMap)
		{
			List<ISelectionPoint> selectionList = new List<ISelectionPoint>();
			HashSet<IEvaluation> tempEvaluations = new HashSet<IEvaluation>();

			foreach (EndPoint endPoint in gap.EndPoints)
			{
				ITrimmedCurve tc = endPoint.TrimmedCurveOwner;
				ISketchCurve sc;
				// When the trimmed curve is not itself a key, the first key with coincident
				// geometry is used; with no such key the end point is skipped.
				if (!curveMap.TryGetValue(tc, out sc))
				{
					var key = curveMap.Keys.FirstOrDefault(k => GeometryComparisonHelper.CoincidentForms(tc, k));
					if (key == null)
						continue;
					sc = curveMap[key];
				}

				// An existing end point of the sketch curve at the same position is preferred; if
				// none matches by ==, a curve point at that position is asked for, and a null
				// result is skipped.
				var sketchPoint = sc.GetEndPoints().FirstOrDefault(p => p.Point == endPoint.Point) ?? sc.GetCurvePoint(endPoint.Point);
				if (sketchPoint != null && tempEvaluations.Add(sketchPoint))
				{
					selectionList.Add(new SelectionPoint(sketchPoint, null));
				}
			}

			foreach (Edge e in gap.Edges)
			{
				ITrimmedCurve tc = e.Shape;
				ISketchCurve sc;
				if (!curveMap.TryGetValue(tc, out sc))
				{
					var key = curveMap.Keys.FirstOrDefault(k => GeometryComparisonHelper.CoincidentForms(tc, k));
					if (key == null)
						continue;
					sc = curveMap[key];
				}

				// An edge selects its whole sketch curve rather than a point on it.
				if ((tempEvaluations != null) && tempEvaluations.Add(sc))
				{
					selectionList.Add(new SelectionPoint(sc, null));
				}
			}

			foreach (Vertex v in gap.Vertices)
			{
				// A vertex is resolved through the curve of its first edge; a vertex with no edges
				// is skipped.
				Edge e = v.Edges.FirstOrDefault();
				if (e == null)
					continue;
				ITrimmedCurve tc = e.Shape;
				ISketchCurve sc;
				if (!curveMap.TryGetValue(tc, out sc))
				{
					var key = curveMap.Keys.FirstOrDefault(k => GeometryComparisonHelper.CoincidentForms(tc, k));
					if (key == null)
						continue;
					sc = curveMap[key];
				}

				var sketchPoint = sc.GetEndPoints().FirstOrDefault(p => p.Point == v.Position) ?? sc.GetCurvePoint(v.Position);
				if (sketchPoint != null && tempEvaluations.Add(sketchPoint))
				{
					selectionList.Add(new SelectionPoint(sketchPoint, null));
				}
			}

			return selectionList;
		}
	}
}
