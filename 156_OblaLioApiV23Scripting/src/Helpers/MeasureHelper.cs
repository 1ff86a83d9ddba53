using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using EdgeHelper = OblaLio.Modeler.EdgeHelper;
using OblaLio.Api.V23.Scripting.Extensions;
using OblaLio.Api.V23.Geometry;
using SelectionPoint = OblaLio.Api.V23.Scripting.Selection.SelectionPoint;
using ICircle = OblaLio.Geometry.ICircle;
using LineSegment = OblaLio.Geometry.LineSegment;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;

namespace OblaLio.Api.V23.Scripting.Helpers
{
	/// <summary>
	/// Every member is static and no fields are kept, so the methods share no state and can be
	/// called in any order.
	/// </summary>
	public class MeasureHelper
	{
		/// <summary>
		/// Gets the minimum distance between the two objects of a selection. A coordinate system
		/// may ride along as a third item and only sets the reporting frame; any other count of
		/// evaluations gives null.
		/// </summary>
		public static Gap MinDistanceBetweenObjects(ISelection selection)
		{
			List<IEvaluation> evals = new List<IEvaluation>();
			evals.AddRange(SelectionMethods.GetEvaluations(selection));
			ICoordinateSystem coordinateSystem = null;
			if (selection.Items.Any(e => e is ICoordinateSystem))
			{
				// When several coordinate systems are selected, the last one is used as the frame.
				coordinateSystem = selection.Items.OfType<ICoordinateSystem>().LastOrDefault();
				// Example: a face, an edge and a coordinate system give three evaluations;
				// removing the coordinate system leaves the face and edge. With only a face and a
				// coordinate system the count is two, so nothing is removed and the distance is
				// measured to the coordinate system itself.
				if (evals.Count() == 3)
				{
					// Remove matches on the unwrapped coordinate system; if it is not found in the
					// list the count stays at three and the check below returns null.
					evals.Remove(coordinateSystem.RemoveWrapper());
				}
			}

			if (evals.Count != 2)
				return null;

			// The first evaluation is passed as the reference object of the gap, together with the
			// chosen frame, which may be null.
			return Gap.Create(MinDistanceBetweenObjectsDerivedValue.Create(evals[0], evals[1]), evals.FirstOrDefault(), coordinateSystem);
		}

		/// <summary>
		/// Objects without trimmed geometry become null through the as-casts, and the overload
		/// below then returns null.
		/// </summary>
		public static Gap MinDistanceBetweenObjects(IDocObject objA, IDocObject objB)
		{
			IHasTrimmedGeometry itrA = objA as IHasTrimmedGeometry;
			IHasTrimmedGeometry itrB = objB as IHasTrimmedGeometry;

			return MinDistanceBetweenObjects(itrA, itrB);
		}



		public static Gap MinDistanceBetweenObjects(IHasTrimmedGeometry geo1, IHasTrimmedGeometry geo2)
		{
			if (geo1 == null || geo2 == null)
				return null;
			// The closest separation between the two shapes gives the gap directly; no coordinate
			// system is applied here.
			return new Gap(geo1.Shape.GetClosestSeparation(geo2.Shape));
		}


		/// <summary>
		/// Measures the distance between two selected objects, trying the cases in a fixed order:
		/// two mesh points, a mesh point first, a mesh point second, then plane/axis/derived
		/// objects, then a general minimum distance in the main partition. The first case that
		/// applies decides the result.
		/// </summary>
		public static Gap DistanceBetweenObjects(ISelection selection)
		{
			List<IEvaluation> evals = new List<IEvaluation>();
			evals.AddRange(SelectionMethods.GetEvaluations(selection));
			// Fewer than two evaluations can never form a pair, so this exits before any
			// coordinate system handling.
			if (evals.Count < 2)
			{
				return null;
			}
			// Check for coordinate system
			ICoordinateSystem coordinateSystem = null;
			if (selection.Items.Any(e => e is ICoordinateSystem))
			{
				coordinateSystem = selection.Items.OfType<ICoordinateSystem>().LastOrDefault();
				if (evals.Count() == 3)
				{
					evals.Remove(coordinateSystem.RemoveWrapper());
				}
			}
			if (evals.Count != 2)
				return null;

			IEvaluation ev1 = evals[0];
			IEvaluation ev2 = evals[1];
			// Each operand is turned into the most specific derived object available: its plane,
			// else its axis, else the generic derived object for the evaluation. This lets a
			// planar face measure as an infinite plane and a cylinder as its axis.
			IDerivedObject derivedObj1 = PlaneOfGeometric.TryCreate(ev1 as IGeometric) ?? AxisOfGeometric.TryCreate(ev1 as IGeometric) ?? MinDistanceBetweenObjectsDerivedValue.GetDerivedObjectForArgument(ev1);
			IDerivedObject derivedObj2 = PlaneOfGeometric.TryCreate(ev2 as IGeometric) ?? AxisOfGeometric.TryCreate(ev2 as IGeometric) ?? MinDistanceBetweenObjectsDerivedValue.GetDerivedObjectForArgument(ev2);

			List<IDocObject> docObj = new List<IDocObject>();

			// The coordinate system goes into docObj first so the mesh-point branches below pass
			// it on to the selection-and-point overload, which extracts it again as the reporting
			// frame.
			if (coordinateSystem != null)
			{
				docObj.Add(coordinateSystem);
			}

			// measure distance between mesh points
			IMeshPoint meshPt1 = ev1 as IMeshPoint;
			if (meshPt1 != null)
			{
				IMeshPoint meshPt2 = ev2 as IMeshPoint;
				if (meshPt2 != null)
				{
					FreeLineSegment meshAxis;
					FreePoint meshVertex;
                    // The return value is not needed; a null meshVertex already means the hit was
                    // not on a triangle corner.
                    TryMakeDerivedObjectForMeshPoint(meshPt1, out meshAxis, out meshVertex);
					// A hit on a corner snaps to that vertex; a hit on an edge or inside a
					// triangle uses the raw hit point, because only the vertex output is used
					// here.
					derivedObj1 = meshVertex ?? (IDerivedObject)new FreePoint(meshPt1.HitPoint);

					FreeLineSegment meshAxis2;
					FreePoint meshVertex2;
                    TryMakeDerivedObjectForMeshPoint(meshPt2, out meshAxis2, out meshVertex2);
					derivedObj2 = meshVertex2 ?? (IDerivedObject)new FreePoint(meshPt2.HitPoint);

					// The derived objects are passed second-then-first, the same order as the
					// general branch further down.
					return Gap.Create(MinDistanceBetweenObjectsDerivedValue.Create(derivedObj2, derivedObj1), evals.FirstOrDefault(), coordinateSystem);
				}
			}

			// measure distance between mesh point and another object (primary)
			IMeshPoint meshPoint = ev1 as IMeshPoint;
			if (meshPoint != null)
			{
				FreeLineSegment meshAxis;
				FreePoint meshVertex;
                TryMakeDerivedObjectForMeshPoint(meshPoint, out meshAxis, out meshVertex);
				// Same snapping as above: vertex when the hit is on a corner, hit point otherwise.
				var pt = (meshVertex != null) ? meshVertex.Point : meshPoint.HitPoint;
				var p = Point.Wrap(pt);
				docObj.Add(ev2.Wrap());
				// The other object is wrapped next to the optional coordinate system and measured
				// against the mesh point as a plain point.
				return DistanceBetweenObjects(Selection.Selection.Create(docObj), p);
			}

			// measure distance between mesh point and another object (secondary)
			IMeshPoint meshPoint2 = ev2 as IMeshPoint;
			if (meshPoint2 != null)
			{

				FreeLineSegment meshAxis;
				FreePoint meshVertex;
                TryMakeDerivedObjectForMeshPoint(meshPoint2, out meshAxis, out meshVertex);
				var pt = (meshVertex != null) ? meshVertex.Point : meshPoint2.HitPoint;
				var p = Point.Wrap(pt);
				docObj.Add(ev1.Wrap());
				// The point comes first here, so this overload reverses the gap to keep its
				// direction from the first selected object to the second.
				return DistanceBetweenObjects(p, Selection.Selection.Create(docObj));
			}

			if (derivedObj1 != null && derivedObj2 != null)
			{
				MinDistanceBetweenObjectsDerivedValue minDist = MinDistanceBetweenObjectsDerivedValue.Create(derivedObj2, derivedObj1);
				// The pair is only accepted when the measurement yields a value with points in the
				// first object's context; otherwise control falls through to the general case.
				if (minDist.GetValueWithPoints(ev1.Context) != null)
				{
					return Gap.Create(minDist, evals.FirstOrDefault(), coordinateSystem);
				}
			}


			// The general case builds and evaluates the measurement inside a main-partition scope,
			// which the using block ends on every return path.
			using (new SetPartition(Partition.MainPartition))
			{
				// A null measurement means the two evaluations cannot be compared, and no gap is
				// produced.
				MinDistanceBetweenObjectsDerivedValue v = MinDistanceBetweenObjectsDerivedValue.Create(ev1, ev2);
				if (v == null)
					return null;
				Tuple<double, Point3D, Point3D> valueWithPoints = v.GetValueWithPoints(ev1.Context);
				// The operands are disposed once the value has been computed, before the gap is
				// created from the measurement.
				if (v.First is IDisposable)
				{
					((IDisposable)v.First).Dispose();
				}
				if (v.Second is IDisposable)
				{
					((IDisposable)v.Second).Dispose();
				}
				// A null value with points means no distance could be found between the two
				// objects.
				if (valueWithPoints == null)
				{
					return null;
				}
				else
				{
					return Gap.Create(v, evals.FirstOrDefault(), coordinateSystem);
				}
			}
		}

