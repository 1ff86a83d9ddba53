/*
 * Works out new geometry for the blend faces that sit between changed faces and their neighbours,
 * and adds it to the list of face changes. Each changed face that has a new surface is walked edge
 * by edge. Across each smooth edge into an unchanged neighbour, the code finds that neighbour's
 * opposite "far" edge. From it, it builds a replacement surface for the neighbour: a half-round
 * translation, a tangent plane between cylinders, a rebuilt fillet, or a rebuilt torus. Offset
 * copies are added for faces that FindThin pairs with the blend. All results are merged into
 * faceGeomList only after the walk, because that list is being enumerated during it.
 */
namespace OblaLio {
	using Modeler;
	using System;
	using System.Collections.Generic;
	using Geometry;
	using Collections;

	/// <exclude/>
	public abstract partial class FaceRelationship : Evaluation, IFaceRelationship {
		#region Methods
		/// <exclude/>
		public static bool ExpandGeomList(INominalBody nomBody, bool translationsOnly, IList<IFaceGeometry> faceGeomList, IDictionary<IFaceGeometry, Pair<IFaceGeometry, IFaceRelationship>> relatedFaces, FilletSearchHelper filletSearchHelper)
		{
			IList<IFaceGeometry> modifiedFaceGeomList = new List<IFaceGeometry>();
			// Faces already being changed by the caller are never treated as blends, even when
			// they lie next to another changed face.
			Set<IFace> faces = new Set<IFace>();
			foreach (IFaceGeometry faceGeom in faceGeomList) {
				faces.Add(faceGeom.Face);
			}
			// Each face is added to modifiedBoths when its turn comes, even if it has no new
			// surface. A far face found here has therefore already been processed, and the edge
			// position recorded for it in edgePositions is used instead of its old geometry.
			Set<IFace> modifiedBoths = new Set<IFace>();
			Dictionary<IEdge, Point3D> edgePositions = new Dictionary<IEdge, Point3D>();
			foreach (IFaceGeometry faceGeom in faceGeomList) {
				IFace face = faceGeom.Face;
				ISurface faceSurface = face.Surface;
				ISurface faceGeomSurface = faceGeom.Surface;
				modifiedBoths.Add(face);
				// A face with no new surface is marked as visited but yields no blend geometry.
				if (faceGeomSurface == null) {
					continue;
				}

				foreach (IEdge edge in face.Edges) {
					IFace adjacentFace = face.GetAdjacentFace(edge);
					if (adjacentFace == null || (filletSearchHelper != null && filletSearchHelper.SkipFace(adjacentFace)))
					{
						continue;
					}
					ISurface adjacentSurface = adjacentFace.Surface;

					if (faces.Contains(adjacentFace)) {
						continue;
					}
					// A junction between two planes has no blend to rebuild, and neither does an
					// edge that is not smooth.
					if (faceSurface is IPlane && adjacentSurface is IPlane) {
						continue;
					}
					if (!EdgeHelper.EdgeIsSmooth(edge)) {
						continue;
					}

					bool translationHandling = translationsOnly;
					ICurve curve = edge.Curve;
					ILine line = curve as ILine;
					if (line == null && edge.GetCurveType() == CurveType.B_spline)
						line = edge.SimplifyCurveToLine();
					ICircle circle = curve as ICircle;
					if (line == null && circle == null && edge.GetCurveType() == CurveType.B_spline) {
						ITrimmedCurve simpleCurve = edge.SimplifyCurve();
						if (simpleCurve != null) {
							circle = simpleCurve.GetGeometry<ICircle>();
						}
					}
					if (line == null && circle == null)
						translationHandling = false;
					IEdge farEdge = null;
					// Starting at -1 means the first candidate is always accepted, because any
					// distance is at least zero.
					double farthestDistance = -1.0;
					bool foundByDistance = true;
					foreach (IEdge otherEdge in adjacentFace.Edges) {
						if (otherEdge == edge)
							continue;
						ICurve otherCurve = otherEdge.Curve;
						ILine otherLine = otherCurve as ILine;
						if (otherLine == null && otherEdge.GetCurveType() == CurveType.B_spline)
							otherLine = otherEdge.SimplifyCurveToLine();
						ICircle otherCircle = otherCurve as ICircle;
						if (otherLine == null && otherCircle == null && otherEdge.GetCurveType() == CurveType.B_spline) {
							ITrimmedCurve simpleCurve = otherEdge.SimplifyCurve();
							if (simpleCurve != null) {
								otherCircle = simpleCurve.GetGeometry<ICircle>();
							}
						}
						// A parallel line or a coaxial circle ends the search at once. It
						// overrides any candidate already picked by distance.
						if (otherLine != null && line != null) {
							if (line.Direction.IsParallelTo(otherLine.Direction)) {
								farEdge = otherEdge;
								foundByDistance = false;
								break;
							}
						}
						// The cross product is zero only when the two circle centres differ along
						// the near circle's axis, or coincide. The test is an exact comparison
						// with zero.
						if (otherCircle != null && circle != null && Vector.Cross(circle.Origin - otherCircle.Origin, circle.DirZ) == Vector.Zero) {
							farEdge = otherEdge;
							foundByDistance = false;
							break;
						}
						// Fallback: the far edge is the one whose midpoint lies farthest from the
						// near edge. For example, midpoints 2 and 5 away give the edge at 5.
						Point3D midPoint = otherEdge.MidPoint;
						double magnitude = (edge.ProjectPoint(midPoint).Point - midPoint).Magnitude;
						if (magnitude <= farthestDistance)
							continue;
						farEdge = otherEdge;
						farthestDistance = magnitude;
					}
					if (farEdge == null) {
						continue;
					}
					// A far edge picked only by distance is not a reliable opposite side, so
					// translation handling is turned off.
					if (foundByDistance)
						translationHandling = false;
					bool farEdgeSmooth = EdgeHelper.EdgeIsSmooth(farEdge);
					IFace farFace = adjacentFace.GetAdjacentFace(farEdge);
					if (farFace == null)
						continue;
					IFaceGeometry faceGeometry = null;
					IFaceGeometry blendGeometry = null;
					Pair<IFaceGeometry, IFaceRelationship> pair = default(Pair<IFaceGeometry, IFaceRelationship>);
					if (relatedFaces != null) {
						// When the face has no entry, pair keeps its default value and is passed
						// on to ModifiedHalfRounds as is.
						relatedFaces.TryGetValue(faceGeom, out pair);
					}
					ISurface surface = farFace.Surface;
					if (translationHandling) {
						IPlane oldPlane = faceSurface as IPlane;
						IPlane newPlane = faceGeomSurface as IPlane;
						// A plain translation is handled only when both the old and the new
						// surface are planes; the shift is the move of the plane origin.
						if (oldPlane != null && newPlane != null) {
							Point3D origin = oldPlane.Origin;
							Vector delta = newPlane.Origin - origin;
							faceGeometry = ModifiedHalfRounds(origin, faceGeom, delta, adjacentFace, pair);
						}
					}
					ILine nearNormal = FaceGeometry.NormalLine(adjacentFace, edge.MidPoint);
					ILine farNormal = FaceGeometry.NormalLine(adjacentFace, farEdge.MidPoint);
					if (nearNormal == null || farNormal == null)
						continue;
					var isSameDirection = true;

					if (translationHandling && line != null) {
						if ((nearNormal.Direction).IsOppositeTo((farNormal.Direction))) {
							isSameDirection = false;
						}
					}

					if (isSameDirection && translationHandling && circle != null && Accuracy.EqualLengths(Vector.Dot(circle.DirZ, nearNormal.Direction), -Vector.Dot(circle.DirZ, (farNormal.Direction)))) {
						isSameDirection = false;
					}

					if (faceGeometry is null) {
						var onLine = farEdge.IsGeometry<ILine>();
						if (!onLine && farEdge.GetCurveType() == CurveType.B_spline && farEdge.SimplifyCurveToLine() != null) {
							onLine = true;
						}

						// Case handled here: a planar blend between a line edge and a line far
						// edge, next to a face that has become a cylinder. The blend is replaced
						// by a plane tangent to the new cylinder.
						if ((adjacentSurface is IPlane) && line != null && onLine && faceGeomSurface is ICylinder) {
							ICylinder cylOnAdjacentSurface = faceGeomSurface as ICylinder;
							ICylinder baseCyl = faceSurface as ICylinder;
							ILine newAxis = cylOnAdjacentSurface.Axis;
							ILine baseAxis = baseCyl.Axis;
							bool equalRadii = Accuracy.EqualLengths(cylOnAdjacentSurface.Radius, baseCyl.Radius);
							Vector vector = baseAxis.Origin - newAxis.ProjectPoint(baseAxis.Origin).Point;
							Direction shiftDirection = vector.Direction;
							if (!shiftDirection.IsZero) {
								Direction baseAxisDirection = baseAxis.Direction;
								// The new cylinder is parallel to the old one and shifted
								// perpendicular to the blend's normal, so it slides along the
								// plane and the plane needs no change.
								if (baseAxisDirection.IsParallelTo(newAxis.Direction) && Math.Abs(Vector.Dot(shiftDirection, nearNormal.Direction)) < Accuracy.AngleAccuracy)
									continue;
							}
							// With equal radii, a move that keeps the axis within the blend
							// plane's sense leaves the plane as it is (see OnlyTransformInPlane).
							if (equalRadii && OnlyTransformInPlane(newAxis, baseAxis, adjacentSurface as IPlane))
								continue;
							IPlane tangentPlane = null;
							bool tangentPlaneReversed = false;
							if (farEdgeSmooth) {
								ICylinder farCylinder = surface as ICylinder;
								Point3D farPoint = farEdge.MidPoint;
								// If the far face was already processed, its new cylinder and the
								// recorded far-edge position are used. Without a recorded position
								// the edge is skipped.
								if (modifiedBoths.Contains(farFace)) {
									if (!edgePositions.TryGetValue(farEdge, out farPoint)) {
										continue;
									}
									foreach (IFaceGeometry otherFaceGeom in faceGeomList) {
										if (otherFaceGeom.Face == farFace) {
											farCylinder = otherFaceGeom.Surface as ICylinder;
											break;
										}
									}
								}
								if (farCylinder == null)
									continue;
								Direction farAxisDirection = farCylinder.DirZ;
								if (!farAxisDirection.IsParallelTo(newAxis.Direction))
									continue;
								ILine farAxis = farCylinder.Axis;
								Point3D pointOnLine = line.ProjectPoint(farPoint).Point;
								Point3D onFarAxis = farAxis.ProjectPoint(farPoint).Point;
								Point3D onBaseAxis = baseAxis.ProjectPoint(farPoint).Point;
								Point3D onNewAxis = newAxis.ProjectPoint(farPoint).Point;
								Vector axisOffset = (onFarAxis - onNewAxis);
								Direction axisOffsetDirection;
								double axisDistance;
								axisOffset.Decompose(out axisOffsetDirection, out axisDistance);
								bool sideFlipped = false;
								Vector side = Vector.Cross(farAxis.Direction, onFarAxis - onBaseAxis);
								double sideDistance = Vector.Dot(side, farPoint - onFarAxis);
								// The side vector is flipped so that the far point lies on its
								// positive side; sideFlipped keeps the tangent direction
								// consistent with this flip.
								if (sideDistance < 0.0) {
									side = -side;
									sideDistance = -sideDistance;
									sideFlipped = true;
								}
								// This is the sine of the tangent plane's tilt between the two
								// cylinders. For example, new radius 2, far radius 1 and axis
								// distance 4 give (2-1)/4 = 0.25 on the positive side, or (-2-1)/4
								// = -0.75 on the other.
								double sine = (((Vector.Dot(side, pointOnLine - onBaseAxis) > 0.0) ? 1 : -1) * cylOnAdjacentSurface.Radius - farCylinder.Radius) / axisDistance;
								// A magnitude above 1 means no common tangent plane exists, so the
								// edge is left alone.
								if (Math.Abs(sine) > 1.0)
									continue;
								double angle = AngleHelper.Asin(sine);
								Direction tangentDirection = Direction.Cross(farAxis.Direction, axisOffsetDirection);
								if (sideFlipped)
									tangentDirection = -tangentDirection;
								Vector normalVector = sine * axisOffsetDirection + Math.Cos(angle) * tangentDirection;
								Direction planeNormal = normalVector.Direction;
								tangentPlaneReversed = (Vector.Dot(FaceGeometry.Normal(adjacentFace), planeNormal) < 0.0);
								tangentPlane = new Plane(onFarAxis + farCylinder.Radius * planeNormal, planeNormal);
								// The new edge position is recorded so that a later face reaching
								// this edge from the other side can use it.
								Point3D newEdgePosition = onNewAxis + cylOnAdjacentSurface.Radius * planeNormal;
								edgePositions.Add(edge, newEdgePosition);
							}
							else {
								Point3D farPoint = farEdge.MidPoint;
								if (modifiedBoths.Contains(farFace) && !edgePositions.TryGetValue(farEdge, out farPoint)) {
									continue;
								}
								Point3D farPointOnNewAxis = newAxis.ProjectPoint(farPoint).Point;
								Point3D farPointOnBaseAxis = baseAxis.ProjectPoint(farPoint).Point;
								vector = farPoint - farPointOnNewAxis;
								double farPointDistance = vector.Magnitude;
								// Tangent from a sharp far point to the new cylinder. For example,
								// radius 3 and distance 5 give cosine 0.6 and sine 0.8. A cosine
								// above 1 means the point is inside the cylinder.
								double cosine = cylOnAdjacentSurface.Radius / farPointDistance;
								if (cosine > 1.0)
									continue;
								double tangentAngle = AngleHelper.Acos(cosine);
								vector = farPoint - farPointOnNewAxis;
								Direction toFarPoint = vector.Direction;
								vector = farPoint - farPointOnBaseAxis;
								Direction toFarPointFromBase = vector.Direction;
								Direction tangentDirection = Direction.Cross(cylOnAdjacentSurface.DirZ, toFarPoint);
								Direction baseSide = Direction.Cross(baseCyl.DirZ, toFarPointFromBase);
								// The tangent direction is picked to stay on the same side of the
								// base axis as the original edge.
								if (Vector.Dot(edge.MidPoint - baseAxis.Origin, baseSide) < 0.0)
									tangentDirection = -tangentDirection;
								vector = cosine * toFarPoint + Math.Sin(tangentAngle) * tangentDirection;
								Direction planeNormal = vector.Direction;
								tangentPlaneReversed = (Vector.Dot(FaceGeometry.Normal(adjacentFace), planeNormal) < 0.0);
								tangentPlane = new Plane(farPoint, planeNormal);
								Point3D newEdgePosition = farPointOnNewAxis + cylOnAdjacentSurface.Radius * planeNormal;
								edgePositions.Add(edge, newEdgePosition);
							}
							// No blend geometry is produced when the tangent plane coincides with
							// the existing surface.
							if (tangentPlane != null && !GeometryComparisonHelper.CoincidentForms(adjacentSurface, tangentPlane)) {
								blendGeometry = new FaceGeometry(adjacentFace, tangentPlane, tangentPlaneReversed);
							}
							isSameDirection = false;
						}

						// The blend is rebuilt as a fillet of the same radius between the new
						// surface and the far side. Faces that are not recognised as fillets are
						// skipped.
						if (isSameDirection) {
							// We need to attempt adjacentFace, as it may have a fillet already rounding it.
							FilletFace filletFace;
							if (!FilletFace.GetFilletFace(adjacentFace, out filletFace)) {
								continue;
							}

							// Determine orientation direction
							Point3D origin;
							Point3D end;

							// The orientation runs along the cylinder axis, or otherwise along the
							// middle of the face in its U or V direction.
							if (adjacentSurface is ICylinder cylinder) {
								origin = cylinder.Origin;
								end = origin + cylinder.DirZ.UnitVector;
							}
							else if (filletFace.IsAlongU) {
								origin = adjacentFace.EvalProportion(0.0, 0.5).Point;
								end = adjacentFace.EvalProportion(1.0, 0.5).Point;
							}
							else {
								origin = adjacentFace.EvalProportion(0.5, 0.0).Point;
								end = adjacentFace.EvalProportion(0.5, 1.0).Point;
							}

							bool changeSenseOfAdjacent = adjacentFace.IsReversed != face.IsReversed;
							bool changeSenseOfEdge3Face = farFace.IsReversed != adjacentFace.IsReversed;
							ISurface filletSurface;
							// A smooth far edge passes the far surface; a sharp one passes the far
							// edge itself.
							if (farEdgeSmooth) {
								filletSurface = Fillet3DHelper.CreateFilletSurface(faceGeomSurface, changeSenseOfAdjacent, null, surface, changeSenseOfEdge3Face, null, filletFace.Radius, origin, end);
							}
							else {
								filletSurface = Fillet3DHelper.CreateFilletSurface(faceGeomSurface, changeSenseOfAdjacent, null, null, changeSenseOfEdge3Face, farEdge, filletFace.Radius, origin, end);
							}
							if (filletSurface is null)
							{
								continue;
							}

							blendGeometry = new FaceGeometry(adjacentFace, filletSurface, adjacentFace.IsReversed);
						}
						else {
							// Torus case: the near normal's origin is moved onto the new surface.
							// The major radius is the average of its radial distance and that of
							// the far normal's origin, both measured about the torus axis. The
							// minor radius is the distance from that moved point to the
							// tube-centre circle.
							Point3D projectedOrigin = faceGeomSurface.ProjectPoint(nearNormal.Origin).Point;
							ITorus torus = adjacentSurface as ITorus;
							if (!(adjacentSurface is ICylinder) && torus != null) {
								Vector toFarNormalOrigin = farNormal.Origin - projectedOrigin;
								ILine torusAxis = torus.Axis;
								Point3D tubeCenter = torusAxis.ProjectPoint(projectedOrigin + 0.5 * toFarNormalOrigin).Point;
								double half = 0.5;
								Vector radial = Vector.Cross(torusAxis.Direction, farNormal.Origin - tubeCenter);
								double farRadius = radial.Magnitude;
								radial = Vector.Cross(torusAxis.Direction, projectedOrigin - tubeCenter);
								double radius = half * (farRadius + radial.Magnitude);
								ICircle tubeCenterCircle = new Circle(tubeCenter, torus.DirZ, radius);
								radial = projectedOrigin - tubeCenterCircle.ProjectPoint(projectedOrigin).Point;
								double tubeRadius = radial.Magnitude;
								// A zero tube radius would give a degenerate torus, so nothing is
								// added in that case.
								if (Accuracy.LengthIsPositive(tubeRadius)) {
									ITorus newTorus = new Torus(tubeCenter, torus.DirZ, radius, tubeRadius);
									blendGeometry = new FaceGeometry(adjacentFace, newTorus, adjacentFace.IsReversed);
								}
							}
						}
					}
					if (faceGeometry != null) {
						modifiedFaceGeomList.Add(faceGeometry);
					}
					if (blendGeometry != null) {
						modifiedFaceGeomList.Add(blendGeometry);
						if (nomBody != null) {
							IDictionary<IFace, IOffsetRelationship> dictionary;
							// Each face that FindThin pairs with the blend gets an offset copy of
							// the blend surface. The offset sign and the sense are both flipped
							// relative to a reversed blend.
							FindThin(nomBody, nomBody.Form, blendGeometry, out dictionary);
							foreach (KeyValuePair<IFace, IOffsetRelationship> keyValuePair in dictionary) {
								double distanceOffset = blendGeometry.IsReversed ? -keyValuePair.Value.Offset : keyValuePair.Value.Offset;
								ISurface relatedSurface = blendGeometry.Surface.CreateOffsetSurface(distanceOffset);
								FaceGeometry thinGeometry = new FaceGeometry(keyValuePair.Key, relatedSurface, !blendGeometry.IsReversed);
								modifiedFaceGeomList.Add(thinGeometry);
							}
						}
					}
				}
			}
			// Each new geometry replaces the first entry for the same face and is then appended. A
			// later entry for a face therefore wins over an earlier one.
			foreach (IFaceGeometry faceGeom in modifiedFaceGeomList) {
				IFaceGeometry remove = null;
				foreach (IFaceGeometry delete in faceGeomList) {
					if (delete.Face == faceGeom.Face) {
						remove = delete;
						break;
					}
				}
				if (remove != null) {
					faceGeomList.Remove(remove);
				}
				faceGeomList.Add(faceGeom);
			}
			// The result is true on every path through the method.
			return true;
		}

		#region private methods
		/// <summary>
		/// Returns true when axis2 can be reached from axis1 by a move within the plane. Any
		/// rotation between them must be about the plane's Direction, and any origin offset must be
		/// zero or perpendicular to it.
		/// </summary>
		private static bool OnlyTransformInPlane(ILine axis1, ILine axis2, IPlane plane) {
			if (!axis1.Direction.IsParallelTo(axis2.Direction)) {
				Direction direction = Vector.Cross(axis1.Direction, axis2.Direction).Direction;
				if (!direction.IsParallelTo(plane.Direction))
					return false;
			}
			// Coincident origins count as an in-plane move.
			Direction direction2 = (axis2.Origin - axis1.Origin).Direction;
			if (!direction2.IsZero && !direction2.IsPerpendicularTo(plane.Direction))
				return false;
			return true;
		}
		#endregion
		#endregion
	}
}
