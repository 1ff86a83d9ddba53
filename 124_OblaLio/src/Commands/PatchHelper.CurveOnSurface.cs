/*
 * Builds a curve on a surface between two points from a chain of edges, using an exact line,
 * circle or ellipse on planes and cylinders where it can and a UV spline otherwise. The
 * ComputeUVPoints overloads turn a boundary or an edge into UV points that respect periodic seams,
 * and CorrectPointParam wraps periodic parameters into range; both CreateCurveOnSurface and
 * MakeEdgesAndSketchCurvesConnectedPrecisely pass these points to CreateSplineUV.
 * SimplifyClosedEdges re-fits a face's edge and vertex geometry inside transactions.
 * MakeEdgesAndSketchCurvesConnectedPrecisely closes gaps between chained curves by moving shared
 * vertices and rebuilding edges.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Interval = OblaLio.Geometry.Interval;

namespace OblaLio.Commands
{
	public sealed partial class PatchHelper
	{
		/// <summary>
		/// Returns null when no live edges are given, when they do not chain into exactly one
		/// composite curve, or when the chain is closed but start and end are not within vertex
		/// precision of each other.
		/// </summary>
		public static ICurve CreateCurveOnSurface(ISurface surface, ICollection<IEdge> edges, Geometry.Point3D start, Geometry.Point3D end)
		{
			Set<ITrimmedCurve> curves = new Set<ITrimmedCurve>();
			// vertexPrecision tracks the loosest vertex precision and is used for the endpoint tests; edgePrecision
			// tracks the loosest edge precision and is used for chaining. Both start at
			// LengthAccuracy, so they never fall below it.
			double vertexPrecision = Accuracy.LengthAccuracy;
			double edgePrecision = Accuracy.LengthAccuracy;
			foreach (IEdge edge in edges)
			{
				if (edge != null && !edge.IsDeleted)
				{
					curves.Add(edge);
					if (edge.Start != null)
					{
						vertexPrecision = ((edge.Start.ComputePrecision() > vertexPrecision) ? edge.Start.ComputePrecision() : vertexPrecision);
					}
					if (edge.End != null)
					{
						vertexPrecision = ((edge.End.ComputePrecision() > vertexPrecision) ? edge.End.ComputePrecision() : vertexPrecision);
					}
					edgePrecision = ((edge.Precision > edgePrecision) ? edge.Precision : edgePrecision);
				}
			}
			if (curves.Count == 0)
			{
				return null;
			}
			// The chaining tolerance is the square of the loosest edge precision, e.g. 1e-4
			// becomes 1e-8.
			ICollection<CompositeCurve> chains = CompositeCurveHelper.Create(curves, edgePrecision * edgePrecision);
			if (chains.Count != 1)
			{
				return null;
			}
			CompositeCurve chain = CollectionHelper.GetFirstMember(chains);
			bool isClosed = chain.IsClosed;
			// An open chain is reversed when start lies nearer its end point, so the chain runs
			// from start towards end; the orientation test and UV sampling below rely on that
			// direction.
			if (!isClosed && (start - chain.StartPoint).Magnitude > (start - chain.EndPoint).Magnitude)
			{
				chain.Reverse();
			}
			if (isClosed)
			{
				if (!start.IsInVicinity(end, vertexPrecision))
				{
					return null;
				}
				// A closed chain is rotated only if start or end is away from its current start or
				// end point.
				if (!start.IsInVicinity(chain.StartPoint, vertexPrecision) || !end.IsInVicinity(chain.EndPoint, vertexPrecision))
				{
					chain.RotateToNewStart(start);
				}
			}
			// An open chain on a plane becomes the straight line through start and end; a closed
			// chain on a plane falls through to spline fitting.
			if (surface is IPlane && !isClosed)
			{
				return new LineSegment(start, end).Line;
			}
			if (surface is ICylinder cylinder)
			{
				if (isClosed)
				{
					// A closed chain on a cylinder is a full circle centred where start projects
					// onto the axis.
					return new Circle(cylinder.Axis.ProjectPoint(start).Point, cylinder.Direction, cylinder.Radius);
				}
				Direction chord = (end - start).Direction;
				// A chord along the axis means the path is a ruling line of the cylinder.
				if (chord.IsParallelTo(cylinder.Direction))
				{
					return new LineSegment(start, end).Line;
				}
				// axisDirection is the cylinder axis oriented to match the chain's winding, so
				// circles and ellipses share its sense.
				Direction axisDirection = ComputeCurveChainOrientation(chain, cylinder.Direction);
				if (chord.IsPerpendicularTo(axisDirection))
				{
					return new Circle(cylinder.Axis.ProjectPoint(start).Point, axisDirection, cylinder.Radius);
				}
				// sideDirection is perpendicular to both axis and chord, and normalDirection lies
				// in the plane of axis and chord, perpendicular to the chord.
				Direction sideDirection = Direction.Cross(axisDirection, chord);
				Direction normalDirection = Direction.Cross(chord, sideDirection);
				double radius;
				// The major radius is the cylinder radius divided by the cosine between axis and
				// normal; e.g. radius 2 and cosine 0.5 give 4, while the minor radius stays 2.
				double majorRadius = (radius = cylinder.Radius) / Vector.Dot(axisDirection, normalDirection);
				// The centre is where the axis meets the plane through start spanned by chord and
				// side direction; with no such point the code falls through to a spline.
				if (new Plane(start, chord, sideDirection).TryGetPointInPlane(cylinder.Axis, out var center))
				{
					return new Ellipse(center, chord, sideDirection, majorRadius, radius);
				}
			}
			// General fallback: fit a UV spline through the boundary's two UV end points; the
			// null-conditional returns null when the modeler yields no spline.
			IList<ParamUV> bounds = ComputeUVPoints(surface, chain);
			return Modeler.DefaultModeler.Modeler.CreateSplineUV(bounds, surface)?.Curve;
		}

		/// <summary>
		/// Returns exactly two UV points, start and end; boundary must hold at least one curve. On
		/// a periodic direction the end is shifted by one period when the boundary crosses the seam
		/// an odd number of times.
		/// </summary>
		public static IList<ParamUV> ComputeUVPoints(IHasSurface surface, CompositeCurve boundary)
		{
			ITrimmedCurve[] curves = CollectionHelper.ToArray(boundary.GetTrimmedCurves());
			int curveCount = curves.Length;
			Geometry.Point3D start = curves[0].StartPoint;
			Geometry.Point3D end = curves[curveCount - 1].EndPoint;
			// In an open chain the first and last members may be oriented against the chain; if
			// curve 0's start touches curve 1, its other end is the true chain start, and likewise
			// for the last curve.
			if (curveCount > 1 && !boundary.IsClosed)
			{
				if (start == curves[1].StartPoint || start == curves[1].EndPoint)
				{
					start = curves[0].EndPoint;
				}
				if (end == curves[curveCount - 2].StartPoint || end == curves[curveCount - 2].EndPoint)
				{
					end = curves[curveCount - 1].StartPoint;
				}
			}
			IList<ParamUV> result = new List<ParamUV>();
			ParamUV startParam = surface.ProjectPointToSurface(start).Param;
			ParamUV endParam = surface.ProjectPointToSurface(end).Param;
			IParameterization parameterizationU = surface.ParameterizationU;
			IParameterization parameterizationV = surface.ParameterizationV;
			bool isPeriodicU = parameterizationU.IsPeriodic;
			bool isPeriodicV = parameterizationV.IsPeriodic;
			// Without periodic directions the projected parameters are used as they are.
			if (!isPeriodicU && !isPeriodicV)
			{
				result.Add(startParam);
				result.Add(endParam);
				return result;
			}
			List<double> uSamples = new List<double>();
			List<double> vSamples = new List<double>();
			// Each curve is tessellated at medium accuracy and every polyline point projected, so
			// the samples follow the chain in order.
			foreach (ITrimmedCurve trimmedCurve in curves)
			{
				if (isPeriodicU)
				{
					Geometry.Point3D[] polyline = trimmedCurve.GetPolyline(PolylineAccuracy.Medium);
					for (int j = 0; j < polyline.Length; j++)
					{
						ParamUV sample = surface.ProjectPointToSurface(polyline[j]).Param;
						uSamples.Add(sample.U);
					}
				}
				if (isPeriodicV)
				{
					Geometry.Point3D[] polyline = trimmedCurve.GetPolyline(PolylineAccuracy.Medium);
					for (int j = 0; j < polyline.Length; j++)
					{
						ParamUV sample = surface.ProjectPointToSurface(polyline[j]).Param;
						vSamples.Add(sample.V);
					}
				}
			}
			double startU = startParam.U;
			double startV = startParam.V;
			double endU = endParam.U;
			double endV = endParam.V;
			double originalStartU = startU;
			double originalEndU = endU;
			double originalStartV = startV;
			double originalEndV = endV;
			int uSeamCrossings = 0;
			int vSeamCrossings = 0;
			if (isPeriodicU)
			{
				startU = CorrectPointParam(startU, surface.ParameterizationU.Period, surface.ParameterizationU.Range);
				endU = CorrectPointParam(endU, surface.ParameterizationU.Period, surface.ParameterizationU.Range);
				for (int k = 0; k < uSamples.Count; k++)
				{
					uSamples[k] = CorrectPointParam(uSamples[k], surface.ParameterizationU.Period, surface.ParameterizationU.Range);
				}
				// A jump of more than half a period between consecutive samples counts as one seam
				// crossing; e.g. with period 6.28, samples 6.2 then 0.1 differ by 6.1 > 3.14.
				for (int l = 0; l < uSamples.Count - 1; l++)
				{
					double currentU = uSamples[l];
					double nextU = uSamples[l + 1];
					if (Math.Abs(currentU - nextU) > surface.ParameterizationU.Period / 2.0)
					{
						uSeamCrossings++;
					}
				}
				// An odd count means the path ends on the other side of the seam, so end is moved
				// a period away from start; e.g. start 6.0, end 0.3, period 6.28 gives end 6.58.
				if (uSeamCrossings % 2 != 0)
				{
					if (startU > endU)
					{
						endU += surface.ParameterizationU.Period;
					}
					else
					{
						endU -= surface.ParameterizationU.Period;
					}
				}
				// When start and end were shifted by the same amount, the original projected
				// values are restored, e.g. 7.0 and 7.5 both wrapped down by 6.28.
				if (Math.Abs(originalStartU - startU - (originalEndU - endU)) < Accuracy.DoubleAccuracy)
				{
					startU = originalStartU;
					endU = originalEndU;
				}
			}
			// Same treatment for V, read through the local parameterization.
			if (isPeriodicV)
			{
				startV = CorrectPointParam(startV, parameterizationV.Period, parameterizationV.Range);
				endV = CorrectPointParam(endV, parameterizationV.Period, parameterizationV.Range);
				for (int m = 0; m < vSamples.Count; m++)
				{
					vSamples[m] = CorrectPointParam(vSamples[m], parameterizationV.Period, parameterizationV.Range);
				}
				for (int n = 0; n < vSamples.Count - 1; n++)
				{
					double currentV = vSamples[n];
					double nextV = vSamples[n + 1];
					if (Math.Abs(currentV - nextV) > parameterizationV.Period / 2.0)
					{
						vSeamCrossings++;
					}
				}
				if (vSeamCrossings % 2 != 0)
				{
					if (startV > endV)
					{
						endV += parameterizationV.Period;
					}
					else
					{
						endV -= parameterizationV.Period;
					}
				}
				if (Math.Abs(originalStartV - startV - (originalEndV - endV)) < Accuracy.DoubleAccuracy)
				{
					startV = originalStartV;
					endV = originalEndV;
				}
			}
			result.Add(new ParamUV(startU, startV));
			result.Add(new ParamUV(endU, endV));
			return result;
		}

		/// <summary>
		/// Samples nSample points, newStart, then nSample-2 points evenly spaced over the edge
		/// interval, then newEnd, and projects them to UV; e.g. nSample 10 uses step (End-Start)/9
		/// for i 1 to 8. Two or fewer yields only the endpoints.
		/// </summary>
		public static IList<ParamUV> ComputeUVPoints(IHasSurface surface, IEdge edge, Geometry.Point3D newStart, Geometry.Point3D newEnd, int nSample)
		{
			IList<Geometry.Point3D> points = new List<Geometry.Point3D>();
			points.Add(newStart);
			for (int i = 1; i < nSample - 1; i++)
			{
				Interval interval = edge.Interval;
				double step = (interval.End - interval.Start) / (double)(nSample - 1);
				double edgeParam = interval.Start + (double)i * step;
				points.Add(edge.Evaluate(edgeParam).Point);
			}
			points.Add(newEnd);
			IList<ParamUV> uvs = new List<ParamUV>();
			for (int j = 0; j < points.Count; j++)
			{
				ParamUV param = surface.ProjectPointToSurface(points[j]).Param;
				uvs.Add(param);
			}
			IParameterization parameterizationU = surface.ParameterizationU;
			IParameterization parameterizationV = surface.ParameterizationV;
			bool isPeriodicU = parameterizationU.IsPeriodic;
			bool isPeriodicV = parameterizationV.IsPeriodic;
			if (!isPeriodicU && !isPeriodicV)
			{
				return uvs;
			}
			List<double> uValues = new List<double>();
			List<double> vValues = new List<double>();
			for (int k = 0; k < uvs.Count; k++)
			{
				ParamUV paramUV = uvs[k];
				uValues.Add(paramUV.U);
				paramUV = uvs[k];
				vValues.Add(paramUV.V);
			}
			if (isPeriodicU)
			{
				double periodU = parameterizationU.Period;
				for (int l = 0; l < uValues.Count - 1; l++)
				{
					double delta = uValues[l + 1] - uValues[l];
					// On a jump over half a period, every later value is shifted one period
					// against the jump; e.g. 6.2, 0.1 with period 6.28 becomes 6.2, 6.38, giving a
					// continuous run.
					if (!(Math.Abs(delta) <= periodU / 2.0))
					{
						if (delta > 0.0)
						{
							for (int m = l + 1; m < uValues.Count; m++)
							{
								uValues[m] -= periodU;
							}
						}
						else
						{
							for (int m = l + 1; m < uValues.Count; m++)
							{
								uValues[m] += periodU;
							}
						}
					}
				}
			}
			if (isPeriodicV)
			{
				double periodV = parameterizationV.Period;
				for (int n = 0; n < vValues.Count - 1; n++)
				{
					double delta = vValues[n + 1] - vValues[n];
					if (!(Math.Abs(delta) <= periodV / 2.0))
					{
						if (delta > 0.0)
						{
							for (int index = n + 1; index < vValues.Count; index++)
							{
								vValues[index] -= periodV;
							}
						}
						else
						{
							for (int index = n + 1; index < vValues.Count; index++)
							{
								vValues[index] += periodV;
							}
						}
					}
				}
			}
			// U and V are paired again by index; a non-periodic direction keeps its projected
			// values.
			uvs.Clear();
			for (int index = 0; index < uValues.Count; index++)
			{
				uvs.Add(new ParamUV(uValues[index], vValues[index]));
			}
			return uvs;
		}

		/// <summary>
		/// Steps param by whole periods until it lies within range.Low to range.High, e.g. -0.5 in
		/// [0, 6.28] becomes 5.78. A period at or below DoubleAccuracy leaves param unchanged, so
		/// the loops always advance.
		/// </summary>
		private static double CorrectPointParam(double param, double period, Interval range)
		{
			if (!(period <= Accuracy.DoubleAccuracy))
			{
				while (param < range.Low)
				{
					param += period;
				}
				while (param > range.High)
				{
					param -= period;
				}
			}
			return param;
		}

		/// <summary>
		/// Makes up to two attempts, passing the attempt index 0 or 1 to
		/// CreateEdgeVertexGeometryList, to rebuild face, edge and vertex geometry from the laminar
		/// fin chains of the edges. An attempt commits only if replacement succeeds, face count is
		/// unchanged and the SimpleManifold check passes; otherwise its transaction is not
		/// committed. Returns false after two failed attempts, else the last list-building result.
		/// </summary>
		public static bool SimplifyClosedEdges(ISolidBody body, IFace face, ICollection<IEdge> edges, ITracker tracker)
		{
			ISurface surface = face.Surface;
			bool result = true;
			for (int i = 0; i < 2; i++)
			{
				FaceGeometry faceGeometry = new FaceGeometry(face, face.Surface, face.IsReversed, false);
				List<IFaceGeometry> faceGeometries = new List<IFaceGeometry>();
				List<IEdgeGeometry> edgeGeometries = new List<IEdgeGeometry>();
				List<IVertexGeometry> vertexGeometries = new List<IVertexGeometry>();
				faceGeometries.Add(faceGeometry);
				foreach (IList<IFin> faceFinChain in GetLaminarFinChains(face, edges))
				{
					result = CreateEdgeVertexGeometryList(faceFinChain, ListHelper.Create(surface), edgeGeometries, vertexGeometries, true, false, i);
				}
				using (Transaction transaction = new Transaction())
				{
					int count = ((IBodyWithFacesInternal)body).Faces.Count;
					// Comparing face counts rejects a replacement that adds or removes faces.
					if (((IBodyWithFacesInternal)body).ReplaceFaceGeometry(faceGeometries, edgeGeometries, vertexGeometries, null, null, tracker, null) && ((IBodyWithFacesInternal)body).Faces.Count == count)
					{
						ICollection<IVertex> vertices = new List<IVertex>();
						foreach (IVertexGeometry vertexGeometry in vertexGeometries)
						{
							// Only vertices that survive the replacement are offered for merging.
							if (!vertexGeometry.Vertex.IsDeleted)
							{
								vertices.Add(vertexGeometry.Vertex);
							}
						}
						((IBodyWithEdgesInternal)body).DeleteMergeableVertices(vertices, tracker);
						List<CheckMessage> messages = new List<CheckMessage>();
						bool shouldCheckClosedBodies = false;
						if (((ISolidBodyInternal)body).Check(ModelerCheckLevel.SimpleManifold, shouldCheckClosedBodies, messages))
						{
							transaction.Commit();
							return result;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Chains live edges with sketch curves at tolerance 1e-5, squared when passed. Where
		/// consecutive members do not meet and both come from edges sharing one face and one
		/// vertex, that vertex is moved onto a neighbour's endpoint and the edges are rebuilt as UV
		/// splines. Returns false without a single chain or any such gap.
		/// </summary>
		public static bool MakeEdgesAndSketchCurvesConnectedPrecisely(INominalBody nomBody, ICollection<IEdge> edges, ICollection<ITrimmedCurve> sketchCurves, ITracker tracker)
		{
			List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
			foreach (IEdge edge in edges)
			{
				if (!edge.IsDeleted)
				{
					curves.Add(edge);
				}
			}
			curves.AddRange(sketchCurves);
			// Midpoints are stored in curves order so a chain member can be matched back to its
			// source by midpoint equality; an opposite tangent records in Pair.Second that the
			// member runs reversed.
			IList<ICurveEvaluation> midpoints = new List<ICurveEvaluation>();
			foreach (ITrimmedCurve curve in curves)
			{
				midpoints.Add(curve.EvalProportion(0.5));
			}
			double tolerance = 1e-05;
			if (!CollectionHelper.TryGetSingleMember(CompositeCurveHelper.Create(curves, tolerance * tolerance), out var chain))
			{
				return false;
			}
			int count = chain.TrimmedCurves.Count;
			IDictionary<ITrimmedCurve, Pair<ITrimmedCurve, bool>> sources = new Dictionary<ITrimmedCurve, Pair<ITrimmedCurve, bool>>();
			for (int i = 0; i < count; i++)
			{
				ITrimmedCurve trimmedCurve = chain.TrimmedCurves[i];
				ICurveEvaluation curveEvaluation = trimmedCurve.EvalProportion(0.5);
				int j;
				for (j = 0; j < midpoints.Count && !(curveEvaluation.Point == midpoints[j].Point); j++)
				{
				}
				bool second = midpoints[j].Tangent.IsOppositeTo(curveEvaluation.Tangent);
				sources.Add(trimmedCurve, new Pair<ITrimmedCurve, bool>(curves[j], second));
			}
			IMultiValueDictionary<IFace, IEdge> edgesToRebuild = new MultiValueDictionary<IFace, IEdge>();
			IDictionary<IVertex, Geometry.Point3D> newVertexPositions = new Dictionary<IVertex, Geometry.Point3D>();
			for (int k = 0; k < count; k++)
			{
				ITrimmedCurve current = chain.TrimmedCurves[k];
				// The modulo pairs the last member with the first, so the closing gap is checked
				// as well.
				ITrimmedCurve next = chain.TrimmedCurves[(k + 1) % count];
				if (current.EndPoint == next.StartPoint)
				{
					continue;
				}
				Pair<ITrimmedCurve, bool> currentSource = sources[current];
				Pair<ITrimmedCurve, bool> nextSource = sources[next];
				if (!(currentSource.First is IEdge currentEdge) || !(nextSource.First is IEdge nextEdge) || !EdgeHelper.GetSingleCommonFace(CollectionHelper.Create(currentEdge, nextEdge), out var newFace) || !EdgeHelper.TryGetCommonVertices(currentEdge, nextEdge, out var vertices) || !CollectionHelper.TryGetSingleMember(vertices, out var commonVertex))
				{
					continue;
				}
				// A spline edge is the one rebuilt, with the vertex moved to the next curve's
				// start; otherwise the vertex moves to the current curve's end and the next edge
				// is rebuilt, leaving the non-spline edge as it is.
				if (currentEdge.IsGeometry<ISpline>())
				{
					newVertexPositions.Add(commonVertex, next.StartPoint);
					edgesToRebuild.Add(newFace, currentEdge);
				}
				else
				{
					newVertexPositions.Add(commonVertex, current.EndPoint);
					edgesToRebuild.Add(newFace, nextEdge);
				}
			}
			if (edgesToRebuild.KeyCount == 0)
			{
				return false;
			}
			int sampleCount = 10;
			foreach (IFace face in edgesToRebuild.Keys)
			{
				List<IEdgeGeometry> edgeGeometries = new List<IEdgeGeometry>();
				List<IVertexGeometry> vertexGeometries = new List<IVertexGeometry>();
				ICollection<IEdge> values = edgesToRebuild.GetValues(face);
				if (values != null && values.Count > 0)
				{
					ISurface surface = face.Surface;
					foreach (IEdge edge in values)
					{
						// Vertices not in newVertexPositions keep their position; the scans below
						// add each vertex at most once per face.
						IVertex start = edge.Start;
						if (!newVertexPositions.TryGetValue(start, out var startPosition))
						{
							startPosition = start.Position;
						}
						bool alreadyMoved = false;
						foreach (IVertexGeometry vertexGeometry in vertexGeometries)
						{
							if (vertexGeometry.Vertex == start)
							{
								alreadyMoved = true;
								break;
							}
						}
						if (!alreadyMoved)
						{
							vertexGeometries.Add(new VertexGeometry(start, startPosition));
						}
						IVertex end = edge.End;
						if (!newVertexPositions.TryGetValue(end, out var endPosition))
						{
							endPosition = end.Position;
						}
						alreadyMoved = false;
						foreach (IVertexGeometry vertexGeometry in vertexGeometries)
						{
							if (vertexGeometry.Vertex == end)
							{
								alreadyMoved = true;
								break;
							}
						}
						if (!alreadyMoved)
						{
							vertexGeometries.Add(new VertexGeometry(end, endPosition));
						}
						// Ten samples with endpoints at the new vertex positions make the rebuilt
						// spline meet the moved vertices.
						IList<ParamUV> uVPoints = ComputeUVPoints(surface, edge, startPosition, endPosition, sampleCount);
						ICurve curve = Modeler.DefaultModeler.Modeler.CreateSplineUV(uVPoints, surface).Curve;
						edgeGeometries.Add(new EdgeGeometry(edge, curve, false));
					}
				}
				// Geometry for each face is applied separately, one call per face.
				face.TryOptimizeEdgesVerticesPrecision(edgeGeometries, vertexGeometries, tracker);
			}
			return true;
		}
	}
}