		/// <summary>
		/// Measures from a primary selection to a secondary one. The secondary side is reduced to a
		/// single point when it is a selection point, a mesh point, a segment point or a coordinate
		/// system; a coordinate system in the primary selection is used as the frame, and in most
		/// of those cases the distance then runs from its origin.
		/// </summary>
		public static Gap DistanceBetweenObjects(ISelection selection, ISelection secondarySelection)
		{
			// Only the primary selection is searched for the reporting coordinate system, and the
			// last one found wins.
			ICoordinateSystem coordinateSystem = selection.Items.OfType<ICoordinateSystem>().LastOrDefault();

			Point point;
			SelectionPoint selectionPoint = secondarySelection as SelectionPoint;
			if (selectionPoint != null)
			{
				point = selectionPoint.Point;

				// With a coordinate system the point is measured from the system's origin and
				// expressed in that frame; without one it is measured from the primary selection.
				if (coordinateSystem != null)
				{
					return DistanceBetweenObjects(coordinateSystem.Frame.Origin, point, coordinateSystem);
				}
				else
				{
					return DistanceBetweenObjects(selection, point);
				}
			}
			// Turn mesh points into points so that the distance is relative to the point, and not the coordinate system
			else if (SelectionMethods.GetEvaluations(secondarySelection).Any(e => e is IMeshPoint))
			{
				// Only the first mesh point of the secondary selection is used.
				IMeshPoint meshPoint = SelectionMethods.GetEvaluations(secondarySelection).OfType<IMeshPoint>().FirstOrDefault();
				if (meshPoint != null)
				{
					FreeLineSegment meshAxis;
					FreePoint meshVertex;
					// A corner hit is replaced by the exact triangle vertex; an edge or interior
					// hit keeps the hit point.
					TryMakeDerivedObjectForMeshPoint(meshPoint, out meshAxis, out meshVertex);
					Point3D pointOnMesh = meshPoint.HitPoint;
					if (meshVertex != null)
					{
						pointOnMesh = meshVertex.Point;
					}

					point = Point.Wrap(pointOnMesh);

					if (coordinateSystem != null)
					{
						return DistanceBetweenObjects(coordinateSystem.Frame.Origin, point, coordinateSystem);
					}
					else
					{
						return DistanceBetweenObjects(selection, point);
					}
				}
			}
			// Turn segment points into points so that the distance is relative to the point
			else if (SelectionMethods.GetEvaluations(secondarySelection).Any(e => e is ISegmentPoint))
			{
				// Only the first segment point is used, and its point is taken as is.
				ISegmentPoint segmentPoint = SelectionMethods.GetEvaluations(secondarySelection).OfType<ISegmentPoint>().FirstOrDefault();
				if (segmentPoint != null)
				{
					point = Point.Wrap(segmentPoint.Point);
					if (coordinateSystem != null)
					{
						return DistanceBetweenObjects(coordinateSystem.Frame.Origin, point, coordinateSystem);
					}
					else
					{
						return DistanceBetweenObjects(selection, point);
					}
				}
			}
			// Check to see if any of the items in the ISelection are coordinate systems
			else if (secondarySelection.Items.Any(e => e is ICoordinateSystem))
			{
				// Grab the first coordinate system, assume others don't exist
				point = secondarySelection.Items.OfType<ICoordinateSystem>().FirstOrDefault().Frame.Origin;
				// A coordinate system on both sides leads to an origin-to-origin distance when the
				// primary selection holds just the coordinate system; with more items the other
				// items are measured to the secondary origin.
				if (coordinateSystem != null)
				{
					// Return the distance in relation to this coordinate system
					if (selection.Items.Count == 1)
					{
						return DistanceBetweenObjects(coordinateSystem.Frame.Origin, point, coordinateSystem);
					}
					else
					{
						return DistanceBetweenObjects(selection, point);
					}
				}
				else
				{
					// Distance between selection and coordinate system without relation to own coordinate system
					return DistanceBetweenObjects(selection, point);
				}
			}
			// No special case applied, so both selections are merged into one and measured as a
			// pair. Union drops duplicate evaluations, so selecting the same object on both sides
			// can leave fewer than two and give null.
			return DistanceBetweenObjects(Selection.Selection.Create(SelectionMethods.GetEvaluations(selection).Union(SelectionMethods.GetEvaluations(secondarySelection)).Select(e => e.Wrap())));
		}







		/// <summary>
		/// Computes the selection-to-point gap and reverses it, so the gap runs from the point to
		/// the selection.
		/// </summary>
		public static Gap DistanceBetweenObjects(Point point, ISelection selection)
		{
			return DistanceBetweenObjects(selection, point).Reverse();
		}
		/// <summary>
		/// Measures from the first non-coordinate-system item of a selection to a point. Planes and
		/// axes are handled by projecting the point onto them, so the distance is the perpendicular
		/// one to the infinite surface or line.
		/// </summary>
		public static Gap DistanceBetweenObjects(ISelection selection, Point point)
		{
			var docObjColl = selection.Items;
			ICoordinateSystem coordinateSystem = null;
			if (docObjColl.Any(e => e is ICoordinateSystem))
			{
				coordinateSystem = docObjColl.OfType<ICoordinateSystem>().LastOrDefault();
				// The coordinate system is removed only when something else is left; a selection
				// holding just a coordinate system is measured as that coordinate system.
				if (docObjColl.Count() > 1)
				{
					docObjColl.Remove(coordinateSystem);
				}
			}

			// Only the first remaining item is measured; further items are ignored.
			IDocObject docObj = docObjColl.FirstOrDefault();
			IEvaluation ev = DocObjectGeneral.Unwrap("item", docObj);
			IDerivedObject derivedObj = PlaneOfGeometric.TryCreate(ev as IGeometric) ?? AxisOfGeometric.TryCreate(ev as IGeometric) ?? MinDistanceBetweenObjectsDerivedValue.GetDerivedObjectForArgument(ev);
			PlaneOfGeometric polane = derivedObj as PlaneOfGeometric;
			if (polane != null)
			{
				// The point is projected onto the derived plane and the gap runs from the point to
				// its foot on the plane, in the optional frame.
				Point3D result = polane.GetDerivedGeometry(ev.Context).ProjectPointToSurface(point.RemoveWrapper()).Point;
				return DistanceBetweenObjects(point, Point.Wrap(result), coordinateSystem);
			}

			AxisOfGeometric axis = derivedObj as AxisOfGeometric;
			if (axis != null)
			{
				// Same idea for an axis: the gap runs from the point to its orthogonal projection
				// on the axis line.
				Point3D result = axis.GetDerivedGeometry(ev.Context).ProjectPoint(point.RemoveWrapper()).Point;
				return DistanceBetweenObjects(point, Point.Wrap(result), coordinateSystem);
			}

			// Any other object uses the general minimum distance between a free point and the
			// derived object, with the item's evaluation as reference.
			return Gap.Create(MinDistanceBetweenObjectsDerivedValue.Create(new FreePoint(point.RemoveWrapper()), derivedObj), ev, coordinateSystem);
		}
		/// <summary>
		/// Builds a gap between two points, expressed in the coordinate system when one is given
		/// and without a frame otherwise.
		/// </summary>
		public static Gap DistanceBetweenObjects(Point point1, Point point2, ICoordinateSystem coordinateSystem)
		{
			if (coordinateSystem == null)
			{
				return new Gap(new OblaLio.Api.V23.Geometry.Separation(point1, point2));
			}
			return new Gap(new OblaLio.Api.V23.Geometry.Separation(point1, point2), coordinateSystem);
		}
		/// <summary>
		/// Gets the minimum distance between two axes. Each object is replaced by its axis when it
		/// has one, otherwise by its generic derived object; mesh points are replaced by the
		/// triangle edge they lie on.
		/// </summary>
		public static Gap MinDistanceBetweenAxes(ISelection selection)
		{
			List<IEvaluation> evals = new List<IEvaluation>();
			evals.AddRange(SelectionMethods.GetEvaluations(selection));
			// Fewer than two evaluations skip all work and fall to the null return at the end.
			if (evals.Count >= 2)
			{
				ICoordinateSystem coordinateSystem = null;
				if (selection.Items.Any(e => e is ICoordinateSystem))
				{
					coordinateSystem = selection.Items.OfType<ICoordinateSystem>().LastOrDefault();
					// As in the other distance methods, a third evaluation is allowed only when it
					// is the coordinate system, which is then removed.
					if (evals.Count == 3)
					{
						evals.Remove(coordinateSystem.RemoveWrapper());
					}
				}

				if (evals.Count != 2)
					return null;

				IEvaluation ev1 = evals[0];
				IEvaluation ev2 = evals[1];
				AxisOfGeometric axis1 = AxisOfGeometric.TryCreate(ev1 as IGeometric);
				AxisOfGeometric axis2 = AxisOfGeometric.TryCreate(ev2 as IGeometric);
				IDerivedObject derivedObject1 = axis1 ?? MinDistanceBetweenObjectsDerivedValue.GetDerivedObjectForArgument(ev1);
				IDerivedObject derivedObject2 = axis2 ?? MinDistanceBetweenObjectsDerivedValue.GetDerivedObjectForArgument(ev2);

				// attempt to create axis for mesh points
				IMeshPoint meshPt1 = ev1 as IMeshPoint;
				if (meshPt1 != null)
				{
					FreeLineSegment meshAxis;
					FreePoint meshVertex;
                    TryMakeDerivedObjectForMeshPoint(meshPt1, out meshAxis, out meshVertex);
					// The mesh edge replaces whatever was derived before; a hit on a corner or
					// inside a triangle leaves meshAxis null, so the pair is rejected below.
					derivedObject1 = meshAxis;
				}

				// attempt to create axis for mesh points
				IMeshPoint meshPt2 = ev2 as IMeshPoint;
				if (meshPt2 != null)
				{
					FreeLineSegment meshAxis;
					FreePoint meshVertex;
                    TryMakeDerivedObjectForMeshPoint(meshPt2, out meshAxis, out meshVertex);
					derivedObject2 = meshAxis;
				}

				// Both sides must have produced something measurable, otherwise there is no axis
				// distance.
				if (derivedObject1 == null || derivedObject2 == null)
					return null;

				return Gap.Create(MinDistanceBetweenObjectsDerivedValue.Create(derivedObject1, derivedObject2), evals.FirstOrDefault(), coordinateSystem);
			}

			return null;
		}


