/*
 * Collects the curve dragging operations produced for one sketch drag, orders them by curve
 * dependencies and applies them to get a table of modified curves. BuildOperations clears the
 * list, adds mirrored curves that are not part of the drag to the context's ignore list, runs the
 * entry point and adds each returned level of operations recursively. ApplyCurrentOperations sorts
 * when needed, evaluates each operation against the geometries left by earlier ones, filters the
 * result for mirrors and, when connectivity is kept, retrims the modified curves. The operations
 * set guards against duplicates, operationOrder keeps insertion order, and sortedOperations caches
 * the sorted order until the next Add or Clear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using OblaLio.Sketch.DraggingOperations;
using OblaLio.Xml.Serialization;

namespace OblaLio.Sketch {
	public class CurveDraggingOperationList {
		public bool IsEmpty => operations.Count == 0;

		/// <summary>
		/// An operation already present is ignored; a new one is appended to the insertion order,
		/// clears allIndependent if it depends on any curve, and empties the sorted cache so Sort
		/// rebuilds it.
		/// </summary>
		void Add(ICurveDraggingOperation operation) {
			if(!operations.Contains(operation)) {
				operations.Add(operation);
				operationOrder.Add(operation);
				if(operation.DependsOnCurves.Length != 0)
					allIndependent = false;
				sortedOperations.Clear();
			}
		}

		void AddRange(IEnumerable<ICurveDraggingOperation> newOperations) {
			foreach(ICurveDraggingOperation newOperation in newOperations)
				Add(newOperation);
		}

		/// <summary>
		/// Adds one level of operations, then recursively adds the level made from all next entry
		/// points; recursion ends when a level is empty.
		/// </summary>
		void AddAllOperations(SketchDragHelper.DragHelperResult operationList, SketchRelationshipCache context) {
			if(operationList.IsEmpty)
				return;
			List<Pair<ICurveDraggingOperation, int>> pairList = new List<Pair<ICurveDraggingOperation, int>>();
			int i = 0;
			foreach(ICurveDraggingOperation operation in operationList.DraggingOperations)
				pairList.Add(new Pair<ICurveDraggingOperation, int>(operation, i++));
			// RetrimEndPoint operations go first and MapCurveOperation ones next, so retrims are
			// passed while curvesToRemove is still empty and are never dropped, while every later
			// operation is checked against all mapped curves.
			pairList.Sort((a, b) => {
				bool a_isRetrim = a.First is RetrimEndPoint;
				bool b_isRetrim = b.First is RetrimEndPoint;
				if(a_isRetrim && !b_isRetrim)
					return -1;
				if(!a_isRetrim && b_isRetrim)
					return 1;
				if(a.First is MapCurveOperation && !(b.First is MapCurveOperation))
					return -1;
				if(!(a.First is MapCurveOperation) && b.First is MapCurveOperation)
					return 1;
				return 0;
			});
			Set<ISketchCurve> curvesToRemove = new Set<ISketchCurve>();
			i = 0;
			// Removes each remaining operation that affects a curve of an earlier
			// MapCurveOperation; i is not advanced after RemoveAt so the next element is not
			// skipped.
			while(i < pairList.Count) {
				if(pairList[i].First is MapCurveOperation) {
					foreach(ISketchCurve curve in pairList[i].First.AffectedCurves)
						curvesToRemove.Add(curve);
					i++;
				}
				else if(curvesToRemove.Count > 0) {
					bool containsAffectedCurves = false;
					foreach(ISketchCurve affectedCurve in pairList[i].First.AffectedCurves)
						if(curvesToRemove.Contains(affectedCurve)) {
							containsAffectedCurves = true;
							break;
						}
					if(containsAffectedCurves) {
						pairList.RemoveAt(i);
						continue;
					}
					i++;
				}
				else
					i++;
			}
			// The stored indices restore the original order before adding, so the sort above only
			// served the filtering.
			pairList.Sort((a, b) => a.Second.CompareTo(b.Second));
			AddRange(pairList.Select(a => a.First));
			SketchDragHelper.DragHelperResult secondLevel = new SketchDragHelper.DragHelperResult();
			// Curves added to the ignore list inside each using scope are copied into
			// oldIgnoreList and merged into the context after the loop, so the next recursion
			// level sees them.
			Set<ISketchCurve> oldIgnoreList = new Set<ISketchCurve>(context.IgnoreList);
			foreach(var dragHelperEntryPoint in operationList.NextEntryPoints)
				using(new SetBackupCollection<ISketchCurve>(context.IgnoreList)) {
					secondLevel.Add(dragHelperEntryPoint());
					oldIgnoreList.AddRange(context.IgnoreList);
				}
			context.IgnoreList.AddRange(oldIgnoreList);
			AddAllOperations(secondLevel, context);
		}

		public void BuildOperations(SketchDragHelper.DragHelperEntryPoint entryPoint,
			SketchDragContext context, IEnumerable<IEvaluation> mirrors,
			IEnumerable<IEvaluation> draggedObjects) {
			// Both ignore collections are cleared at the end, so no ignored curves or vertices
			// remain in the context after building.
			using(new SetBackupCollection<ISketchCurve>(context.IgnoreList)) {
				Clear();
				//don't drag mirrored curves which aren't in the original drag
				foreach(ISketchCurve curve in Walk.Filter<ISketchCurve>(mirrors)) {
					bool keep = false;
					foreach(IEvaluation draggedObj in draggedObjects) {
						// A mirrored curve is kept only when GetParentOrSelf of some dragged
						// object returns that curve.
						if(draggedObj.GetParentOrSelf<ISketchCurve>() == curve) {
							keep = true;
							break;
						}
					}
					if(!keep)
						context.IgnoreList.Add(curve);
				}
				SketchDragHelper.DragHelperResult entryPointOperation = entryPoint();
				this.AddAllOperations(entryPointOperation, context);
				context.IgnoreVertices.Clear();
				context.IgnoreList.Clear();
			}
		}

		/// <summary>
		/// Comparer for the topological sort: 0 when neither depends on any curve or both affect
		/// the same curves; -1 (a first) when b depends on a curve a affects and not the reverse, 1
		/// in the opposite case; otherwise the operation without dependencies goes first, and any
		/// remaining case is 0.
		/// </summary>
		static int CompareOperations(ICurveDraggingOperation a, ICurveDraggingOperation b) {
			ISketchCurve[] thisDepend = a.DependsOnCurves;
			ISketchCurve[] otherDepend = b.DependsOnCurves;
			int thisCount = thisDepend.Length;
			int otherCount = otherDepend.Length;
			if(thisCount == 0 && otherCount == 0)
				return 0;
			bool otherDependsOnThis = false;
			bool thisDependsOnOther = false;
			bool differentCurves = false;
			foreach(ISketchCurve curve in a.AffectedCurves) {
				if(Array.IndexOf(otherDepend, curve) >= 0)
					thisDependsOnOther = true;
				if(!b.AffectedCurves.Contains(curve))
					differentCurves = true;
			}
			// Equal affected sets count as equal even when a dependency link exists, e.g. both
			// affect {C} and b depends on C gives 0.
			if(!differentCurves && a.AffectedCurves.Count == b.AffectedCurves.Count)
				return 0;
			foreach(ISketchCurve curve in b.AffectedCurves)
				if(Array.IndexOf(thisDepend, curve) >= 0)
					otherDependsOnThis = true;
			//we prefer processing curves which we don't depend on
			if(otherDependsOnThis && !thisDependsOnOther)
				return 1;
			if(!otherDependsOnThis && thisDependsOnOther)
				return -1;
			//finally we want non depending lists to occur before all, we keep all
			// other curves ordered as they were last time.
			if(thisCount == 0 && otherCount > 0)
				return -1;
			if(otherCount == 0 && thisCount > 0)
				return 1;
			return 0;
		}

		/// <summary>
		/// sortedOperations is emptied by every Add and Clear, so a matching count means the cached
		/// order is current; with no dependencies the insertion order is used unchanged.
		/// </summary>
		void Sort() {
			if(sortedOperations.Count == operations.Count)
				return;
			sortedOperations.Clear();
			sortedOperations.AddRange(operationOrder);
			if(!allIndependent)
				TopologicalSorter.TopologicalSort(sortedOperations, CompareOperations);
		}

		/// <summary>
		/// Each operation gets the geometries produced by earlier ones through modifiedCurves, so
		/// it sees the new shapes of the curves it depends on.
		/// </summary>
		ModifiedCurveTable ExecuteChanges(SketchRelationshipCache context, SplineProfileOptions splineOptions) {
			if(sortedOperations.Count != operations.Count)
				Sort();
			ModifiedCurveTable modifiedCurves = new ModifiedCurveTable();
			foreach(ICurveDraggingOperation operation in sortedOperations) {
				ICurveDraggingOperation operationForEvaluation = operation;
				if(operation is DragSplinePoint dragSpline) {
					dragSpline.SplineProfileOptions = splineOptions;
					operationForEvaluation = dragSpline;
				}
				Dictionary<ISketchCurve, ITrimmedCurve> currentGeometries = new Dictionary<ISketchCurve, ITrimmedCurve>();
				foreach(ISketchCurve curve in Walk.Over(operation.AffectedCurves, operation.DependsOnCurves))
					currentGeometries[curve] = modifiedCurves.GetModifiedTrimmedCurve(curve);
				IList<ITrimmedCurve> possibleGeoms;
				if(operationForEvaluation.TryGetValue(currentGeometries, out possibleGeoms)) {
					IGeometryMapping mapping = operationForEvaluation.GetPointMapping(currentGeometries);
					for(int i = 0; i < operation.AffectedCurves.Count; i++) {
						ISketchCurve curve = operation.AffectedCurves[i];
						// A missing or too short possibleGeoms list gives null for that curve,
						// which is still recorded and triggers healing below.
						ITrimmedCurve proposedChange = (possibleGeoms != null && possibleGeoms.Count > i) ? possibleGeoms[i] : null;
						if(proposedChange != null) {
							// A section curve whose proposed form coincides with its current one
							// is left out of the table when its face belongs to a closed body.
							if(curve is ISectionCurve section_curve &&
								GeometryComparisonHelper.CoincidentForms(currentGeometries[curve], proposedChange)) {
								INominalFace face_for_curve = section_curve.Face;
								if(face_for_curve != null &&
									((IBodyWithFacesInternal) face_for_curve.Parent.Form.Body).IsClosedBody)
									continue;
							}
						}
						// RemoveKey before Add replaces a change recorded by an earlier operation
						// for the same curve; the point mapping is replaced the same way.
						modifiedCurves.RemoveKey(curve);
						modifiedCurves.Add(curve, proposedChange);
						if(mapping != null) {
							modifiedCurves.PointMappings.Remove(curve);
							modifiedCurves.PointMappings.Add(curve, mapping);
						}
						// Healing runs when the curve gets no geometry or when a non-periodic
						// curve becomes periodic.
						if(proposedChange == null || (!TrimmedCurve.IsPeriodic(curve.TrimmedCurve) &&
							TrimmedCurve.IsPeriodic(proposedChange))) {
							HealAroundCurve(curve, context);
						}
					}
				}
			}
			return modifiedCurves;
		}

		public ModifiedCurveTable ApplyCurrentOperations(IEvaluation preselected,
			IEnumerable<IEvaluation> mirrorSelections, Matrix transToMaster,
			bool doCopy, bool maintainConnectivity,
			SplineProfileOptions splineProfileOptions,
			SketchDragContext context) {
			ModifiedCurveTable modifiedCurves = ExecuteChanges(context, splineProfileOptions);
			SketchMirrorHelper.Filter(modifiedCurves, mirrorSelections, context.Plane, transToMaster);
			if(doCopy || !maintainConnectivity)
				return modifiedCurves;
			//by computing which ones of the modified curves to keep the length by we also get
			// a list of which mirrors should apply the changes.
			if(!SketchReconnectHelper.RetrimModifiedCurves(GetAllKeepLength(context,
				mirrorSelections, context.Plane, transToMaster, preselected),
				modifiedCurves, context)) {
				//It didn't work to retrim all modified curves so we say "no change". Note: it's too
				// broad a change to only remove the modified curves which did not retrim
				// since removing those may make other modified curves invalid as well.
				return new ModifiedCurveTable();
			}
			return modifiedCurves;
		}

		/// <summary>
		/// Adds the mirror curves to the ignore list, then picks roots: the preselected curve
		/// itself, or for a preselected curve point the parents of it and its connected points
		/// whose evaluation is an OriginPoint; any other selection gives no roots, so the result is
		/// empty.
		/// </summary>
		static Set<ISketchCurve> GetAllKeepLength(SketchRelationshipCache context,
			IEnumerable<IEvaluation> mirrors,
			IPlane sketchingPlane, Matrix transToMaster, IEvaluation preselected) {
			context.IgnoreList.AddRange(mirrors.OfType<ISketchCurve>());
			//only mirror the ones connected to the selected curve
			ICollection<ISketchCurve> allRootConnected;
			ICurvePoint unspecified_endpoint = preselected as ICurvePoint;
			ISketchCurve sketch_curve = preselected as ISketchCurve;
			if(sketch_curve != null) {
				allRootConnected = new Set<ISketchCurve>() { sketch_curve };
			}
			else if(unspecified_endpoint != null) {
				allRootConnected = new Set<ISketchCurve>();
				foreach(ICurvePoint conn in Walk.Over(context.GetCurvePointConnections(unspecified_endpoint),
					unspecified_endpoint)) {
					if(conn.Evaluation is OriginPoint)
						allRootConnected.Add(conn.Parent);
				}
			}
			else
				allRootConnected = EmptyCollection<ISketchCurve>.Default;
			Set<ISketchCurve> allConnected = new Set<ISketchCurve>();
			foreach(ISketchCurve rootConnected in allRootConnected) {
				IList<Pair<Matrix, ICollection<ISketchCurve>>> result;
				SketchMirrorHelper.GetMirrorTransforms(rootConnected, mirrors,
					sketchingPlane, transToMaster, out result);
				foreach(Pair<Matrix, ICollection<ISketchCurve>> pair in result)
					allConnected.AddRange(pair.Second);
			}
			return allConnected;
		}

		public void Clear() {
			operations.Clear();
			operationOrder.Clear();
			sortedOperations.Clear();
			allIndependent = true;
		}

		/// <summary>
		/// Links the curves tangent at both ends of a curve that lost or changed its shape: for
		/// every combination Walk.Combinations yields from the start and end lists, where at least
		/// one side has a second curve point, a relationship between the two neighbouring curves is
		/// added.
		/// </summary>
		static void HealAroundCurve(ISketchCurve curve, SketchRelationshipCache context) {
			List<ICurveRelationship> atStart = new List<ICurveRelationship>();
			List<ICurveRelationship> atEnd = new List<ICurveRelationship>();
			//first we find all tangent relationships at the start and at the end
			if(!curve.IsPeriodic) {
				foreach(ICurveRelationship relationship in context.GetTangentRelationships(curve)) {
					EndPoint endPoint = relationship.FirstCurveEvaluation as EndPoint;
					if(endPoint != null) {
						if(endPoint.IsStart)
							atStart.Add(relationship);
						else
							atEnd.Add(relationship);
					}
				}
			}
			else {
				//for periodic curves we still need to do the same thing for each
				//connection on each end.
				List<ICurveRelationship> allConnections =
					new List<ICurveRelationship>(context.GetTangentRelationships(curve));
				// Periodic curves need two or more tangent relationships; sorted by parameter, the
				// run sharing the lowest-parameter point is the start group and the run sharing
				// the highest-parameter point the end group, e.g. params 0, 0, 2, 5 at points P,
				// P, Q, R give start {0, 0} and end {5}.
				if(allConnections.Count < 2)
					return;
				allConnections.Sort((a, b) =>
					a.FirstCurveEvaluation.Param.CompareTo(b.FirstCurveEvaluation.Param));
				int i = 0;
				while(i < allConnections.Count && allConnections[i].FirstCurveEvaluation.Point ==
					allConnections[0].FirstCurveEvaluation.Point)
					atStart.Add(allConnections[i++]);
				i = allConnections.Count - 1;
				while(i >= 0 && allConnections[i].FirstCurveEvaluation.Point ==
					allConnections[allConnections.Count - 1].FirstCurveEvaluation.Point)
					atEnd.Add(allConnections[i--]);
			}
			foreach(IList<ICurveRelationship> relationships in Walk.Combinations(
				new List<IEnumerable<ICurveRelationship>> { atStart, atEnd })) {
				if(relationships[0].SecondCurvePoint != null || relationships[1].SecondCurvePoint != null) {
					ISketchCurve firstCurve = relationships[0].SecondCurve;
					ISketchCurve secondCurve = relationships[1].SecondCurve;
					context.RelationshipTable.Add(new CurveRelationship(firstCurve, secondCurve,
						relationships[0].SecondCurveEvaluation, relationships[1].SecondCurveEvaluation));
				}
			}
		}

		readonly HashSet<ICurveDraggingOperation> operations = new HashSet<ICurveDraggingOperation>();
		readonly List<ICurveDraggingOperation> operationOrder = new List<ICurveDraggingOperation>();
		readonly List<ICurveDraggingOperation> sortedOperations = new List<ICurveDraggingOperation>();
		/// <summary>
		/// Stays true while no added operation depends on a curve, letting Sort keep the insertion
		/// order.
		/// </summary>
		bool allIndependent = true;
	}
}
