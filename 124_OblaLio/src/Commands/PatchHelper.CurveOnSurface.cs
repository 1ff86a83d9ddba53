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
		/// Returns a line, circle, ellipse or UV spline fitted to the edge chain from start to end
		/// on the surface, or null when no usable edges remain, the edges do not join into exactly
		/// one chain, or a closed chain is asked for with distinct ends.
		/// </summary>
		public static ICurve CreateCurveOnSurface(ISurface surface, ICollection<IEdge> edges, Geometry.Point3D start, Geometry.Point3D end)
		{
			Set<ITrimmedCurve> set = new Set<ITrimmedCurve>();
			// num tracks the loosest vertex precision and is used for the endpoint tests; num2
			// tracks the loosest edge precision and is used for chaining. Both start at
			// LengthAccuracy, so they never fall below it.
			double num = Accuracy.LengthAccuracy;
			double num2 = Accuracy.LengthAccuracy;
			foreach (IEdge edge in edges)
			{
				if (edge != null && !edge.IsDeleted)
				{
					set.Add(edge);
					if (edge.Start != null)
					{
						num = ((edge.Start.ComputePrecision() > num) ? edge.Start.ComputePrecision() : num);
					}
					if (edge.End != null)
					{
						num = ((edge.End.ComputePrecision() > num) ? edge.End.ComputePrecision() : num);
					}
					num2 = ((edge.Precision > num2) ? edge.Precision : num2);
				}
			}
			if (set.Count == 0)
			{
				return null;
			}
			// The chaining tolerance is passed squared, e.g. an edge precision of 1e-4 gives 1e-8.
			ICollection<CompositeCurve> collection = CompositeCurveHelper.Create(set, num2 * num2);
			if (collection.Count != 1)
			{
				return null;
			}
			CompositeCurve firstMember = CollectionHelper.GetFirstMember(collection);
			bool flag = firstMember.IsClosed;
			// An open chain is reversed when start lies nearer its end point, so later steps can
			// treat its start point as the start.
			if (!flag && (start - firstMember.StartPoint).Magnitude > (start - firstMember.EndPoint).Magnitude)
			{
				firstMember.Reverse();
			}
			if (flag)
			{
				if (!start.IsInVicinity(end, num))
				{
					return null;
				}
				// A closed chain is rotated only when its seam is not already at start and end.
				if (!start.IsInVicinity(firstMember.StartPoint, num) || !end.IsInVicinity(firstMember.EndPoint, num))
				{
					firstMember.RotateToNewStart(start);
				}
			}
			// Only an open chain on a plane becomes a straight line; a closed chain on a plane
			// falls through to the spline.
			if (surface is IPlane && !flag)
			{
				return new LineSegment(start, end).Line;
			}
			if (surface is ICylinder cylinder)
			{
				if (flag)
				{
					return new Circle(cylinder.Axis.ProjectPoint(start).Point, cylinder.Direction, cylinder.Radius);
				}
				Direction direction = (end - start).Direction;
				if (direction.IsParallelTo(cylinder.Direction))
				{
					return new LineSegment(start, end).Line;
				}
				// direction2 is the cylinder axis oriented to match the chain's winding, so
				// circles and ellipses share its sense.
				Direction direction2 = ComputeCurveChainOrientation(firstMember, cylinder.Direction);
				if (direction.IsPerpendicularTo(direction2))
				{
					return new Circle(cylinder.Axis.ProjectPoint(start).Point, direction2, cylinder.Radius);
				}
				Direction direction3 = Direction.Cross(direction2, direction);
				Direction direction4 = Direction.Cross(direction, direction3);
				double radius;
				// The cylinder cut by a plane tilted from the axis is an ellipse whose minor
				// radius is the cylinder radius and whose major radius is radius / cos(tilt). For
				// example, radius 2 at 60 degrees gives a dot product of 0.5 and a major radius of
				// 4.
				double majorRadius = (radius = cylinder.Radius) / Vector.Dot(direction2, direction4);
				// When the chord's plane misses the axis, no ellipse is made and the code falls
				// back to a spline.
				if (new Plane(start, direction, direction3).TryGetPointInPlane(cylinder.Axis, out var P))
				{
					return new Ellipse(P, direction, direction3, majorRadius, radius);
				}
			}
			IList<ParamUV> bounds = ComputeUVPoints(surface, firstMember);
			return Modeler.DefaultModeler.Modeler.CreateSplineUV(bounds, surface)?.Curve;
		}

		/// <summary>
		/// Returns just the UV start and end of the boundary on the surface. On a periodic
		/// direction the end is shifted by one period when the boundary crosses the seam an odd
		/// number of times, so a spline between the two points follows the same side as the curves.
		/// </summary>
		public static IList<ParamUV> ComputeUVPoints(IHasSurface surface, CompositeCurve boundary)
		{
			ITrimmedCurve[] array = CollectionHelper.ToArray(boundary.GetTrimmedCurves());
			int num = array.Length;
			Geometry.Point3D start = array[0].StartPoint;
			Geometry.Point3D end = array[num - 1].EndPoint;
			// On an open chain, the first curve's end that touches the second curve is an inner
			// joint, so the other end is the real chain start. The same rule finds the chain end.
			if (num > 1 && !boundary.IsClosed)
			{
				if (start == array[1].StartPoint || start == array[1].EndPoint)
				{
					start = array[0].EndPoint;
				}
				if (end == array[num - 2].StartPoint || end == array[num - 2].EndPoint)
				{
					end = array[num - 1].StartPoint;
				}
			}
			IList<ParamUV> list = new List<ParamUV>();
			ParamUV param = surface.ProjectPointToSurface(start).Param;
			ParamUV param2 = surface.ProjectPointToSurface(end).Param;
			IParameterization parameterizationU = surface.ParameterizationU;
			IParameterization parameterizationV = surface.ParameterizationV;
			bool isPeriodic = parameterizationU.IsPeriodic;
			bool isPeriodic2 = parameterizationV.IsPeriodic;
			if (!isPeriodic && !isPeriodic2)
			{
				list.Add(param);
				list.Add(param2);
				return list;
			}
			List<double> list2 = new List<double>();
			List<double> list3 = new List<double>();
			ITrimmedCurve[] array2 = array;
			foreach (ITrimmedCurve trimmedCurve in array2)
			{
				if (isPeriodic)
				{
					Geometry.Point3D[] polyline = trimmedCurve.GetPolyline(PolylineAccuracy.Medium);
					for (int j = 0; j < polyline.Length; j++)
					{
						ParamUV param3 = surface.ProjectPointToSurface(polyline[j]).Param;
						list2.Add(param3.U);
					}
				}
				if (isPeriodic2)
				{
					Geometry.Point3D[] polyline = trimmedCurve.GetPolyline(PolylineAccuracy.Medium);
					for (int j = 0; j < polyline.Length; j++)
					{
						ParamUV param3 = surface.ProjectPointToSurface(polyline[j]).Param;
						list3.Add(param3.V);
					}
				}
			}
			double u = param.U;
			double v = param.V;
			double u2 = param2.U;
			double v2 = param2.V;
			double num2 = u;
			double num3 = u2;
			double num4 = v;
			double num5 = v2;
			int num6 = 0;
			int num7 = 0;
			if (isPeriodic)
			{
				u = CorrectPointParam(u, surface.ParameterizationU.Period, surface.ParameterizationU.Range);
				u2 = CorrectPointParam(u2, surface.ParameterizationU.Period, surface.ParameterizationU.Range);
				for (int k = 0; k < list2.Count; k++)
				{
					list2[k] = CorrectPointParam(list2[k], surface.ParameterizationU.Period, surface.ParameterizationU.Range);
				}
				for (int l = 0; l < list2.Count - 1; l++)
				{
					double num8 = list2[l];
					double num9 = list2[l + 1];
					// A jump of more than half a period between neighbouring samples is counted as
					// a seam crossing.
					if (Math.Abs(num8 - num9) > surface.ParameterizationU.Period / 2.0)
					{
						num6++;
					}
				}
				if (num6 % 2 != 0)
				{
					if (u > u2)
					{
						u2 += surface.ParameterizationU.Period;
					}
					else
					{
						u2 -= surface.ParameterizationU.Period;
					}
				}
				// When wrapping moved both ends by the same amount, the unwrapped parameters are
				// kept instead.
				if (Math.Abs(num2 - u - (num3 - u2)) < Accuracy.DoubleAccuracy)
				{
					u = num2;
					u2 = num3;
				}
			}
			if (isPeriodic2)
			{
				v = CorrectPointParam(v, parameterizationV.Period, parameterizationV.Range);
				v2 = CorrectPointParam(v2, parameterizationV.Period, parameterizationV.Range);
				for (int m = 0; m < list3.Count; m++)
				{
					list3[m] = CorrectPointParam(list3[m], parameterizationV.Period, parameterizationV.Range);
				}
				for (int n = 0; n < list3.Count - 1; n++)
				{
					double num10 = list3[n];
					double num11 = list3[n + 1];
					if (Math.Abs(num10 - num11) > parameterizationV.Period / 2.0)
					{
						num7++;
					}
				}
				if (num7 % 2 != 0)
				{
					if (v > v2)
					{
						v2 += parameterizationV.Period;
					}
					else
					{
						v2 -= parameterizationV.Period;
					}
				}
				if (Math.Abs(num4 - v - (num5 - v2)) < Accuracy.DoubleAccuracy)
				{
					v = num4;
					v2 = num5;
				}
			}
			list.Add(new ParamUV(u, v));
			list.Add(new ParamUV(u2, v2));
			return list;
		}

		/// <summary>
		/// Samples nSample points along the edge, replacing the first and last with newStart and
		/// newEnd, and returns their UV values. On periodic directions the values are unwrapped so
		/// that consecutive samples never differ by more than half a period. nSample must be at
		/// least 2.
		/// </summary>
		public static IList<ParamUV> ComputeUVPoints(IHasSurface surface, IEdge edge, Geometry.Point3D newStart, Geometry.Point3D newEnd, int nSample)
		{
			IList<Geometry.Point3D> list = new List<Geometry.Point3D>();
			list.Add(newStart);
			for (int i = 1; i < nSample - 1; i++)
			{
				Interval interval = edge.Interval;
				double num = (interval.End - interval.Start) / (double)(nSample - 1);
				double num2 = interval.Start + (double)i * num;
				list.Add(edge.Evaluate(num2).Point);
			}
			list.Add(newEnd);
			IList<ParamUV> list2 = new List<ParamUV>();
			for (int j = 0; j < list.Count; j++)
			{
				ParamUV param = surface.ProjectPointToSurface(list[j]).Param;
				list2.Add(param);
			}
			IParameterization parameterizationU = surface.ParameterizationU;
			IParameterization parameterizationV = surface.ParameterizationV;
			bool isPeriodic = parameterizationU.IsPeriodic;
			bool isPeriodic2 = parameterizationV.IsPeriodic;
			if (!isPeriodic && !isPeriodic2)
			{
				return list2;
			}
			List<double> list3 = new List<double>();
			List<double> list4 = new List<double>();
			for (int k = 0; k < list2.Count; k++)
			{
				List<double> list5 = list3;
				ParamUV paramUV = list2[k];
				list5.Add(paramUV.U);
				List<double> list6 = list4;
				paramUV = list2[k];
				list6.Add(paramUV.V);
			}
			if (isPeriodic)
			{
				double period = parameterizationU.Period;
				for (int l = 0; l < list3.Count - 1; l++)
				{
					// On a jump, every later sample is shifted by one period, so the run stays
					// continuous across the seam instead of wrapping back.
					double num3 = list3[l + 1] - list3[l];
					if (!(Math.Abs(num3) <= period / 2.0))
					{
						if (num3 > 0.0)
						{
							for (int m = l + 1; m < list3.Count; m++)
							{
								list3[m] -= period;
							}
						}
						else
						{
							for (int m = l + 1; m < list3.Count; m++)
							{
								list3[m] += period;
							}
						}
					}
				}
			}
			if (isPeriodic2)
			{
				double period2 = parameterizationV.Period;
				for (int n = 0; n < list4.Count - 1; n++)
				{
					double num4 = list4[n + 1] - list4[n];
					if (!(Math.Abs(num4) <= period2 / 2.0))
					{
						if (num4 > 0.0)
						{
							for (int num5 = n + 1; num5 < list4.Count; num5++)
							{
								list4[num5] -= period2;
							}
						}
						else
						{
							for (int num5 = n + 1; num5 < list4.Count; num5++)
							{
								list4[num5] += period2;
							}
						}
					}
				}
			}
			list2.Clear();
			for (int num5 = 0; num5 < list3.Count; num5++)
			{
				list2.Add(new ParamUV(list3[num5], list4[num5]));
			}
			return list2;
		}

		/// <summary>
		/// Brings param into range by whole periods; a period at or below DoubleAccuracy leaves it
		/// untouched so the loops cannot spin forever.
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

		public static bool SimplifyClosedEdges(ISolidBody body, IFace face, ICollection<IEdge> edges, ITracker tracker)
		{
			ISurface surface = face.Surface;
			bool result = true;
			// Two attempts, passing the pass index to CreateEdgeVertexGeometryList. An attempt is
			// kept only if the replacement keeps the face count and passes the simple manifold
			// check; otherwise its transaction is not committed.
			for (int i = 0; i < 2; i++)
			{
				FaceGeometry item = new FaceGeometry(face, face.Surface, face.IsReversed, false);
				List<IFaceGeometry> list4 = new List<IFaceGeometry>();
				List<IEdgeGeometry> list5 = new List<IEdgeGeometry>();
				List<IVertexGeometry> list6 = new List<IVertexGeometry>();
				list4.Add(item);
				foreach (IList<IFin> faceFinChain in GetLaminarFinChains(face, edges))
				{
					// result reflects only the last fin chain processed.
					result = CreateEdgeVertexGeometryList(faceFinChain, ListHelper.Create(surface), list5, list6, true, false, i);
				}
				using (Transaction transaction = new Transaction())
				{
					int count = ((IBodyWithFacesInternal)body).Faces.Count;
					if (((IBodyWithFacesInternal)body).ReplaceFaceGeometry(list4, list5, list6, null, null, tracker, null) && ((IBodyWithFacesInternal)body).Faces.Count == count)
					{
						ICollection<IVertex> collection = new List<IVertex>();
						foreach (IVertexGeometry item2 in list6)
						{
							if (!item2.Vertex.IsDeleted)
							{
								collection.Add(item2.Vertex);
							}
						}
						((IBodyWithEdgesInternal)body).DeleteMergeableVertices(collection, tracker);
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
		/// Joins the edges and sketch curves into one chain with a 1e-5 tolerance. Where two
		/// adjacent edges on a single common face share exactly one vertex but do not meet exactly,
		/// that vertex is moved onto one side and the other edge is rebuilt as a 10-sample UV
		/// spline. A spline edge is the one rebuilt, so a non-spline neighbour keeps its shape.
		/// </summary>
		public static bool MakeEdgesAndSketchCurvesConnectedPrecisely(INominalBody nomBody, ICollection<IEdge> edges, ICollection<ITrimmedCurve> sketchCurves, ITracker tracker)
		{
			List<ITrimmedCurve> list = new List<ITrimmedCurve>();
			foreach (IEdge edge in edges)
			{
				if (!edge.IsDeleted)
				{
					list.Add(edge);
				}
			}
			list.AddRange(sketchCurves);
			IList<ICurveEvaluation> list2 = new List<ICurveEvaluation>();
			foreach (ITrimmedCurve item in list)
			{
				// Midpoints identify each input curve after chaining, because the chain may return
				// curves that are not the input objects.
				list2.Add(item.EvalProportion(0.5));
			}
			double num = 1e-05;
			if (!CollectionHelper.TryGetSingleMember(CompositeCurveHelper.Create(list, num * num), out var member))
			{
				return false;
			}
			int count = member.TrimmedCurves.Count;
			IDictionary<ITrimmedCurve, Pair<ITrimmedCurve, bool>> dictionary = new Dictionary<ITrimmedCurve, Pair<ITrimmedCurve, bool>>();
			for (int i = 0; i < count; i++)
			{
				ITrimmedCurve trimmedCurve = member.TrimmedCurves[i];
				ICurveEvaluation curveEvaluation = trimmedCurve.EvalProportion(0.5);
				int j;
				for (j = 0; j < list2.Count && !(curveEvaluation.Point == list2[j].Point); j++)
				{
				}
				// The flag records whether the chained curve runs opposite to its source.
				bool second = list2[j].Tangent.IsOppositeTo(curveEvaluation.Tangent);
				dictionary.Add(trimmedCurve, new Pair<ITrimmedCurve, bool>(list[j], second));
			}
			IMultiValueDictionary<IFace, IEdge> multiValueDictionary = new MultiValueDictionary<IFace, IEdge>();
			IDictionary<IVertex, Geometry.Point3D> dictionary2 = new Dictionary<IVertex, Geometry.Point3D>();
			for (int k = 0; k < count; k++)
			{
				ITrimmedCurve trimmedCurve2 = member.TrimmedCurves[k];
				ITrimmedCurve trimmedCurve3 = member.TrimmedCurves[(k + 1) % count];
				// Joints that already coincide exactly are left alone.
				if (trimmedCurve2.EndPoint == trimmedCurve3.StartPoint)
				{
					continue;
				}
				Pair<ITrimmedCurve, bool> pair = dictionary[trimmedCurve2];
				Pair<ITrimmedCurve, bool> pair2 = dictionary[trimmedCurve3];
				if (!(pair.First is IEdge edge2) || !(pair2.First is IEdge edge3) || !EdgeHelper.GetSingleCommonFace(CollectionHelper.Create(edge2, edge3), out var newFace) || !EdgeHelper.TryGetCommonVertices(edge2, edge3, out var vertices) || !CollectionHelper.TryGetSingleMember(vertices, out var member2))
				{
					continue;
				}
				if (edge2.IsGeometry<ISpline>())
				{
					dictionary2.Add(member2, trimmedCurve3.StartPoint);
					multiValueDictionary.Add(newFace, edge2);
				}
				else
				{
					dictionary2.Add(member2, trimmedCurve2.EndPoint);
					multiValueDictionary.Add(newFace, edge3);
				}
			}
			if (multiValueDictionary.KeyCount == 0)
			{
				return false;
			}
			int num2 = 10;
			foreach (IFace key in multiValueDictionary.Keys)
			{
				List<IEdgeGeometry> list3 = new List<IEdgeGeometry>();
				List<IVertexGeometry> list4 = new List<IVertexGeometry>();
				ICollection<IEdge> values = multiValueDictionary.GetValues(key);
				if (values != null && values.Count > 0)
				{
					ISurface surface = key.Surface;
					foreach (IEdge item2 in values)
					{
						IVertex start = item2.Start;
						if (!dictionary2.TryGetValue(start, out var value))
						{
							value = start.Position;
						}
						bool flag = false;
						// A vertex shared by two rebuilt edges on the face is given its new
						// position only once.
						foreach (IVertexGeometry item3 in list4)
						{
							if (item3.Vertex == start)
							{
								flag = true;
								break;
							}
						}
						if (!flag)
						{
							list4.Add(new VertexGeometry(start, value));
						}
						IVertex end = item2.End;
						if (!dictionary2.TryGetValue(end, out var value2))
						{
							value2 = end.Position;
						}
						flag = false;
						foreach (IVertexGeometry item4 in list4)
						{
							if (item4.Vertex == end)
							{
								flag = true;
								break;
							}
						}
						if (!flag)
						{
							list4.Add(new VertexGeometry(end, value2));
						}
						IList<ParamUV> uVPoints = ComputeUVPoints(surface, item2, value, value2, num2);
						ICurve curve = Modeler.DefaultModeler.Modeler.CreateSplineUV(uVPoints, surface).Curve;
						list3.Add(new EdgeGeometry(item2, curve, false));
					}
				}
				key.TryOptimizeEdgesVerticesPrecision(list3, list4, tracker);
			}
			return true;
		}
	}
}