		/// <summary>
		/// Gets the minimum distance between an axis of one object and the other object. For each
		/// side it builds an axis candidate and a plain object candidate, then pairs an axis with
		/// the opposite plain object, trying the first side's axis before the second's.
		/// </summary>
		public static Gap MinDistanceBetweenAxisAndObject(ISelection selection)
		{
			List<IEvaluation> evals = new List<IEvaluation>();
			evals.AddRange(SelectionMethods.GetEvaluations(selection));
			if (evals.Count < 2)
			{
				return null;
			}
			// Check for coordinate system
			ICoordinateSystem coordinateSystem = null;
			if (selection.Items.Any(e => e is ICoordinateSystem))
			{
				coordinateSystem = selection.Items.OfType<ICoordinateSystem>().LastOrDefault();
				if (evals.Count == 3)
				{
					evals.Remove(coordinateSystem.RemoveWrapper());
				}
			}
			if (evals.Count != 2)
				return null;

			IEvaluation ev1 = evals[0];
			IEvaluation ev2 = evals[1];


			// create derived objects
			var geo1 = ev1 as IGeometric;
			var geo2 = ev2 as IGeometric;

			// These hold the edge segment or vertex of a mesh hit; they stay null for objects that
			// are not mesh points.
			FreeLineSegment meshAxis1 = null;
			FreeLineSegment meshAxis2 = null;
			FreePoint meshVertex1 = null;
			FreePoint meshVertex2 = null;

			IMeshPoint meshPt1 = ev1 as IMeshPoint;
			if (meshPt1 != null)
			{
				TryMakeDerivedObjectForMeshPoint(meshPt1, out meshAxis1, out meshVertex1);

				// A hit that is not on a corner still needs a point to measure from, so the raw
				// hit point is used.
				if (meshVertex1 == null)
				{
					meshVertex1 = new FreePoint(meshPt1.HitPoint);
				}
			}

			IMeshPoint meshPt2 = ev2 as IMeshPoint;
			if (meshPt2 != null)
			{
                TryMakeDerivedObjectForMeshPoint(meshPt2, out meshAxis2, out meshVertex2);
				if (meshVertex2 == null)
				{
					meshVertex2 = new FreePoint(meshPt2.HitPoint);
				}
			}

			// The axis comes from the geometry when it has one; a mesh point falls back to the
			// triangle edge it lies on, which may also be null.
			var axis1 = AxisOfGeometric.TryCreate(geo1) as IDerivedObject ?? meshAxis1;
			var axis2 = AxisOfGeometric.TryCreate(geo2) as IDerivedObject ?? meshAxis2;
			// The plain object is the generic derived object, falling back to the mesh vertex or
			// hit point when that is null.
			var nomObject1 = MinDistanceBetweenObjectsDerivedValue.GetDerivedObjectForArgument((IEvaluation)geo1) as IDerivedObject ?? meshVertex1;
			var nomObject2 = MinDistanceBetweenObjectsDerivedValue.GetDerivedObjectForArgument((IEvaluation)geo2) as IDerivedObject ?? meshVertex2;



			// When both sides have an axis, the side whose plain object is itself an axis is
			// paired as an axis against the other side's plain object.
			if (axis1 != null && axis2 != null)
			{
				if (nomObject1 is AxisOfGeometric && axis1 != null && nomObject2 != null)
				{
					return Gap.Create(MinDistanceBetweenObjectsDerivedValue.Create(axis1, nomObject2), evals.FirstOrDefault(), coordinateSystem);
				}

				if (nomObject2 is AxisOfGeometric && axis2 != null && nomObject1 != null)
				{
					return Gap.Create(MinDistanceBetweenObjectsDerivedValue.Create(nomObject1, axis2), evals.FirstOrDefault(), coordinateSystem);
				}
			}
			// Otherwise the first side's axis is paired with the second object; only when that is
			// not possible is the second side's axis paired with the first object.
			if (axis1 != null && nomObject2 != null)
			{
				return Gap.Create(MinDistanceBetweenObjectsDerivedValue.Create(axis1, nomObject2), evals.FirstOrDefault(), coordinateSystem);
			}
			if (axis2 != null && nomObject1 != null)
			{
				return Gap.Create(MinDistanceBetweenObjectsDerivedValue.Create(nomObject1, axis2), evals.FirstOrDefault(), coordinateSystem);
			}

			return null;
		}

		/// <summary>
		/// Splits a gap into two parts relative to a reference from the selection, returned as
		/// (difference, height). With a line-like item the reference is a plane built from the line
		/// origin and direction; otherwise a plane is fitted from the selected objects.
		/// </summary>
		public static ProjectedGap ProjectGap(Gap gap, ISelection selection)
		{
			// A missing gap or an empty selection gives nothing to project against.
			if (gap == null || !SelectionMethods.GetEvaluations(selection).Any())
				return null;

			Point pointA = gap.PointA;
			Point pointB = gap.PointB;
		


			//Search through selection for an axis/line
			OblaLio.Api.V23.Geometry.Line axisOrLine = (selection.Items.Select(e => e as OblaLio.Api.V23.Geometry.IHasTrimmedCurve).FirstOrDefault()?.Shape.Geometry as OblaLio.Api.V23.Geometry.Line)
					?? (selection.Items.Select(e => e as IDesignAxis).FirstOrDefault()?.Shape.Geometry)
					?? (selection.Items.Select(e => e as IDatumLine).FirstOrDefault()?.Shape.Geometry)
					?? (selection.Items.Select(e => e as ICoordinateAxis).FirstOrDefault()?.Shape.Geometry);

			// sep stays true for the plane case and becomes false for the line case; it swaps
			// which part is reported as the difference and which as the height.
			bool sep = true;

			OblaLio.Api.V23.Geometry.Plane plane = null;
			if (axisOrLine != null)
			{
				sep = false;
				plane = new OblaLio.Api.V23.Geometry.Plane(new OblaLio.Geometry.Plane(axisOrLine.Origin.RemoveWrapper(), axisOrLine.Direction.RemoveWrapper()));
			}

			//If we didn't get an axis, check for a plane.
			plane = plane ?? OblaLio.Api.V23.Geometry.Plane.Wrap(PlaneFactory.CreatePlaneFromObjects(SelectionMethods.GetEvaluations(selection)));
			if (plane == null)
			{
				return null;
			}

			//Project the gap points onto the plane, then calculate the difference between them (old projected point - new projected point)
			Point projectedOne = plane.ProjectPoint(pointA).Point;
			Point projectedTwo = plane.ProjectPoint(pointB).Point;
			// Example with the plane's DirZ along Z, pointA (3,4,2) and pointB (0,0,0): the
			// in-plane distance of the projected points is 5 and the component along DirZ is 2.
			// For a fitted plane that gives difference 5 and height 2; for a line-built plane it
			// gives difference 2 and height 5.
			double difference = sep ? (projectedOne - projectedTwo).Magnitude : Math.Abs(OblaLio.Api.V23.Geometry.Vector.Dot(plane.Frame.DirZ.UnitVector, pointA - pointB));
			double height = sep ? Math.Abs(OblaLio.Api.V23.Geometry.Vector.Dot(plane.Frame.DirZ.UnitVector, pointA - pointB)) : (projectedOne - projectedTwo).Magnitude;
			return new ProjectedGap(difference, height);
		}

		/// <summary>
		/// Gets the maximum distance between an arc and a cylinder, with the same coordinate system
		/// handling as the other distance methods.
		/// </summary>
		public static Gap MaxDistanceArcCylinder(ISelection selection)
		{
			List<IEvaluation> evals = new List<IEvaluation>();
			evals.AddRange(SelectionMethods.GetEvaluations(selection));
			ICoordinateSystem coordinateSystem = null;
			if (selection.Items.Any(e => e is ICoordinateSystem))
			{
				coordinateSystem = selection.Items.OfType<ICoordinateSystem>().LastOrDefault();
				if (evals.Count == 3)
				{
					evals.Remove(coordinateSystem.RemoveWrapper());
				}
			}

			if (evals.Count != 2)
				return null;

			// The value is computed in the context of the first evaluation; Item2 and Item3 are
			// the two witness points of the maximum distance.
			Tuple<double, Point3D, Point3D> gap = MaxArcCylinderPlanarDistanceDerivedValue.Create(evals[0], evals[1]).GetValueWithPoints(evals.FirstOrDefault().Context);
			// The separation is built from Item3 to Item2, so the gap's point order is the reverse
			// of the tuple order.
			return new Gap(new OblaLio.Api.V23.Geometry.Separation(Point.Wrap(gap.Item3), Point.Wrap(gap.Item2)), coordinateSystem);
		}

		/// <summary>
		/// Returns the offset between exactly two nominal faces, computed by the modeler within the
		/// length accuracy; any other face count gives null.
		/// </summary>
		public static double? FaceOffset(ISelection selection)
		{
			IEnumerable<INominalFace> faces = SelectionMethods.GetEvaluations(selection).OfType<INominalFace>();

			if (faces.Count() != 2)
			{
				return null;
			}
			double offset;
			// A failed lookup returns null.
			if (!FaceOffsets.TryGetOffsetValue(faces.ElementAt(0).ModelerFace, faces.ElementAt(1).ModelerFace, OblaLio.Geometry.Accuracy.LengthAccuracy, out offset))
			{
				return null;
			}
			return offset;
		}

