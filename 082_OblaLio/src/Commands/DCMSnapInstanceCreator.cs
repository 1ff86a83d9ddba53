using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	//----------------------------------------------------------------------------------------------------
	public class DCMSnapInstanceCreator
	{
		/// <summary>
		/// Records constraint snaps for the object under the cursor. The constructor used fixes the
		/// mode: creation mode fills only trimmedCurves and drag mode fills only draggedCurves, so
		/// loops over the other collection run zero times. Every snap goes to snapManager through
		/// AddDCMSnap, and nothing is returned.
		/// </summary>
		private OblaLio.UserInterface.Snap.SnapInstance snapInstance;
		private System.Collections.Generic.IList<OblaLio.Geometry.ITrimmedCurve> trimmedCurves;
		private System.Collections.Generic.IList<OblaLio.Collections.Pair<OblaLio.Sketch.ISketchCurve, OblaLio.Sketch.ICurvePoint>> draggedCurves;
		private readonly bool onCurveCreation;
		private readonly OblaLio.UserInterface.Snap.ISnapManager snapManager;

		//--------------------------------------------------------------------------------------------------
		public DCMSnapInstanceCreator(OblaLio.UserInterface.Snap.SnapInstance snapInstance, System.Collections.Generic.IList<OblaLio.Geometry.ITrimmedCurve> trimmedCurves, OblaLio.UserInterface.Snap.ISnapManager snapManager) {
			this.snapInstance = snapInstance;
			this.trimmedCurves = trimmedCurves;
			this.draggedCurves = new System.Collections.Generic.List<OblaLio.Collections.Pair<OblaLio.Sketch.ISketchCurve, OblaLio.Sketch.ICurvePoint>>();
			// Creation mode: draggedCurves stays an empty list, so every *OnDrag loop does nothing
			// if it is reached.
			this.onCurveCreation = true;
			this.snapManager = snapManager;
		}
		//--------------------------------------------------------------------------------------------------
		public DCMSnapInstanceCreator(OblaLio.UserInterface.Snap.SnapInstance snapInstance, System.Collections.Generic.IList<OblaLio.Collections.Pair<OblaLio.Sketch.ISketchCurve, OblaLio.Sketch.ICurvePoint>> draggedCurves, OblaLio.UserInterface.Snap.ISnapManager snapManager) {
			this.snapInstance = snapInstance;
			this.trimmedCurves = new System.Collections.Generic.List<OblaLio.Geometry.ITrimmedCurve>();
			this.draggedCurves = draggedCurves;
			// Drag mode: trimmedCurves is an empty list, so the creation-mode loops add nothing.
			// CreateEqualRadiusSnapInstances, which does not check the mode, also adds nothing
			// here.
			this.onCurveCreation = false;
			this.snapManager = snapManager;
		}
		//----------------------------------------------------------------------------------------------------
		public void CreateParallelSnapInstances() {
			// Dispatches on the mode fixed by the constructor.
			if (this.onCurveCreation) { //-ve curve creation
				this.CreateParallelSnapInstancesOnCurveCreation();
			} //-ve curve creation
			else { //+ve on drag
				this.CreateParallelSnapInstancesOnDrag();
			} //-ve on drag
		} //method CreateParallelSnapInstances
//----------------------------------------------------------------------------------------------------
		public void CreatePerpendicularSnapInstances() {
			// Drag mode records no perpendicular snaps.
			if (this.onCurveCreation) { //-ve curve creation
				this.CreatePerpendicularSnapInstancesOnCreation();
			} //-ve curve creation
		} //method CreatePerpendicularSnapInstances

		//----------------------------------------------------------------------------------------------------
		public void CreateConcentricSnapInstances(bool lineFromCenter = false) {
			if (this.onCurveCreation) { //-ve curve creation
				this.CreateConcentricSnapInstancesOnCreation(lineFromCenter);
			} //-ve curve creation
			else { //+ve on drag
				this.CreateConcentricSnapInstancesOnDrag();
			} //-ve on drag
		} //method CreateConcentricSnapInstances

		//----------------------------------------------------------------------------------------------------
		public void CreateEqualRadiusSnapInstances() {
			//If we are creating new geometry, there should only be one valid trimmed curve.
			foreach (OblaLio.Geometry.ITrimmedCurve trimmedCurve in this.trimmedCurves) {
				// SnapObject is re-read on every pass, but it does not depend on the loop
				// variable. A null on the first pass returns from the whole method, so no curve
				// gets a snap.
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				if (sketchCurve == null) {
					return;
				} //check sketchCurve not null

				// Both sides have to be circles. A line snapped to a circle, or a circle drawn
				// against a line, records nothing.
				if(sketchCurve.ProxyTrimmedCurve.Curve.IsGeometry<OblaLio.Geometry.ICircle>() && trimmedCurve.Curve.IsGeometry<OblaLio.Geometry.ICircle>()) {
					OblaLio.Sketch.DCMSnapInstanceType snapType = OblaLio.Sketch.DCMSnapInstanceType.EqualRadiusCurves;
					OblaLio.Sketch.DCMSnapInstanceOnCurveCreation dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnCurveCreation(sketchCurve, null, trimmedCurve, snapType);
					this.snapManager.AddDCMSnap(dcmSnap);
				} //-ve is circle check
			} //loop through trimmedCurves
		}

		//----------------------------------------------------------------------------------------------------
		public void CreateTangentSnapInstances(OblaLio.Geometry.Direction tangency) {
			if (this.onCurveCreation) { //-ve curve creation
				this.CreateTangentSnapInstancesOnCreation();
			} //-ve curve creation
			else { //+ve on drag
				this.CreateTangentSnapInstancesOnDrag(tangency);
			} //-ve on drag
		} //method CreateTangentSnapInstances

		//----------------------------------------------------------------------------------------------------
		public void CreateMidpointSnapInstances() {
			if (this.onCurveCreation) { //-ve curve creation
				this.CreateMidpointSnapInstancesOnCreation();
			} //-ve curve creation
			else { //+ve on drag
				this.CreateMidpointSnapInstancesOnDrag();
			} //-ve on drag
		} //method CreateMidpointSnapInstances

		//----------------------------------------------------------------------------------------------------
		public void CreateEndpointCoincidenceSnapInstances(bool lineFromCenter = false) {
			if (this.onCurveCreation) { //-ve curve creation
				this.CreateEndpointCoincidenceSnapInstancesOnCreation(lineFromCenter);
			} //-ve curve creation
			else { //+ve on drag
				this.CreateEndpointCoincidenceSnapInstancesOnDrag();
			} //-ve on drag
		} //method CreateEndpointCoincidenceSnapInstances

		//----------------------------------------------------------------------------------------------------
		public void CreateCardinalPointCoincidenceSnapInstances(bool lineFromCenter = false) {
			if (this.onCurveCreation) { //-ve curve creation
				this.CreateCardinalCoincidenceSnapInstancesOnCreation(lineFromCenter);
			} //-ve curve creation
			else { //+ve on drag
				this.CreateCardinalPointCoincidenceSnapInstancesOnDrag();
			} //-ve on drag
		} //method CreateCardinalPointCoincidenceSnapInstances

		//----------------------------------------------------------------------------------------------------
		public void CreateCurveCoincidenceSnapInstances(bool lineFromCenter = false) {
			if (this.onCurveCreation) { //-ve curve creation
				this.CreateCurveCoincidenceSnapInstancesOnCreation(lineFromCenter);
			} //-ve curve creation
			else { //+ve on drag
				this.CreateCurveCoincidenceSnapInstancesOnDrag();
			} //-ve on drag
		} //method CreateCurveCoincidenceSnapInstances

		//----------------------------------------------------------------------------------------------------
		private void CreateParallelSnapInstancesOnCurveCreation() {
			foreach (OblaLio.Geometry.ITrimmedCurve trimmedCurve in this.trimmedCurves) {
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				if (sketchCurve == null) {
					return;
				} //check sketchCurve not null

				OblaLio.Geometry.ILine sketchLine = sketchCurve.ProxyTrimmedCurve.Geometry as OblaLio.Geometry.ILine;
				OblaLio.Geometry.ILine newLine = trimmedCurve.Geometry as OblaLio.Geometry.ILine;
				if (sketchLine != null && newLine != null) {
					if (sketchLine.Direction.IsParallelTo(newLine.Direction)) {
						OblaLio.Sketch.DCMSnapInstanceOnCurveCreation dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnCurveCreation(sketchCurve, null, trimmedCurve, OblaLio.Sketch.DCMSnapInstanceType.ParallelCurves);
						this.snapManager.AddDCMSnap(dcmSnap);
					}
				} //-ve is line check
			} //loop through trimmedCurves
		} //method CreateParallelSnapInstancesOnCurveCreation

		//----------------------------------------------------------------------------------------------------
		private void CreatePerpendicularSnapInstancesOnCreation() {
			foreach (OblaLio.Geometry.ITrimmedCurve trimmedCurve in this.trimmedCurves) {
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				if (sketchCurve == null) {
					return;
				} //check sketchCurve not null

				OblaLio.Geometry.ICurveEvaluation sketchEvaluation; //we must evaluate both curves at the same point
				OblaLio.Geometry.ICurveEvaluation newEvaluation;
				// With this flag set, both curves are evaluated at their intersection nearest the
				// snap point instead of at the snap point itself. A pair with no intersection gets
				// no perpendicular snap at all.
				if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldOverrideSmallPerpendicularSnap) {
					//First try and find an intersection point - closest to the snap point we have. We prefer intersection
					ICollection<ICurveCurveIntPoint> intersectPoints = OblaLio.Geometry.TrimHelper.IntersectCurves(trimmedCurve, sketchCurve.ProxyTrimmedCurve);
					if (intersectPoints.Count < 1) {
						continue; //no intersect - the curves are not close enough to produce a perpendicular snap.
					}
					//found at least one point where the curves intersect, find the one closest to our snap point
					OblaLio.Geometry.Point3D closestSnapPoint = intersectPoints.ElementAt(0).Point;
					double closestDistance = OblaLio.Geometry.Point3D.GetDistanceOfTwoPoints(closestSnapPoint, snapInstance.SnapPoint);
					for (int ii = 1; ii < intersectPoints.Count; ii++) {
						OblaLio.Geometry.Point3D snapPoint = intersectPoints.ElementAt(ii).Point;
						double distance = Point3D.GetDistanceOfTwoPoints(snapPoint, snapInstance.SnapPoint);
						if (distance < closestDistance) {
							closestDistance = distance;
							closestSnapPoint = snapPoint;
						}
					}
					// Both projections use the same point, so the two derivatives describe the
					// curves at one common location.
					sketchEvaluation = sketchCurve.ProxyTrimmedCurve.ProjectPointToCurve(closestSnapPoint);
					newEvaluation = trimmedCurve.ProjectPointToCurve(closestSnapPoint);
				} else {
					sketchEvaluation = sketchCurve.ProxyTrimmedCurve.ProjectPointToCurve(snapInstance.SnapPoint);
					newEvaluation = trimmedCurve.ProjectPointToCurve(snapInstance.SnapPoint);
				}

				OblaLio.Geometry.Vector tangentSketch = sketchEvaluation.Derivative;
				OblaLio.Geometry.Direction tangentDirectionSketch = tangentSketch.Direction;
				// Only derivative directions are compared, so the result does not depend on the
				// length or sign of either derivative.
				if (tangentDirectionSketch.IsPerpendicularTo(newEvaluation.Derivative.Direction)) {
					OblaLio.Sketch.DCMSnapInstanceOnCurveCreation dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnCurveCreation(sketchCurve, null, trimmedCurve, OblaLio.Sketch.DCMSnapInstanceType.PerpendicularCurves);
					this.snapManager.AddDCMSnap(dcmSnap);
				} //perpendicular test
			} //loop through trimmedCurves
		} //method CreatePerpendicularSnapInstancesOnCreation

		//----------------------------------------------------------------------------------------------------
		private void CreateConcentricSnapInstancesOnCreation(bool lineFromCenter) {
			foreach(OblaLio.Geometry.ITrimmedCurve trimmedCurve in this.trimmedCurves) {
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				if(sketchCurve == null) {
					return;
				} //check sketchCurve not null

				// If an endpoint-to-centre snap was added for this curve, a concentric snap is not
				// also considered for it.
				if (!this.CreateCenterCoincidenceOnEndpointOnCreation(trimmedCurve, sketchCurve, lineFromCenter)) { //i.e. endpoint-center violation not found
					// This default point is always either overwritten or abandoned by the continue
					// in the switch, so it never reaches the comparison.
					OblaLio.Geometry.Point3D centerInstance = new OblaLio.Geometry.Point3D();
					switch (OblaLio.Geometry.TrimmedCurve.GetCurveType(sketchCurve.ProxyTrimmedCurve)) {
						case OblaLio.Geometry.CurveType.ArcCircle:
							centerInstance = sketchCurve.ProxyTrimmedCurve.GetGeometry<OblaLio.Geometry.ICircle>().Origin;
							break;
						case OblaLio.Geometry.CurveType.Ellipse:
							centerInstance = sketchCurve.ProxyTrimmedCurve.GetGeometry<OblaLio.Geometry.IEllipse>().Origin;
							break;
						default: //+ve not circle or ellipse curve type
							continue;
							//-ve not circle or ellipse curve type
					} //switch
					OblaLio.Geometry.Point3D centerBeingInstanced = new OblaLio.Geometry.Point3D();
					switch (OblaLio.Geometry.TrimmedCurve.GetCurveType(trimmedCurve)) {
						case OblaLio.Geometry.CurveType.ArcCircle:
							centerBeingInstanced = trimmedCurve.GetGeometry<OblaLio.Geometry.ICircle>().Origin;
							break;
						case OblaLio.Geometry.CurveType.Ellipse:
							centerBeingInstanced = trimmedCurve.GetGeometry<OblaLio.Geometry.IEllipse>().Origin;
							break;
						default: //+ve not circle or ellipse curve type
							continue;
							//-ve not circle or ellipse curve type
					} //switch
					// Exact equality with no tolerance. The drag variant instead accepts centres
					// within the hit distance of the snap point.
					if (centerInstance == centerBeingInstanced) {
						OblaLio.Sketch.DCMSnapInstanceOnCurveCreation dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnCurveCreation(sketchCurve, null, trimmedCurve, OblaLio.Sketch.DCMSnapInstanceType.ConcentricCurves);
						this.snapManager.AddDCMSnap(dcmSnap);
					} //center test
				} //if violation not found
			} //loop through trimmedCurves
		} //method CreateConcentricSnapInstancesOnCreation

		//----------------------------------------------------------------------------------------------------
		private void CreateTangentSnapInstancesOnCreation() {
			OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Have tangent snap instance to process");

			// This branch runs only when there are no other curves. If the snapped curve is a line
			// and the selection-order filter is on, it records a point-on-curve coincidence at the
			// snap point. The foreach below then runs zero times.
			if (!this.trimmedCurves.Any()) { // No other sketch entities are selected, and we're creating a new sketch entity.
				//If we are snapping onto a line, create a coincident constraint if new feature enabled.
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				// The null check comes first, so the delete-state cast is reached only for an
				// object that already exposes a curve proxy.
				if (sketchCurve == null || ((OblaLio.IDeleteStateProvider)this.snapInstance.SnapObject).IsDeleted) {
					return;
				}

				if (sketchCurve.ProxyTrimmedCurve.Curve.IsGeometry<OblaLio.Geometry.ILine>() && OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchSelectionOrderNewFilter) {
					CreateCurveCoincidenceSnapInstancesOnCreation(false);
				}
			}
			foreach (OblaLio.Geometry.ITrimmedCurve trimmedCurve in this.trimmedCurves) {
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				if (sketchCurve == null) {
					return;
				} //check sketchCurve not null

				OblaLio.Geometry.ILine newLine = trimmedCurve.Curve.GetGeometry<OblaLio.Geometry.ILine>();
				OblaLio.Geometry.ILine curveLine = sketchCurve.ProxyTrimmedCurve.Curve.GetGeometry<OblaLio.Geometry.ILine>();

				// Two lines are never given a tangent snap. With the axes flag on, curve
				// coincidences are recorded instead, and that call walks all trimmed curves, not
				// just this one.
				if(newLine != null && curveLine != null) {
					if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes) {
						CreateCurveCoincidenceSnapInstancesOnCreation(false);
					}

					continue;
				}

				ICollection<ICurveCurveIntPoint> intPoints = OblaLio.Geometry.TrimHelper.IntersectCurves(trimmedCurve, sketchCurve.ProxyTrimmedCurve);
				// Exactly one intersection is required. Zero or several intersections make the
				// tangent point ambiguous, so the curve is skipped.
				if (intPoints.Count != 1) {
					continue;
				}

				Point3D intersectPoint = intPoints.ElementAt(0).First.Point;
				OblaLio.Geometry.ITrimmedCurveEvaluation trimmedCurveEvaluation = OblaLio.Geometry.TrimmedCurveEvaluationHelper.GetBestEvaluation(trimmedCurve, intersectPoint);
				OblaLio.Geometry.ITrimmedCurveEvaluation snapCurveEvaluation = OblaLio.Geometry.TrimmedCurveEvaluationHelper.GetBestEvaluation(sketchCurve.ProxyTrimmedCurve, intersectPoint);
				// Tangency here means the two tangents are parallel at the intersection, using the
				// default tolerance of IsParallelTo.
				if (!trimmedCurveEvaluation.Tangent.IsParallelTo(snapCurveEvaluation.Tangent)) {
					OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Found potential tangent curves not to be tangent on curve creation");
					continue;
				}

				OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Creating tangent snap instance on curve creation");

				// The intersection point is stored with the snap so the constraint is tied to that
				// location.
				OblaLio.Sketch.DCMSnapInstanceOnCurveCreation dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnCurveCreation(sketchCurve, intersectPoint, trimmedCurve, OblaLio.Sketch.DCMSnapInstanceType.TangentCurves);
				this.snapManager.AddDCMSnap(dcmSnap);
			} //loop through curves
		} //method CreateTangentSnapInstancesOnCreation

		//----------------------------------------------------------------------------------------------------
		private void CreateMidpointSnapInstancesOnCreation() {
			foreach(OblaLio.Geometry.ITrimmedCurve trimmedCurve in this.trimmedCurves) {
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				if(sketchCurve == null) {
					return;
				} //check sketchCurve not null

				// An implicit datum axis ends the whole method, not just this iteration.
				if (sketchCurve is OblaLio.ImplicitDatumAxis) {
					return;
				}

				// When the snapped curve is not a line, the snap is recorded as a point-on-curve
				// coincidence rather than a midpoint.
				OblaLio.Sketch.DCMSnapInstanceType snapInstanceType = OblaLio.Sketch.DCMSnapInstanceType.MidPointOnCurve;
				if (!sketchCurve.ProxyTrimmedCurve.IsGeometry<OblaLio.Geometry.ILine>()) {
					snapInstanceType = OblaLio.Sketch.DCMSnapInstanceType.CurveCoincidenceOnLine;
				}
				ICollection<ICurveCurveIntPoint> intPoints = OblaLio.Geometry.TrimHelper.IntersectCurves(trimmedCurve, sketchCurve.ProxyTrimmedCurve);
				// A single intersection is needed. With zero or several there is no unambiguous
				// point.
				if(intPoints.Count == 1) {
					OblaLio.Geometry.Point3D intPoint = intPoints.ElementAt(0).First.Point;
					// The intersection must be interior to the snapped curve and must not lie on
					// either of its ends. Endpoint coincidences are produced by a separate method.
					if (intPoint != sketchCurve.ProxyTrimmedCurve.StartPoint && intPoint != sketchCurve.ProxyTrimmedCurve.EndPoint) { //+ve not an endpoint of the static line
						if (sketchCurve as OblaLio.ISegment != null && (sketchCurve as OblaLio.ISegment).GetCurvePoint(intPoint) != null) {
							// The intersection must also be an end of the new curve, so only a new
							// curve starting or ending on the snapped curve qualifies.
							if((intPoint == trimmedCurve.StartPoint || intPoint == trimmedCurve.EndPoint)) {
								OblaLio.Sketch.DCMSnapInstanceOnCurveCreation dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnCurveCreation(sketchCurve, intPoint, trimmedCurve, snapInstanceType);
								this.snapManager.AddDCMSnap(dcmSnap);
							}
						}
					} //if not an endpoint
				} //if an intersection point exists
			} //loop through trimmedCurves
		} //method CreateMidpointSnapInstancesOnCreation

		//----------------------------------------------------------------------------------------------------
		private void CreateEndpointCoincidenceSnapInstancesOnCreation(bool lineFromCenter) {
			foreach (OblaLio.Geometry.ITrimmedCurve trimmedCurve in this.trimmedCurves) {
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				// A null snap object skips every curve rather than returning, and an
				// endpoint-to-centre snap takes precedence over the endpoint snap.
				if (sketchCurve != null && !this.CreateEndpointCoincidenceOnCurveCenterOnCreation(trimmedCurve, sketchCurve, lineFromCenter)) {
					//The above just tests to see if it's a violation or not, i.e. <center --> endpoint>. We look at endpoint --> center elsewhere
					if (sketchCurve as OblaLio.ImplicitDatumAxis != null) {
						return;
					}

					// A datum line is intersected over an interval of ±MaxDouble, so crossings
					// beyond its visible extent are still found. Other curves use their proxy
					// trimmed curve as drawn.
					OblaLio.Geometry.ITrimmedCurve snappedCurveToUse = sketchCurve as OblaLio.IDatumLine != null ? OblaLio.Geometry.TrimmedCurve.Create(sketchCurve.ProxyTrimmedCurve.Curve, new OblaLio.Geometry.Interval(-OblaLio.Geometry.Accuracy.MaxDouble, OblaLio.Geometry.Accuracy.MaxDouble)) : sketchCurve.ProxyTrimmedCurve;
					ICollection<ICurveCurveIntPoint> intPoints = OblaLio.Geometry.TrimHelper.IntersectCurves(trimmedCurve, snappedCurveToUse);
					foreach (OblaLio.Geometry.ICurveCurveIntPoint intPoint in intPoints) {
						// The intersection must map to a curve point of the segment and sit
						// exactly on the start or end of the snapped curve. Every qualifying
						// intersection adds its own Endpoint snap, so a curve can add more than
						// one.
						if (sketchCurve as OblaLio.ISegment != null && (sketchCurve as OblaLio.ISegment).GetCurvePoint(intPoint.First.Point) != null) {
							if (intPoint.First.Point == sketchCurve.ProxyTrimmedCurve.StartPoint || intPoint.First.Point == sketchCurve.ProxyTrimmedCurve.EndPoint) {
								OblaLio.Sketch.DCMSnapInstanceOnCurveCreation dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnCurveCreation(sketchCurve, intPoint.First.Point, trimmedCurve, OblaLio.Sketch.DCMSnapInstanceType.Endpoint) {
									LineFromCenter = lineFromCenter
								};
								this.snapManager.AddDCMSnap(dcmSnap);
							} //same as an endpoint on the sketch curve
						} //if curve point exists
					} //for over intersect points
				} //if not endpoint to center coincidence
			} //for over trimmed curves
		} //method CreateEndpointCoincidenceSnapInstancesOnCreation

		//----------------------------------------------------------------------------------------------------
		private void CreateCardinalCoincidenceSnapInstancesOnCreation(bool lineFromCenter) {
			foreach (OblaLio.Geometry.ITrimmedCurve trimmedCurve in this.trimmedCurves) {
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				if (sketchCurve != null && !this.CreateEndpointCoincidenceOnCurveCenterOnCreation(trimmedCurve, sketchCurve, lineFromCenter)) {
					//From here we will round up intersections and process
					ICollection<ICurveCurveIntPoint> intPoints = OblaLio.Geometry.TrimHelper.IntersectCurves(trimmedCurve, sketchCurve.ProxyTrimmedCurve);
					foreach (OblaLio.Geometry.ICurveCurveIntPoint intPoint in intPoints) {
						// Only ellipses can give cardinal snaps. Intersections with any other
						// curve are ignored.
						if (sketchCurve.ProxyTrimmedCurve.Curve as OblaLio.Geometry.IEllipse != null) {
							OblaLio.Geometry.IEllipse ellipse = sketchCurve.ProxyTrimmedCurve.Curve as OblaLio.Geometry.IEllipse;
							OblaLio.Geometry.Point3D cardinalPoint = intPoint.First.Point;
							List<Point3D> ellipseCardinalPoints = new List<OblaLio.Geometry.Point3D>();
							// The cardinal points are origin ± DirX·MajorRadius and origin ±
							// DirY·MinorRadius. For example, an origin at (0,0,0) with a major
							// radius of 5 along X and a minor radius of 3 along Y gives (5,0,0),
							// (-5,0,0), (0,3,0) and (0,-3,0).
							ellipseCardinalPoints.Add(ellipse.Origin + ellipse.DirX * ellipse.MajorRadius);
							ellipseCardinalPoints.Add(ellipse.Origin - ellipse.DirX * ellipse.MajorRadius);
							ellipseCardinalPoints.Add(ellipse.Origin + ellipse.DirY * ellipse.MinorRadius);
							ellipseCardinalPoints.Add(ellipse.Origin - ellipse.DirY * ellipse.MinorRadius);
							bool isCardinalPoint = false;
							foreach (OblaLio.Geometry.Point3D ellipseCardinalPoint in ellipseCardinalPoints) {
								// This uses Point3D.Equals, not a hit-distance test. The drag-time
								// check on line 926 uses IsInVicinity instead.
								if (ellipseCardinalPoint.Equals(cardinalPoint)) {
									isCardinalPoint = true;
									break;
								}
							}
							if (isCardinalPoint) {
								OblaLio.Sketch.DCMSnapInstanceOnCurveCreation dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnCurveCreation(sketchCurve, intPoint.First.Point, trimmedCurve, OblaLio.Sketch.DCMSnapInstanceType.CardinalPoint) {
									LineFromCenter = lineFromCenter
								};
								this.snapManager.AddDCMSnap(dcmSnap);
							}
						} //if the curve is an ellipse
					} //for over intersect points
				} //if not endpoint to center coincidence
			} //for over trimmed curves
		} //method CreateCardinalCoincidenceSnapInstancesOnCreation
		//----------------------------------------------------------------------------------------------------
		private bool CreateEndpointCoincidenceOnCurveCenterOnCreation(OblaLio.Geometry.ITrimmedCurve trimmedCurve, OblaLio.IHasCurveProxy sketchCurve, bool lineFromCenter) {
			//Do we have a circle or ellipse passing through it
			if (!trimmedCurve.Curve.IsGeometry<OblaLio.Geometry.ICircle>() && !trimmedCurve.Curve.IsGeometry<OblaLio.Geometry.IEllipse>()) {
				// Returns true only after it has added an EndpointToCenter snap, and callers then
				// skip their own snap for this curve. The rule is this: the new curve is a circle
				// or ellipse, the snapped curve has an endpoint at the snap point, and it also has
				// an endpoint at that curve's centre. Every other case returns false and adds
				// nothing.
				return false;
			}

			// Every comparison in this method is an exact Point3D comparison against the snap
			// point or the origin. No hit-distance tolerance applies, unlike the drag variants.
			OblaLio.Geometry.Point3D intPoint = this.snapInstance.SnapPoint;
			if (trimmedCurve.Curve.IsGeometry<OblaLio.Geometry.ICircle>()) {
				OblaLio.Geometry.Circle circle = trimmedCurve.GetGeometry<OblaLio.Geometry.Circle>();
				if (circle == null) {
					return false;
				} //Assert that the snapping curve is a true circle, and not an arc

				if (sketchCurve.ProxyTrimmedCurve.StartPoint != intPoint && sketchCurve.ProxyTrimmedCurve.EndPoint != intPoint) {
					return false;
				} //The line we are snapping to does not have one of its endpoints on the circle curve. Already dealt with the Center-Endpoint coincidence at this stage
				if (sketchCurve.ProxyTrimmedCurve.StartPoint != circle.Origin && sketchCurve.ProxyTrimmedCurve.EndPoint != circle.Origin) {
					return false;
				} //The line we are snapping to does not have an endpoint coincidence with the center of the circle, so don't create the constraint!
			}

			if (trimmedCurve.Curve.IsGeometry<OblaLio.Geometry.IEllipse>()) {
				OblaLio.Geometry.Ellipse ellipse = trimmedCurve.GetGeometry<OblaLio.Geometry.Ellipse>();
				if (ellipse == null) {
					return false;
				} //Assert that the snapping curve is a true ellipse, and not an arc

				if (sketchCurve.ProxyTrimmedCurve.StartPoint != intPoint && sketchCurve.ProxyTrimmedCurve.EndPoint != intPoint) {
					return false;
				} //The line we are snapping to does not have one of its endpoints on the ellipse curve. Already dealt with the Center-Endpoint coincidence at this stage
				if (sketchCurve.ProxyTrimmedCurve.StartPoint != ellipse.Origin && sketchCurve.ProxyTrimmedCurve.EndPoint != ellipse.Origin) {
					return false;
				} //The line we are snapping to does not have an endpoint coincidence with the center of the ellipse, so don't create the constraint!
			}
			OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Creating coincidence between center and endpoint snap instance on line start point on curve creation");
			OblaLio.Sketch.DCMSnapInstanceOnCurveCreation dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnCurveCreation(sketchCurve, intPoint, trimmedCurve, OblaLio.Sketch.DCMSnapInstanceType.EndpointToCenter) {
				LineFromCenter = lineFromCenter
			};
			this.snapManager.AddDCMSnap(dcmSnap);
			return true; //we have detected the inverse violation to the one being tested for, so no need to add snap instance
		} //method CreateEndpointCoincidenceOnCurveCenterOnCreation

		//----------------------------------------------------------------------------------------------------
		private bool CreateCenterCoincidenceOnEndpointOnCreation(OblaLio.Geometry.ITrimmedCurve trimmedCurve, OblaLio.IHasCurveProxy sketchCurve, bool lineFromCenter) {
			//Do we have a circle or ellipse passing through it
			if (!sketchCurve.ProxyTrimmedCurve.Curve.IsGeometry<OblaLio.Geometry.ICircle>() && !sketchCurve.ProxyTrimmedCurve.Curve.IsGeometry<OblaLio.Geometry.IEllipse>()) {
				// Mirror of the check above. Here the snapped curve is the circle or ellipse and
				// its centre must equal the snap point exactly. The new curve must then have its
				// start or end point on that centre. Only then is an EndpointToCenter snap added
				// and true returned.
				return false;
			}

			OblaLio.Geometry.Point3D intPoint = this.snapInstance.SnapPoint;
			if (sketchCurve.ProxyTrimmedCurve.Curve.IsGeometry<OblaLio.Geometry.ICircle>()) {
				OblaLio.Geometry.ICircle circle = sketchCurve.ProxyTrimmedCurve.GetGeometry<OblaLio.Geometry.ICircle>();
				if (circle == null) {
					return false;
				} //Assert that the snapping curve is a true circle, and not an arc
				if (circle.Origin != intPoint) {
					return false;
				} //The line we are snapping to does not have one of its endpoints on the circle curve. Already dealt with the Center-Endpoint coincidence at this stage
				if (trimmedCurve.StartPoint != circle.Origin && trimmedCurve.EndPoint != circle.Origin) {
					return false;
				} //The circle we are snapping to does not have an endpoint coincidence with the center of the other circle, so don't create the constraint!
			}

			if (sketchCurve.ProxyTrimmedCurve.Curve.IsGeometry<OblaLio.Geometry.IEllipse>()) {
				OblaLio.Geometry.IEllipse ellipse = sketchCurve.ProxyTrimmedCurve.GetGeometry<OblaLio.Geometry.IEllipse>();
				if (ellipse == null) {
					return false;
				} //Assert that the snapping curve is a true ellipse, and not an arc
				if (ellipse.Origin != intPoint) {
					return false;
				} //The line we are snapping to does not have one of its endpoints on the circle curve. Already dealt with the Center-Endpoint coincidence at this stage
				if (trimmedCurve.StartPoint != ellipse.Origin && trimmedCurve.EndPoint != ellipse.Origin) {
					return false;
				} //The circle we are snapping to does not have an endpoint coincidence with the center of the other circle, so don't create the constraint!
			}
			OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Creating circle or ellipse center coincidence between endpoint snap instance on curve creation");
			OblaLio.Sketch.DCMSnapInstanceOnCurveCreation dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnCurveCreation(sketchCurve, intPoint, trimmedCurve, OblaLio.Sketch.DCMSnapInstanceType.EndpointToCenter) {
				LineFromCenter = lineFromCenter
			};
			this.snapManager.AddDCMSnap(dcmSnap);
			return true; //we have detected the inverse violation to the one being tested for, so no need to add snap instance
		} //method CreateCenterCoincidenceOnEndpointOnCreation

		//----------------------------------------------------------------------------------------------------
		private void CreateCurveCoincidenceSnapInstancesOnCreation(bool lineFromCenter) {
			OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Starting processing curve coincidence snap instance on line on curve creation");
			OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
			if (sketchCurve==null) {
				return;
			} //check sketchCurve not null

			// Start-point block: with no other curves, the coincidence is placed at the raw snap
			// point and no new curve is attached.
			if (this.trimmedCurves.Count == 0) {
				//We are creating new geometry, and snapping onto a curve, without snapping to any other geometry - start point block
				OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Creating curve coincidence snap instance on line start point on curve creation");
				OblaLio.Sketch.DCMSnapInstanceOnCurveCreation dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnCurveCreation(sketchCurve, this.snapInstance.SnapPoint, null, OblaLio.Sketch.DCMSnapInstanceType.CurveCoincidenceOnLine);
				this.snapManager.AddDCMSnap(dcmSnap);
			}

			// For an implicit datum axis, only the start-point coincidence above is recorded.
			if (sketchCurve as OblaLio.ImplicitDatumAxis != null) {
				return;
			}
			// The untrimmed curve is used, so intersections beyond the drawn ends of the snapped
			// curve also count. Every intersection adds its own CurveCoincidenceOnLine snap.
			OblaLio.Geometry.ICurve snappedCurveToUse = sketchCurve.ProxyTrimmedCurve.Curve;
			foreach (OblaLio.Geometry.ITrimmedCurve trimmedCurve in this.trimmedCurves) {
				ICollection<ICurveCurveIntPoint> intPoints = OblaLio.Geometry.TrimHelper.IntersectCurves(trimmedCurve, snappedCurveToUse);
				foreach(OblaLio.Geometry.ICurveCurveIntPoint intPoint in intPoints) {
					OblaLio.Geometry.Point3D intersectPoint = intPoint.First.Point;
					OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Creating curve coincidence snap instance on line on curve creation");
					OblaLio.Sketch.DCMSnapInstanceOnCurveCreation dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnCurveCreation(sketchCurve, intersectPoint, trimmedCurve, OblaLio.Sketch.DCMSnapInstanceType.CurveCoincidenceOnLine) {
						LineFromCenter = lineFromCenter
					};
					this.snapManager.AddDCMSnap(dcmSnap);
				}
			}
		}

		//----------------------------------------------------------------------------------------------------
		private void CreateParallelSnapInstancesOnDrag() {
			foreach (OblaLio.Collections.Pair<OblaLio.Sketch.ISketchCurve, OblaLio.Sketch.ICurvePoint> modifiedCurve in this.draggedCurves) {
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				if (sketchCurve != null) { //sketchCurve not null
					// Only curves whose grandparent is a datum are considered, and a dragged curve
					// that is not allowed to move is skipped.
					OblaLio.IDatum datum = sketchCurve.Parent.Parent as OblaLio.IDatum;
					if(datum != null && IsDraggedCurveAllowedToBeMoved(modifiedCurve.First)) {
						bool excludedFlagFound = false;
						OblaLio.IGenericCurveProxy sketchArc = sketchCurve.CurveProxy(datum);
						if(sketchArc != null) {
							// If both curves' constraint lists contain an arc- or line-type entry,
							// the parallel snap is suppressed. One such pair is enough to set the
							// flag.
							IList<DCMSketch.IDCMConstraint> sketchArcDCMConstraintCollection = ((OblaLio.Sketch.ISketchCurveProxy)sketchArc).DCMHelper.GetCurveProxy.GetConstraints();
							IList<DCMSketch.IDCMConstraint> snapArcDCMConstraintCollection = ((OblaLio.Sketch.ISketchCurveProxy)modifiedCurve.First.CurveProxy(datum)).DCMHelper.GetCurveProxy.GetConstraints();
							foreach (OblaLio.DCMSketch.IDCMConstraint sketchArcConstraint in sketchArcDCMConstraintCollection) { //inner for over static curve constraints
								foreach (OblaLio.DCMSketch.IDCMConstraint snapArcConstraint in snapArcDCMConstraintCollection) { //inner for over snap curve constraints
									if (BindsArcOrLine(sketchArcConstraint)) {
										if (BindsArcOrLine(snapArcConstraint)) {
											excludedFlagFound = true;
										}
									}
								}
							}
						}
						if(excludedFlagFound) {
							OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("In parallel instance creation on drag found curve with excluded ");
							continue; //do not create snap
						}
						OblaLio.Geometry.ILine sketchLine = sketchCurve.ProxyTrimmedCurve.Geometry as OblaLio.Geometry.ILine;
						OblaLio.Geometry.ILine snapLine = modifiedCurve.First.TrimmedCurve.Geometry as OblaLio.Geometry.ILine;
						if (sketchLine != null && snapLine != null) {
							if (!sketchLine.Direction.IsParallelTo(snapLine.Direction, 0.01) || !sketchLine.Direction.IsParallelTo(new OblaLio.Geometry.Direction(snapLine.Direction * -1), 0.01)) {
								OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("In parallel instance creation on drag parallel check failed");
								continue;
							}
							OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("In parallel instance creation on drag creating parallel snap instance");
							OblaLio.Sketch.DCMSnapInstanceOnDrag dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnDrag(sketchCurve, null, modifiedCurve.First, modifiedCurve.Second, OblaLio.Sketch.DCMSnapInstanceType.ParallelCurves);
							this.snapManager.AddDCMSnap(dcmSnap);
						} //+ve both curves parallel
					} //if dragged curve is movable
				} //sketchCurve not null
			} //foreach modifiedCurve
		} //method CreateParallelSnapInstancesOnDrag

		/// <summary>
		/// Whether the constraint is of arc or line type: one of the geometries it binds is an arc (a circle to the
		/// solver) or a line.
		/// </summary>
		private static bool BindsArcOrLine(OblaLio.DCMSketch.IDCMConstraint constraint) {
			for (int i = 0; i < constraint.GetNumGeoms(); i++) {
				OblaLio.DCMSketch.IDCMGeometry geometry = constraint.GetGeom(i);
				if (geometry.Identify() == DCMSketch.DCMGeometryType.DCMGeomType_Arc || geometry.Identify() == DCMSketch.DCMGeometryType.DCMGeomType_Line) {
					return true;
				}
			}
			return false;
		}

		//----------------------------------------------------------------------------------------------------
		private void CreateTangentSnapInstancesOnDrag(OblaLio.Geometry.Direction tangentDirection) {
			OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("In tangent instance creation");
			foreach (OblaLio.Collections.Pair<OblaLio.Sketch.ISketchCurve, OblaLio.Sketch.ICurvePoint> modifiedCurve in this.draggedCurves) {
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				if (sketchCurve == null) {
					return;
				} //check sketchCurve not null
				// This allows a whole-curve drag of a movable curve, or any point drag (Second not
				// null).
				if (IsDraggedCurveAllowedToBeMoved(modifiedCurve.First) || modifiedCurve.Second != null) { //Don't try on the small curve on end of dragged arc or if we're curve dragging!
					if (modifiedCurve.Second == null) {
						//First, find the intersection point between the sketchCurve and the dragged curve, (i.e. the new curve post creation, and not during)
						ICollection<ICurveCurveIntPoint> intPoints = OblaLio.Geometry.TrimHelper.IntersectCurves(modifiedCurve.First.TrimmedCurve, sketchCurve.ProxyTrimmedCurve);
						if (intPoints.Count != 1) {
							OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("In tangent instance creation on drag intersection check failed");
							continue;
						}
						//Now, we have the intersection point, and find what the tangent is at the modifiedPoint
						OblaLio.Geometry.Point3D intersectPoint = intPoints.ElementAt(0).First.Point;
						OblaLio.Geometry.ITrimmedCurveEvaluation trimmedCurveEvaluation = OblaLio.Geometry.TrimmedCurveEvaluationHelper.GetBestEvaluation(modifiedCurve.First.TrimmedCurve, intersectPoint);
						OblaLio.Geometry.ITrimmedCurveEvaluation sketchCurveEvaluation = OblaLio.Geometry.TrimmedCurveEvaluationHelper.GetBestEvaluation(sketchCurve.ProxyTrimmedCurve, intersectPoint);
						if (trimmedCurveEvaluation != null && sketchCurveEvaluation != null) {
							OblaLio.Geometry.Direction sketchCurveReversed = new OblaLio.Geometry.Direction(sketchCurveEvaluation.Tangent * -1);
							if (!trimmedCurveEvaluation.Tangent.IsParallelTo(sketchCurveEvaluation.Tangent, 0.01) || !trimmedCurveEvaluation.Tangent.IsParallelTo(sketchCurveReversed, 0.01)) {
								OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("In tangent instance creation tangent on drag constraint tangent check failed");
								continue;
							}

							OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Creating tangent snap instance on drag");
							OblaLio.Sketch.DCMSnapInstanceOnDrag dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnDrag(sketchCurve, intersectPoint, modifiedCurve.First, modifiedCurve.Second, OblaLio.Sketch.DCMSnapInstanceType.TangentCurves);
							this.snapManager.AddDCMSnap(dcmSnap);
						}
					} //if modifiedCurve.Second is null (a.k.a. modifiedPoint is null)
					else {
						//We are not curve dragging, we are point dragging
						OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("In tangent instance creation for point dragging");

						// For a point drag, the dragged point is the candidate, and its tangent is
						// compared with the tangency direction passed in by the caller rather than
						// with the snapped curve.
						OblaLio.Geometry.Point3D intersectPoint = modifiedCurve.Second.Point;
						OblaLio.Geometry.ITrimmedCurveEvaluation trimmedCurveEvaluation = OblaLio.Geometry.TrimmedCurveEvaluationHelper.GetBestEvaluation(modifiedCurve.First.TrimmedCurve, intersectPoint);
						if (trimmedCurveEvaluation != null) {
							OblaLio.Geometry.Direction reversedTangent = new OblaLio.Geometry.Direction(tangentDirection * -1);
							if (!trimmedCurveEvaluation.Tangent.IsParallelTo(tangentDirection, 0.01) || !trimmedCurveEvaluation.Tangent.IsParallelTo(reversedTangent, 0.01)) {
								OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("In tangent instance creation tangent on drag constraint tangent check failed");
								continue;
							}

							OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Creating tangent snap instance on drag");
							OblaLio.Sketch.DCMSnapInstanceOnDrag dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnDrag(sketchCurve, intersectPoint, modifiedCurve.First, modifiedCurve.Second, OblaLio.Sketch.DCMSnapInstanceType.TangentCurves);
							this.snapManager.AddDCMSnap(dcmSnap);
						}
					}
				} //isAllowedToMove
			} //for over drag curves
		} //method CreateTangentSnapInstancesOnDrag

		//----------------------------------------------------------------------------------------------------
		private void CreateConcentricSnapInstancesOnDrag() {
			foreach (OblaLio.Collections.Pair<OblaLio.Sketch.ISketchCurve, OblaLio.Sketch.ICurvePoint> modifiedCurve in this.draggedCurves) {
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				if(sketchCurve == null) {
					return;
				} //check sketchCurve not null
				// A concentric snap is considered only for a movable curve and only when no
				// endpoint-to-centre snap was added.
				if(IsDraggedCurveAllowedToBeMoved(modifiedCurve.First) && !CreateCenterCoincidenceOnEndpointOnDrag(modifiedCurve.First, modifiedCurve.Second, sketchCurve)) {

					OblaLio.Geometry.Point3D centerInstance = new OblaLio.Geometry.Point3D();
					switch (OblaLio.Geometry.TrimmedCurve.GetCurveType(sketchCurve.ProxyTrimmedCurve)) {
						case OblaLio.Geometry.CurveType.ArcCircle:
							centerInstance = sketchCurve.ProxyTrimmedCurve.GetGeometry<OblaLio.Geometry.ICircle>().Origin;
							break;
						case OblaLio.Geometry.CurveType.Ellipse:
							centerInstance = sketchCurve.ProxyTrimmedCurve.GetGeometry<OblaLio.Geometry.IEllipse>().Origin;
							break;
						default: //+ve not circle or ellipse curve type
							continue;
						//-ve not circle or ellipse curve type
					} //switch

					OblaLio.Geometry.Point3D centerBeingInstanced = new OblaLio.Geometry.Point3D();
					switch (OblaLio.Geometry.TrimmedCurve.GetCurveType(modifiedCurve.First.TrimmedCurve)) {
						case OblaLio.Geometry.CurveType.ArcCircle:
							centerBeingInstanced = modifiedCurve.First.GetGeometry<OblaLio.Geometry.ICircle>().Origin;
							break;
						case OblaLio.Geometry.CurveType.Ellipse:
							centerBeingInstanced = modifiedCurve.First.GetGeometry<OblaLio.Geometry.IEllipse>().Origin;
							break;
						default: //+ve not circle or ellipse curve type
							continue;
						//-ve not circle or ellipse curve type
					} //switch

					//Now, the centerInstance is the point that we want to snap onto, we just do a quick check that the hit distance to snapPoint is close
					double hitDistance = snapManager.HitDistance(snapInstance.SnapPoint);
					if (!centerInstance.IsInVicinity(centerBeingInstanced, hitDistance)) {
						OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("In concentric instance creation on drag failed vicinity check");
						continue;
					}

					OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("In concentric instance creation creating snap instance");
					OblaLio.Sketch.DCMSnapInstanceOnDrag dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnDrag(sketchCurve, null, modifiedCurve.First, modifiedCurve.Second, OblaLio.Sketch.DCMSnapInstanceType.ConcentricCurves);
					this.snapManager.AddDCMSnap(dcmSnap);
				}
			}
		} //method CreateConcentricSnapInstancesOnDrag

		//----------------------------------------------------------------------------------------------------
		private void CreateEndpointCoincidenceSnapInstancesOnDrag() {
			OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Found endpoint-endpoint snap instance to process");
			foreach (OblaLio.Collections.Pair<OblaLio.Sketch.ISketchCurve, OblaLio.Sketch.ICurvePoint> modifiedCurve in this.draggedCurves) {
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				if(sketchCurve == null) {
					return;
				} //check sketchCurve not null
				// If an endpoint-to-centre snap was added for this dragged curve, it takes
				// precedence and the endpoint snap is skipped.
				if(!this.CreateEndpointCoincidenceOnCurveCenterOnDrag(modifiedCurve.First, modifiedCurve.Second, sketchCurve)) { //IF endpoint-center could be a violation
					OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Found endpoint-endpoint snap instance was between line endpoints on drag");

					//We know we are a valid endpoint-endpoint snap, unless we are snapping onto the midpoint of a curve...(even the midpoint of a line!)
					OblaLio.Geometry.Point3D intPoint = this.snapInstance.SnapPoint; //if this is not a midpoint of the curve, this is the one we use.

					// A single intersection replaces the snap point as the candidate. Zero or
					// several intersections leave the raw snap point in place.
					ICollection<ICurveCurveIntPoint> intPoints = OblaLio.Geometry.TrimHelper.IntersectCurves(modifiedCurve.First.TrimmedCurve, sketchCurve.ProxyTrimmedCurve);
					if (intPoints.Count == 1) { //There is an intersection point between the curves
						OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Found intersection with endpoint-endpoint snap instance between line endpoints on drag");
						intPoint = intPoints.ElementAt(0).First.Point;
					}
					double hitDistance = snapManager.HitDistance(intPoint);


					// Only point drags can produce an Endpoint snap. A whole-curve drag (Second
					// null) adds nothing here.
					if (modifiedCurve.Second != null) {
						if (!intPoint.IsInVicinity(modifiedCurve.Second.Point, hitDistance)) {
							OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Endpoint-endpoint snap instance line endpoints failed vicinity check on drag");
							continue;
						}
						if((sketchCurve as OblaLio.ISegment)?.GetCurvePoint(intPoint) == null) {
							OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Endpoint-endpoint snap instance line endpoints couldn't get curve point on drag");
							continue;
						}
						// An interior point such as the midpoint of a line is rejected. The
						// candidate must equal the start or end exactly.
						if(intPoint != sketchCurve.ProxyTrimmedCurve.StartPoint && intPoint != sketchCurve.ProxyTrimmedCurve.EndPoint) {
							OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Endpoint-endpoint snap instance line endpoints failed midpoint exclusion check on drag");
							continue;
						}

						OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Endpoint-endpoint snap instance was created on drag");

						OblaLio.Sketch.DCMSnapInstanceOnDrag dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnDrag(sketchCurve, intPoint, modifiedCurve.First, modifiedCurve.Second, OblaLio.Sketch.DCMSnapInstanceType.Endpoint);
						this.snapManager.AddDCMSnap(dcmSnap);
					}
				} //Endpoint - center on drag test
			} //foreach modifiedCurve
		} //method CreateEndpointCoincidenceSnapInstancesOnDrag

		//----------------------------------------------------------------------------------------------------
		private void CreateCardinalPointCoincidenceSnapInstancesOnDrag() {
			foreach (OblaLio.Collections.Pair<OblaLio.Sketch.ISketchCurve, OblaLio.Sketch.ICurvePoint> modifiedCurve in this.draggedCurves) {
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				if (sketchCurve == null) {
					return;
				} //check sketchCurve not null

				// The cardinal-point snap from the helper takes precedence. The code below runs
				// only when the helper returned false.
				if(IsDraggedCurveAllowedToBeMoved(modifiedCurve.First) && !CreateCardinalPointCoincidenceOnCurveCenterOnDrag(modifiedCurve.First, modifiedCurve.Second, sketchCurve)) { //IF endpoint-center could be a violation

					//We will just use the snap point, and distance to check whether it is valid or not
					OblaLio.Geometry.Point3D candidatePoint = this.snapInstance.SnapPoint; //if this is not a midpoint of the curve, this is the one we use.

					ICollection<ICurveCurveIntPoint> intPoints = OblaLio.Geometry.TrimHelper.IntersectCurves(modifiedCurve.First.TrimmedCurve, sketchCurve.ProxyTrimmedCurve);
					if (intPoints.Count == 1) { //There is an intersection point between the curves
						candidatePoint = intPoints.ElementAt(0).First.Point;
					}
					double hitDistance = snapManager.HitDistance(candidatePoint);


					// The candidate must be within hit distance of the dragged point, so
					// whole-curve drags (Second null) are skipped.
					if (modifiedCurve.Second != null && candidatePoint.IsInVicinity(modifiedCurve.Second.Point, hitDistance)) {
						if ((sketchCurve as OblaLio.ISegment)?.GetCurvePoint(candidatePoint) != null) {
							//We assert that the point is contained within the "cardinal points", or necessary make either an endpoint-endpoint constraint (which should be dealt with elsewhere)
							//or a point-curve coincidence constraint (i.e. the new curve is snapped onto the interior of the curve)

							//We avoid getting and expensive cast to OblaLio.Geometry.ICircle as we know this will always be an ellipse, so this function will always be called on an ellipse
							OblaLio.Geometry.IEllipse ellipse = (OblaLio.Geometry.IEllipse)sketchCurve.ProxyTrimmedCurve.Curve;

							List<Point3D> ellipseCardinalPoints = new List<OblaLio.Geometry.Point3D>();
							ellipseCardinalPoints.Add(ellipse.Origin + ellipse.DirX * ellipse.MajorRadius);
							ellipseCardinalPoints.Add(ellipse.Origin - ellipse.DirX * ellipse.MajorRadius);
							ellipseCardinalPoints.Add(ellipse.Origin + ellipse.DirY * ellipse.MinorRadius);
							ellipseCardinalPoints.Add(ellipse.Origin - ellipse.DirY * ellipse.MinorRadius);
							bool isCardinalPoint = false;
							foreach (OblaLio.Geometry.Point3D ellipseCardinalPoint in ellipseCardinalPoints) {
								// This uses exact equality after the vicinity test. A candidate
								// near a cardinal point but not equal to it adds no snap.
								if (ellipseCardinalPoint.Equals(candidatePoint)) {
									isCardinalPoint = true;
									break;
								}
							}
							if (isCardinalPoint) {
								OblaLio.Sketch.DCMSnapInstanceOnDrag dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnDrag(sketchCurve, candidatePoint, modifiedCurve.First, modifiedCurve.Second, OblaLio.Sketch.DCMSnapInstanceType.CardinalPoint);
								this.snapManager.AddDCMSnap(dcmSnap);
							}
						} //if hit a vertex
					} //if within hit distance from candidate point
				} //Endpoint - center on drag test
			} //foreach modifiedCurve
		} //method CreateCardinalPointCoincidenceSnapInstancesOnDrag

		//----------------------------------------------------------------------------------------------------
		private void CreateMidpointSnapInstancesOnDrag() {
			foreach (OblaLio.Collections.Pair<OblaLio.Sketch.ISketchCurve, OblaLio.Sketch.ICurvePoint> modifiedCurve in this.draggedCurves) {
				OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
				if(sketchCurve == null) {
					return;
				} //check sketchCurve not null

				OblaLio.Geometry.Point3D intPoint = this.snapInstance.SnapPoint;
				// A non-line snapped curve is delegated to curve coincidence. That call walks
				// every dragged curve itself, and it runs once per dragged curve here.
				if (!sketchCurve.ProxyTrimmedCurve.IsGeometry<OblaLio.Geometry.ILine>()) {
					this.CreateCurveCoincidenceSnapInstancesOnDrag();
				} else {
					// Like the endpoint case, a single intersection replaces the snap point.
					ICollection<ICurveCurveIntPoint> intPoints = OblaLio.Geometry.TrimHelper.IntersectCurves(modifiedCurve.First.TrimmedCurve, sketchCurve.ProxyTrimmedCurve);
					if (intPoints.Count == 1) { //There is an intersection point between the curves
						intPoint = intPoints.ElementAt(0).First.Point;
					}
					double hitDistance = snapManager.HitDistance(intPoint);

					if (modifiedCurve.Second != null) {
						if (!intPoint.IsInVicinity(modifiedCurve.Second.Point, hitDistance)) {
							OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Failed distance check for midpoint on drag");
							continue;
						}
						// Only interior points of the line qualify for a midpoint snap, and they
						// must map to a segment curve point.
						if (intPoint != sketchCurve.ProxyTrimmedCurve.StartPoint && intPoint != sketchCurve.ProxyTrimmedCurve.EndPoint) { //+ve not an endpoint of the static line
							if ((sketchCurve as OblaLio.ISegment)?.GetCurvePoint(intPoint) != null) {
								OblaLio.Sketch.DCMSnapInstanceOnDrag dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnDrag(sketchCurve, intPoint, modifiedCurve.First, modifiedCurve.Second, OblaLio.Sketch.DCMSnapInstanceType.MidPointOnCurve);
								this.snapManager.AddDCMSnap(dcmSnap);
							}
						} //if not an endpoint
					} //if modifiedCurve.Second not null
				} //if line
			} //foreach modifiedCurve
		} //method CreateMidpointSnapInstancesOnDrag

		//----------------------------------------------------------------------------------------------------
		private void CreateCurveCoincidenceSnapInstancesOnDrag() {
			OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Curve coincidence snap instance on drag to process");
			OblaLio.IHasCurveProxy sketchCurve = this.snapInstance.SnapObject as OblaLio.IHasCurveProxy;
			if(sketchCurve == null) {
				return;
			} //check sketchCurve not null

			//If there are no dragged curves, we are creating new geometry and snapping onto a curve
			if (this.draggedCurves.Count == 0) {
				OblaLio.Sketch.DCMSnapInstanceOnCurveCreation dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnCurveCreation(sketchCurve, this.snapInstance.SnapPoint, null, OblaLio.Sketch.DCMSnapInstanceType.CurveCoincidenceOnLine);
				OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Curve coincidence on drag creating line start point snap");
				this.snapManager.AddDCMSnap(dcmSnap);
			}

			foreach(OblaLio.Collections.Pair<OblaLio.Sketch.ISketchCurve, OblaLio.Sketch.ICurvePoint> modifiedCurve in this.draggedCurves) {
				// A point drag is always examined. A whole-curve drag is examined only if its
				// curve may move.
				if (modifiedCurve.Second != null || IsDraggedCurveAllowedToBeMoved(modifiedCurve.First)) {
					//First, we should find the intersection point between the curves - if no intersections, there may be a problem - so the snapPoint will be used
					OblaLio.Geometry.Point3D intPoint = this.snapInstance.SnapPoint;
					OblaLio.Geometry.ITrimmedCurveEvaluation movingCurveEval = OblaLio.Geometry.TrimmedCurveEvaluationHelper.GetBestEvaluation(modifiedCurve.First.TrimmedCurve, intPoint);
					OblaLio.Geometry.ITrimmedCurveEvaluation staticCurveEval = OblaLio.Geometry.TrimmedCurveEvaluationHelper.GetBestEvaluation(sketchCurve.ProxyTrimmedCurve, intPoint);
					// If either curve cannot be evaluated at the snap point, the intersections are
					// tried in order. The loop stops at the first one where both evaluations
					// succeed. intPoint is left at the last intersection tried.
					if (movingCurveEval == null || staticCurveEval == null) { //sometime, the intPoint is way above the ProxyTrimmedCurve, so we cannot evaluate
						ICollection<ICurveCurveIntPoint> intersectPoints = OblaLio.Geometry.TrimHelper.IntersectCurves(modifiedCurve.First.TrimmedCurve, sketchCurve.ProxyTrimmedCurve);
						if (intersectPoints.Count < 1) {
							OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("DCMSnapInstanceCreator Intersect check failed for curve coincidence snap instance on drag");
							continue;
						}
						foreach (OblaLio.Geometry.ICurveCurveIntPoint intPointFound in intersectPoints) {
							intPoint = intPointFound.Point;
							if (movingCurveEval == null) {
								movingCurveEval = OblaLio.Geometry.TrimmedCurveEvaluationHelper.GetBestEvaluation(modifiedCurve.First.TrimmedCurve, intPoint);
							}
							if (staticCurveEval == null) {
								staticCurveEval = OblaLio.Geometry.TrimmedCurveEvaluationHelper.GetBestEvaluation(sketchCurve.ProxyTrimmedCurve, intPoint);
							}
							if (movingCurveEval != null && staticCurveEval != null) {
								break;
							}
						}
					}

					//First, let's try and create a tangency constraint from any found snaps, before defaulting to a coincidence on the curve
					if (movingCurveEval != null && staticCurveEval != null && modifiedCurve.Second == null) {
						OblaLio.Geometry.Direction staticCurveEvalInverted = new Direction(staticCurveEval.Tangent * -1);
						if (movingCurveEval.Tangent.IsParallelTo(staticCurveEval.Tangent, 0.01) || movingCurveEval.Tangent.IsParallelTo(staticCurveEvalInverted, 0.01)) {
							if (modifiedCurve.First.IsGeometry<OblaLio.Geometry.ICircle>()) {
								OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Creating tangent snap instance on circle drag");
								OblaLio.Sketch.DCMSnapInstanceOnDrag dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnDrag(sketchCurve, intPoint, modifiedCurve.First, modifiedCurve.Second, OblaLio.Sketch.DCMSnapInstanceType.TangentCurves);
								this.snapManager.AddDCMSnap(dcmSnap);
								continue; //need to continue here, since we push something to the snapManager
							} //if dragged curve is a circle
						}
					} //tangent check when dragging the whole curve


					if (modifiedCurve.Second != null) {
						//We are only dragging this point, not the curve, so let's make sure the line is within hit distance
						OblaLio.Geometry.Point3D closestPointOnTrimmedCurve = sketchCurve.ProxyTrimmedCurve.ProjectPoint(modifiedCurve.Second.Point).Point;
						double distance = (modifiedCurve.Second.Point - closestPointOnTrimmedCurve).Magnitude;
						double hitDistance = snapManager.HitDistance(intPoint);
						if (distance > hitDistance) {
							OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Distance check failed for curve coincidence snap instance on drag");
							continue;
						}

						movingCurveEval = OblaLio.Geometry.TrimmedCurveEvaluationHelper.GetBestEvaluation(modifiedCurve.First.TrimmedCurve, modifiedCurve.Second.Point);
						staticCurveEval = OblaLio.Geometry.TrimmedCurveEvaluationHelper.GetBestEvaluation(sketchCurve.ProxyTrimmedCurve, intPoint);
						OblaLio.ISegmentPoint segmentPoint = (sketchCurve as OblaLio.ISegment)?.GetCurvePoint(intPoint);
						// This accepts a point that is not a segment point or that evaluates to a
						// MidPoint. End vertices are left to the endpoint snaps.
						if (segmentPoint == null || segmentPoint.Evaluation is OblaLio.Geometry.MidPoint) { //checks that snap does not lie on an end vertex
							if (movingCurveEval != null && staticCurveEval != null) {
								OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Creating curve coincidence snap instance on line on drag");
								OblaLio.Sketch.DCMSnapInstanceOnDrag dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnDrag(sketchCurve, intPoint, modifiedCurve.First, modifiedCurve.Second, OblaLio.Sketch.DCMSnapInstanceType.CurveCoincidenceOnLine);
								this.snapManager.AddDCMSnap(dcmSnap);
							}
						}
					} //modifiedCurve.Second is not null
				} //if dragged curve is allowed to move, or we are doing a point drag
			} //foreach modifiedCurve
		} //method CreateCurveCoincidenceSnapInstancesOnDrag

		//----------------------------------------------------------------------------------------------------
		private bool CreateEndpointCoincidenceOnCurveCenterOnDrag(OblaLio.Sketch.ISketchCurve modifiedCurve, OblaLio.Sketch.ICurvePoint modifiedPoint, OblaLio.IHasCurveProxy snappedCurve) {
			//Only check when we are dragging the curve
			if (!IsDraggedCurveAllowedToBeMoved(modifiedCurve)) {
				// Whole-curve checks apply only to a curve the solver lets move. Otherwise this
				// returns false and adds nothing.
				return false;
			}

			//Do we have a circle or ellipse passing through it
			if (!modifiedCurve.IsGeometry<OblaLio.Geometry.ICircle>() && !modifiedCurve.IsGeometry<OblaLio.Geometry.IEllipse>() && !modifiedCurve.IsGeometry<OblaLio.Geometry.IPointCurve>()) {
				return false;
			}

			//Check that the center is within the snapping vicinity to the snapping point on the line
			OblaLio.Geometry.Point3D intPoint = this.snapInstance.SnapPoint;
			double hitDistance = snapManager.HitDistance(intPoint);

			// The origin only has to be within hit distance of the snap point. No exact match is
			// required.
			if (modifiedCurve.IsGeometry<OblaLio.Geometry.ICircle>()) {
				OblaLio.Geometry.ICircle circle = modifiedCurve.GetGeometry<OblaLio.Geometry.ICircle>();
				if (circle == null) {
					return false;
				} //Assert that the snapping curve is a true circle, and not an arc
				if (!circle.Origin.IsInVicinity(intPoint, hitDistance)) {
					return false;
				} //The line we are dragging does not have one of its endpoints on the circle curve
			}

			if (modifiedCurve.IsGeometry<OblaLio.Geometry.IEllipse>()) {
				OblaLio.Geometry.IEllipse ellipse = modifiedCurve.GetGeometry<OblaLio.Geometry.IEllipse>();
				if (ellipse == null) {
					return false;
				} //Assert that the snapping curve is a true ellipse, and not an arc
				if (!ellipse.Origin.IsInVicinity(intPoint, hitDistance)) {
					return false;
				} //The line we are snapping to does not have one of its endpoints on the ellipse curve
			}

			if (modifiedCurve.IsGeometry<OblaLio.Geometry.IPointCurve>()) { //+ve point dragged onto end of line
				OblaLio.Geometry.IPointCurve point = modifiedCurve.GetGeometry<OblaLio.Geometry.IPointCurve>();
				if (point == null) {
					return false;
				} //Assert that the snapping curve is a true point
				if (!point.Origin.IsInVicinity(intPoint, hitDistance)) {
					return false;
				} //The point is not within hit distance of the snap point
			} //-ve point dragged onto end of line

			OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Creating coincidence between center and endpoint snap instance on line start point on curve drag");
			OblaLio.Sketch.DCMSnapInstanceOnDrag dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnDrag(snappedCurve, intPoint, modifiedCurve, modifiedPoint, OblaLio.Sketch.DCMSnapInstanceType.EndpointToCenter);
			this.snapManager.AddDCMSnap(dcmSnap);
			return true; //we have detected the inverse violation to the one being tested for, so no need to add snap instance
		} //method CreateEndpointCoincidenceOnCurveCenterOnDrag

		//----------------------------------------------------------------------------------------------------
		private bool CreateCardinalPointCoincidenceOnCurveCenterOnDrag(OblaLio.Sketch.ISketchCurve modifiedCurve, OblaLio.Sketch.ICurvePoint modifiedPoint, OblaLio.IHasCurveProxy snappedCurve) {
			//Only check when we are dragging the curve
			if (!IsDraggedCurveAllowedToBeMoved(modifiedCurve)) {
				return false;
			}

			//Do we have an ellipse passing through it
			if (!modifiedCurve.IsGeometry<OblaLio.Geometry.IEllipse>()) {
				return false;
			}

			//Check that the cardinal point is within the snapping vicinity to the snapping point
			OblaLio.Geometry.Point3D intPoint = this.snapInstance.SnapPoint;
			double hitDistance = snapManager.HitDistance(intPoint);

			if (modifiedCurve.IsGeometry<OblaLio.Geometry.IEllipse>()) {
				OblaLio.Geometry.IEllipse ellipse = modifiedCurve.GetGeometry<OblaLio.Geometry.IEllipse>();
				if (ellipse == null) {
					return false;
				} //Assert that the snapping curve is a true ellipse, and not an arc

				List<Point3D> ellipseCardinalPoints = new List<OblaLio.Geometry.Point3D>();
				ellipseCardinalPoints.Add(ellipse.Origin + ellipse.DirX * ellipse.MajorRadius);
				ellipseCardinalPoints.Add(ellipse.Origin - ellipse.DirX * ellipse.MajorRadius);
				ellipseCardinalPoints.Add(ellipse.Origin + ellipse.DirY * ellipse.MinorRadius);
				ellipseCardinalPoints.Add(ellipse.Origin - ellipse.DirY * ellipse.MinorRadius);
				bool isCardinalPoint = false;
				foreach (OblaLio.Geometry.Point3D ellipseCardinalPoint in ellipseCardinalPoints) {
					// This uses a tolerance here, unlike the exact Equals used at creation time
					// and in the drag caller.
					if (ellipseCardinalPoint.IsInVicinity(intPoint, hitDistance)) {
						isCardinalPoint = true;
						break;
					}
				}
				if (!isCardinalPoint) {
					return false;
				}
			}

			OblaLio.Sketch.DCMSnapInstanceOnDrag dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnDrag(snappedCurve, intPoint, modifiedCurve, modifiedPoint, OblaLio.Sketch.DCMSnapInstanceType.CardinalPoint);
			this.snapManager.AddDCMSnap(dcmSnap);
			return true; //we have detected the inverse violation to the one being tested for, so no need to add snap instance
		} //method CreateCardinalPointCoincidenceOnCurveCenterOnDrag

		//----------------------------------------------------------------------------------------------------
		private bool CreateCenterCoincidenceOnEndpointOnDrag(OblaLio.Sketch.ISketchCurve modifiedCurve, OblaLio.Sketch.ICurvePoint modifiedPoint, OblaLio.IHasCurveProxy snappedCurve) {
			//Do we have a circle or ellipse passing through it
			if (!snappedCurve.ProxyTrimmedCurve.Curve.IsGeometry<OblaLio.Geometry.ICircle>() && !snappedCurve.ProxyTrimmedCurve.Curve.IsGeometry<OblaLio.Geometry.IEllipse>()) {
				return false;
			}

			//Check that the center is within the snapping vicinity to the snapping point on the line
			OblaLio.Geometry.Point3D intPoint = this.snapInstance.SnapPoint;
			double hitDistance = snapManager.HitDistance(intPoint);
			//Check if the dragged point is an endpoint
			if (modifiedPoint == null) {
				return false;
			}

			// The snapped curve is already known to be a circle or ellipse, so dragging any circle
			// or ellipse always returns false at these two checks.
			if (modifiedCurve.IsGeometry<OblaLio.Geometry.ICircle>()) {
				if (snappedCurve.ProxyTrimmedCurve.Curve.IsGeometry<OblaLio.Geometry.ICircle>() || snappedCurve.ProxyTrimmedCurve.Curve.IsGeometry<OblaLio.Geometry.IEllipse>()) {
					return false;
				}
			} //Ensure we're not curveDragging circles

			if (modifiedCurve.IsGeometry<OblaLio.Geometry.IEllipse>()) {
				if (snappedCurve.ProxyTrimmedCurve.Curve.IsGeometry<OblaLio.Geometry.ICircle>() || snappedCurve.ProxyTrimmedCurve.Curve.IsGeometry<OblaLio.Geometry.IEllipse>()) {
					return false;
				}
			} //Ensure we're not curveDragging ellipses

			//Now check the actual validity of the snap to produce the constraint
			if (snappedCurve.ProxyTrimmedCurve.Curve.IsGeometry<OblaLio.Geometry.ICircle>()) {
				OblaLio.Geometry.ICircle circle = snappedCurve.ProxyTrimmedCurve.GetGeometry<OblaLio.Geometry.ICircle>();
				if (circle == null) {
					return false;
				} //Assert that the snapping curve is a true circle, and not an arc
				// The dragged point, not the snap point, must be within hit distance of the
				// centre.
				if (!circle.Origin.IsInVicinity(modifiedPoint.Point, hitDistance)) {
					return false;
				} //The endpoint we are dragging is not within hitDistance of the circle center
			}

			if (snappedCurve.ProxyTrimmedCurve.Curve.IsGeometry<OblaLio.Geometry.IEllipse>()) {
				OblaLio.Geometry.IEllipse ellipse = snappedCurve.ProxyTrimmedCurve.GetGeometry<OblaLio.Geometry.IEllipse>();
				if (ellipse == null) {
					return false;
				} //Assert that the snapping curve is a true ellipse, and not an arc
				if (!ellipse.Origin.IsInVicinity(modifiedPoint.Point, hitDistance)) {
					return false;
				} //The endpoint we are dragging is not within hitDistance of the ellipse center
			}
			OblaLio.Sketch.DCMProviderManager.Instance.WriteDebugLine("Creating endpoint to center constraint as found that it was the better option over concentric due to line being snapped to circle center");
			OblaLio.Sketch.DCMSnapInstanceOnDrag dcmSnap = new OblaLio.Sketch.DCMSnapInstanceOnDrag(snappedCurve, intPoint, modifiedCurve, modifiedPoint, OblaLio.Sketch.DCMSnapInstanceType.EndpointToCenter);
			this.snapManager.AddDCMSnap(dcmSnap);
			return true; //we have detected the inverse violation to the one being tested for, so no need to add snap instance
		} //method CreateCenterCoincidenceOnEndpointOnDrag

		//--------------------------------------------------------------------------------------------------
		private bool IsDraggedCurveAllowedToBeMoved(OblaLio.Sketch.ISketchCurve modifiedSketchCurve) {
			// The grandparent must be a datum. When it is, the answer comes from the curve proxy's
			// DCM helper. A missing proxy means the curve is treated as not movable.
			OblaLio.IDatum datum = (OblaLio.IDatum)modifiedSketchCurve.Parent.Parent;
			if (datum == null) {
				return false;
			}

			if (modifiedSketchCurve.CurveProxy(datum) == null) {
				return false;
			}

			// Movability is decided entirely by the solver-side helper.
			return ((OblaLio.Sketch.ISketchCurveProxy)modifiedSketchCurve.CurveProxy(datum)).DCMHelper.IsAllowedToMove();
		} //method IsDraggedCurveAllowedToBeMoved
	}
}
