/*
 * Offsets a planar chain of trimmed curves by a distance within a section plane and returns the
 * surviving offset pieces. KludgyOffsetChain turns the CurveChain into a doubly linked node list,
 * which becomes a ring when the chain is closed. DoInitialOffset then offsets each source curve
 * and joins neighbouring offsets by trimming or by inserting fillet nodes. SplitAllCurves cuts the
 * offset pieces at their mutual intersections, and RemoveCurveSegments drops pieces that come too
 * close to another source curve. Each node's OffsetCurves list is the state these stages change in
 * turn, so they must run in this order.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
	internal class ParasolidOffsetHelper
	{
		/// <summary>
		/// Pairs a source curve with whether the chain walks it from its end point to its start
		/// point.
		/// </summary>
		private class CurveAndDirection
		{
			public ITrimmedCurve Curve;
			public bool IsReversed;
		}

		/// <summary>
		/// Node of a doubly linked list over a curve chain. In a closed chain the tail and head
		/// link into a ring; in an open one the ends have null Next or Previous. Fillet nodes
		/// inserted by Reconnect have a null Curve and carry only their arc in OffsetCurves.
		/// </summary>
		private class ChainLinkedList : CurveAndDirection, IEnumerable<CurveAndDirection>
		{
			public ChainLinkedList Next;
			public ChainLinkedList Previous;

			/// <summary>
			/// Offset pieces for this node's curve, kept in traversal order; later stages replace,
			/// insert and remove entries in place.
			/// </summary>
			public readonly List<ITrimmedCurve> OffsetCurves = new List<ITrimmedCurve>();

			public IEnumerable<ITrimmedCurve> WalkChainOfCurves()
			{
				foreach (var node in WalkChain())
				{
					yield return node.Curve;
				}
			}

			/// <summary>
			/// Stops at a null Next for an open list or on coming back to this node for a ring, so
			/// a ring yields each node exactly once, starting here.
			/// </summary>
			private IEnumerable<ChainLinkedList> WalkChain()
			{
				var start = this;
				yield return start;
				var result = start.Next;
				while (result != null && result != start)
				{
					yield return result;
					result = result.Next;
				}
			}

			/// <summary>
			/// Creates one node per pair yielded by WalkCurvesAndFlags, copying the curve and its
			/// reversed flag, and links tail to head when the chain is closed. If nothing is
			/// yielded, head stays null.
			/// </summary>
			public static ChainLinkedList GetChainList(CurveChain curveChain)
			{
				ChainLinkedList head = null;
				ChainLinkedList current = null;
				foreach (var pair in curveChain.WalkCurvesAndFlags())
				{
					if (current == null)
					{
						current = new ChainLinkedList();
						head = current;
					}
					else
					{
						var next = new ChainLinkedList();
						current.Next = next;
						next.Previous = current;
						current = next;
					}
					current.Curve = pair.First;
					current.IsReversed = pair.Second;
				}
				if (curveChain.IsClosed)
				{
					head.Previous = current;
					current.Next = head;
				}
				return head;
			}

			/// <summary>
			/// Chains unordered curves greedily by exactly equal endpoints. It grows one chain from
			/// the first curve, each step taking the first unused curve that touches the current
			/// tail, until nothing connects, the curves run out or the loop closes. Leftover curves
			/// are chained recursively, and open ones touching this head's curve are prepended to
			/// it. The rest are returned alongside. The result is empty when a junction point is
			/// also touched by another unused curve.
			/// </summary>
			public static ICollection<ChainLinkedList> GetChainList(ICollection<ITrimmedCurve> curves)
			{
				if (curves.Count == 0)
				{
					return EmptyCollection<ChainLinkedList>.Default;
				}

				var unusedCurves = new List<ITrimmedCurve>(curves);
				var head = new ChainLinkedList();
				head.Curve = unusedCurves[0];
				unusedCurves.RemoveAt(0);

				var current = head;
				// head.Previous becomes non-null only when the loop closes, which ends growth.
				while (unusedCurves.Count > 0 && head.Previous == null)
				{
					ITrimmedCurve unusedConnected = null;
					var chainConnect = Point3D.Origin;
					foreach (var unusedCurve in unusedCurves)
					{
						if (CurvesConnect(unusedCurve, current.Curve, out chainConnect))
						{
							current.Next = new ChainLinkedList();
							current.Next.Curve = unusedCurve;
							current.Next.Previous = current;

							// True when both curves share both endpoints, for example two arcs
							// making a circle; then the shared point alone cannot fix the head's
							// direction.
							var reverseCurve =
								(current.Curve.StartPoint == unusedCurve.StartPoint &&
								 current.Curve.EndPoint == unusedCurve.EndPoint) ||
								 (current.Curve.EndPoint == unusedCurve.StartPoint &&
								 current.Curve.StartPoint == unusedCurve.EndPoint);

							// Only the head's direction is settled here. It is reversed when its
							// start point is the junction, so the walk leaves through it. Example:
							// head runs A to B and the new curve runs A to C, so head is reversed
							// and the walk goes B, A, C.
							if (current == head && !reverseCurve)
							{
								// initial curve flipped
								if (current.Curve.StartPoint == unusedCurve.StartPoint ||
									current.Curve.StartPoint == unusedCurve.EndPoint)
								{
									current.IsReversed = true;
								}
							}
							// The new curve is reversed when its end point is the junction, so the
							// walk enters it at its end.
							if (current.Curve.EndPoint == unusedCurve.EndPoint ||
								current.Curve.StartPoint == unusedCurve.EndPoint)
							{
								// flipped
								current.Next.IsReversed = true;
							}

							Point3D headConnect;
							// Closure is tested only from the third curve on; a curve joined
							// straight to the head would otherwise close at once.
							if (current != head && CurvesConnect(head.Curve, unusedCurve, out headConnect))
							{
								// closing the loop
								head.Previous = current.Next;
								current.Next.Next = head;
							}

							current = current.Next;
							unusedConnected = unusedCurve;
							break;
						}
					}
					if (unusedConnected == null)
					{
						// the rest of the curves attach elsewhere
						break;
					}
					unusedCurves.Remove(unusedConnected);

					// chainConnect is the point where the last curve joined. Another unused curve
					// passing through it means three or more curves meet there, so no single chain
					// exists.
					var unconnectedChail = false;
					foreach (var unusedCurve in unusedCurves)
					{
						if (unusedCurve.ContainsPoint(chainConnect))
						{
							unconnectedChail = true;
							break;
						}
					}
					if (unconnectedChail)
					{
						return EmptyCollection<ChainLinkedList>.Default;
					}
				}

				if (unusedCurves.Count > 0)
				{
					var outputChainLists = new List<ChainLinkedList>();
					foreach (var chain in GetChainList(unusedCurves))
					{
						// Only open chains can be joined onto an open head.
						if (chain.Previous == null && head.Previous == null)
						{
							var lastNode = chain;
							foreach (var node in chain.WalkChain())
							{
								lastNode = node;
							}
							Point3D lastConnect;
							// The chain's last curve touches the head. Next and Previous are
							// swapped on every node so lastNode leads. AttachToStart then prepends
							// from lastNode back to chain, giving chain, ..., lastNode, head.
							if (CurvesConnect(lastNode.Curve, head.Curve, out lastConnect))
							{
								for (var node = chain; node != null; node = node.Previous)
								{
									var nextNode = node.Next;
									node.Next = node.Previous;
									node.Previous = nextNode;
								}
								head = head.AttachToStart(lastNode);
								continue;
							}
							// The chain's first curve touches the head. AttachToStart walks chain
							// forward, so the result is lastNode, ..., chain, head.
							if (CurvesConnect(chain.Curve, head.Curve, out lastConnect))
							{
								head = head.AttachToStart(chain);
								continue;
							}
						}

						outputChainLists.Add(chain);
					}

					// The chain that contains the original head is always the last entry.
					outputChainLists.Add(head);
					return outputChainLists;
				}
				return CollectionHelper.Create(head);
			}

			/// <summary>
			/// Prepends the nodes reached from last along Next one at a time, so they end up ahead
			/// of this node in reverse order; returns the new front node. Each prepended node is
			/// marked reversed when its start point touches the node it now precedes.
			/// </summary>
			private ChainLinkedList AttachToStart(ChainLinkedList last)
			{
				var first = this;
				while (last != null)
				{
					last.IsReversed = last.Curve.StartPoint == first.Curve.StartPoint ||
													last.Curve.StartPoint == first.Curve.EndPoint;
					first.Previous = last;
					last = last.Next;
					first.Previous.Next = first;
					first = first.Previous;
				}
				return first;
			}

			/// <summary>
			/// Checks the four endpoint pairings in a fixed order with exact equality and outputs
			/// the first shared point; on failure the out value comes from TryGetHelper.Failed.
			/// </summary>
			private static bool CurvesConnect(ITrimmedCurve curve1, ITrimmedCurve curve2, out Point3D connectPoint)
			{
				if (curve1.EndPoint == curve2.StartPoint)
				{
					connectPoint = curve1.EndPoint;
					return true;
				}
				if (curve1.EndPoint == curve2.EndPoint)
				{
					connectPoint = curve1.EndPoint;
					return true;
				}
				if (curve1.StartPoint == curve2.StartPoint)
				{
					connectPoint = curve1.StartPoint;
					return true;
				}
				if (curve1.StartPoint == curve2.EndPoint)
				{
					connectPoint = curve1.StartPoint;
					return true;
				}
				return TryGetHelper.Failed(out connectPoint);
			}

			IEnumerator<CurveAndDirection> IEnumerable<CurveAndDirection>.GetEnumerator()
			{
				foreach (var curve in WalkChain())
				{
					yield return curve;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
				return ((IEnumerable<CurveAndDirection>)this).GetEnumerator();
			}
		}

		/// <summary>
		/// Builds a fillet arc in the plane between the two offset ends. d1 and d2 compare each
		/// owner's tangent with the fillet's tangent at the adjoining end: negative d1 marks the
		/// arc as leaving against e1, and zero or positive d2 marks it as running along e2. If a
		/// fillet end already sits on an owner end in a way that contradicts those flags, the arc
		/// is rebuilt on the circle with negated DirY, reversing its sense, and both owners stay as
		/// they are. Otherwise each non-periodic owner is retrimmed to its fillet end. Returns
		/// false when no fillet was made or a retrim gave null.
		/// </summary>
		private static bool MakeFillet(IPlane plane, ref ParamPoint e1, ref ParamPoint e2, out ITrimmedCurve fillet)
		{
			FilletHelper.Fillet(plane, e1, e2, out fillet);

			if (fillet == null)
			{
				return false;
			}

			var p1 = new ParamPoint(fillet, fillet.Interval.Start);
			var p2 = new ParamPoint(fillet, fillet.Interval.End);

			var d1 = Vector.Dot(e1.Tangent, p1.Tangent);
			var d2 = Vector.Dot(e2.Tangent, p2.Tangent);

			var reverseFillet = d1 < 0 && !Accuracy.EqualDoubles(d1, 0);
			var forwardFillet = (d2 > 0) || Accuracy.EqualDoubles(d2, 0);

			if ((p2.Point == e1.TrimmedCurveOwner.EndPoint && !reverseFillet) ||
					(p1.Point == e2.TrimmedCurveOwner.StartPoint && forwardFillet) ||
					(p1.Point == e1.TrimmedCurveOwner.EndPoint && reverseFillet) ||
					(p2.Point == e2.TrimmedCurveOwner.StartPoint && !forwardFillet))
			{
				var circle = (ICircle) fillet.Curve;
				var reversedCircle = new Circle(circle.Origin, circle.DirX, -circle.DirY, circle.Radius);
				var start = reversedCircle.ProjectPoint(p1.Point).Param;
				var end = reversedCircle.ProjectPoint(p2.Point).Param;
				fillet = new TrimmedCurve(reversedCircle, new Interval(start, AngleHelper.ClampMin(end, start)));
			}
			else
			{
				if (!TrimmedCurve.IsPeriodic(e1.TrimmedCurveOwner))
				{
					e1.TrimmedCurveOwner = TrimmedCurve.Retrim(e1.TrimmedCurveOwner, fillet.StartPoint, reverseFillet);
				}
				if (!TrimmedCurve.IsPeriodic(e2.TrimmedCurveOwner))
				{
					e2.TrimmedCurveOwner = TrimmedCurve.Retrim(e2.TrimmedCurveOwner, fillet.EndPoint, forwardFillet);
				}
			}
			return e1.TrimmedCurveOwner != null && e2.TrimmedCurveOwner != null;
		}

		/// <summary>
		/// Joins the trailing offset piece of item1 to the leading piece of item2. For a forward
		/// item1 that means the end of its last piece, and for a reversed one the start of its
		/// first piece; item2 mirrors this. A direct trim or extension through ReconnectBoth is
		/// tried first, then a fillet node placed between the two when doFillet is set.
		/// </summary>
		private static void Reconnect(IPlane section, ChainLinkedList item1, ChainLinkedList item2, bool doFillet)
		{
			var idx1 = item1.IsReversed ? 0 : (item1.OffsetCurves.Count - 1);
			var idx2 = item2.IsReversed ? (item2.OffsetCurves.Count - 1) : 0;
			var curve1 = item1.OffsetCurves[idx1];
			var curve2 = item2.OffsetCurves[idx2];

			var reverse1 = item1.IsReversed;
			var reverse2 = !item2.IsReversed;

			var par1 = reverse1 ? curve1.Interval.Start : curve1.Interval.End;
			var par2 = reverse2 ? curve2.Interval.Start : curve2.Interval.End;

			var p1 = new ParamPoint(curve1, par1);
			var p2 = new ParamPoint(curve2, par2);

			// Second join only for a head and tail whose source curves share both endpoints, such
			// as two arcs closing a shape in an open list. Their offsets must meet at both ends.
			var doSecondFillet = item1.Previous == null && item2.Next == null;
			doSecondFillet &=
				((item1.Curve.StartPoint == item2.Curve.StartPoint && item1.Curve.EndPoint == item2.Curve.EndPoint) ||
				 (item1.Curve.StartPoint == item2.Curve.EndPoint && item1.Curve.EndPoint == item2.Curve.StartPoint));

			if (TrimCurveUpToHelper.ReconnectBoth(ref p1, ref p2, reverse1, reverse2))
			{
				item1.OffsetCurves[idx1] = p1.TrimmedCurveOwner;
				item2.OffsetCurves[idx2] = p2.TrimmedCurveOwner;

				if (doSecondFillet)
				{
					// Called again on the updated points with no directions and a true flag; its
					// pieces are kept only if it succeeds.
					if (TrimCurveUpToHelper.ReconnectBoth(ref p1, ref p2, null, null, true))
					{
						item1.OffsetCurves[idx1] = p1.TrimmedCurveOwner;
						item2.OffsetCurves[idx2] = p2.TrimmedCurveOwner;
						return;
					}
				}
			}
			else if (doFillet)
			{
				ITrimmedCurve fillet;
				if (MakeFillet(section, ref p1, ref p2, out fillet))
				{
					if (!TrimmedCurve.IsBelowMinimumUISize(p1.TrimmedCurveOwner) &&
						!TrimmedCurve.IsBelowMinimumUISize(p2.TrimmedCurveOwner))
					{
						item1.OffsetCurves[idx1] = p1.TrimmedCurveOwner;
						item2.OffsetCurves[idx2] = p2.TrimmedCurveOwner;

						// The fillet node is linked between item1 and item2, so walking Next from
						// item1 passes through it.
						var filletItem = new ChainLinkedList();
						item1.Next = filletItem;
						item2.Previous = filletItem;
						filletItem.Previous = item1;
						filletItem.Next = item2;
						filletItem.OffsetCurves.Add(fillet);
					}
				}

				if (doSecondFillet)
				{
					// Uses the ends opposite the first attempt. The parameters come from the
					// original curve1 and curve2 intervals, while the points lie on the pieces as
					// they stand now.
					par1 = !reverse1 ? curve1.Interval.Start : curve1.Interval.End;
					par2 = !reverse2 ? curve2.Interval.Start : curve2.Interval.End;

					p1 = new ParamPoint(item1.OffsetCurves[idx1], par1);
					p2 = new ParamPoint(item2.OffsetCurves[idx2], par2);
					ITrimmedCurve fillet2;
					if (MakeFillet(section, ref p1, ref p2, out fillet2))
					{
						if (!TrimmedCurve.IsBelowMinimumUISize(p1.TrimmedCurveOwner) &&
							!TrimmedCurve.IsBelowMinimumUISize(p2.TrimmedCurveOwner))
						{
							// the numbers dont work out on the second fillet
							if (!GeometryComparisonHelper.CoincidentForms(fillet, fillet2))
							{
								item1.OffsetCurves[idx1] = p1.TrimmedCurveOwner;
								item2.OffsetCurves[idx2] = p2.TrimmedCurveOwner;

								// fillet2 goes ahead of item1 with no Previous, making it the new
								// front node; KludgyOffsetChain finds it by walking Previous.
								var filletItem = new ChainLinkedList();
								item1.Previous = filletItem;
								filletItem.Next = item1;
								filletItem.OffsetCurves.Add(fillet2);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks Next from current until the tail or back to chainHead, offsetting each source
		/// curve by distance. The side is the in-plane normal at the curve start (tangent cross
		/// plane normal), flipped when exactly one of IsReversed and otherWay is set. This keeps
		/// the side consistent along the walk. Each new offset is joined to the previous node's
		/// offsets, and in a ring the last node is also joined to the head.
		/// </summary>
		private static void DoInitialOffset(double distance, ChainLinkedList chainHead, IPlane section,
			bool otherWay, ChainLinkedList current)
		{
			while (current != null)
			{
				var direction = Vector.Cross(current.Curve.EvalProportion(0.0).Tangent, section.DirZ).Direction;
				if (current.IsReversed ^ otherWay)
				{
					direction = -direction;
				}

				// The start point shifted by distance is the point the offset must pass through.
				var offsetStart = current.Curve.StartPoint + distance * direction;
				var initialOffset = OffsetHelper.Offset(current.Curve, offsetStart, section);

				// A curve with no offset keeps an empty list, and neither neighbour is joined
				// across it.
				if (initialOffset == null || initialOffset.Count == 0)
				{
					current.OffsetCurves.Clear();
					current = current.Next;
					if (current == chainHead)
					{
						current = null;
					}
					continue;
				}

				// Rejects a bad arc offset taken toward the centre by at least the radius.
				// Example: radius 2 and distance 3 give a radius-1 circle, which is discarded and
				// leaves the node with no offsets.
				var sourceCircle = current.Curve.GetCurve<ICircle>();
				if (sourceCircle != null)
				{
					var offsetCircle = (ICircle)initialOffset[0].Curve;
					if (distance > sourceCircle.Radius || Accuracy.EqualDoubles(distance, sourceCircle.Radius))
					{
						if (offsetCircle.Radius < sourceCircle.Radius)
						{
							// bad offset, dont use it
							initialOffset = null;
						}
					}
				}

				if (initialOffset != null)
				{
					foreach (var trimmedCurve in initialOffset)
					{
						current.OffsetCurves.Add(trimmedCurve);
					}
				}

				if (current.Previous != null && current.Previous.OffsetCurves.Count > 0 && current.OffsetCurves.Count > 0)
				{
					Reconnect(section, current.Previous, current, true);
				}
				// In an open list the tail's Next is null, so the tail is never joined to the
				// head.
				if (current.Next == chainHead)
				{
					// last node
					if (current.OffsetCurves.Count > 0 && chainHead.OffsetCurves.Count > 0)
					{
						Reconnect(section, current, current.Next, true);
					}
					current = null;
				}
				else
				{
					current = current.Next;
				}
			}
		}

		/// <summary>
		/// For each ordered pair of distinct nodes, splits their offset pieces at mutual
		/// intersections until neither list grows. After a split both indices jump past their list
		/// ends, ending both for loops. The grown counts then force another pass over the new
		/// lists.
		/// </summary>
		private static void SplitAllCurves(ChainLinkedList chainHead)
		{
			var node1 = chainHead;
			while (node1 != null)
			{
				var node2 = chainHead;
				while (node2 != null)
				{
					if (node2 != node1)
					{
						var offsetCount1 = node1.OffsetCurves.Count;
						var offsetCount2 = node2.OffsetCurves.Count;
						var prevOffsetCount1 = 0;
						var prevOffsetCount2 = 0;
						// The previous counts start at 0, so only a pair of empty lists skips the
						// loop.
						while (prevOffsetCount1 != offsetCount1 || prevOffsetCount2 != offsetCount2)
						{
							offsetCount1 = node1.OffsetCurves.Count;
							offsetCount2 = node2.OffsetCurves.Count;

							for (var index1 = 0; index1 < node1.OffsetCurves.Count; index1++)
							{
								for (var index2 = 0; index2 < node2.OffsetCurves.Count; index2++)
								{
									var box1 = node1.OffsetCurves[index1].GetBoundingBox(Matrix.Identity);
									var box2 = node2.OffsetCurves[index2].GetBoundingBox(Matrix.Identity);
									// Disjoint bounding boxes cannot intersect, which skips the
									// costly intersection call.
									if (Box.Intersect(box1, box2).IsEmpty)
									{
										continue;
									}

									var param1 = new ParamPoint(node1.OffsetCurves[index1], node1.OffsetCurves[index1].Interval.Start);
									var param2 = new ParamPoint(node2.OffsetCurves[index2], node2.OffsetCurves[index2].Interval.Start);

									if (TrimmedCurve.IsBelowMinimumUISize(node1.OffsetCurves[index1]) ||
										TrimmedCurve.IsBelowMinimumUISize(node2.OffsetCurves[index2]))
									{
										continue;
									}

									var intPoint = TrimHelper.Intersect(param1, param2);
									if (intPoint == null)
									{
										continue;
									}
									param1 = param1.Clone(intPoint.First.Param);
									param2 = param2.Clone(intPoint.Second.Param);

									// Intersections at or outside a piece's ends are ignored, so
									// pieces that merely touch are not split again.
									if (Accuracy.EqualDoubles(param1.Param, param1.TrimmedCurveOwner.Interval.Start) ||
										Accuracy.EqualDoubles(param1.Param, param1.TrimmedCurveOwner.Interval.End) ||
										Accuracy.EqualDoubles(param2.Param, param2.TrimmedCurveOwner.Interval.Start) ||
										Accuracy.EqualDoubles(param2.Param, param2.TrimmedCurveOwner.Interval.End) ||
										!param1.TrimmedCurveOwner.Interval.Contains(param1.Param) ||
										!param2.TrimmedCurveOwner.Interval.Contains(param2.Param))
									{
										continue;
									}
									IList<ITrimmedCurve> curve1Segments, curve2Segments;
									if (TrimHelper.SplitBoth(param1, param2, out curve1Segments, out curve2Segments))
									{
										if (curve1Segments.Count > 0 && curve2Segments.Count > 0)
										{
											var curveList1 = new List<ITrimmedCurve>(curve1Segments);
											var curveList2 = new List<ITrimmedCurve>(curve2Segments);
											node1.OffsetCurves.RemoveAt(index1);
											node1.OffsetCurves.InsertRange(index1, curveList1);

											node2.OffsetCurves.RemoveAt(index2);
											node2.OffsetCurves.InsertRange(index2, curveList2);

											index1 = node1.OffsetCurves.Count;
											index2 = node2.OffsetCurves.Count;
										}
									}
								}
							}
							prevOffsetCount1 = node1.OffsetCurves.Count;
							prevOffsetCount2 = node2.OffsetCurves.Count;
						}
					}
					node2 = node2.Next;
					if (node2 == chainHead)
					{
						break;
					}
				}
				node1 = node1.Next;
				if (node1 == chainHead)
				{
					break;
				}
			}
		}

		/// <summary>
		/// Drops offset pieces that stray too close to another node's source curve. Fillet nodes
		/// have no Curve and never serve as the reference. For each piece of another node, a
		/// segment from that node's source midpoint to the piece's midpoint is tested first;
		/// crossing the reference curve puts the piece on its far side. Otherwise the piece is
		/// removed when CurveDistance falls below distance minus LengthAccuracy. offset advances
		/// only when nothing was removed.
		/// </summary>
		private static void RemoveCurveSegments(ChainLinkedList chainHead, ChainLinkedList current, double distance, IPlane section)
		{
			while (current != null)
			{
				if (current.Curve != null)
				{
					var currentBox = current.Curve.GetBoundingBox(Matrix.Identity);

					var compare = chainHead;
					while (compare != null)
					{
						if (compare != current)
						{
							var offset = 0;
							while (offset < compare.OffsetCurves.Count)
							{
								if (compare.Curve != null)
								{
									// compare the midpoints first in case the compare curve is really tiny
									var pt1 = compare.Curve.MidPoint;
									var pt2 = compare.OffsetCurves[offset].MidPoint;

									if (pt1 != pt2)
									{
										var segment = (ITrimmedCurve)new LineSegment(pt1, pt2);
										var compareBox = segment.GetBoundingBox(Matrix.Identity);
										if (!Box.Intersect(compareBox, currentBox).IsEmpty)
										{
											var intPoints = TrimHelper.IntersectCurves(segment, current.Curve);

											var includePoint = false;
											foreach (var pt in intPoints)
											{
												if (segment.Interval.Contains(pt.First.Param) &&
													current.Curve.Interval.Contains(pt.Second.Param))
												{
													includePoint = true;
													break;
												}
											}
											if (includePoint)
											{
												compare.OffsetCurves.RemoveAt(offset);
												continue;
											}
										}
									}
								}

								// Subtracting LengthAccuracy keeps pieces whose nearest approach
								// equals the offset distance within tolerance.
								if (CurveDistance(current.Curve, compare.OffsetCurves[offset], section) <
									(distance - Accuracy.LengthAccuracy))
								{
									compare.OffsetCurves.RemoveAt(offset);
								}
								else
								{
									offset++;
								}
							}
						}
						compare = compare.Next;
						if (compare == chainHead)
						{
							compare = null;
						}
					}
				}
				current = current.Next;
				if (current == chainHead)
				{
					current = null;
				}
			}
		}

		/// <summary>
		/// Approximates the least distance between two curves as the smallest of five candidates.
		/// Four come from projecting each non-periodic curve's endpoints onto the other. The fifth
		/// is zero for lines crossing inside both intervals, or the Newton closest-point distance
		/// from the interval midpoints when it converges inside both. Any candidate that does not
		/// apply is infinity, so the result can be infinity.
		/// </summary>
		private static double CurveDistance(ITrimmedCurve curve1, ITrimmedCurve curve2, IPlane section)
		{
			var distancesToCheck = new double[5];
			if (!TrimmedCurve.IsPeriodic(curve2))
			{
				var point = curve1.ProjectPoint(curve2.StartPoint).Point;
				distancesToCheck[0] = (curve2.StartPoint - point).Magnitude;

				point = curve1.ProjectPoint(curve2.EndPoint).Point;
				distancesToCheck[1] = (curve2.EndPoint - point).Magnitude;
			}
			else
			{
				distancesToCheck[0] = Double.PositiveInfinity;
				distancesToCheck[1] = Double.PositiveInfinity;
			}
			if (!TrimmedCurve.IsPeriodic(curve1))
			{
				var point = curve2.ProjectPoint(curve1.StartPoint).Point;
				distancesToCheck[2] = (curve1.StartPoint - point).Magnitude;

				point = curve2.ProjectPoint(curve1.EndPoint).Point;
				distancesToCheck[3] = (curve1.EndPoint - point).Magnitude;
			}
			else
			{
				distancesToCheck[2] = Double.PositiveInfinity;
				distancesToCheck[3] = Double.PositiveInfinity;
			}

			if (curve1.IsGeometry<ILine>() && curve2.IsGeometry<ILine>())
			{
				var intPoints = TrimHelper.IntersectCurves(curve1, curve2);
				var includePoint = false;
				foreach (var pt in intPoints)
				{
					if (curve1.Interval.Contains(pt.First.Param) &&
						curve2.Interval.Contains(pt.Second.Param))
					{
						includePoint = true;
						break;
					}
				}
				if (includePoint)
				{
					distancesToCheck[4] = 0.0;
				}
				else
				{
					distancesToCheck[4] = Double.PositiveInfinity;
				}
			}
			else
			{
				var guess = new[] {
														curve1.Interval[0.5],
														curve2.Interval[0.5] };

				if (Newton.Solve(new OffsetHelper.ClosestPointsHelper(section, curve1, curve2),
												 guess) == NewtonResult.NewtonConverged
						&& curve1.Interval.Contains(guess[0])
						&& curve2.Interval.Contains(guess[1]))
				{
					distancesToCheck[4] =
						(curve1.Evaluate(guess[0]).Point - curve2.Curve.Evaluate(guess[1]).Point).Magnitude;
				}
				else
				{
					distancesToCheck[4] = Double.PositiveInfinity;
				}
			}

			var distance = double.PositiveInfinity;
			foreach (var testDistance in distancesToCheck)
			{
				if (testDistance < distance)
				{
					distance = testDistance;
				}
			}
			return distance;
		}

		/// <summary>
		/// Runs the stages in order and gathers all pieces from the front node along Next. The
		/// result is empty when nothing survives. The front node is found only after
		/// DoInitialOffset, since Reconnect may place a fillet ahead of the head. Splitting
		/// precedes removal so each split part is judged on its own.
		/// </summary>
		public static ICollection<ITrimmedCurve> KludgyOffsetChain(double distance, CurveChain chain, IPlane section, bool otherWay)
		{
			var chainHead = ChainLinkedList.GetChainList(chain);

			var outputCurves = new List<ITrimmedCurve>();
			var current = chainHead;
			DoInitialOffset(distance, chainHead, section, otherWay, current);

			var origHead = chainHead;
			// Walks Previous to the front node of an open list; in a ring it comes back to
			// origHead and stops.
			while (chainHead.Previous != null)
			{
				chainHead = chainHead.Previous;
				if (chainHead == origHead)
				{
					break;
				}
			}
			SplitAllCurves(chainHead);

			current = chainHead;
			RemoveCurveSegments(chainHead, current, distance, section);

			current = chainHead;
			while (current != null)
			{
				// Only nodes with a null Curve, the fillet nodes inserted by Reconnect, are
				// affected here.
				if (current.Curve == null)
				{
					for (var count = 1; count < current.OffsetCurves.Count; count++)
					{
						current.OffsetCurves.RemoveAt(count);
					}
				}
				current = current.Next;
				if (current == chainHead)
				{
					current = null;
				}
			}

			current = chainHead;
			while (current != null)
			{
				if (current.OffsetCurves.Count > 0)
				{
					outputCurves.AddRange(current.OffsetCurves);
				}
				current = current.Next;
				if (current == chainHead)
				{
					current = null;
				}
			}

			return outputCurves;
		}
	}
}
