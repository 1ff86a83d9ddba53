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
			// Replacement geometries for neighbouring faces collect here and are merged into
			// faceGeomList only after every input face is visited, so the list being iterated is
			// never changed inside the loop.
			IList<IFaceGeometry> modifiedFaceGeomList = new List<IFaceGeometry>();
			Set<IFace> faces = new Set<IFace>();
			foreach (IFaceGeometry faceGeom in faceGeomList) {
				faces.Add(faceGeom.Face);
			}
			// Holds every input face, including those with a null surface, so the blend code can
			// tell whether the face beyond a blend is also moving.
			Set<IFace> modifiedBoths = new Set<IFace>();
			// Records where each processed shared edge will sit after the change, so a later blend
			// bounded by the same moving face reuses that position.
			Dictionary<IEdge, Point3D> edgePositions = new Dictionary<IEdge, Point3D>();
			foreach (IFaceGeometry faceGeom in faceGeomList) {
				IFace face = faceGeom.Face;
				ISurface faceSurface = face.Surface;
				ISurface faceGeomSurface = faceGeom.Surface;
				modifiedBoths.Add(face);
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

					// A neighbour that is itself in the input already has new geometry and is not
					// extended.
					if (faces.Contains(adjacentFace)) {
						continue;
					}
					// Two planes can meet smoothly only when coplanar, which gives no blend to
					// follow.
					if (faceSurface is IPlane && adjacentSurface is IPlane) {
						continue;
					}
					if (!EdgeHelper.EdgeIsSmooth(edge)) {
						continue;
					}

					// Translation handling stays enabled only if the shared edge is a line or
					// circle, either directly or after simplifying a B-spline, and the far edge
					// below is found by a parallel or coaxial match.
					bool flag = translationsOnly;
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
						flag = false;
					IEdge edge3 = null;
					double num = -1.0;
					bool flag2 = true;
					// Looks for the edge of the blend opposite the shared one: a parallel line or
					// a coaxial circle is taken at once; failing that, the edge whose midpoint
					// lies farthest from the shared edge is kept.
					foreach (IEdge edge2 in adjacentFace.Edges) {
						if (edge2 == edge)
							continue;
						ICurve curve2 = edge2.Curve;
						ILine line2 = curve2 as ILine;
						if (line2 == null && edge2.GetCurveType() == CurveType.B_spline)
							line2 = edge2.SimplifyCurveToLine();
						ICircle circle2 = curve2 as ICircle;
						if (line2 == null && circle2 == null && edge2.GetCurveType() == CurveType.B_spline) {
							ITrimmedCurve simpleCurve = edge2.SimplifyCurve();
							if (simpleCurve != null) {
								circle2 = simpleCurve.GetGeometry<ICircle>();
							}
						}
						if (line2 != null && line != null) {
							if (line.Direction.IsParallelTo(line2.Direction)) {
								edge3 = edge2;
								flag2 = false;
								break;
							}
						}
						if (circle2 != null && circle != null && Vector.Cross(circle.Origin - circle2.Origin, circle.DirZ) == Vector.Zero) {
							edge3 = edge2;
							flag2 = false;
							break;
						}
						Point3D midPoint = edge2.MidPoint;
						double magnitude = (edge.ProjectPoint(midPoint).Point - midPoint).Magnitude;
						if (magnitude <= num)
							continue;
						edge3 = edge2;
						num = magnitude;
					}
					if (edge3 == null) {
						continue;
					}
					// A far edge picked only by distance is not a true opposite, so translation
					// handling is turned off.
					if (flag2)
						flag = false;
					bool flag3 = EdgeHelper.EdgeIsSmooth(edge3);
					IFace face2 = adjacentFace.GetAdjacentFace(edge3);
					if (face2 == null)
						continue;
					IFaceGeometry faceGeometry = null;
					IFaceGeometry faceGeometry2 = null;
					Pair<IFaceGeometry, IFaceRelationship> pair = default(Pair<IFaceGeometry, IFaceRelationship>);
					if (relatedFaces != null) {
						relatedFaces.TryGetValue(faceGeom, out pair);
					}
					ISurface surface = face2.Surface;
					// For a translated plane the move is the offset between the old and new plane
					// origins, passed to ModifiedHalfRounds.
					if (flag) {
						IPlane plane = faceSurface as IPlane;
						IPlane plane2 = faceGeomSurface as IPlane;
						if (plane != null && plane2 != null) {
							Point3D origin = plane.Origin;
							Vector delta = plane2.Origin - origin;
							faceGeometry = ModifiedHalfRounds(origin, faceGeom, delta, adjacentFace, pair);
						}
					}
					// Normals at the midpoints of both blend edges; when they point opposite ways
					// the blend turns back on itself, as in a half round, and cannot be refitted
					// as a simple fillet.
					ILine line3 = FaceGeometry.NormalLine(adjacentFace, edge.MidPoint);
					ILine line4 = FaceGeometry.NormalLine(adjacentFace, edge3.MidPoint);
					if (line3 == null || line4 == null)
						continue;
					var isSameDirection = true;

					if (flag && line != null) {
						if ((line3.Direction).IsOppositeTo((line4.Direction))) {
							isSameDirection = false;
						}
					}

					// For a circular edge the test compares the normals' components along the
					// circle axis, which are equal and opposite when the blend is symmetric about
					// its mid-plane.
					if (isSameDirection && flag && circle != null && Accuracy.EqualLengths(Vector.Dot(circle.DirZ, line3.Direction), -Vector.Dot(circle.DirZ, (line4.Direction)))) {
						isSameDirection = false;
					}

					if (faceGeometry is null) {
						var onLine = edge3.IsGeometry<ILine>();
						if (!onLine && edge3.GetCurveType() == CurveType.B_spline && edge3.SimplifyCurveToLine() != null) {
							onLine = true;
						}

						// A planar blend face that runs tangent from a cylinder being replaced by
						// another cylinder is rebuilt as a new tangent plane.
						if ((adjacentSurface is IPlane) && line != null && onLine && faceGeomSurface is ICylinder) {
							ICylinder cylOnAdjacentSurface = faceGeomSurface as ICylinder;
							ICylinder baseCyl = faceSurface as ICylinder;
							ILine axis = cylOnAdjacentSurface.Axis;
							ILine axis2 = baseCyl.Axis;
							bool flag5 = Accuracy.EqualLengths(cylOnAdjacentSurface.Radius, baseCyl.Radius);
							Vector vector2 = axis2.Origin - axis.ProjectPoint(axis2.Origin).Point;
							Direction direction = vector2.Direction;
							// A parallel axis moved sideways within the tangent plane leaves that
							// plane unchanged.
							if (!direction.IsZero) {
								Direction direction2 = axis2.Direction;
								if (direction2.IsParallelTo(axis.Direction) && Math.Abs(Vector.Dot(direction, line3.Direction)) < Accuracy.AngleAccuracy)
									continue;
							}
							// With equal radii and the move lying within the plane, the existing
							// plane still fits.
							if (flag5 && OnlyTransformInPlane(axis, axis2, adjacentSurface as IPlane))
								continue;
							IPlane plane3 = null;
							bool flag6 = false;
							// With a smooth far edge the plane has to touch both the new cylinder
							// and the cylinder beyond, found through the sine of the radius
							// difference over the axis separation.
							if (flag3) {
								ICylinder cylinder4 = surface as ICylinder;
								Point3D point = edge3.MidPoint;
								// When the face beyond is also moving, its new surface is used
								// along with the edge position recorded earlier; if no position is
								// recorded yet, this edge is skipped.
								if (modifiedBoths.Contains(face2)) {
									if (!edgePositions.TryGetValue(edge3, out point)) {
										continue;
									}
									foreach (IFaceGeometry faceGeom2 in faceGeomList) {
										if (faceGeom2.Face == face2) {
											cylinder4 = faceGeom2.Surface as ICylinder;
											break;
										}
									}
								}
								if (cylinder4 == null)
									continue;
								Direction direction3 = cylinder4.DirZ;
								if (!direction3.IsParallelTo(axis.Direction))
									continue;
								ILine axis3 = cylinder4.Axis;
								Point3D position = line.ProjectPoint(point).Point;
								Point3D position2 = axis3.ProjectPoint(point).Point;
								Point3D position3 = axis2.ProjectPoint(point).Point;
								Point3D position4 = axis.ProjectPoint(point).Point;
								Vector vector3 = (position2 - position4);
								Direction direction4;
								double num3;
								vector3.Decompose(out direction4, out num3);
								bool flag7 = false;
								Vector vector4 = Vector.Cross(axis3.Direction, position2 - position3);
								double num4 = Vector.Dot(vector4, point - position2);
								// Flips the side vector so it points toward the sample point, and
								// remembers the flip so the tangent direction can be flipped to
								// match.
								if (num4 < 0.0) {
									vector4 = -vector4;
									num4 = -num4;
									flag7 = true;
								}
								// Example: radii 5 and 2 with axes 10 apart give asin(0.3); if
								// |ratio| exceeds 1, no common tangent exists.
								double num5 = (((Vector.Dot(vector4, position - position3) > 0.0) ? 1 : -1) * cylOnAdjacentSurface.Radius - cylinder4.Radius) / num3;
								if (Math.Abs(num5) > 1.0)
									continue;
								double angle = AngleHelper.Asin(num5);
								Direction direction5 = Direction.Cross(axis3.Direction, direction4);
								if (flag7)
									direction5 = -direction5;
								Vector vector5 = num5 * direction4 + Math.Cos(angle) * direction5;
								Direction direction6 = vector5.Direction;
								flag6 = (Vector.Dot(FaceGeometry.Normal(adjacentFace), direction6) < 0.0);
								plane3 = new Plane(position2 + cylinder4.Radius * direction6, direction6);
								Point3D value = position4 + cylOnAdjacentSurface.Radius * direction6;
								edgePositions.Add(edge, value);
							}
							else {
								Point3D point2 = edge3.MidPoint;
								if (modifiedBoths.Contains(face2) && !edgePositions.TryGetValue(edge3, out point2)) {
									continue;
								}
								Point3D point3 = axis.ProjectPoint(point2).Point;
								Point3D position5 = axis2.ProjectPoint(point2).Point;
								vector2 = point2 - point3;
								double magnitude2 = vector2.Magnitude;
								// If the point lies inside the cylinder, no tangent plane reaches
								// it, so this edge is skipped.
								double num6 = cylOnAdjacentSurface.Radius / magnitude2;
								if (num6 > 1.0)
									continue;
								double angle2 = AngleHelper.Acos(num6);
								vector2 = point2 - point3;
								Direction direction7 = vector2.Direction;
								vector2 = point2 - position5;
								Direction direction8 = vector2.Direction;
								Direction direction9 = Direction.Cross(cylOnAdjacentSurface.DirZ, direction7);
								Direction direction10 = Direction.Cross(baseCyl.DirZ, direction8);
								if (Vector.Dot(edge.MidPoint - axis2.Origin, direction10) < 0.0)
									direction9 = -direction9;
								vector2 = num6 * direction7 + Math.Sin(angle2) * direction9;
								Direction direction11 = vector2.Direction;
								flag6 = (Vector.Dot(FaceGeometry.Normal(adjacentFace), direction11) < 0.0);
								plane3 = new Plane(point2, direction11);
								Point3D value2 = point3 + cylOnAdjacentSurface.Radius * direction11;
								edgePositions.Add(edge, value2);
							}
							// A plane that matches the current surface is not emitted.
							if (plane3 != null && !GeometryComparisonHelper.CoincidentForms(adjacentSurface, plane3)) {
								faceGeometry2 = new FaceGeometry(adjacentFace, plane3, flag6);
							}
							// Planes are handled completely here, so the fillet and torus paths
							// are skipped.
							isSameDirection = false;
						}

						// Refits the blend as a fillet of the same radius between the new surface
						// and the surface beyond, or the far edge when that edge is sharp.
						if (isSameDirection) {
							// We need to attempt adjacentFace, as it may have a fillet already rounding it.
							FilletFace filletFace;
							if (!FilletFace.GetFilletFace(adjacentFace, out filletFace)) {
								continue;
							}

							// Determine orientation direction
							Point3D origin;
							Point3D end;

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

							// The senses tell the fillet builder which side of each support
							// surface the blend lies on.
							bool changeSenseOfAdjacent = adjacentFace.IsReversed != face.IsReversed;
							bool changeSenseOfEdge3Face = face2.IsReversed != adjacentFace.IsReversed;
							ISurface filletSurface;
							if (flag3) {
								filletSurface = Fillet3DHelper.CreateFilletSurface(faceGeomSurface, changeSenseOfAdjacent, null, surface, changeSenseOfEdge3Face, null, filletFace.Radius, origin, end);
							}
							else {
								filletSurface = Fillet3DHelper.CreateFilletSurface(faceGeomSurface, changeSenseOfAdjacent, null, null, changeSenseOfEdge3Face, edge3, filletFace.Radius, origin, end);
							}
							if (filletSurface is null)
							{
								continue;
							}

							faceGeometry2 = new FaceGeometry(adjacentFace, filletSurface, adjacentFace.IsReversed);
						}
						else {
							// A torus blend is rebuilt with its tube centre circle midway between
							// the new surface and the far edge; zero tube radius is rejected.
							Point3D point4 = faceGeomSurface.ProjectPoint(line3.Origin).Point;
							ITorus torus = adjacentSurface as ITorus;
							if (!(adjacentSurface is ICylinder) && torus != null) {
								Vector vector6 = line4.Origin - point4;
								ILine axis4 = torus.Axis;
								Point3D point5 = axis4.ProjectPoint(point4 + 0.5 * vector6).Point;
								double num7 = 0.5;
								Vector vector7 = Vector.Cross(axis4.Direction, line4.Origin - point5);
								double magnitude3 = vector7.Magnitude;
								vector7 = Vector.Cross(axis4.Direction, point4 - point5);
								double radius = num7 * (magnitude3 + vector7.Magnitude);
								ICircle circle3 = new Circle(point5, torus.DirZ, radius);
								vector7 = point4 - circle3.ProjectPoint(point4).Point;
								double magnitude4 = vector7.Magnitude;
								if (Accuracy.LengthIsPositive(magnitude4)) {
									ITorus torus2 = new Torus(point5, torus.DirZ, radius, magnitude4);
									faceGeometry2 = new FaceGeometry(adjacentFace, torus2, adjacentFace.IsReversed);
								}
							}
						}
					}
					if (faceGeometry != null) {
						modifiedFaceGeomList.Add(faceGeometry);
					}
					if (faceGeometry2 != null) {
						modifiedFaceGeomList.Add(faceGeometry2);
						if (nomBody != null) {
							IDictionary<IFace, IOffsetRelationship> dictionary;
							// Faces lying at a constant offset across a thin wall get the same
							// surface, offset by that distance with the sign adjusted for
							// reversal, and the opposite sense.
							FindThin(nomBody, nomBody.Form, faceGeometry2, out dictionary);
							foreach (KeyValuePair<IFace, IOffsetRelationship> keyValuePair in dictionary) {
								double distanceOffset = faceGeometry2.IsReversed ? -keyValuePair.Value.Offset : keyValuePair.Value.Offset;
								ISurface relatedSurface = faceGeometry2.Surface.CreateOffsetSurface(distanceOffset);
								FaceGeometry faceGeometry3 = new FaceGeometry(keyValuePair.Key, relatedSurface, !faceGeometry2.IsReversed);
								modifiedFaceGeomList.Add(faceGeometry3);
							}
						}
					}
				}
			}
			// Any existing entry for the same face is replaced, so each face keeps a single
			// geometry; later entries in the list win.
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
			return true;
		}

		#region private methods
		/// <summary>
		/// True when the change between the two axes keeps the plane in place: any tilt turns about
		/// the plane normal and any shift of origin lies within the plane.
		/// </summary>
		private static bool OnlyTransformInPlane(ILine axis1, ILine axis2, IPlane plane) {
			if (!axis1.Direction.IsParallelTo(axis2.Direction)) {
				Direction direction = Vector.Cross(axis1.Direction, axis2.Direction).Direction;
				if (!direction.IsParallelTo(plane.Direction))
					return false;
			}
			Direction direction2 = (axis2.Origin - axis1.Origin).Direction;
			if (!direction2.IsZero && !direction2.IsPerpendicularTo(plane.Direction))
				return false;
			return true;
		}
		#endregion
		#endregion
	}
}
