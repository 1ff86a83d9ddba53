/*
 * Keeps up to three objects the user has touched, newest first, and derives candidate construction
 * geometry from them. AddTouched puts the new object at the front and records its optional pick
 * point. UpdateTransientGeometry then drops deleted objects and asks GetGeometries for raw
 * candidates according to how many objects remain, trimming the oldest objects until candidates
 * appear. AddTransientGeometries wraps each candidate point, line, curve, plane or face in a
 * transient object. _selectionPoints is pruned after each change so its keys stay within
 * _touchedObjects, and the TransientGeometry list is cleared and rebuilt in place on every update.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
	public class TransientGeometryManager : ITransientGeometryManager
	{
		#region Public Methods

		public TransientGeometryManager()
		{
			_touchedObjects = new List<IEvaluation>();
			_selectionPoints = new Dictionary<IEvaluation, Point3D>();
			_transientGeometry = new List<IEvaluation>();
		}

		/// <summary>
		/// Adds an object to be touched.
		/// </summary>
		/// <param name="target">The object being touched.</param>
		/// <param name="point">The point on the given target if known.</param>
		/// <param name="parent">The parent of the object.</param>
		/// <param name="in2D"><b>true</b> if a 2D object is being constructed,
		/// <b>false</b> for 3D.</param>
		/// <param name="defaultPlane">The plane used to place a plane through a single touched point.</param>
		/// <param name="sceneBox">The bounding box of the scene.</param>
		public bool AddTouched(IEvaluation target, Point3D? point, IEvaluation parent,
			bool in2D, IPlane defaultPlane, Box sceneBox)
		{
			checked
			{
				if (target == null)
					return false;
				// A duplicate touch is rejected with no change to any state.
				if (_touchedObjects.Contains(target))
				{
					return false;
				}

				// At most three objects are kept, so remove an object from the back to make room for the new one
				if (_touchedObjects.Count >= 3)
				{
					_touchedObjects.RemoveAt(_touchedObjects.Count - 1);
				}

				if (point.HasValue)
				{
					// Every public call ends with _selectionPoints pruned to touched keys, and
					// target is not in _touchedObjects, so this Add does not meet an existing key.
					_selectionPoints.Add(target, point.Value);
				}

				// When the new target is itself transient geometry, every non-transient touched
				// object is discarded, so transient picks combine only with each other; for
				// example [face, transientLine] plus a transientPoint becomes [transientPoint,
				// transientLine].
				var evaluation = target as TransientGeometryBase;
				if (evaluation != null)
				{
					List<IEvaluation> transientObjects = new List<IEvaluation>();
					foreach (IEvaluation obj in _touchedObjects)
					{
						if (obj is TransientGeometryBase)
						{
							transientObjects.Add(obj);
						}
					}
					_touchedObjects = transientObjects;
					_touchedObjects.Insert(0, evaluation);
				}
				else
				{
					_touchedObjects.Insert(0, target);
				}
				UpdateTransientGeometry(parent, in2D, defaultPlane, sceneBox);
				// This covers the cases where UpdateTransientGeometry leaves three objects but no
				// wrapped geometry, such as a null parent or candidates that no wrap rule accepts;
				// the oldest object is then dropped and the update retried with two.
				if (TransientGeometry.Count == 0 && _touchedObjects.Count > 2)
				{
					_touchedObjects.RemoveAt(_touchedObjects.Count - 1);
					UpdateTransientGeometry(parent, in2D, defaultPlane, sceneBox);
				}
				// Pruning must follow the updates because they may have removed deleted or surplus
				// objects.
				UpdateSelectionPoints();
				// Returns true once the target is accepted, even when no transient geometry
				// results.
				return true;
			}
		}

		/// <summary>
		/// Updates the list of selection points based on the list of touched objects.
		/// </summary>
		private void UpdateSelectionPoints()
		{
			checked
			{
				// A fresh dictionary holds only the entries whose keys are still touched, so
				// points of removed objects are forgotten.
				Dictionary<IEvaluation, Point3D> dictionary = new Dictionary<IEvaluation, Point3D>();
				foreach (IEvaluation key in _touchedObjects)
				{
					if (_selectionPoints.ContainsKey(key))
					{
						dictionary.Add(key, _selectionPoints[key]);
					}
				}
				_selectionPoints = dictionary;
			}
		}

		/// <summary>
		/// Clears the list of selected entities
		/// </summary>
		/// <returns><b>true</b> if there were items to be removed, <b>false</b> otherwise</returns>
		public bool ClearSelection()
		{
			if (_touchedObjects.Count > 0)
			{
				_touchedObjects.Clear();
				UpdateSelectionPoints();
				// A null parent makes UpdateTransientGeometry only clear the transient list.
				UpdateTransientGeometry(null, false, null, Box.Empty);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Determines whether a given piece of transient geometry has been deleted.
		/// </summary>
		/// <param name="geometry">The transient geometry to check.</param>
		/// <returns><b>true</b> if the geometry is not in either the touched objects or the transient geometry list, 
		/// <b>false</b> if it is</returns>
		public bool IsTransientGeometryDeleted(TransientGeometryBase geometry)
		{
			// Compares against both lists because a transient object can be shown as a candidate
			// or be one of the touched objects.
			return !_transientGeometry.Contains(geometry) && !_touchedObjects.Contains(geometry);
		}

		/// <summary>
		/// Clears the selection and with it the transient geometry.
		/// </summary>
		public void DeleteTransientGeometry()
		{
			// ClearSelection's result is discarded; when nothing is touched this leaves the state
			// unchanged.
			ClearSelection();
		}

		#endregion

		#region Private Methods



		/// <summary>
		/// Gets the bounding box of the list of touched objects.
		/// </summary>
		/// <returns>The bounding box of the list of touched objects.</returns>
		private Box GetBoundingBox(Box sceneBox)
		{
			// The box starts empty and grows by one contribution per touched object.
			Box empty = Box.Empty;
			foreach (IEvaluation eval in _touchedObjects)
			{
				IDatum datum = eval as IDatum;
				if (datum != null)
				{
					empty += sceneBox;
				}
				else
				{
					IBounded bounded = eval as IBounded;
					if (bounded != null)
					{
						empty += bounded.GetBoundingBox(Matrix.Identity);
					}
					else
					{
						// Objects that are neither datums nor bounded contribute only the point
						// PlaneFactory derives from them and, for a coordinate system axis, the
						// origin of its coordinate system's frame.
						Point3D? pointFromObject = PlaneFactory.GetPointFromObject(eval);
						if (pointFromObject.HasValue)
						{
							empty = empty.Include(pointFromObject.Value);
						}
						ICoordinateSystemAxis coordinateSystemAxis = eval as ICoordinateSystemAxis;
						if (coordinateSystemAxis != null)
						{
							empty = empty.Include(((IHasOrigin)((IFramedEvaluation)coordinateSystemAxis.CoordinateSystem).Frame).Origin);
						}
					}
				}
			}
			// With nothing touched, or nothing that yields a box or point, the empty box is
			// returned unchanged.
			if (empty.IsEmpty)
			{
				return empty;
			}
			// A single touched point gives a box of zero diameter, which is too small to size
			// lines or planes, so the parents' boxes are added to give it a usable extent.
			if (empty.Diameter < Accuracy.LengthAccuracy)
			{
				// The box is degenerate, so include the bounding boxes of the parents
				foreach (IEvaluation current in this._touchedObjects)
				{
					IBounded parentBounded = current.Parent as IBounded;
					if (parentBounded != null)
					{
						empty += parentBounded.GetBoundingBox(Matrix.Identity);
					}
				}
			}
			return empty;
		}

		/// <summary>
		/// Wraps each raw candidate in a transient object and appends it to _transientGeometry; all
		/// wrappers share one bounding box computed from the touched objects.
		/// </summary>
		private void AddTransientGeometries(IEvaluation parent, ICollection<object> geometries, Box sceneBox)
		{
			checked
			{
				Box transientGeometryBoundingBox = GetBoundingBox(sceneBox);
				List<Point3D> points = new List<Point3D>();
				List<ILine> lines = new List<ILine>();
				foreach (object obj in geometries)
				{
					// The cast starts from the candidate itself, so an object that is already
					// transient is appended unchanged when no block below replaces it.
					TransientGeometryBase transientGeometryObject = obj as TransientGeometryBase;
					Point3D? point = obj as Point3D?;
					if (point.HasValue)
					{
						// Points are deduplicated by exact equality; a repeated point leaves the
						// wrapper null, so it is skipped.
						bool pointExists = false;
						foreach (Point3D existingPoint in points)
						{
							if (existingPoint == point.Value)
							{
								pointExists = true;
							}
						}
						if (!pointExists)
						{
							points.Add(point.Value);
							transientGeometryObject = new TransientPoint(parent, point.Value,
																		 this, _touchedObjects);
						}
					}
					// The blocks are not exclusive: when a candidate matches several interfaces,
					// the last matching block decides the wrapper.
					ILine line = obj as ILine;
					if (line != null)
					{
						bool lineExists = false;
						foreach (ILine existingLine in lines)
						{
							// Lines count as duplicates when GeometryComparisonHelper reports
							// coincident forms, even if origins or directions differ.
							if (GeometryComparisonHelper.CoincidentForms(existingLine, line))
							{
								lineExists = true;
							}
						}
						if (!lineExists)
						{
							lines.Add(line);
							transientGeometryObject = TransientLine.CreateTransientLine(parent, line,
																						transientGeometryBoundingBox,
																						this, _touchedObjects);
						}
					}
					ITrimmedCurve trimmedCurve = obj as ITrimmedCurve;
					if (trimmedCurve != null)
					{
						// A trimmed curve lying on a line is wrapped as a line sized to the box
						// rather than as a trimmed curve; it is not checked against the lines
						// list.
						ILine curveLine = (trimmedCurve as IHasCurve).GetCurve<ILine>();
						if (curveLine != null)
						{
							transientGeometryObject = TransientLine.CreateTransientLine(parent, curveLine,
																						transientGeometryBoundingBox,
																						this, _touchedObjects);
						}
						else
						{
							transientGeometryObject = new TransientTrimmedCurve(parent, trimmedCurve,
																				transientGeometryBoundingBox,
																				this, _touchedObjects);
						}
					}
					IPlane plane = obj as IPlane;
					if (plane != null)
					{
						transientGeometryObject = new TransientPlane(parent, plane,
																	 transientGeometryBoundingBox,
																	 this, _touchedObjects);
					}
					INominalFace nominalFace = obj as INominalFace;
					if (nominalFace != null)
					{
						transientGeometryObject = new TransientNominalFace(parent, nominalFace,
																		   this, _touchedObjects);
					}
					if (transientGeometryObject != null)
					{
						_transientGeometry.Add(transientGeometryObject);
					}
				}
			}
		}

		private void UpdateTransientGeometry(IEvaluation parent, bool in2D, IPlane defaultPlane, Box box)
		{
			checked
			{
				// Clearing first means every exit, including the early return, leaves no stale
				// candidates.
				_transientGeometry.Clear();
				// With a null parent the touched list is left as it is and the deleted filter is
				// skipped.
				if (parent == null)
				{
					return;
				}
				List<IEvaluation> liveObjects = new List<IEvaluation>(_touchedObjects.Count);
				foreach (IEvaluation current in _touchedObjects)
				{
					// Each touched object is cast to IDeleteStateProvider and kept only when it is
					// not deleted.
					if (!(current as IDeleteStateProvider).IsDeleted)
					{
						liveObjects.Add(current);
					}
				}
				_touchedObjects = liveObjects;
				// Drops the oldest object until some candidates appear or one object remains; for
				// example, three objects with no candidates fall back to two and then to one. A
				// single object is always passed on, even with no candidates, and if all objects
				// were deleted the loop does not run and the list stays empty.
				while (_touchedObjects.Count > 0)
				{
					ICollection<object> geometries = GetGeometries(_touchedObjects, in2D, defaultPlane, box);
					if (geometries.Count == 0 && _touchedObjects.Count > 1)
					{
						_touchedObjects.RemoveAt(_touchedObjects.Count - 1);
					}
					else
					{
						AddTransientGeometries(parent, geometries, box);
						return;
					}
				}
			}
		}

		private ICollection<object> GetGeometries(ICollection<IEvaluation> objects, bool in2D, IPlane defaultPlane, Box box)
		{
			checked
			{
				// Dispatches on _touchedObjects.Count rather than objects.Count; the only caller
				// passes that same list. Zero objects give an empty collection.
				if (_touchedObjects.Count == 3)
				{
					return GetGeometryThreeObjects(objects);
				}
				if (_touchedObjects.Count == 2)
				{
					return GetGeometryTwoObjects(objects, in2D, box);
				}
				if (_touchedObjects.Count == 1)
				{
					return GetGeometryOneObject(objects, _selectionPoints, defaultPlane);
				}
				return new List<object>();
			}
		}

		private static ICollection<object> GetGeometryThreeObjects(ICollection<IEvaluation> objects)
		{
			checked
			{
				// Assumes exactly three members and reads Current after each MoveNext, in list
				// order from newest to oldest.
				IEnumerator<IEvaluation> enumerator = objects.GetEnumerator();
				enumerator.MoveNext();
				Point3D? point;
				ILine line;
				ISegment segment;
				IPlane plane;
				INominalFace nominalFace;
				ICurvePoint curvePoint;
				CastSelection(enumerator.Current, out point, out line, out segment, out plane, out nominalFace, out curvePoint);
				enumerator.MoveNext();
				Point3D? point2;
				ILine line2;
				ISegment segment2;
				IPlane plane2;
				INominalFace nominalFace2;
				ICurvePoint curvePoint2;
				CastSelection(enumerator.Current, out point2, out line2, out segment2, out plane2, out nominalFace2, out curvePoint2);
				enumerator.MoveNext();
				Point3D? point3;
				ILine line3;
				ISegment segment3;
				IPlane plane3;
				INominalFace nominalFace3;
				ICurvePoint curvePoint3;
				CastSelection(enumerator.Current, out point3, out line3, out segment3, out plane3, out nominalFace3, out curvePoint3);
				ICollection<object> collection = new List<object>();
				// Three planes give at most one candidate: the line shared by the first two planes
				// and then the point where it meets the third.
				if (plane != null && plane2 != null && plane3 != null)
				{
					ILine planesLine;
					SurfaceHelper.TryIntersectPlanes(plane, plane2, out planesLine);
					if (planesLine != null)
					{
						Point3D commonPoint;
						if (plane3.TryGetPointInPlane(planesLine, out commonPoint))
						{
							collection.Add(commonPoint);
						}
					}
				}
				// Three points give the plane through them; when Plane.Create returns null nothing
				// is added. Other combinations give no candidates, which lets the caller fall back
				// to fewer objects.
				if (point.HasValue && point2.HasValue && point3.HasValue)
				{
					IPlane planeThroughPoints = Plane.Create(point.Value, point2.Value, point3.Value);
					if (planeThroughPoints != null)
					{
						collection.Add(planeThroughPoints);
					}
				}
				return collection;
			}
		}

		private static ICollection<object> GetGeometryTwoObjects(ICollection<IEvaluation> objects, bool in2D, Box box)
		{
			ICollection<object> collection = new List<object>();
			// The first member is the newer touch and the last is the older one; the checks below
			// handle most pairs in either order.
			IEvaluation firstMember = CollectionHelper.GetFirstMember(objects);
			IEvaluation lastMember = CollectionHelper.GetLastMember(objects);
			Point3D? point;
			ILine line;
			ISegment segment;
			IPlane plane;
			INominalFace nominalFace;
			ICurvePoint curvePoint;
			CastSelection(firstMember, out point, out line, out segment, out plane, out nominalFace, out curvePoint);
			Point3D? point2;
			ILine line2;
			ISegment segment2;
			IPlane plane2;
			INominalFace nominalFace2;
			ICurvePoint curvePoint2;
			CastSelection(lastMember, out point2, out line2, out segment2, out plane2, out nominalFace2, out curvePoint2);
			if (plane != null && plane2 != null)
			{
				Direction direction = plane.DirZ;
				// Parallel planes give a mid plane with the first plane's axes, placed halfway
				// between its origin and that origin's projection onto the second plane;
				// coincident planes keep the first origin.
				if (direction.IsParallelTo(plane2.DirZ))
				{
					Point3D planeOrigin = plane.Origin;
					Point3D projectedOrigin = plane2.ProjectPoint(planeOrigin).Point;
					Point3D plane3Origin = planeOrigin;
					if (planeOrigin != projectedOrigin)
					{
						plane3Origin = new LineSegment(planeOrigin, projectedOrigin).MidPoint;
					}
					Plane midPlane = new Plane(plane3Origin, plane.DirX, plane.DirY);
					collection.Add(midPlane);
				}
				else
				{
					// Crossing planes give their intersection line and two planes through it,
					// spanned with the sum and the difference of the two planes' Direction values.
					ILine intersectionLine = plane.Intersect(plane2);
					collection.Add(intersectionLine);
					IPlane bisectorPlane = new Plane(intersectionLine.Origin, intersectionLine.Direction,
											  new Direction(1.0 * plane.Direction + 1.0 * plane2.Direction));
					IPlane otherBisectorPlane = new Plane(intersectionLine.Origin, intersectionLine.Direction,
											  new Direction(1.0 * plane.Direction - 1.0 * plane2.Direction));
					collection.Add(bisectorPlane);
					collection.Add(otherBisectorPlane);
				}
			}
			// When plane and face are paired, or face and face, their surfaces are intersected and
			// every resulting trimmed curve is added.
			if (plane == null || plane2 == null)
			{
				if (plane != null || nominalFace != null)
				{
					if (plane2 != null || nominalFace2 != null)
					{
						ISurface surface = plane ?? nominalFace.ModelerFace.Surface;
						ISurface surface2 = plane2 ?? nominalFace2.ModelerFace.Surface;
						ICollection<ITrimmedCurve> array = FaceHelper.IntersectSurfaces(surface, surface2);
						foreach (ITrimmedCurve item in array)
						{
							collection.Add(item);
						}
					}
				}
			}
			// Line on the first member and plane on the second are moved into line2 and plane so
			// the next block handles both orders; later blocks also see these reassigned values.
			if (line != null && plane2 != null)
			{
				line2 = line;
				plane = plane2;
			}
			if (line2 != null && plane != null)
			{
				Point3D pointInPlane;
				// A single crossing point is added; otherwise, when the plane's Direction is
				// perpendicular to the line, it adds a plane normal to the line, one through the
				// line's origin with the plane's Direction, the line projected onto the plane, and
				// a plane spanned by the line and the plane's Direction.
				if (plane.TryGetPointInPlane(line2, out pointInPlane))
				{
					collection.Add(pointInPlane);
				}
				else
				{
					Direction direction = plane.Direction;
					if (direction.IsPerpendicularTo(line2.Direction))
					{
						collection.Add(new Plane(line2.Origin, line2.Direction));
						collection.Add(new Plane(line2.Origin, plane.Direction));
						collection.Add(new Line(plane.ProjectPoint(line2.Origin).Point, line2.Direction));
						collection.Add(new Plane(line2.Origin, line2.Direction, plane.Direction));
					}
				}
			}
			Point3D intersectionPoint;
			LineIntersection lineIntersection;
			if (line != null && line2 != null)
			{
				lineIntersection = CurvesHelper.TryIntersectLines(line, line2, out intersectionPoint);
				if (lineIntersection == LineIntersection.OK)
				{
					// The crossing point itself is added only when at least one of the two is not
					// a segment; the two bisector lines use the sum and difference of the
					// directions.
					if (segment == null || segment2 == null)
					{
						collection.Add(intersectionPoint);
					}
					collection.Add(new Line(intersectionPoint,
											  new Direction(1.0 * line.Direction + 1.0 * line2.Direction)));
					collection.Add(new Line(intersectionPoint,
											  new Direction(1.0 * line.Direction - 1.0 * line2.Direction)));
				}
				else if (lineIntersection == LineIntersection.Parallel)
				{
					// Parallel lines give the line halfway between them, found from the first
					// origin and its projection onto the second; outside 2D, two planes through
					// that midpoint are added as well.
					Point3D origin = line.Origin;
					Point3D projectedOrigin = line2.ProjectPoint(origin).Point;
					if (origin != projectedOrigin)
					{
						Vector vector = (projectedOrigin - origin) * 0.5;
						Point3D midPoint = origin + vector;
						collection.Add(new Line(midPoint, line.Direction));
						if (!in2D)
						{
							collection.Add(new Plane(midPoint, Vector.Cross(line.Direction, vector).Direction));
							collection.Add(new Plane(midPoint, vector.Direction));
						}
					}
				}
				else if (lineIntersection == LineIntersection.NonCoplanar)
				{
					// For skew lines this only sets point and point2 to the closest points, so the
					// point-pair block below adds the connecting segment and its midpoint; for
					// example the x axis and a line along y through (0,0,1) give d = 0, t1 = t2 =
					// 0 and the points (0,0,0) and (0,0,1).
					Vector originOffset = line2.Origin - line.Origin;
					Direction firstDirection = line.Direction;
					Direction secondDirection = line2.Direction;
					double cosine = Vector.Dot(firstDirection, secondDirection);
					// Closest points between skew lines: with d = dot of the two unit directions,
					// t1 and t2 are the parameters along the first and second line; 1 - d*d is
					// nonzero here because parallel lines are handled above.
					double t2 = (Vector.Dot(originOffset, firstDirection) * cosine - Vector.Dot(originOffset, secondDirection)) / (1.0 - cosine * cosine);
					double t1 = -(Vector.Dot(originOffset, secondDirection) * cosine - Vector.Dot(originOffset, firstDirection)) / (1.0 - cosine * cosine);
					point = line.Origin + t1 * line.Direction;
					point2 = line2.Origin + t2 * line2.Direction;
				}
			}
			// Two distinct points give the segment between them, a bisector, and the midpoint; for
			// example (0,0,0) and (2,0,0) give the midpoint (1,0,0).
			if (point.HasValue && point2.HasValue && point.Value != point2.Value)
			{
				Point3D firstPoint = point.Value;
				Point3D secondPoint = point2.Value;
				Point3D midPoint = firstPoint + (secondPoint - firstPoint) * 0.5;
				LineSegment lineSegment = new LineSegment(firstPoint, secondPoint);
				collection.Add(lineSegment);
				// The sketch normal of the newer member is tried first, then that of the older
				// one.
				Direction? sketchNormal = GetSketchNormal(firstMember);
				Direction? sketchPlaneNormal;
				if (!sketchNormal.HasValue)
				{
					Direction? lastSketchNormal = GetSketchNormal(lastMember);
					sketchPlaneNormal = lastSketchNormal;
				}
				else
				{
					sketchPlaneNormal = sketchNormal.Value;
				}

				Direction? normal = sketchPlaneNormal;
				if (normal.HasValue)
				{
					// With a sketch normal the bisector is a line in the sketch plane
					// perpendicular to the segment; without one it is a plane normal to the
					// segment, but only outside 2D.
					collection.Add(new Line(midPoint, Vector.Cross(normal.Value, lineSegment.Direction).Direction));
				}
				else if (!in2D)
				{
					collection.Add(new Plane(midPoint, lineSegment.Direction));
				}
				collection.Add(midPoint);
			}
			// A point paired with a line gives the perpendicular through the point, the parallel
			// through it, the foot on the line and the plane through the point normal to the line.
			if ((point.HasValue && line2 != null) || (point2.HasValue && line != null))
			{
				Point3D touchedPoint;
				if (point.HasValue)
				{
					touchedPoint = point.Value;
				}
				else
				{
					touchedPoint = point2.Value;
				}
				ILine curve = line ?? line2;
				Point3D projectedPoint = curve.ProjectPoint(touchedPoint).Point;
				Vector toCurve = projectedPoint - touchedPoint;
				Direction toCurveDirection = toCurve.Direction;
				// When the point lies on the line the direction to the foot is zero, so both lines
				// are skipped and so is the foot point.
				if (!toCurveDirection.IsZero)
				{
					collection.Add(new Line(touchedPoint, toCurveDirection));
					collection.Add(new Line(touchedPoint, curve.Direction));
				}
				if (projectedPoint != touchedPoint)
				{
					collection.Add(projectedPoint);
				}
				collection.Add(new Plane(touchedPoint, curve.Direction));
			}
			// A point paired with a segment that is not a line gives the closest point on the
			// segment's trimmed curve and the plane normal to the tangent there.
			if ((point.HasValue && line2 == null && segment2 != null) || (point2.HasValue && line == null && segment != null))
			{
				ISegment soleSegment = segment ?? segment2;
				Point3D touchedPoint;
				if (point.HasValue)
				{
					touchedPoint = point.Value;
				}
				else
				{
					touchedPoint = point2.Value;
				}
				ITrimmedCurve trimmedCurve;
				if (soleSegment.TryGetTrimmedCurve(out trimmedCurve))
				{
					ICurveEvaluation curveEvaluation = trimmedCurve.ProjectPoint(touchedPoint);
					collection.Add(curveEvaluation.Point);
					collection.Add(new Plane(curveEvaluation.Point, curveEvaluation.Tangent));
				}
			}
			if (((line != null || segment != null) && (nominalFace2 != null || plane2 != null)) || ((line2 != null || segment2 != null) && (nominalFace != null || plane != null)))
			{
				// The curve to intersect is the segment's trimmed curve if there is one; otherwise
				// a finite piece of the line is built, centred on the projection of the box centre
				// and twice the box diameter long for a face, or 100 units either side of the
				// line's origin for a plane.
				ISegment soleSegment = segment ?? segment2;
				INominalFace soleFace = nominalFace ?? nominalFace2;
				ITrimmedCurve curveToIntersect;
				if (soleSegment != null)
				{
					soleSegment.TryGetTrimmedCurve(out curveToIntersect);
				}
				else
				{
					ILine soleLine = line ?? line2;
					if (soleFace != null)
					{
						Point3D boxCenterOnLine = soleLine.ProjectPoint(box.Center).Point;
						curveToIntersect = new LineSegment(boxCenterOnLine + box.Diameter * soleLine.Direction,
													boxCenterOnLine - box.Diameter * soleLine.Direction);
					}
					else
					{
						curveToIntersect = new LineSegment(soleLine.Origin - 100.0 * soleLine.Direction,
													soleLine.Origin + 100.0 * soleLine.Direction);
					}
				}
				if (curveToIntersect != null)
				{
					ISurface soleSurface = null;
					if (soleFace != null)
					{
						soleSurface = soleFace.ModelerFace.Surface;
					}
					else
					{
						soleSurface = plane ?? plane2;
					}
					// Each surface-curve hit adds the point and a line along the tangent of its
					// Second evaluation.
					foreach (ISurfaceCurveIntPoint surfaceCurveIntPoint in DefaultModeler.Modeler.Intersect(soleSurface, curveToIntersect))
					{
						collection.Add(surfaceCurveIntPoint.Point);
						collection.Add(new Line(surfaceCurveIntPoint.Point, surfaceCurveIntPoint.Second.Tangent));
					}
				}
			}
			ITrimmedCurve firstCurve;
			ITrimmedCurve secondCurve;
			if (segment != null && segment2 != null && segment.TryGetTrimmedCurve(out firstCurve) && segment2.TryGetTrimmedCurve(out secondCurve))
			{
				// The intersected curves are built from each segment's underlying Curve, not from
				// the segments' own trimmed curves.
				ICollection<ICurveCurveIntPoint> intersections = TrimHelper.IntersectCurves(TrimmedCurve.Create(firstCurve.Curve),
																			TrimmedCurve.Create(secondCurve.Curve));
				foreach (ICurveCurveIntPoint curveCurveIntPoint in intersections)
				{
					collection.Add(curveCurveIntPoint.Point);
				}
			}
			// A point paired with a face gives its projection onto the modeler face and the plane
			// through that point with the surface normal.
			if ((point.HasValue && nominalFace2 != null) || (point2.HasValue && nominalFace != null))
			{
				Point3D pagePoint;
				if (point.HasValue)
				{
					pagePoint = point.Value;
				}
				else
				{
					pagePoint = point2.Value;
				}
				ISurfaceEvaluation surfaceEvaluation = (nominalFace ?? nominalFace2)
															.ModelerFace.ProjectPoint(pagePoint);
				collection.Add(surfaceEvaluation.Point);
				collection.Add(new Plane(surfaceEvaluation.Point, surfaceEvaluation.Normal));
			}
			return collection;
		}

		/// <summary>
		/// Determines if the given object can be selected or not.
		/// </summary>
		/// <param name="eval">The object that may be selected.</param>
		/// <returns><b>true</b> if the object may be selected, <b>false</b> otherwise.</returns>
		public static bool IsValidSelection(IEvaluation eval)
		{
			Point3D? point3D;
			ILine line;
			ISegment segment;
			IPlane plane;
			INominalFace nominalFace;
			ICurvePoint curvePoint;
			CastSelection(eval, out point3D, out line, out segment, out plane, out nominalFace, out curvePoint);
			// An object is selectable when any of the casts in CastSelection yields something.
			return point3D.HasValue || line != null || segment != null || plane != null || nominalFace != null || curvePoint != null;
		}

		public static void CastSelection(IEvaluation eval, out Point3D? point3D, out ILine line, out ISegment segment, out IPlane plane, out INominalFace nomFace, out ICurvePoint curvePoint)
		{
			// Each output is computed separately, so one object can fill several outputs; callers
			// decide the precedence.
			plane = PlaneFactory.GetCenteredPlaneFromObject(eval);
			nomFace = eval as INominalFace;
			line = LineFactory.GetLineFromObject(eval);
			segment = eval as ISegment;
			point3D = PlaneFactory.GetPointFromObject(eval);
			// An object that yields a point is never also treated as a segment.
			if (point3D.HasValue)
			{
				segment = null;
			}
			curvePoint = eval as ICurvePoint;
		}

		private static ICollection<object> GetGeometryOneObject(ICollection<IEvaluation> objects,
																Dictionary<IEvaluation, Point3D> selectionPoints,
																IPlane defaultPlane)
		{
			ICollection<object> collection = new List<object>();
			IEvaluation firstMember = CollectionHelper.GetFirstMember(objects);
			var transientObject = firstMember as TransientGeometryBase;
			Point3D? point;
			ILine line;
			ISegment segment;
			IPlane plane;
			INominalFace nominalFace;
			ICurvePoint curvePoint;
			// Cases are tried in a fixed order: transient object, curve point, point, line,
			// segment, plane, then face; only the first that matches contributes, so an object
			// that yields both a line and a plane is handled as a line.
			CastSelection(firstMember, out point, out line, out segment, out plane, out nominalFace, out curvePoint);
			Point3D? selectionPoint = null;
			if (selectionPoints.ContainsKey(firstMember))
			{
				selectionPoint = selectionPoints[firstMember];
			}

			if (transientObject != null)
			{
				collection.Add(transientObject);
			}
			else if (curvePoint != null)
			{
				// A curve point with a zero tangent contributes nothing.
				if (!curvePoint.Tangent.IsZero)
				{
					collection.Add(new Line(curvePoint.Point, curvePoint.Tangent));
					collection.Add(new Plane(curvePoint.Point, curvePoint.Tangent));
				}
			}
			else if (point != null)
			{
				collection.Add(point.Value);
				if (defaultPlane != null)
				{
					// The plane through a lone point takes its axes from the default plane and is
					// skipped when none is given.
					collection.Add(new Plane(point.Value, defaultPlane.DirX, defaultPlane.DirY));
				}
			}
			else if (line != null)
			{
				collection.Add(line);
				if (selectionPoint.HasValue)
				{
					// The pick point on a line adds a plane through it, normal to the line's
					// tangent at its projection.
					collection.Add(new Plane(selectionPoint.Value, line.ProjectPoint(selectionPoint.Value).Tangent));
				}
			}
			else if (segment != null)
			{
				ITrimmedCurve trimmedCurve;
				if (segment.TryGetTrimmedCurve(out trimmedCurve))
				{
					collection.Add(trimmedCurve);
					var ellipse = trimmedCurve.GetCurve<IEllipse>();
					if (ellipse != null)
					{
						// Equal radii make the centre the only special point; otherwise the foci
						// lie at sqrt(a*a - b*b) along DirX, so a = 5 and b = 3 put them 4 units
						// either side of the origin, and both axes are added.
						if (Accuracy.EqualDoubles(ellipse.MajorRadius, ellipse.MinorRadius))
						{
							collection.Add(ellipse.Origin);
						}
						else if (ellipse.MajorRadius > ellipse.MinorRadius)
						{
							double en = System.Math.Sqrt(ellipse.MajorRadius * ellipse.MajorRadius - ellipse.MinorRadius * ellipse.MinorRadius);
							collection.Add(ellipse.Origin + en * ellipse.DirX);
							collection.Add(ellipse.Origin - en * ellipse.DirX);
							collection.Add(new Line(ellipse.Origin, ellipse.DirX));
							collection.Add(new Line(ellipse.Origin, ellipse.DirY));
						}
					}
					var circle = trimmedCurve.GetCurve<ICircle>();
					if (circle != null)
					{
						collection.Add(circle.Axis);
					}
					// The pick point on a segment adds a plane normal to the tangent there, the
					// point itself and the tangent line through it.
					if (selectionPoint.HasValue)
					{
						Direction tangent = trimmedCurve.ProjectPoint(selectionPoint.Value).Tangent;
						collection.Add(new Plane(selectionPoint.Value, tangent));
						collection.Add(selectionPoint.Value);
						collection.Add(new Line(selectionPoint.Value, tangent));
					}
				}
			}
			else if (plane != null)
			{
				collection.Add(plane);
			}
			else if (nominalFace != null)
			{
				collection.Add(nominalFace);
				ICone surface = nominalFace.ModelerFace.GetSurface<ICone>();
				// A cone's apex is added only when the tangent of its half angle exceeds the
				// double accuracy, which excludes a zero half angle.
				if (surface != null && System.Math.Tan(System.Math.Abs(surface.HalfAngle)) > Accuracy.DoubleAccuracy)
				{
					collection.Add(surface.Apex);
				}
			}

			return collection;
		}

		private static Direction? GetSketchNormal(IEvaluation obj)
		{
			// Only curve points yield a normal: the sketch plane's direction when the parent's
			// parent is a sketch, otherwise the plane of the parent's trimmed curve when that
			// curve is planar; all other objects give null.
			ICurvePoint curvePoint = obj as ICurvePoint;
			if (curvePoint != null)
			{
				ISketch sketch = curvePoint.Parent.Parent as ISketch;
				if (sketch != null)
				{
					return ((OblaLio.Geometry.IHasDirection)((OblaLio.IPlanarEvaluation)sketch).Plane).Direction;
				}
				IPlane plane;
				if (TrimmedCurve.IsPlanarSet(CollectionHelper.Create(curvePoint.Parent.TrimmedCurve), out plane))
				{
					return plane.Direction;
				}
			}
			return null;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// The list of transient geometries.  
		/// </summary>
		public List<IEvaluation> TransientGeometry
		{
			// Returns the live list rather than a copy; it is cleared and refilled on each update,
			// so a held reference sees every change.
			get { return _transientGeometry; }
		}

		#endregion

		#region Private Fields

		/// <summary>
		/// Ordered newest first, holding at most three entries.
		/// </summary>
		private List<IEvaluation> _touchedObjects;
		/// <summary>
		/// Pick points by touched object; its keys stay within _touchedObjects.
		/// </summary>
		private Dictionary<IEvaluation, Point3D> _selectionPoints;
		private List<IEvaluation> _transientGeometry;

		#endregion

		public int GetIndex(TransientGeometryBase transientGeometryItem)
		{
			// List.IndexOf returns -1 when the item is not among the current transient geometry.
			return _transientGeometry.IndexOf(transientGeometryItem);
		}
	}

}