		/// <summary>
		/// Returns the radial offset of two concentric, coaxial circles. It reads the first two
		/// evaluations, so the selection must hold at least two, since ElementAt throws otherwise.
		/// </summary>
		public static double? CurveOffset(ISelection selection)
		{
			var evals = SelectionMethods.GetEvaluations(selection);
			IGeometric eval0 = evals.ElementAt(0) as IGeometric;
			IGeometric eval1 = evals.ElementAt(1) as IGeometric;
			if (eval0 != null && eval1 != null)
			{
				ICircle curve0 = eval0.GetGeometry<ICircle>();
				ICircle curve1 = eval1.GetGeometry<ICircle>();
				// The origins must be equal by the Point3D equality operator and the axis
				// directions parallel; otherwise the circles are not concentric and null is
				// returned.
				if (curve0 != null && curve1 != null && (curve0.Origin == curve1.Origin))
				{
					if (curve0.Direction.IsParallelTo(curve1.Direction))
					{
						// Example: radii 10 and 7 give 3, and the same 3 comes back whichever
						// circle is listed first.
						return Math.Abs(curve0.Radius - curve1.Radius);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the angle between two geometric objects. A coordinate system is tolerated as a
		/// third evaluation and filtered out; it does not affect this result.
		/// </summary>
		public static double? AngleBetweenObjects(ISelection selection)
		{
			ICollection<IEvaluation> evals = SelectionMethods.GetEvaluations(selection);
			if (evals.Count == 3 && evals.Any(e => e is OblaLio.ICoordinateSystem))
			{
				// Any other count, such as three evaluations without a coordinate system, goes to
				// the else branch and returns null.
				evals = evals.Where(e => !(e is OblaLio.ICoordinateSystem)).ToList();
			}
			else if (evals.Count() != 2)
			{
				return null;
			}

			IGeometric eval1 = evals.ElementAt(0) as IGeometric;
			IGeometric eval2 = evals.ElementAt(1) as IGeometric;
			if (eval1 == null || eval2 == null)
				return null;
			// The angle is evaluated once to test for null and again to return it; both
			// evaluations use the first object's context.
			if (LinePlaneAngleDerivedValue.Create(eval1, eval2).GetValue(eval1 != null ? eval1.Context : null) == null)
			{
				return null;
			}

			return (LinePlaneAngleDerivedValue.Create(eval1, eval2).GetValue(eval1 != null ? eval1.Context : null));
		}

		/// <summary>
		/// Like AngleBetweenObjects, but when a coordinate system was the third evaluation it also
		/// returns the angle split per X, Y and Z axis of that system.
		/// </summary>
		public static AngleBetweenObjectsInfo GetAngleBetweenObjectsInfo(ISelection selection)
		{
			IList<IEvaluation> evals = OblaLio.Collections.CollectionHelper.ToList(SelectionMethods.GetEvaluations(selection));
			OblaLio.ICoordinateSystem coordinateSystem = null;
			if (evals.Count == 3 && evals.Any(e => e is OblaLio.ICoordinateSystem))
			{
				// The coordinate system is captured before it is filtered out, so it can be used
				// for the per-axis angles below.
				coordinateSystem = evals.Where(e => e is OblaLio.ICoordinateSystem).FirstOrDefault() as OblaLio.ICoordinateSystem;
				evals = evals.Where(e => !(e is OblaLio.ICoordinateSystem)).ToList();
			}
			else if (evals.Count() != 2)
			{
				return null;
			}


			IGeometric eval1 = evals[0] as IGeometric;
			IGeometric eval2 = evals[1] as IGeometric;
			if (eval1 == null || eval2 == null)
				return null;

			double? v = LinePlaneAngleDerivedValue.Create(eval1, eval2).GetValue(eval1 != null ? eval1.Context : null);
			if (!v.HasValue)
			{
				return null;
			}

			if (coordinateSystem == null)
			{
				// Without a coordinate system only the overall angle is filled in and the axis
				// parts stay null.
				return new AngleBetweenObjectsInfo(v.Value, null, null, null);
			}

			// A coordinate system with a null Frame falls back to the world frame for the axis
			// angles.
			double? x = LinePlaneAngleDerivedValue.Create(eval1, eval2, coordinateSystem, coordinateSystem.Frame ?? OblaLio.Geometry.Frame.World, AxisId.X).GetValue(eval1 != null ? eval1.Context : null);
			double? y = LinePlaneAngleDerivedValue.Create(eval1, eval2, coordinateSystem, coordinateSystem.Frame ?? OblaLio.Geometry.Frame.World, AxisId.Y).GetValue(eval1 != null ? eval1.Context : null);
			double? z = LinePlaneAngleDerivedValue.Create(eval1, eval2, coordinateSystem, coordinateSystem.Frame ?? OblaLio.Geometry.Frame.World, AxisId.Z).GetValue(eval1 != null ? eval1.Context : null);
			return new AngleBetweenObjectsInfo(v.Value, x, y, z);
		}

		/// <summary>
		/// Select a spline curve and a surface to get the surface normal at the tangency point.
		/// </summary>
		public static double? AngleToSurfaceNormal(ISelection selection)
		{
			List<IGeometric> evals = SelectionMethods.GetEvaluations(selection).OfType<IGeometric>().ToList();

			bool isTangent;
			IList<Pair<double, double>> angles;
			ICollection<ISurfaceCurveIntPoint> intPoints;
			if (DimensionHelper.TryGetAngleBetweenCurveAndSurface(evals[0], evals[1], out isTangent, out angles, out intPoints))
			{
				return angles.FirstOrDefault().First;
			}
			return null;
		}

		/// <summary>
		/// Select a spline curve and a surface to get the angle between the tangent vector of the surface and the line tangent to the curve at the tangency point.
		/// </summary>
		public static double? AngleToSurface(ISelection selection)
		{
			List<IGeometric> evals = SelectionMethods.GetEvaluations(selection).OfType<IGeometric>().ToList();

			bool isTangent;
			IList<Pair<double, double>> angles;
			ICollection<ISurfaceCurveIntPoint> intPoints;
			if (DimensionHelper.TryGetAngleBetweenCurveAndSurface(evals[0], evals[1], out isTangent, out angles, out intPoints))
			{
				return angles.FirstOrDefault().Second;
			}
			return null;
		}

		/// <summary>
		/// Only the first selected item is looked at; it must be a design face whose geometry is a
		/// cone, otherwise the result is null.
		/// </summary>
		public static double? ConeAngle(ISelection selection)
		{
			IEnumerable<IDesignFace> items = selection.Items.Select(e => e as IDesignFace);
			var face = items?.FirstOrDefault()?.Shape.Geometry as OblaLio.Api.V23.Geometry.Cone;
			if (face == null)
				return null;

			// HalfAngle is measured from the axis, so doubling gives the full apex angle: a half
			// angle of 0.3 gives 0.6.
			return face.HalfAngle * 2;
		}

		/// <summary>
		/// Uses the first sketch curve or nominal edge in the selection and throws
		/// ArgumentException when there is none; a curve that is not an arc comes back as whatever
		/// the derived value returns.
		/// </summary>
		public static double? ArcAngle(ISelection selection)
		{
			IEvaluation eval = SelectionMethods.GetEvaluations(selection).FirstOrDefault(e => e is OblaLio.Sketch.ISketchCurve || e is INominalEdge);
			if (eval == null)
			{
				throw new ArgumentException("Selection must contain an arc edge or curve");
			}
			return ArcAngleDerivedValue.Create(eval).GetValue(eval.Context);
		}

		/// <summary>
		/// Same lookup and exception rule as ArcAngle, returning the arc radius from its derived
		/// value.
		/// </summary>
		public static double? ArcRadius(ISelection selection)
		{
			IEvaluation eval = SelectionMethods.GetEvaluations(selection).FirstOrDefault(e => e is OblaLio.Sketch.ISketchCurve || e is INominalEdge);
			if (eval == null)
			{
				throw new ArgumentException("Selection must contain an arc edge or curve");
			}
			return ArcRadiusDerivedValue.Create(eval).GetValue(eval.Context);
		}

		/// <summary>
		/// The first nominal edge or sketch curve is measured and its derived value is doubled; a
		/// null value stays null, since multiplying a null double? gives null.
		/// </summary>
		public static double? CircleDiameter(ISelection selection)
		{
			IEvaluation eval = SelectionMethods.GetEvaluations(selection).FirstOrDefault(e => e is INominalEdge || e is OblaLio.Sketch.ISketchCurve);
			if (eval == null)
			{
				throw new ArgumentException("Selection must contain a circular edge or curve");
			}

			double? radius = CircleDiameterDerivedValue.Create(eval).GetValue(eval.Context);
			double dia = 2.0;
			return radius * dia;
		}

		/// <summary>
		/// Takes the first nominal face and doubles the value from CylinderDiameterDerivedValue; a
		/// null value stays null.
		/// </summary>
		public static double? CylinderDiameter(ISelection selection)
		{
			IEvaluation eval = SelectionMethods.GetEvaluations(selection).FirstOrDefault(e => e is INominalFace);
			if (eval == null)
			{
				throw new ArgumentException("Selection must contain a cylindrical face");
			}

			double? radius = CylinderDiameterDerivedValue.Create(eval).GetValue(eval.Context);
			double dia = 2.0;
			return radius * dia;
		}


		/// <summary>
		/// Takes the first nominal face, throwing when none exists, and returns its fillet radius
		/// derived value.
		/// </summary>
		public static double? FilletRadius(ISelection selection)
		{
			IEvaluation eval = SelectionMethods.GetEvaluations(selection).FirstOrDefault(e => e is INominalFace);
			if (eval == null)
			{
				throw new ArgumentException("Selection must contain a cylindrical face");
			}
			return FilletRadiusDerivedValue.Create(eval).GetValue(eval.Context);
		}

		/// <summary>
		/// Builds script lines that repeat a length measurement: one curve or edge reads its
		/// Shape.Length, several are summed over a generated selection. With no curves or edges the
		/// result is an empty string.
		/// </summary>
		internal static string RecordLengthMeasurement(ICollection<IEvaluation> evals)
		{
			StringBuilder sb = new StringBuilder();
			var lengthEvals = evals.Where(e => e is OblaLio.Sketch.ISketchCurve || e is INominalEdge);

			if (lengthEvals.Any())
			{
				if (lengthEvals.Count() == 1)
				{
					string code = ScriptingHelper.GenerateCodeForDocObject(lengthEvals.FirstOrDefault());
					sb.AppendLine("length = " + code + ".Shape.Length");
				}
				else if (lengthEvals.Count() > 1)
				{
					string selection = ScriptingHelper.GenerateSelection(lengthEvals);
					sb.AppendLine("selection = " + selection);
					sb.AppendLine("totalLength = sum(item.Shape.Length for item in selection.Items)");
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns the radius found by the user-interface helper for the first evaluation; the
		/// point it also finds is ignored.
		/// </summary>
		public static double? MinCurvature(ISelection selection)
		{
			double radius;
			Point3D? point;
			OblaLio.UserInterface.MeasureHelper.FindMinCurvature(SelectionMethods.GetEvaluations(selection).FirstOrDefault(), out radius, out point);
			return radius;
		}

		/// <summary>
		/// Returns the largest curvature (not a radius) of the first evaluation's trimmed curve.
		/// Lines and circles return null, since their curvature is the same everywhere.
		/// </summary>
		public static double? MaxCurvature(ISelection selection)
		{
			var curve = OblaLio.UserInterface.MeasureHelper.GetTrimmedCurve(SelectionMethods.GetEvaluations(selection).FirstOrDefault());
			if (curve == null || curve.IsGeometry<ILine>() || curve.IsGeometry<ICircle>())
			{
				return null;
			}

			double param;
			// The curvature is read at the parameter where the maximum was found; a failed search
			// or evaluation gives null.
			if (curve.TryFindMaximumCurvature(out param))
			{
				var eval = curve.Evaluate(param);
				if (eval != null)
				{
					return eval.Curvature;
				}
			}
			return null;
		}

		/// <summary>
		/// Computes the nearest and farthest distances from a plane to a line segment's end points,
		/// using one plane and one segment in either order. The selection must hold at least two
		/// evaluations.
		/// </summary>
		static Tuple<double?, double?> MinMaxLineDistance(ISelection selection)
		{
			var evals = SelectionMethods.GetEvaluations(selection);
			IEvaluation e1 = evals.ElementAt(0);
			IEvaluation e2 = evals.ElementAt(1);
			var plane1 = PlaneFactory.GetPlaneFromObject(e1);
			var line1 = LineFactory.GetLineSegmentFromObject(e1);
			var plane2 = PlaneFactory.GetPlaneFromObject(e2);
			var line2 = LineFactory.GetLineSegmentFromObject(e2);
			IPlane basePlane;
			LineSegment offsetLine;
			// A plane in the first object paired with a segment in the second is tried first; the
			// reverse pairing is used only when that fails.
			if (plane1 != null && line2 != null)
			{
				basePlane = plane1;
				offsetLine = line2;
			}
			else if (plane2 != null && line1 != null)
			{
				basePlane = plane2;
				offsetLine = line1;
			}
			else
			{
				return new Tuple<double?, double?>(null, null);
			}
			// A segment perpendicular to the plane normal runs parallel to the plane and has no
			// separate minimum and maximum, so both values are null.
			if (offsetLine.Direction.IsPerpendicularTo(basePlane.DirZ))
			{
				return new Tuple<double?, double?>(null, null);
			}
			var startPoint = offsetLine.StartPoint;
			var endPoint = offsetLine.EndPoint;
			// Each end point is projected onto the plane and the length of the gap is its
			// distance. Example: end points 2 and 7 above the plane give (2, 7) in either order;
			// only the end points are measured.
			double dist1 = (basePlane.ProjectPoint(startPoint).Point - startPoint).Magnitude;
			double dist2 = (basePlane.ProjectPoint(endPoint).Point - endPoint).Magnitude;
			return new Tuple<double?, double?>(Math.Min(dist1, dist2), Math.Max(dist1, dist2));
		}
		public static double? MinLineDistance(ISelection selection)
		{
			return MinMaxLineDistance(selection).Item1;
		}
		public static double? MaxLineDistance(ISelection selection)
		{
			return MinMaxLineDistance(selection).Item2;
		}

		/// <summary>
		/// Reports the angles between the two faces that meet at a selected design edge. The first
		/// evaluation is mapped to its master, and only an edge with exactly two faces is accepted.
		/// </summary>
		public static AdjacentFacesInfo AngleBetweenAdjacentFaces(ISelection Selection)
		{
			IEvaluation eval = SelectionMethods.GetEvaluations(Selection).FirstOrDefault().GetMaster();
			if (!(eval is OblaLio.IDesignEdge && (eval as OblaLio.IDesignEdge).Faces.Count == 2))
			{
				return null;
			}
			else
			{
				var modelerEdge = (eval as OblaLio.IDesignEdge).ModelerEdge;
				double ang1;
				double ang2;
				double? angle = null;
				var angleFound = false;
				// Passing true asks the modeler for both angles; angleFound is set only when they
				// agree within 0.001, in which case that common value is the angle.
				if (EdgeHelper.TryGetAngleBetweenAdjacentFaces(modelerEdge, true, out ang1, out ang2))
				{
					var tCurve = OblaLio.UserInterface.MeasureHelper.GetTrimmedCurve(eval);
					if (tCurve == null)
					{
						return null;
					}

					if (OblaLio.Geometry.Accuracy.WithinTolerance(ang1, ang2,0.001))
					{
						angle = ang1;
						angleFound = true;
					}
				}
				// ang1 and ang2 are passed on even when the modeler call failed, in which case
				// angle is null and angleFound is false.
				return new AdjacentFacesInfo(angle, ang1, ang2, angleFound);
			}
		}

		/// <summary>
		/// Adds up the surface area of the selected faces, bodies, bodies of selected components,
		/// meshes and mesh points. A total of zero, including an empty selection, throws
		/// ArgumentException.
		/// </summary>
		public static double MeasureArea(ISelection selection)
		{
			var items = selection.Items;
			IEnumerable<IDesignFace> faces = items.OfType<IDesignFace>();
			// The HashSet keeps a body selected directly and again through its component from
			// being counted twice; faces are summed apart from bodies.
			HashSet<IDesignBody> bodies = new HashSet<IDesignBody>();
			IEnumerable<IMesh> meshes = SelectionMethods.GetEvaluations(selection).OfType<IMesh>();
			IEnumerable<IMeshPoint> meshPoint = SelectionMethods.GetEvaluations(selection).OfType<IMeshPoint>();
			bodies.UnionWith(items.OfType<IDesignBody>());
			bodies.UnionWith(items.OfType<IComponent>().SelectMany(e => e.GetAllBodies()));

			// Example: a face of area 4 and a separate body with surface area 10 give 14.
			var validFaceArea = faces.Sum(face => face.Area);
			var validBodySurfaceArea = bodies.Sum(body => body.Shape.SurfaceArea);
			var validMeshSurfaceArea = meshes.Sum(e => NominalMassProperties.GetArea(e));
			var validMeshPointArea = meshPoint.Sum(e => NominalMassProperties.GetArea(e));
			double totalSurfaceArea = 0.0 +
				validFaceArea +
				validBodySurfaceArea +
				validMeshSurfaceArea +
				validMeshPointArea;

			if (totalSurfaceArea == 0)
				throw new ArgumentException("Invalid Selection");

			return totalSurfaceArea;
		}

		/// <summary>
		/// Builds script lines for a perimeter: one face reads its Shape.Perimeter, several faces
		/// sum it over a selection generated in the recorder's current selection mode. No faces
		/// gives an empty string.
		/// </summary>
		internal static string RecordPerimeterMeasurement(ICollection<IEvaluation> evals)
		{
			StringBuilder sb = new StringBuilder();
			IEnumerable<INominalFace> faces = evals.OfType<INominalFace>();
			if (faces.Any())
			{
				if (faces.Count() == 1)
				{
					string code = ScriptingHelper.GenerateCodeForDocObject(faces.FirstOrDefault());
					sb.AppendLine("perimeter = " + code + ".Shape.Perimeter");
				}
				if (faces.Count() > 1)
				{
					string selection = ScriptingHelper.GenerateSelection(faces, UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode);
					sb.AppendLine("selection = " + selection);
					sb.AppendLine("perimeter = sum(face.Shape.Perimeter for face in selection.Items)");
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns the length of the outer boundary of the selected faces, or null when no design
		/// face is selected.
		/// </summary>
		public static double? MeasurePerimeter(ISelection selection)
		{
			// Using hashsets to get rid of coincident edges & faces
			IEnumerable<OblaLio.IDesignFace> items = SelectionMethods.GetEvaluations(selection).OfType<OblaLio.IDesignFace>();
			var faces = new HashSet<OblaLio.IDesignFace>(items);
			if (!faces.Any())
			{
				return null;
			}

			var edges = new List<OblaLio.IDesignEdge>();
			// The set keeps an edge shared by two selected faces from being visited twice.
			foreach (var edge in new HashSet<OblaLio.IDesignEdge>(faces.SelectMany(f => f.Edges)))
			{
				// Seam edges lie inside a single face and are never part of its boundary, so they
				// are skipped.
				if (!edge.ModelerEdge.IsSeam)
				{
					// An edge counts when it has at most one face or when at least one of its
					// faces is not selected. Example: two selected faces sharing an edge both
					// belong to the set, so that edge drops out and only the outline is summed.
					if (edge.Faces.Count <= 1 || !edge.Faces.All(f => faces.Contains(f)))
					{
						edges.Add(edge);
					}
				}
			}
			return edges.Sum(e => (e.ModelerEdge as ITrimmedCurve).Length);
		}

		/// <summary>
		/// Builds script lines for an area measurement. A single face, body or component gets its
		/// own expression; several faces only or several bodies only get a sum; any other mix, and
		/// a single mesh or mesh point, falls back to a MeasureArea call on the generated
		/// selection.
		/// </summary>
		internal static string RecordAreaMeasurement(ICollection<IEvaluation> evals)
		{
			StringBuilder sb = new StringBuilder();
			var lengthEvals = evals.Where(e => e is INominalFace || e is INominalBody || e is OblaLio.IComponent || e is IMesh || e is IMeshPoint);
			if (lengthEvals.Any())
			{
				if (lengthEvals.Count() == 1)
				{
					IEvaluation eval = lengthEvals.FirstOrDefault();
					string code = ScriptingHelper.GenerateCodeForDocObject(eval);
					string selection = ScriptingHelper.GenerateSelection(lengthEvals);

					// Order matters: faces, then bodies, then components are checked, and anything
					// else falls into the MeasureArea branch.
					if (eval is INominalFace)
					{
						sb.AppendLine("area = " + code + ".Shape.Area");
						return sb.ToString();
					}
					if (eval is INominalBody)
					{
						sb.AppendLine("area = " + code + ".Shape.SurfaceArea");
						return sb.ToString();
					}
					if (eval is OblaLio.IComponent)
					{
						sb.AppendLine("bodies = " + code + ".GetAllBodies()");
						sb.AppendLine("area = sum(body.Shape.SurfaceArea for body in bodies)");
						return sb.ToString();
					}
					else
					{
						sb.AppendLine("selection = " + selection);
						sb.AppendLine("area = MeasureHelper.MeasureArea(selection)");
						return sb.ToString();
					}
				}
				else if (lengthEvals.Count() > 1)
				{
					var faces = lengthEvals.OfType<INominalFace>();
					var bodies = lengthEvals.OfType<INominalBody>();
					var otherObjects = lengthEvals.OfType<OblaLio.IComponent>();
					var meshPoints = lengthEvals.OfType<IMeshPoint>();
					var meshes = lengthEvals.OfType<IMesh>();

					string facesSelection = ScriptingHelper.GenerateSelection(faces, UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode);
					string bodiesSelection = ScriptingHelper.GenerateSelection(bodies, UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode);
					string otherSelection = ScriptingHelper.GenerateSelection(lengthEvals, UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode);

					// The sum expressions apply only when every item is of one kind; the presence
					// of any other kind sends the mix to MeasureArea.
					if (faces.Any() && !bodies.Any() && !otherObjects.Any() && !meshes.Any() && !meshPoints.Any())
					{
						sb.AppendLine("selection = " + facesSelection);
						sb.AppendLine("area = sum(face.Shape.Area for face in selection.Items)");
						return sb.ToString();
					}
					else if (bodies.Any() && !faces.Any() && !otherObjects.Any() && !meshes.Any() && !meshPoints.Any())
					{
						sb.AppendLine("selection = " + bodiesSelection);
						sb.AppendLine("area = sum(body.Shape.SurfaceArea for body in selection.Items)");
						return sb.ToString();
					}
					else
					{
						sb.AppendLine("selection = " + otherSelection);
						sb.AppendLine("area = MeasureHelper.MeasureArea(selection)");
					}
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns the total volume of the bodies and meshes behind the selection. Each evaluation
		/// is replaced by its owning body or mesh, or itself, and only live ones are kept before
		/// aggregating their mass properties.
		/// </summary>
		public static double MeasureVolume(ISelection selection)
		{
			var evals = SelectionMethods.GetEvaluations(selection);
			List<IEvaluation> list = evals.Select(s => s.GetParentOrSelf<INominalBody>()).Where(b => b.IsAlive()).ToList<IEvaluation>();
			List<IEvaluation> meshList = evals.Select(m => m.GetParentOrSelf<IMesh>()).Where(b => b.IsAlive()).ToList<IEvaluation>();
			list.AddRange(meshList);
			IEvalContext context;
			// The aggregate is evaluated in the first evaluation's context, and the amount of its
			// volume-or-area properties is the returned volume.
			var returnValue = AggregateDerivedValue<OblaLio.MassProperties>.Create(list.ToArray(), (IEvaluation b) => (IDerivedValue<OblaLio.MassProperties>)MassPropertiesDerivedValue.Create(b), out context).GetValue(SelectionMethods.GetEvaluations(selection).FirstOrDefault().Context).Value.VolumeOrAreaProperties.Amount;
			return returnValue;
		}

		/// <summary>
		/// Builds script lines for a volume: one body reads Shape.Volume, several bodies are
		/// summed, one component sums its bodies; every other mix calls MeasureVolume on the
		/// generated selection.
		/// </summary>
		internal static string RecordVolumeMeasurement(ISelection selection)
		{
			StringBuilder sb = new StringBuilder();
			var otherObjects = SelectionMethods.GetEvaluations(selection).OfType<OblaLio.IComponent>();
			var bodies = SelectionMethods.GetEvaluations(selection).OfType<INominalBody>();
			var meshes = SelectionMethods.GetEvaluations(selection).OfType<IMesh>();

			// The body-only branch applies only without components or meshes; with exactly one
			// component and nothing else the component branch is taken instead.
			if (bodies.Any() && !otherObjects.Any() && !meshes.Any())
			{
				if (bodies.Count() == 1)
				{
					string code = ScriptingHelper.GenerateCodeForDocObject(bodies.FirstOrDefault());
					sb.AppendLine("volume = " + code + ".Shape.Volume");
					return sb.ToString();
				}
				else if (bodies.Count() > 1)
				{
					string bodiesSelection = ScriptingHelper.GenerateSelection(bodies);
					sb.AppendLine("selection = " + bodiesSelection);
					sb.AppendLine("volume = sum(body.Shape.Volume for body in selection.Items)");
				}
			}
			else if (otherObjects.Count() == 1 && !bodies.Any() && !meshes.Any())
			{
				string code = ScriptingHelper.GenerateCodeForDocObject(otherObjects.FirstOrDefault());
				sb.AppendLine("bodies = " + code + ".GetAllBodies()");
				sb.AppendLine("volume = sum(body.Shape.Volume for body in bodies)");
				return sb.ToString();
			}
			else
			{
				string selectionCode = ScriptingHelper.GenerateSelection(SelectionMethods.GetEvaluations(selection));
				sb.AppendLine("selection = " + selectionCode);
				sb.AppendLine("volume = MeasureHelper.MeasureVolume(selection)");
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns the sizes of the world-aligned bounding box around all selected bodies and the
		/// bodies of selected components and parts, or null when the box is empty.
		/// </summary>
		public static BodyExtremaInfo GetExtents(ISelection selection)
		{
			var bodies = new HashSet<INominalBody>(SelectionMethods.GetEvaluations(selection).OfType<INominalBody>().ToList());
			// Component and part bodies are unwrapped to nominal bodies so the HashSet merges them
			// with bodies selected directly.
			bodies.UnionWith(selection.Items.OfType<IComponent>().SelectMany(e => e.GetAllBodies()).Select(f => DesignBodyGeneral.Unwrap("f", f)).ToList());
			bodies.UnionWith(selection.Items.OfType<IPart>().SelectMany(e => e.GetAllBodies()).Select(f => DesignBodyGeneral.Unwrap("f", f)).ToList());

			OblaLio.Geometry.Box box = OblaLio.Geometry.Box.Empty;
			for (int i = 0; i < bodies.Count(); i++)
			{
				var body = bodies.ElementAt(i);
				if (body != null)
				{
					box += body.GetBoundingBox(OblaLio.Geometry.Matrix.Identity);
				}
			}
			if (!box.IsEmpty)
			{
				// Example: a box from (0,0,0) to (2,3,4) gives extents 2, 3 and 4.
				return new BodyExtremaInfo(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y, box.Max.Z - box.Min.Z);
			}
			return null;
		}

		/// <summary>
		/// Like GetExtents, but measures true extreme points of the bodies rather than a bounding
		/// box, along the axes of the first selected coordinate system or along the world axes when
		/// there is none. An empty body set throws ArgumentException.
		/// </summary>
		public static BodyExtremaInfo BodyExtrema(ISelection selection)
		{
			var evals = SelectionMethods.GetEvaluations(selection);
			var bodies = new HashSet<INominalBody>(evals.OfType<INominalBody>().ToList());
			bodies.UnionWith(selection.Items.OfType<IComponent>().SelectMany(e => e.GetAllBodies()).Select(f => DesignBodyGeneral.Unwrap("f", f)).ToList());
			bodies.UnionWith(selection.Items.OfType<IPart>().SelectMany(e => e.GetAllBodies()).Select(f => DesignBodyGeneral.Unwrap("f", f)).ToList());
			if (bodies.Count == 0)
			{
				throw new ArgumentException("Selection must contain at least one body");
			}

			IEvalContext context = null;
			foreach (var body in bodies)
			{
				if (context == null)
				{
					context = body.Context;
				}
			}

			OblaLio.Geometry.Direction XDir = OblaLio.Geometry.Direction.DirX;
			OblaLio.Geometry.Direction YDir = OblaLio.Geometry.Direction.DirY;
			OblaLio.Geometry.Direction ZDir = OblaLio.Geometry.Direction.DirZ;
			var coordSys = new HashSet<OblaLio.ICoordinateSystem>(evals.OfType<OblaLio.ICoordinateSystem>());
			if (coordSys.Count > 0)
			{
				XDir = coordSys.First().DirX;
				YDir = coordSys.First().DirY;
				ZDir = coordSys.First().DirZ;
			}
			double extentx, extenty, extentz;
			// A direction whose extent cannot be found reports 0, because TryGetBodyExtent sets
			// the value to 0 before trying and the result is not checked.
			TryGetBodyExtent(XDir, bodies, out extentx);
			TryGetBodyExtent(YDir, bodies, out extenty);
			TryGetBodyExtent(ZDir, bodies, out extentz);
			return new BodyExtremaInfo(extentx, extenty, extentz);
		}

		/// <summary>
		/// Finds the farthest points of the bodies along dir and along -dir and returns their
		/// separation along dir. Example: a maximum at x = 9 and a minimum at x = 2 along X give 7.
		/// </summary>
		static bool TryGetBodyExtent(OblaLio.Geometry.Direction dir, IEnumerable<INominalBody> items, out double extent)
		{
			extent = 0.0;
			Point3D maxPoint;
			if (!BoundedSpatialHelper.TryGetExtremePoint(items, dir, OblaLio.Geometry.Direction.Zero, OblaLio.Geometry.Direction.Zero, ModelerBehavior.BestFull, out maxPoint))
			{
				return false;
			}
			Point3D minPoint;
			if (!BoundedSpatialHelper.TryGetExtremePoint(items, -dir, OblaLio.Geometry.Direction.Zero, OblaLio.Geometry.Direction.Zero, ModelerBehavior.BestFull, out minPoint))
			{
				return false;
			}
			extent = Math.Abs((maxPoint - minPoint).GetProjection(dir));
			return true;
		}

		/// <summary>
		/// Resolves a mesh hit to the feature it lies on. An edge code gives a segment between two
		/// triangle corners, a corner code gives that vertex; any other code, or a null mesh point,
		/// returns false with both outputs null. At most one output is ever set.
		/// </summary>
		static bool TryMakeDerivedObjectForMeshPoint(IMeshPoint meshPoint, out FreeLineSegment meshAxis, out FreePoint meshVertex)
		{
			meshAxis = null;
			meshVertex = null;

			if (meshPoint == null)
				return false;

			// edge 0
			if (meshPoint.Code == MeshPointCode.Edge0)
			{
				// Edge0 runs P0 to P1, Edge1 P1 to P2 and Edge2 P2 to P0, walking the triangle's
				// corners in order.
				meshAxis = new FreeLineSegment(meshPoint.P0, meshPoint.P1);
				return true;
			}

			// edge 1
			else if (meshPoint.Code == MeshPointCode.Edge1)
			{
				meshAxis = new FreeLineSegment(meshPoint.P1, meshPoint.P2);
				return true;
			}

			// edge 2
			else if (meshPoint.Code == MeshPointCode.Edge2)
			{
				meshAxis = new FreeLineSegment(meshPoint.P2, meshPoint.P0);
				return true;
			}

			// corner 0
			else if (meshPoint.Code == MeshPointCode.Corner0)
			{
				meshVertex = new FreePoint(meshPoint.P0);
				return true;
			}

			// corner 1
			else if (meshPoint.Code == MeshPointCode.Corner1)
			{
				meshVertex = new FreePoint(meshPoint.P1);
				return true;
			}

			// corner 2
			else if (meshPoint.Code == MeshPointCode.Corner2)
			{
				meshVertex = new FreePoint(meshPoint.P2);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Computes section properties of the first selected design face. If an evaluation resolves
		/// to a coordinate system in root part master space, its frame is used as the reference;
		/// otherwise a frame derived from the face is used.
		/// </summary>
		public static SectionProperties GetSectionProperties(ISelection selection)
		{
			IDesignFace designFace = selection.Items.OfType<IDesignFace>().FirstOrDefault();
			if (designFace == null)
				return null;

			ICoordinateSystem coordSys = selection.Items.OfType<ICoordinateSystem>().FirstOrDefault();

			IFrame origin = null;
			foreach (var eval in SelectionMethods.GetEvaluations(selection))
			{
				// The first evaluation that yields a frame stops the search.
				if (TryGetOriginFrame(eval, out origin))
					break;
			}

			if (origin == null)
			{
				return GetSectionProperties(designFace);
			}

			return GetSectionProperties(designFace, OblaLio.Api.V23.Geometry.Frame.Wrap(origin));
		}

		/// <summary>
		/// Looks up the evaluation in root part master space and returns the frame when it is a
		/// coordinate system with a non-null frame. Any exception in the lookup is treated as no
		/// frame.
		/// </summary>
		static bool TryGetOriginFrame(IEvaluation eval, out IFrame frame)
		{
			frame = null;
			try
			{
				IEvaluation masterObject;
				if (OblaLio.Part.TryGetObjectInRootPartMasterSpace(eval, out masterObject))
				{
					OblaLio.ICoordinateSystem coordSys = masterObject as OblaLio.ICoordinateSystem;
					if (coordSys != null)
					{
						frame = coordSys.Frame;
						return (frame != null);
					}
				}
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Uses the first design face of the selection with an explicit frame, or returns null when
		/// there is no face.
		/// </summary>
		public static SectionProperties GetSectionProperties(ISelection selection, OblaLio.Api.V23.Geometry.Frame frame)
		{
			IDesignFace designFace = selection.Items.OfType<IDesignFace>().FirstOrDefault();
			if (designFace == null)
				return null;

			return GetSectionProperties(designFace, frame);
		}



		/// <summary>
		/// Maps the face into root part master space and computes section properties with a frame
		/// built from the face itself; null when the mapping fails.
		/// </summary>
		public static SectionProperties GetSectionProperties(IDesignFace face)
		{
			INominalFace originalFace;
			if (!OblaLio.Part.TryGetObjectInRootPartMasterSpace(DesignFaceGeneral.Unwrap("Face", face), out originalFace))
			{
				return null;
			}
			return DoGetSectionProperties(originalFace, null);
		}

		/// <summary>
		/// Same mapping as the overload above, but the given API frame is unwrapped and used as the
		/// reference.
		/// </summary>
		public static SectionProperties GetSectionProperties(IDesignFace face, OblaLio.Api.V23.Geometry.Frame frame)
		{
			INominalFace originalFace;
			if (!OblaLio.Part.TryGetObjectInRootPartMasterSpace(DesignFaceGeneral.Unwrap("Face", face), out originalFace))
			{
				return null;
			}
			if (originalFace == null)
				return null;
			return DoGetSectionProperties(originalFace, OblaLio.Api.V23.Geometry.Frame.Unwrap("frame", frame));
		}

		/// <summary>
		/// Computes beam section properties of a planar face in the face's master space. A missing
		/// frame is built at the face centroid; a given frame is moved into master space and turned
		/// so its Z axis follows the plane normal.
		/// </summary>
		static SectionProperties DoGetSectionProperties(INominalFace nomFace, IFrame frame)
		{
			// The transform is read before the face is replaced by its master, so the caller's
			// frame can later be taken from world space into master space.
			OblaLio.Geometry.Matrix worldTransform = nomFace.GetTransformFromMaster();
			nomFace = nomFace.GetMaster();

			OblaLio.Modeler.IFace face = nomFace.ModelerFace;
			if (face == null)
			{
				return null;
			}

			// The plane comes from the object or from the modeler surface; a face that is not
			// planar has none, and null is returned.
			IPlane plane = PlaneFactory.GetPlaneFromObject(nomFace) ?? face.Geometry.Surface as OblaLio.Geometry.Plane;
			if (plane == null)
			{
				return null;
			}
			Point3D center = face.GetCenterOfMass();
			if (frame == null)
			{
				// With no frame given, the centroid is projected onto the plane and the plane's
				// own X and Y axes are used.
				center = plane.ProjectPoint(center).Point;
				frame = new OblaLio.Geometry.Frame(center, plane.DirX, plane.DirY);
			}
			// Realign frame with the plane
			else
			{
				// The inverse of the transform from master takes the supplied frame into the same
				// space as the master face.
				frame = frame.CreateTransformedCopy(worldTransform.Inverse);

				Point3D center2 = plane.ProjectPoint(frame.Origin).Point;
				// The three cases permute the frame's axes cyclically so that the axis parallel to
				// the plane normal becomes the new Z. Example: when the normal is parallel to
				// DirY, DirZ becomes X and DirX becomes Y, and their cross product is the old Y.
				if (plane.DirZ.IsParallelTo(frame.DirZ))
				{
					frame = new OblaLio.Geometry.Frame(center2, frame.DirX, frame.DirY);
				}
				else if (plane.DirZ.IsParallelTo(frame.DirY))
				{
					frame = new OblaLio.Geometry.Frame(center2, frame.DirZ, frame.DirX);
				}
				else if (plane.DirZ.IsParallelTo(frame.DirX))
				{
					frame = new OblaLio.Geometry.Frame(center2, frame.DirY, frame.DirZ);
				}
				else
				{
					// For a tilted frame, the X axis loses its normal component to lie in the
					// plane and Y is formed as normal cross X. An X axis parallel to the normal
					// leaves nothing, so null is returned.
					OblaLio.Geometry.Direction DirX = frame.DirX.RemoveComponent(plane.DirZ);
					if (DirX.IsZero)
					{
						return null;
					}
					frame = new OblaLio.Geometry.Frame(center2, DirX, OblaLio.Geometry.Direction.Cross(plane.DirZ, DirX));
				}
			}


			// The beam properties are calculated on the main thread and wrapped in a
			// SectionProperties.
			return ScriptHelper.ExecuteAllOnMainThread<SectionProperties>(() => new SectionProperties(OblaLio.BeamProperties.TryGetBeamProperties(face, frame), false));
		}

		/// <summary>
		/// Returns the centroid of the first nominal face, in world coordinates, or in the first
		/// selected coordinate system when one is present.
		/// </summary>
		public static Point GetCentroid(ISelection selection)
		{
			var nomFace = SelectionMethods.GetEvaluations(selection).OfType<INominalFace>().FirstOrDefault();
			var coordinateSystem = SelectionMethods.GetEvaluations(selection).OfType<OblaLio.ICoordinateSystem>().FirstOrDefault();
			if (coordinateSystem == null)
				return Point.Wrap(nomFace.ModelerFace.GetCenterOfMass());

			// Local coordinates are the projections of origin-to-centroid onto the system axes.
			// Example: centroid (5,2,0), origin (1,1,0) and axes along the world axes give
			// (4,1,0).
			var vec = nomFace.ModelerFace.GetCenterOfMass() - coordinateSystem.Origin;
			var x = vec.GetProjection(coordinateSystem.DirX);
			var y = vec.GetProjection(coordinateSystem.DirY);
			var z = vec.GetProjection(coordinateSystem.DirZ);
			return Point.Create(x, y, z);
		}

		/// <summary>
		/// Computes mass properties of the bodies behind the selection, taken in root part master
		/// space. A selected coordinate system, or the coordinate system owning a selected axis, is
		/// passed to the computation; open sheet bodies are checked first and solids are aggregated
		/// otherwise.
		/// </summary>
		public static MassProperties GetMassProperties(ISelection selection)
		{

			IList<IEvaluation> evals = OblaLio.Collections.CollectionHelper.ToList(SelectionMethods.GetEvaluations(selection));
			var coordinateSystem = evals.OfType<OblaLio.ICoordinateSystem>().FirstOrDefault();
			OblaLio.ICoordinateSystemAxis csysAxis = null;

			foreach (var evaluation in evals)
			{
				// When no coordinate system was selected directly, the first evaluation that is a
				// coordinate system in master space is used.
				if (coordinateSystem == null)
				{
					IEvaluation masterObject;
					if (OblaLio.Part.TryGetObjectInRootPartMasterSpace<IEvaluation>(evaluation, out masterObject))
					{
						coordinateSystem = masterObject as OblaLio.ICoordinateSystem;
					}
				}

				if (csysAxis == null)
				{
					IEvaluation masterObject;
					if (OblaLio.Part.TryGetObjectInRootPartMasterSpace<IEvaluation>(evaluation, out masterObject))
					{
						csysAxis = masterObject as OblaLio.ICoordinateSystemAxis;
					}
				}
			}

			// A selected axis takes priority: its owning coordinate system replaces any one found
			// before.
			if (csysAxis != null)
			{
				coordinateSystem = csysAxis.CoordinateSystem;
			}


			List<IEvaluation> masterEvals = new List<IEvaluation>();
			foreach (var eval in evals)
			{
				IEvaluation masterObject;
				if (OblaLio.Part.TryGetObjectInRootPartMasterSpace<IEvaluation>(eval, out masterObject))
				{
					masterEvals.Add(masterObject);
				}
			}

			// Each master object is replaced by its owning body or mesh, and only live ones are
			// kept.
			List<IEvaluation> list = masterEvals.Select(s => s.GetParentOrSelf<INominalBody>()).Where(b => b.IsAlive()).ToList<IEvaluation>();
			List<IEvaluation> meshList = masterEvals.Select(m => m.GetParentOrSelf<IMesh>()).Where(b => b.IsAlive()).ToList<IEvaluation>();
			list.AddRange(meshList);



			List<INominalBody> solids = new List<INominalBody>();
			List<INominalBody> sheets = new List<INominalBody>();

			foreach (INominalBody body in list)
			{
				if (body.Type == OblaLio.DesignBodyType.Solid)
				{
					solids.Add(body);
					continue;
				}

				// Bodies of any other type are left out of both lists.
				if (body.Type == OblaLio.DesignBodyType.OpenForm)
				{
					sheets.Add(body);
				}
			}
			// The first sheet body with mass properties decides the result, and its volume-or-area
			// properties are returned without the solids being used.
			foreach (INominalBody body in sheets)
			{
				OblaLio.MassProperties? massProperties = NominalMassProperties.TryCreate(body, true);
				if (massProperties != null)
				{
					var mp = massProperties.Value;
					return MassProperties.Wrap(mp.VolumeOrAreaProperties);
				}
			}
			// Without a usable sheet, at least one solid is needed; otherwise ArgumentException is
			// thrown.
			if (solids.Count == 0)
			{
				throw new ArgumentException("Invalid inputs");
			}
			var bodies = solids.ToArray();
			//AggregateDerivedValue<MassProperties> isn't thread safe - run this on the main thread
			var massProps = ScriptHelper.ExecuteAllOnMainThread<OblaLio.MassProperties>(() =>
			{
				IEvalContext context;
				return AggregateDerivedValue<OblaLio.MassProperties>.Create(bodies, (IEvaluation b) => (IDerivedValue<OblaLio.MassProperties>)MassPropertiesDerivedValue.Create(b, coordinateSystem), out context)
					.GetValue(evals.FirstOrDefault().Context)
					.Value;
			});

			// Mass properties are returned when the material supplies them, and the geometric
			// volume properties otherwise.
			return new MassProperties(massProps.Mass != null ? massProps.Mass : massProps.VolumeOrAreaProperties);
		}

		/// <summary>
		/// Returns the centre of mass from GetMassProperties, mapped into the selected coordinate
		/// system, or the system of a selected axis, when one is present.
		/// </summary>
		public static Point GetCenterOfMass(ISelection selection)
		{
			var massProps = GetMassProperties(selection);
			var props = MassProperties.Unwrap("massProps", massProps);
			var evals = SelectionMethods.GetEvaluations(selection);
			var axis = evals.OfType<OblaLio.ICoordinateSystemAxis>().FirstOrDefault();
			OblaLio.ICoordinateSystem csys = evals.OfType<OblaLio.ICoordinateSystem>().FirstOrDefault() ?? (axis != null ? axis.CoordinateSystem : null);

			OblaLio.Geometry.Matrix transformToLocal = null;
			if (csys != null)
			{
				// The inverse of TransformToFrame takes world points into the coordinate system's
				// local space.
				transformToLocal = csys.TransformToFrame.Inverse;
			}

			return transformToLocal != null ? Point.Wrap(transformToLocal * props.Center) : Point.Wrap(props.Center);
		}

		/// <summary>
		/// Returns the principal moments and directions about the centre of mass, with the offset
		/// to the selected coordinate system's origin applied when one is present.
		/// </summary>
		public static MomentInfo GetMoments(ISelection selection)
		{
			var massProps = GetMassProperties(selection);
			var props = MassProperties.Unwrap("massProps", massProps);
			var csys = SelectionMethods.GetEvaluations(selection).OfType<OblaLio.ICoordinateSystem>().FirstOrDefault();
			Point origin = massProps.PrincipleAxes.Origin;
			return GetMoments(props, csys, origin.RemoveWrapper());
		}

		static MomentInfo GetMoments(OblaLio.MassProperties.Properties properties, OblaLio.ICoordinateSystem coordinateSystem, Point3D center)
		{
			OblaLio.Geometry.Vector offset = OblaLio.Geometry.Vector.Zero;
			if (coordinateSystem != null)
			{
				// The offset runs from the coordinate system origin to the centre; with no system
				// it is zero and the moments stay about the centre.
				offset = new OblaLio.Geometry.Vector(coordinateSystem.Origin, center);
			}

			IList<Pair<double, OblaLio.Geometry.Direction>> magAndDir = properties.ShiftedOriginMoments(offset);

			// The three magnitudes are packed into one vector, and each direction is kept next to
			// it in the same order.
			return new MomentInfo(
				OblaLio.Api.V23.Geometry.Vector.Create(magAndDir[0].First, magAndDir[1].First, magAndDir[2].First),
				OblaLio.Api.V23.Geometry.Direction.Wrap(magAndDir[0].Second),
				OblaLio.Api.V23.Geometry.Direction.Wrap(magAndDir[1].Second),
				OblaLio.Api.V23.Geometry.Direction.Wrap(magAndDir[2].Second));
		}

		/// <summary>
		/// Returns the moment about the first selected coordinate system axis, shifted from the
		/// centre of mass to the axis origin.
		/// </summary>
		public static OblaLio.Api.V23.Geometry.Vector GetMomentAboutAxis(ISelection selection)
		{
			var massProps = GetMassProperties(selection);
			var props = MassProperties.Unwrap("massProps", massProps);
			var coordinateSystemAxis = SelectionMethods.GetEvaluations(selection).OfType<OblaLio.ICoordinateSystemAxis>().FirstOrDefault();
			Point origin = massProps.PrincipleAxes.Origin;
			return GetMomentAboutAxis(props, coordinateSystemAxis, origin.RemoveWrapper());
		}

		static OblaLio.Api.V23.Geometry.Vector GetMomentAboutAxis(OblaLio.MassProperties.Properties properties, OblaLio.ICoordinateSystemAxis csysAxis, Point3D center)
		{
			OblaLio.Geometry.Vector offset = new OblaLio.Geometry.Vector(csysAxis.Origin, center);
			OblaLio.Geometry.Direction csysDirection = csysAxis.Line.Direction;
			double mag = properties.ShiftedOriginMoment(csysDirection, offset);
			// The result points along the axis and its length is the moment, so the direction and
			// size come back together.
			return OblaLio.Api.V23.Geometry.Vector.Wrap(csysDirection * mag);
		}

		/// <summary>
		/// Computes the area of the selected design bodies projected onto a plane found in the
		/// selection. Each evaluation is tried in master space, and a later one that gives a plane
		/// replaces an earlier one.
		/// </summary>
		public static ProjectedAreaInfo ProjectedArea(ISelection selection)
		{
			IPlane plane = null;
			foreach (IEvaluation eval in SelectionMethods.GetEvaluations(selection))
			{
				IEvaluation masterObject;
				if (OblaLio.Part.TryGetObjectInRootPartMasterSpace<IEvaluation>(eval, out masterObject))
				{
					plane = PlaneFactory.GetPlaneFromObject(masterObject);
				}
			}
			if (plane == null)
			{
				return null;
			}
			CalculateProjectedAreaCreationCommand creationCommand = new CalculateProjectedAreaCreationCommand(InteractionWindow.ActiveWindow, SelectionMethods.GetEvaluations(selection).OfType<OblaLio.IDesignBody>().ToList(), plane, ProjectedAreaMode.EntireComponent);
			// Null is returned only when the command reports failure and was aborted; otherwise
			// the command's area and estimated error are returned.
			if (!UserInterface.Session.Current.ExecuteCommand(creationCommand) && creationCommand.IsAborted)
			{
				return null;
			}

			return new ProjectedAreaInfo(creationCommand.Area, creationCommand.EstimatedAreaError);
		}

		/// <summary>
		/// Adds up volume, mass and centre of mass of selected midsurface sheet bodies and beams.
		/// The centre is a density-weighted mean, expressed in the first selected coordinate system
		/// when present; null is returned when the total volume or mass is zero.
		/// </summary>
		public static MidSurfaceBeamProperties GetMidSurfaceBeamProperties(ISelection selection)
		{
			ICollection<IEvaluation> evals = SelectionMethods.GetEvaluations(selection);
			OblaLio.ICoordinateSystem coordinateSystem = null;



			coordinateSystem = evals.OfType<OblaLio.ICoordinateSystem>().FirstOrDefault();



			double? volume = 0.0;
			double? mass = 0.0;
			Point3D massProp = Point3D.Origin;

			foreach (IEvaluation eval in evals)
			{
				INominalMidsurfaceBody sheetBody = eval as INominalMidsurfaceBody;
				if (sheetBody != null)
				{
					double sheetVol = 0.0;
					Point3D point;
					if (sheetBody.TryGetBodyVolume(out sheetVol, out point))
					{
						// A sheet adds its volume always, but mass and a weighted point only when
						// it has a material, so volume can be positive with zero mass.
						volume += sheetVol;

						if (sheetBody.EffectiveMaterial != null)
						{
							var density = sheetBody.EffectiveMaterial.Density;
							mass += sheetVol * density;
							massProp += point * sheetVol * density;
						}
					}
				}
				else
				{
					OblaLio.Sketch.ISketchCurve sketchCurve = eval as OblaLio.Sketch.ISketchCurve;
					if (sketchCurve != null)
					{
						OblaLio.IBeam beam = BeamReferenceHelper.GetBeamForSegment(sketchCurve);
						if (beam != null)
						{
							IFrame frame;
							var face = beam.BeamProfileAspect.GetSectionFace(out frame);
							if (face != null)
							{
								// A beam's volume is its section face area times the length of its
								// sketch curve, and its mass is weighted at the curve midpoint.
								var volumeFromBeam = face.Area * sketchCurve.TrimmedCurve.Length;
								volume += volumeFromBeam;

								if (beam.EffectiveMaterial != null)
								{
									var density = beam.EffectiveMaterial.Density;
									mass += volumeFromBeam * density;
									massProp += sketchCurve.TrimmedCurve.MidPoint * volumeFromBeam * density;
								}
							}
						}
					}
				}
			}
			Point? massCenter = null;
			if (volume > 0.0 && mass > 0.0)
			{
				// Dividing the weighted sum by the mass gives the centre. Example: volume 2 at x =
				// 0 and volume 1 at x = 3, both of density 3, give mass 9 and a weighted x of 9,
				// so the centre is at x = 1.
				massProp = massProp * (1 / mass) ?? Point3D.Origin;
				OblaLio.Geometry.Matrix transformFromLocal = null;
				if (coordinateSystem != null)
				{
					transformFromLocal = coordinateSystem.TransformToFrame.Inverse;
				}

				massProp = transformFromLocal != null ? transformFromLocal * massProp : massProp;
				massCenter = Point.Wrap(massProp);
			}
			else
				return null;
			return new MidSurfaceBeamProperties(volume, mass, massCenter);
		}

		/// <summary>
		/// Returns the volume properties of the bodies where the selected objects overlap.
		/// </summary>
		public static MassProperties GetInterferenceProperties(ISelection selection)
		{
			return MassProperties.Wrap(ComputeInterference(selection).Item1.VolumeOrAreaProperties);
		}

		public static MomentInfo GetInterferenceMoments(ISelection selection)
		{
			var props = GetInterferenceProperties(selection);
			// Interference moments are taken about the overlap's own centre, with no coordinate
			// system offset.
			return GetMoments(MassProperties.Unwrap("props", props), null, props.PrincipleAxes.Origin.RemoveWrapper());
		}

		public static double GetInterferenceVolume(ISelection selection)
		{
			// No overlap yields default mass properties, so a null volume result is reported as 0.
			return ComputeInterference(selection).Item1.VolumeOrAreaProperties?.Amount ?? 0.0;
		}

		public static double GetInterferenceSurfaceArea(ISelection selection)
		{
			return ComputeInterference(selection).Item2;
		}

		/// <summary>
		/// Finds where the selected bodies overlap and returns their combined mass properties and
		/// total face area. Each component forms a group of all its source occurrence's bodies,
		/// each body or object with a parent body forms a group of one, and every body of one group
		/// is intersected with every body of later groups.
		/// </summary>
		private static Tuple<OblaLio.MassProperties, double> ComputeInterference(ISelection selection)
		{
			ICollection<IEvaluation> evals = OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selection);
			IList<IList<INominalBody>> bodyCollections = new List<IList<INominalBody>>();

			foreach (IEvaluation eval in evals)
			{
				//Components contribute all bodies of their source occurrence
				OblaLio.IComponent comp = eval as OblaLio.IComponent;
				if (comp != null)
				{
					ICollection<INominalBody> bodies = new List<INominalBody>();
					foreach (var body in comp.SourceOccurrence.WalkAllBodies)
					{
						bodies.Add(body);
					}
					if (bodies.Count > 0)
					{
						bodyCollections.Add(ListHelper.Create<INominalBody>(bodies));
					}
				}

				//Normal case
				INominalBody body2 = eval as INominalBody ?? eval.GetParentOrSelf<INominalBody>();
				if (body2 != null)
				{
					bodyCollections.Add(ListHelper.Create(new INominalBody[] { body2 }));
				}
			}

			//From each pair, compute the overlapping modeler bodies
			List<OblaLio.Modeler.ISolidBody> overlappingBodies = new List<OblaLio.Modeler.ISolidBody>();
			for (int i = 0; i < bodyCollections.Count; i++)
			{
				// j starts after i, so each pair of groups is intersected once and bodies in the
				// same group are never compared. Example: three groups give the pairs (0,1), (0,2)
				// and (1,2).
				for (int j = i + 1; j < bodyCollections.Count; j++)
				{
					foreach (INominalBody a in bodyCollections[i])
					{
						foreach (INominalBody b in bodyCollections[j])
						{
							if (a != b && !a.IsDeleted && !b.IsDeleted)
							{
								foreach (IntersectHelper.VolumeIntersectionResult result in IntersectHelper.ComputeVolumeIntersection(CollectionHelper.Create(new INominalBody[] { a, b }), true))
								{
									foreach (var body in result.VolumeBodies)
									{
										// Contains keeps a result body from being counted twice if
										// it comes back more than once.
										if (!overlappingBodies.Contains(body))
											overlappingBodies.Add(body);
									}
								}
							}
						}
					}
				}
			}
			if (overlappingBodies.Count == 0)
			{
				// Without overlaps the result is default mass properties and an area of 0.
				return new Tuple<OblaLio.MassProperties, double>(default(OblaLio.MassProperties), 0.0);
			}

			double totalArea = 0.0;
			OblaLio.MassProperties totalMassProps = new OblaLio.MassProperties();
			foreach (var body in overlappingBodies)
			{
				if (body != null && !body.IsDeleted)
				{
					foreach (var face in body.Faces)
					{
						totalArea += face.Area;
					}

					var bodyMassProps = OblaLio.MassProperties.TryCreate(body.Body, true);
					if (bodyMassProps.HasValue)
					{
						// Each overlap body's mass properties are added as is, using the identity
						// transform.
						totalMassProps += OblaLio.Geometry.Matrix.Identity * bodyMassProps.Value;
					}
				}
			}

			// The overlap bodies are disposed only after their faces and mass properties have been
			// read.
			foreach (var b in overlappingBodies)
			{
				((IDisposable)b).Dispose();
			}

			// A sum without axes means no body gave mass properties, and it is reported like no
			// overlap.
			if (totalMassProps.VolumeOrAreaProperties == null || totalMassProps.VolumeOrAreaProperties.Axes == null)
			{
				return new Tuple<OblaLio.MassProperties, double>(default(OblaLio.MassProperties), 0.0);
			}

			return new Tuple<OblaLio.MassProperties, double>(totalMassProps, totalArea);
		}
	}
}
