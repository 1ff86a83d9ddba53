/*
 * Turns a selection into script text that repeats the selection's ray fire and picks the matching
 * hit by its index, chaining any merged points into a MergePoints call. GetRayFireMergeString
 * fires the selection's ray, asks GetRayFireForMeshPoint for the hit that matches the pre-merge
 * mesh point, then recurses through MergedPoint. GetRayFireForMeshPoint matches hits by the
 * point's code and can add a GetConnection suffix. With force set, a miss rebuilds the selection
 * info and fires again once. A null result means no script could be built.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.Api.V23.Scripting;
using OblaLio.Collections;
using OblaLio.Commands.Scripting;
using OblaLio.UserInterface;
using MeshHelper = OblaLio.Commands.Scripting.MeshHelper;

namespace OblaLio.Api.V23.Scripting.Internal
{
	public static class ScriptingHelperFacets
	{
		/// <summary>
		/// Placeholder {5} is the line break put between the arguments, and {4} picks the hit from
		/// the list that Fire returns.
		/// </summary>
		private static string GetRayFireString(OblaLio.ISelectionInfo info, int index, string newLine)
		{
			return string.Format(CultureInfo.InvariantCulture,
				"RayFire.Fire({0},{5}{1},{5}{2}, {3})[{4}]", 
				ScriptingHelper.GenerateCodeForParameter(info.Ray.Origin, paramName: null),
				ScriptingHelper.GenerateCodeForParameter(info.Ray.Direction, paramName: null),
			    info.PixelSize,
				info.HitRadius,
				index,
				newLine);
		}

		public static string GetRayFireMergeString(OblaLio.ISelectionInfo info, bool force, string newLine, bool first = true)
		{
			// An empty string is not the same as null: the callers below treat empty as nothing to
			// add and null as failure.
			if (info == null)
				return string.Empty;

			// Only a mesh point before the merge can be expressed; any other evaluation gives up.
			if (!(info.PreMergeEval is OblaLio.IMeshPoint point))
				return null;
			
			OblaLio.Geometry.ILine ray = info.Ray;
			List<OblaLio.IEvaluation> evals = OblaLio.Commands.Scripting.RayFireHelper.RayFire(ray.Origin, ray.Direction, info.PixelSize, info.HitRadius);
			
			// Nested levels indent their arguments by one more tab than the level that calls them.
			string result = GetRayFireForMeshPoint(point, evals, info, force, first ? newLine : newLine + "\t");
			if (result == null)
				return null;
			
			if (info.MergedPoint == null)
				return result;

			// With first false, the nested merged points are appended as comma-separated arguments
			// instead of opening another MergePoints. For example, A merged with B, and B with C,
			// gives A.MergePoints( followed by B, a comma and C, closed by a parenthesis.
			string second = GetRayFireMergeString(info.MergedPoint, force, first ? newLine + "\t" : newLine, false);
			if (second == null)
				return null;
			
			if (first)
				return result + ".MergePoints(" + (string.IsNullOrEmpty(second) ? ")" : newLine + "\t" + second +")");
			
			return result + (string.IsNullOrEmpty(second) ? string.Empty : "," + newLine + second);
		}

		public static string GetRayFireForMeshPoint(OblaLio.IMeshPoint point, List<OblaLio.IEvaluation> evals, OblaLio.ISelectionInfo info, bool force, string newLine)
		{
			var result = GetRayFireForMeshPoint(point, evals, info, force, newLine, false);
			return result;
		}

		private static string GetRayFireForMeshPoint(OblaLio.IMeshPoint point, List<OblaLio.IEvaluation> evals, OblaLio.ISelectionInfo info, bool force, string newLine, bool forceCenter)
		{
			// The connected mesh feeds both the rebuilt selection info and the lookup of edge
			// indices below.
			ConnectedMesh cm = GraphicsSceneContext.GetTriangleIndexMesh(point.Parent);
			int index;

			switch (point.Code)
			{
				case OblaLio.MeshPointCode.Triangle:
				case OblaLio.MeshPointCode.CornerA:
				case OblaLio.MeshPointCode.CornerB:
				case OblaLio.MeshPointCode.CornerC:
				case OblaLio.MeshPointCode.EdgeAB:
				case OblaLio.MeshPointCode.EdgeAC:
				case OblaLio.MeshPointCode.EdgeBC:
					// A triangle, corner or edge hit matches only when MeshHelper.IsSame accepts
					// it for the point.
					index = evals.FindIndex(eval => eval is OblaLio.IMeshPoint p && MeshHelper.IsSame(p, point));
					if (index < 0)
					{
						if (!force)
							return null;

						// The retry passes force false, so at most one extra ray fire happens. The
						// first retry builds from the current info because forceCenter starts
						// false.
						OblaLio.ISelectionInfo info2 = SelectionInfoHelper.TransformOrCreateMeshPointSelectionInfo(cm, point, forceCenter ? null : info);
						evals = OblaLio.Commands.Scripting.RayFireHelper.RayFire(info2.Ray.Origin, info2.Ray.Direction,
							info2.PixelSize, info2.HitRadius);
						return GetRayFireForMeshPoint(point, evals, info2, false, newLine, !forceCenter);
					}

					return GetRayFireString(info, index, newLine);

				case OblaLio.MeshPointCode.Facet:
					// A facet selection matches the first hit on the same parent whose facet index
					// is one of the point's facets.
					index = evals.FindIndex(eval => eval is OblaLio.IMeshPoint p 
					                                && p.Parent == point.Parent
					                                && point.Facets.Contains(p.FacetIndex));
					if (index < 0)
					{
						if (!force)
							return null;

						OblaLio.ISelectionInfo info2 = SelectionInfoHelper.TransformOrCreateMeshPointSelectionInfo(cm, point, forceCenter ? null : info);
						evals = OblaLio.Commands.Scripting.RayFireHelper.RayFire(info2.Ray.Origin, info2.Ray.Direction,
							info2.PixelSize, info2.HitRadius);
						return GetRayFireForMeshPoint(point, evals, info2, false, newLine, !forceCenter);
					}

					// The counter counts every connection, including those that are skipped, so
					// the suffix index matches the enumeration order. The sets must be equal in
					// size with an empty difference. For example, {3,5} matches {5,3}, but {3,5,7}
					// fails on its count.
					var connections = ConnectionHelper.GetConnections(evals[index], -2);
					int counter = 0;
					foreach (Set<OblaLio.IEvaluation> connection in connections)
					{
						if (connection.FirstOrDefault() is OblaLio.IMeshPoint evalPoint && evalPoint.Facets != null)
						{
							var evalSet = new Set<int>(evalPoint.Facets);
							var pointSet = new Set<int>(point.Facets);
							if (pointSet.Count == evalSet.Count)
							{
								if ((pointSet - evalSet).Count == 0)
								{
									return GetRayFireString(info, index, newLine) + 
									       string.Format(".GetConnection({0})", counter);
								}
							}
						}
						counter++;
					}
					
					// A facet hit with no exactly matching connection fails here, while an edge
					// set falls back to the plain string.
					return null;

				case OblaLio.MeshPointCode.EdgeSet:
					if (point.MeshHitInfoInternal == null || point.MeshHitInfoInternal.Edges == null)
						return null;

					index = evals.FindIndex(eval =>
					{
						if (!(eval is OblaLio.IMeshPoint p && p.Parent == point.Parent))
							return false;
						var list = new List<int>();
						// A corner hit offers all three edges of its facet and an edge hit offers
						// only its own edge. Any overlap with the selected edges counts as a
						// match.
						switch (p.Code)
						{
							case OblaLio.MeshPointCode.CornerA:
							case OblaLio.MeshPointCode.CornerB:
							case OblaLio.MeshPointCode.CornerC:
								list.Add(cm.GetEdgeIndex(p.FacetIndex, 0));
								list.Add(cm.GetEdgeIndex(p.FacetIndex, 1));
								list.Add(cm.GetEdgeIndex(p.FacetIndex, 2));
								break;
							case OblaLio.MeshPointCode.EdgeAB:
							case OblaLio.MeshPointCode.EdgeAC:
							case OblaLio.MeshPointCode.EdgeBC:
								list.Add(cm.GetEdgeIndex(p.FacetIndex, MeshHelper.GetIndex(p.Code)));
								break;
							default:
								return false;
						}
						return point.MeshHitInfoInternal.Edges != null && list.Any(e => point.MeshHitInfoInternal.Edges.Contains(e));
					});
					if (index < 0)
					{
						if (!force)
							return null;

						OblaLio.ISelectionInfo info2 = SelectionInfoHelper.TransformOrCreateMeshPointSelectionInfo(cm, point, forceCenter ? null : info);
						evals = OblaLio.Commands.Scripting.RayFireHelper.RayFire(info2.Ray.Origin, info2.Ray.Direction,
							info2.PixelSize, info2.HitRadius);
						return GetRayFireForMeshPoint(point, evals, info2, false, newLine, !forceCenter);
					}

					connections = ConnectionHelper.GetConnections(evals[index], -2);
					counter = 0;
					foreach (Set<OblaLio.IEvaluation> connection in connections)
					{
						if (connection.FirstOrDefault() is OblaLio.IMeshPoint evalPoint &&
						    evalPoint.MeshHitInfoInternal != null &&
						    evalPoint.MeshHitInfoInternal.Edges != null)
						{
							var evalSet = new Set<int>(evalPoint.MeshHitInfoInternal.Edges);
							var pointSet = new Set<int>(point.MeshHitInfoInternal.Edges);
							if (pointSet.Count == evalSet.Count)
							{
								if ((pointSet - evalSet).Count == 0)
								{
									return GetRayFireString(info, index, newLine) + 
									       string.Format(".GetConnection({0})", counter);
								}
							}
						}
						counter++;
					}
					
					// The hit was found but no connection has exactly the selected edges, so the
					// bare ray fire is used.
					return GetRayFireString(info, index, newLine);

				default:
					// Any other point code cannot be scripted.
					return null;
			}
		}
	}
}
