using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
	/// <summary>
	/// Class that contains members that facilitate the presentation and use of dimensions in the
	/// user interface.
	/// </summary>
	public class DimensionHelper
	{
		private enum DirectionLimitType
		{
			None,
			Perpendicular,
			Parallel
		}

		/// <summary>
		/// Returns an equilateral triangle whose tip is located at <paramref name="location"/>,
		/// whose side length is <paramref name="arrowSize"/>, whose primary axis is aligned
		/// with <paramref name="dir"/>, and whose plane is outside the <paramref name="plane"/>.
		/// When making a dimension, this geometry may be used to represent the arrowhead.
		/// </summary>
		public static bool TryGetCrossSectionArrowGeometry(double arrowSize, Point3D location,
			Direction dir, IPlane plane, out Point3D[] arrow)
		{
			arrow = EmptyArray<Point3D>.Default;
			if (dir.IsZero)
				return false;

			// Place tip at origin.
			Point3D p0 = location - arrowSize / 2.0 * dir;

			// Determine secondary axis of triangle first.
			// Normal direction to plane is used to keep things out of plane.
			Direction dirPerp;
			// The cross product of the arrow axis with the plane normal lies in the plane, so the
			// triangle's base spreads within the plane. When the axis is parallel to the normal
			// the product is zero, and an arbitrary perpendicular is used so the base still has a
			// direction.
			Direction dcross = Vector.Cross(dir.UnitVector, plane.DirZ).Direction;
			if (dcross.IsZero)
				dirPerp = dir.UnitVector.Direction.ArbitraryPerpendicular;
			else
				dirPerp = -dcross;

			// For arrowSize 1 the height is 1.3 * 1.4 = 1.82, and the half base is 1.82 *
			// tan(15°), about 0.488. The corners are therefore 15° off the axis, which gives a 30°
			// apex.
			double triH = arrowSize * 1.3;

			// Extend line just a bit from what is shown to improve appearance.
			double extend = 1.4;
			triH *= extend;

			// Set secondary axis.
			double triHalfBase = triH * Math.Tan(15.0 / 180.0 * Math.PI);

			// dir was already tested above, so only a zero dirPerp can still fail this check.
			if (dir.IsZero || dirPerp.IsZero)
				return false;

			Point3D p1 = p0 + triH * dir;
			Point3D p2 = p1 + triHalfBase * dirPerp;
			Point3D p3 = p1 - triHalfBase * dirPerp;

			// The point order is base point, then the two side corners. Code that draws from this
			// array relies on p0 coming first.
			arrow = new Point3D[] { p0, p2, p3 };

			return true;
		}

		/// <summary>
		/// Climbs upward in an evaluation tree until the first <see cref="IDimension"/> and returns
		/// true, if one is found.  If one is not found, false is returned.
		/// </summary>
		/// <param name="eval">The starting point to search from.</param>
		/// <param name="dim">The first <see cref="IDimension"/> found in the tree, or null.</param>
		public static bool TryGetDimension(IEvaluation eval, out IDimension dim)
		{
			dim = null;
			// The climb starts at eval itself. A presentation whose Dimension is null does not end
			// the search, and the walk goes on to its parents.
			for (IEvaluation e = eval; e != null; e = e.Parent)
			{
				dim = e as IDimension;
				if (dim != null)
					return true;
				var dimPresent = e as IDimensionPresentation;
				if (dimPresent != null)
				{
					dim = dimPresent.Dimension;
					if (dim != null)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Exhaustively searches the children of <paramref name="parent"/> for
		/// <see cref="IDimensionPresentation"/> objects for <paramref name="dim"/>.
		/// </summary>
		static ICollection<IDimensionPresentation> FindPresentationsOfDimensionSlow(
			IDimension dim, IEvaluation parent)
		{
			// A default LazyList is assumed to allocate only on the first Add, so List may return
			// an empty collection when nothing matches.
			LazyList<IDimensionPresentation> result = default(LazyList<IDimensionPresentation>);

			foreach (IDimensionPresentation dimensionPresent in parent.GetChildren<IDimensionPresentation>())
			{
				if (dimensionPresent.Dimension == dim)
					result.Add(dimensionPresent);
			}

			return result.List;
		}

		/// <summary>
		/// Debug-only hook for checking the <see cref="IDimensionPresentation"/> objects found by
		/// <see cref="FindPresentationsOfDimension"/>.
		/// </summary>
		[Conditional("DEBUG")]
		private static void AssertPresentationsOfDimensionFoundCorrectly(
			IDimension dim, IEvaluation parent, IList<IDimensionPresentation> dimPresents)
		{
			try
			{
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Searches the children of <paramref name="parent"/> for
		/// <see cref="IDimensionPresentation"/> objects for <paramref name="dim"/>.
		/// </summary>
		public static ICollection<IDimensionPresentation> FindPresentationsOfDimension(
			IDimension dim, IEvaluation parent)
		{
			if (dim == null || parent == null)
				return EmptyCollection<IDimensionPresentation>.Default;

			LazyList<IDimensionPresentation> result = default(LazyList<IDimensionPresentation>);
			// Back references are found through the context rather than by scanning children,
			// which avoids walking every child. Context lookups can return presentations under
			// other parents, so the parent filter below keeps the result limited to direct
			// children of parent.
			foreach (IDimensionPresentation dimensionPresentRef in parent.Context.GetBackReferences<IDimensionPresentation,
				PresentationToDimensionReferenceType>(dim.Id))
			{
				// Make sure we don't return dimension presentations found elsewhere (say in an area).
				if (dimensionPresentRef.Parent == parent)
					result.Add(dimensionPresentRef);
			}

			return result.List;
		}

		/// <summary>
		/// Searches the children of <paramref name="parent"/> for dimension presentations that
		/// have <paramref name="basePresentation"/>'s dimension as a baseline and the use of such.
		/// </summary>
		/// <param name="basePresentation">The dimension presentation to search for other
		/// ordinate dimensions and presentations that reference it.</param>
		/// <param name="includeTheBaseline">If <c>true</c>, <paramref name="basePresentation"/> is
		/// returned if it's valid.</param>
		/// <param name="validOnly">If <c>true</c>, dimensions and presentations that aren't valid
		/// aren't returned.</param>
		/// <returns>A list of dimension presentations found. To get the dimensions, use the Dimension
		/// property of <see cref="IDimensionPresentation"/>.</returns>
		public static ICollection<IDimensionPresentation> FindPresentationsReferencingOrdinateBaselinePresentation(
			IDimensionPresentation basePresentation, bool includeTheBaseline, bool validOnly)
		{
			IBaseOrdinateDimension baseOrdinateDim = basePresentation.Dimension as IBaseOrdinateDimension;
			if (baseOrdinateDim == null)
				return EmptyCollection<IDimensionPresentation>.Default;

			// A baseline dimension and its presentation are changed so that the baseline changes to another dimension presentation.  
			IEvaluation parent = basePresentation.Parent;
			// This gets every dimension that uses baseOrdinateDim as its ordinate baseline. Their
			// presentations are then limited to the baseline presentation's own parent.
			ICollection<IDimension> dims = baseOrdinateDim.Context.GetBackReferences<IDimension, OrdinateToBaselineDimensionReferenceType>(baseOrdinateDim.Id);
			// The capacity is one slot per referencing dimension plus one for the baseline itself.
			LazyList<IDimensionPresentation> result = new LazyList<IDimensionPresentation>(dims.Count + 1);

			if (includeTheBaseline == true)
			{
				if ((validOnly == false) || (basePresentation.IsValid))
				{
					result.Add(basePresentation);
				}
			}

			foreach (IDimension offsetDim in dims)
			{
				ICollection<IDimensionPresentation> dimPresents = FindPresentationsOfDimension(offsetDim, parent);
				if (dimPresents != null)
				{
					foreach (IDimensionPresentation dimPresent in dimPresents)
					{
						// The baseline presentation is skipped here, so it appears in the result
						// only through includeTheBaseline and never twice.
						if ((dimPresent != null) && (dimPresent != basePresentation))
						{
							if ((validOnly == false) || (dimPresent.IsValid))
							{
								result.Add(dimPresent);
							}
						}
					}
				}
			}

			return result.List;
		}

		/// <summary>
		/// Exhaustively searches the children of <paramref name="basePresentation"/> for dimension presentations
		/// that have <paramref name="basePresentation"/>'s dimension as a baseline and the use of such.
		/// </summary>
		[Conditional("DEBUG")]
		private static void AssertPresentationsReferencingOrdinateBaselinePresentationFoundCorrectly(
			IDimensionPresentation basePresentation, bool includeTheBaseline, bool validOnly,
			ICollection<IDimensionPresentation> foundList)
		{
			try
			{
				if (basePresentation == null)
					return;

				IBaseOrdinateDimension baseOrdinateDim = basePresentation.Dimension as IBaseOrdinateDimension;
				if (baseOrdinateDim == null)
					return;

				LazyList<IDimensionPresentation> result = default(LazyList<IDimensionPresentation>);

				if (includeTheBaseline == true)
				{
					if ((validOnly == false) || (basePresentation.IsValid))
					{
						result.Add(basePresentation);
					}
				}

				// Go through the children looking for dimension presentations that reference the baseen on basePresentation.
				foreach (IDimensionPresentation dimPresent in basePresentation.Parent.GetChildren<IDimensionPresentation>())
				{
					if (dimPresent == basePresentation)
						continue;

					if (dimPresent != null)
					{
						IOffsetOrdinateDimension offsetOrdinateDim = dimPresent.Dimension as IOffsetOrdinateDimension;
						if ((offsetOrdinateDim != null) && (offsetOrdinateDim.BaseDimension == baseOrdinateDim))
						{
							// Found one offset dimension presentation.
							if ((validOnly == false) || (dimPresent.IsValid))
							{
								result.Add(dimPresent);
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Climbs upward in an evaluation tree until the first acceptable presentation.
		/// If found, the first acceptable <typeparamref name="TDisplayData"/> found is
		/// returned in <paramref name="displayData"/>, and true is returned.
		/// If not found, false is returned.
		/// </summary>
		/// <param name="displayData">The <see cref="IDimensionDisplayData"/> found in the tree, or
		/// null.</param>
		public static bool TryGetDimensionDisplayData<TDisplayData>(IEvaluation eval,
			out TDisplayData displayData) where TDisplayData : class, IDimensionDisplayData
		{
			// The first presentation met on the way up decides the result. If its display data is
			// the wrong type, or the presentation is invalid, the method returns false without
			// looking at higher ancestors.
			for (IEvaluation e = eval; e != null; e = e.Parent)
			{
				IDimensionPresentation dimPresent = e as IDimensionPresentation;
				if (dimPresent != null)
				{
					displayData = dimPresent.CalculateDisplay() as TDisplayData;
					return displayData != null &&
						dimPresent.IsValid == true;
				}

			}
			displayData = null;
			return false;
		}

		/// <summary>
		/// Climbs upwards on an evaluation tree until the first acceptable <see cref="IFramedEvaluation"/>
		/// or <see cref="IPlanarEvaluation"/> and returns it in <paramref name="parentEval"/>.
		/// If neither is found, false is returned.
		/// </summary>
		/// <param name="eval">Where to start climbing the evaluation tree.</param>
		/// <param name="parentEval">The first parent evaluation that was an acceptable evaluation.</param>
		public static bool TryGetParentWithPlaneOrFrame(IEvaluation eval, out IEvaluation parentEval)
		{
			if (eval == null)
			{
				return TryGetHelper.Failed<IEvaluation>(out parentEval);
			}

			// The search begins at the parent, so eval itself is never returned even when it is
			// framed or planar.
			parentEval = eval.Parent;

			while(parentEval != null)
			{
				if (parentEval is IFramedEvaluation)
				{
					return true;
				}

				if (parentEval is IPlanarEvaluation)
				{
					return true;
				}

				parentEval = parentEval.Parent;
			}

			return TryGetHelper.Failed<IEvaluation>(out parentEval);
		}

		/// <summary>
		/// Climbs upwards on an evaluation tree until the first acceptable <see cref="IFramedEvaluation"/>
		/// or <see cref="IPlanarEvaluation"/> and then <paramref name="frame"/> is set or located.
		/// If neither a parent <see cref="IFramedEvaluation"/> nor
		/// <see cref="IPlanarEvaluation"/> is found, <paramref name="frame"/> is set to
		/// <see cref="Frame.World"/>.
		/// </summary>
		/// <param name="eval">Where to start climbing the evaluation tree.</param>
		/// <param name="frame">The frame parallel to the frame or space in which
		/// <paramref name="eval"/> believes itself to be defined.</param>
		public static bool TryGetParentFrame(IEvaluation eval, out IFrame frame)
		{
			if (eval == null)
			{
				frame = Frame.World;
				return false;
			}

			// A framed parent is checked before a planar one at each level. For a planar parent,
			// the frame is built from the plane's origin and in-plane axes.
			for (IEvaluation e = eval.Parent; e != null; e = e.Parent)
			{
				var framed = e as IFramedEvaluation;
				if (framed != null)
				{
					frame = framed.Frame;
					return true;
				}

				var planar = e as IPlanarEvaluation;
				if (planar != null)
				{
					var plane = planar.Plane;
					frame = new Frame(plane.Origin, plane.DirX, plane.DirY);
					return true;
				}
			}
			frame = Frame.World;
			return false;
		}

		/// <summary>
		/// Climbs upwards on an evaluation tree until the first acceptable
		/// <see cref="IPlanarEvaluation"/> and then <paramref name="plane"/> is set or located from
		/// the plane of the <see cref="IPlanarEvaluation"/> or the positive
		/// z-axis being used as the normal of a plane at the origin when 
		/// <see cref="IFramedEvaluation"/> is found.  If neither a parent
		/// a parent <see cref="IFramedEvaluation"/> nor <see cref="IPlanarEvaluation"/>
		/// is found, <paramref name="plane"/> is set to
		/// <see cref="Plane.PlaneXY"/>.
		/// </summary>
		/// <param name="eval">Where to start climbing the evaluation tree.</param>
		/// <param name="plane">The plane to project geometry onto for measurements.
		/// </param>
		public static bool TryGetParentPlane(IEvaluation eval, out IPlane plane)
		{
			if (eval == null)
			{
				plane = OblaLio.Geometry.Plane.PlaneXY;
				return false;
			}

			{
				// A super-sketch presentation or a super-sketch dimension carries its own plane.
				// That plane takes precedence over any plane or frame inherited from ancestors.
				if (eval is ISSDimensionPresentation)
				{
					plane = (eval as ISSDimensionPresentation).Plane;
					return true;
				}
			}

			{
				IDimension dim = eval as IDimension;
				if (dim != null && dim.IsSuperSketchDimension)
				{
					plane = dim.SuperSketchPlane;
					return true;
				}
			}

			for (IEvaluation e = eval.Parent; e != null; e = e.Parent)
			{
				var framed = e as IFramedEvaluation;
				if (framed != null)
				{
					var frame = framed.Frame;
					// A framed parent yields the XY plane of that frame, whose normal is the
					// frame's Z.
					plane = new Plane(frame.Origin, frame.DirX, frame.DirY);
					return true;
				}

				var planar = e as IPlanarEvaluation;
				if (planar != null)
				{
					plane = planar.Plane;
					return true;
				}
			}

			plane = Plane.PlaneXY;
			return false;
		}

		Matrix GetTransform(IAnnotationView view)
		{
			if (view != null)
			{
				return view.Transform;
			}
			return Matrix.Identity;
		}

		/// <summary>
		/// Whether or not <paramref name="line1"/> or <paramref name="line2"/> represent
		/// the same "reference" line.  <paramref name="line1"/> and <paramref name="line2"/>
		/// must be coplanar.
		/// </summary>
		private static bool ReferenceLinesMatch(ILine line1, ILine line2)
		{
			// Null lines?
			if (line1 == null || line2 == null)
				return false;
			// Same lines?
			if (line1 == line2)
				return true;
			// Compare endpoints.
			Point3D startPoint1 = line1.StartPoint().To2D;
			Point3D endPoint1 = line1.EndPoint().To2D;
			Point3D startPoint2 = line2.StartPoint().To2D;
			Point3D endPoint2 = line2.EndPoint().To2D;
			if (startPoint1 == startPoint2 && endPoint1 == endPoint2)
				return true;
			// Flipping the direction of the line doesn't really change it.
			if (startPoint1 == endPoint2 && endPoint1 == startPoint2)
				return true;
			// Otherwise, they're not the same reference line.
			return false;
		}

		/// <summary>
		/// Whether or not <paramref name="circle1"/> or <paramref name="circle2"/> represent
		/// the same "reference" circle.  <paramref name="circle1"/> and <paramref name="circle2"/>
		/// must be coplanar and have the same radius.
		/// </summary>
		private static bool ReferenceCirclesMatch(ICircle circle1, ICircle circle2)
		{
			// Null circles?
			if (circle1 == null || circle2 == null)
				return false;
			// Same circles?
			if (circle1 == circle2)
				return true;
			// Compare radii.
			if (!circle1.Radius.EqualLengths(circle2.Radius))
				return false;
			// Compare locations.
			Point3D center1 = circle1.Origin.To2D;
			Point3D center2 = circle2.Origin.To2D;
			if (center1 != center2)
				return false;
			// Otherwise, they're the same reference circle.
			return true;
		}

		private static bool ReferenceCurvesMatch(IGeometry geom1, IGeometry geom2)
		{
			ILine line1 = geom1 as ILine;
			if (line1 != null)
			{
				return ReferenceLinesMatch(line1, geom2 as ILine);
			}
			ICircle circle1 = geom1 as ICircle;
			if (circle1 != null)
			{
				return ReferenceCirclesMatch(circle1, geom2 as ICircle);
			}
			return false;
		}

		/// <summary>
		/// Whether or not <paramref name="trimCurve1"/> or <paramref name="trimCurve2"/> represent
		/// the same "referenced" trimmed curve.  <paramref name="trimCurve1"/> and
		/// <paramref name="trimCurve2"/> must be coplanar.
		/// </summary>
		private static bool ReferenceTrimCurvesMatch(
			ITrimmedCurve trimCurve1, ITrimmedCurve trimCurve2)
		{
			if (trimCurve1 == null || trimCurve2 == null)
				return false;
			if (trimCurve1 == trimCurve2)
				return true;
			// Both curves are projected onto world XY before the coincidence test, consistent with
			// the coplanar assumption made by the line and circle checks.
			ITrimmedCurve planeTrim1 = DerivedGeometryHelper.ProjectTrimmedCurve(trimCurve1, Plane.PlaneXY, true);
			ITrimmedCurve planeTrim2 = DerivedGeometryHelper.ProjectTrimmedCurve(trimCurve2, Plane.PlaneXY, true);
			if (TrimmedCurve.AreCoincident(planeTrim1, planeTrim2))
				return true;
			return false;
		}

		/// <summary>
		/// Gets a value indicating the greatest match quality that can be returned by
		/// <see cref="ReferenceMatchQuality"/>.
		/// </summary>
		public static int MaximumReferenceMatchQuality
		{
			get
			{
				return 2;
			}
		}

		/// <summary>
		/// Determines the closeness of match between two derived trim curves and their utilized geometries.
		/// </summary>
		/// <param name="trimCurve1">The first trim curve to compare to the second.</param>
		/// <param name="geom1">The first geometry, hopefully of the first trim curve, to compare to the second.
		/// This geometry, for example, may either be an unbounded area of what the trim curve represents.</param>
		/// <param name="trimCurve2">The second trim curve to compare to the first.</param>
		/// <param name="geom2">The second geometry, hopefully of the second trim curve, to compare to the first.
		/// This geometry, for example, may either be an unbounded area of what the trim curve represents.</param>
		/// <returns><c>0</c> if no match at all, <c>1</c> if same <see cref="ICircle"/> or <see cref="ILine"/>,
		/// or <see cref="ICurve"/> but different <see cref="TrimmedCurve.Interval"/>s, and <c>2</c> if the
		/// <see cref="ICurve"/> and <see cref="TrimmedCurve.Interval"/> are the same.</returns>
		public static int ReferenceMatchQuality(
			ITrimmedCurve trimCurve1,
			IGeometry geom1,
			ITrimmedCurve trimCurve2,
			IGeometry geom2)
		{
			// "Coarse" matching first since many may be different.
			if (!ReferenceCurvesMatch(geom1, geom2))
			{
				return 0;
			}
			// Perform a more refined match when the "underlying" geometry is the same.
			if (ReferenceTrimCurvesMatch(trimCurve1, trimCurve2))
			{
				return MaximumReferenceMatchQuality;
			}
			return 1;
		}

		/// <summary>
		/// Retrieves the underlying trim curve <paramref name="trimCurve"/> in dimension
		/// space which is the trim curve plus presentations for the
		/// <see cref="IDerivedGeometry"/>, <paramref name="derivedGeom"/>.
		/// </summary>
		public static bool TryGetReferenceTrimCurveInDimensionSpace(IEvalContext context,
			IDerivedGeometry derivedGeom, out ITrimmedCurve trimCurve, out IGeometry geom)
		{
			if (context == null)
				return TryGetHelper.Failed<ITrimmedCurve, IGeometry>(out trimCurve, out geom);
			if (derivedGeom == null)
				return TryGetHelper.Failed<ITrimmedCurve, IGeometry>(out trimCurve, out geom);

			// Use the trimmed curve designation if defined.
			IDerivedTrimmedCurveGeometry derivedTrim = derivedGeom as IDerivedTrimmedCurveGeometry;
			if (derivedTrim != null)
			{
				// An explicit trimmed-curve designation takes precedence. If it yields no trimmed
				// curve, the general derived geometry is used instead.
				trimCurve = derivedTrim.GetDerivedGeometry(context) as ITrimmedCurve;
				if (trimCurve != null)
				{
					geom = trimCurve.Curve as IGeometry;
					return true;
				}
			}
			// Otherwise, leave it up to the derived geometry.
			geom = derivedGeom.GetDerivedGeometry(context);
			if (geom is ITrimmedCurve)
				trimCurve = geom as ITrimmedCurve;
			else
				trimCurve = null;
			// The result can succeed with trimCurve null when the derived geometry is something
			// other than a trimmed curve, for example an unbounded surface.
			return geom != null;
		}

		/// <summary>
		/// Retrieves the underlying trim curve <paramref name="trimCurve"/> in dimension
		/// space which is the trim curve plus presentations for the
		/// <see cref="IDerivedGeometry"/> at <paramref name="refindex"/> for
		/// <paramref name="dim"/>.
		/// </summary>
		public static bool TryGetReferenceTrimCurveInDimensionSpace(IDimension dim,
			IDimensionPresentation dimPresent, int refindex, out ITrimmedCurve trimCurve, out IGeometry geom)
		{
			if (dim == null)
				return TryGetHelper.Failed<ITrimmedCurve, IGeometry>(out trimCurve, out geom);

			IList<IDerivedGeometry> items = dim.Items;

			// An out-of-range index fails the call without throwing.
			if (items == null || refindex < 0 || refindex >= items.Count)
				return TryGetHelper.Failed<ITrimmedCurve, IGeometry>(out trimCurve, out geom);

			IDerivedGeometry derivedGeom = items[refindex];
			if (derivedGeom == null)
				return TryGetHelper.Failed<ITrimmedCurve, IGeometry>(out trimCurve, out geom);

			return TryGetReferenceTrimCurveInDimensionSpace(dim.Context, derivedGeom, out trimCurve, out geom);
		}

		/// <summary>
		/// Returns the <see cref="LinearDimension3DData"/> for <paramref name="item"/> in
		/// design space.
		/// </summary>
		/// <param name="item">The <see cref="IDerivedGeometry"/> item to query for information.</param>
		/// <param name="context">The <see cref="IEvalContext"/> for which <paramref name="item"/>'s
		/// <see cref="IHasDeterminants.Determinants"/> property should be interrogated.</param>
		public static LinearDimension3DData Get3DLinearDimensionData(IDerivedGeometry item, IEvalContext context)
		{
			// Find out what kind of geometry we have to measure.
			ITrimmedCurve originalCurve = null;
			ISegment segment = null;
			// The first segment that yields a trimmed curve is used. If none does, originalCurve
			// stays null and the data is Invalid.
			foreach (ISegment s in item.Determinants(context).Filter<ISegment>())
			{
				segment = s;
				if (segment.TryGetTrimmedCurve(out originalCurve))
				{
					break;
				}
			}

			// Only line geometry supported for analysis currently.
			if (originalCurve == null)
				return LinearDimension3DData.Invalid;
			var originalLine = originalCurve.GetGeometry<ILine>();
			if (originalLine == null)
				return LinearDimension3DData.Invalid;

			Point3D startPt = originalCurve.StartPoint;
			Point3D endPt = originalCurve.EndPoint;
			Direction measurementDir = (endPt - startPt).Direction;
			// These calls discard their results, so startPt and endPt keep the original curve
			// endpoints.
			endPt.GetProjection(measurementDir);
			startPt.GetProjection(measurementDir);

			Direction? extensionDir = null;
			// 1) First check the frame the segment is defined relative to and accept
			// some orientation of this framed direction.
			IFrame parentFrame;
			// A segment defined in a frame gets an extension direction perpendicular to the
			// measurement direction within that frame's XY plane. The direction is then flipped so
			// it points toward +Z, or toward +Y when it is horizontal.
			if (TryGetParentFrame(segment, out parentFrame))
			{
				extensionDir = StabilizeExtensionFlip(Direction.Cross(parentFrame.DirZ, measurementDir));
			}
			else
			{
				// 2) Check if we were provided our geometry from an edge.  If our edge is part of
				// one plane, make the extension direction parallel to that plane making our
				// measurement direction describe what we see.
				INominalEdge nominalGeomEdge;
				// An edge is used only when the determinants contain exactly one nominal edge.
				if (item.Determinants(context).Filter<INominalEdge>().TryGetSingleMember(out nominalGeomEdge))
				{
					extensionDir = TryGetExtensionDirFromEdge(
						nominalGeomEdge, startPt, endPt, measurementDir);
				}
			}
			// 3) Default to measuring a direction perpendicular to the measurement direction in its
			// arbitrarily defined 3D length.
			if (!extensionDir.HasValue)
				extensionDir = measurementDir.ArbitraryPerpendicular;

			return new LinearDimension3DData(startPt, endPt, measurementDir, extensionDir.Value,
				GetDefaultExtensionLength);
		}

		/// <summary>
		/// Given a design edge coincident with a design face at some proportion, computes the outward normal to the
		/// face.  This function may only operate on the member face of <paramref name="desEdge"/> and the
		/// <paramref name="desFace"/>.
		/// </summary>
		public static Direction EvalDesignEdgeProportionOutwardNormal(IDesignEdge desEdge, IDesignFace desFace, double proportion)
		{
			if (desEdge == null || desFace == null)
				return Direction.Zero;
			// The transform is taken before the edge is replaced by its master. The normal is
			// computed in master space and mapped back into this occurrence.
			Matrix transform = desEdge.GetTransformFromMaster();
			desEdge = desEdge.GetMaster();
			desFace = desFace.GetMaster();
			// The face must be adjacent to the edge, otherwise a zero direction signals failure.
			if (!desEdge.Faces.Contains(desFace))
				return Direction.Zero;
			IEdge modelerEdge = desEdge.ModelerEdge;
			// See if the normal is well defined (versus being tangent to the face and edge).
			Direction normal = desFace.ModelerFace.OutwardNormal(modelerEdge, proportion);
			if (normal.IsZero)
				return normal;
			return transform * normal;
		}

		/// <summary>
		/// Determines whether a <see cref="Segment"/> and a <see cref="INominalFace"/> are able to be on the
		/// same plane and then calculates the <see cref="SurfaceCurveIntPoint"/>'s between the <see cref="ILine"/>
		/// and the <see cref="INominalFace"/>'s <see cref="ISurface"/>.  Additionally, this function sets two angles
		/// for each <see cref="ISurfaceCurveIntPoint"/> in the <paramref name="angles"/>.
		/// </summary>
		public static bool TryGetAngleBetweenCurveAndSurface(IGeometric geometricA, IGeometric geometricB, out bool isPlanarFace, out IList<Pair<double, double>> angles, out ICollection<ISurfaceCurveIntPoint> planeInts)
		{
			angles = EmptyList<Pair<double, double>>.Default;
			planeInts = EmptyCollection<ISurfaceCurveIntPoint>.Default;
			isPlanarFace = false;

			INominalFace nominalFace = geometricA as INominalFace;
			ISegment segment = geometricB as ISegment;
			// The two inputs may come in either order, so the face/segment roles are tried both
			// ways.
			if (nominalFace == null || segment == null)
			{
				nominalFace = geometricB as INominalFace;
				segment = geometricA as ISegment;
			}

			if (nominalFace == null || segment == null)
				return false;
			IFace targetFace = nominalFace.ModelerFace;

			if (targetFace == null)
				return false;
			
			ISegment segmentValue = segment;

			ITrimmedCurve segmentCurve = null;
			if (!segmentValue.TryGetTrimmedCurve(out segmentCurve))
				return false;

			ISurface faceSurface = targetFace.Surface;
			ICurve segmentCurveICurve = segmentValue.GetGeometry<ICurve>();
			if (faceSurface == null || segmentCurveICurve == null)
				return false;

			isPlanarFace = faceSurface is IPlane;
			double segmentLength = segmentCurve.Length;
			double extendedLength = segmentCurve.Interval.Span;

			ISpline spline = null;
			ITrimmedCurve extendedCurve = null;
			//Extend the curve's length by 1000/segment length ratio
			if ((Accuracy.LengthIsPositive(segmentLength)) && extendedLength > 0)
			{
				spline = segmentCurveICurve as ISpline;

				if (spline != null)
				{
					spline = SplineCurve.Create(spline.GetBSplineData());
					if (spline != null)
					{
						
						// The extension is scaled by the span-to-length ratio, so it is about 1000
						// length units on each side. For example, a segment 2 long over a
						// parameter span of 4 is extended by 2000 parameter units each way. This
						// lets intersections beyond the segment's ends be found. Only splines are
						// extended, and other curves are intersected in their unbounded form.
						double extension = (1000.0 / (segmentLength)) * extendedLength;
						//Extend a certain number on both sides
						spline = spline.Extend(new Interval(segmentCurve.Interval.Low - extension, segmentCurve.Interval.High + extension));
					}
				}
			}

			if (spline != null)
			{
				extendedCurve = TrimmedCurve.Create(spline);
			}
			else
			{
				extendedCurve = TrimmedCurve.Create(segmentCurveICurve);
			}

			planeInts = DefaultModeler.Modeler.Intersect(faceSurface, extendedCurve);

			if (planeInts == null || planeInts.Count < 1)
				return false;

			angles = new List<Pair<double, double>>();


			List<ISurfaceCurveIntPoint> surfacesPoints = new List<ISurfaceCurveIntPoint>();
			List<ISurfaceCurveIntPoint> outsideSurPoints = new List<ISurfaceCurveIntPoint>();
			List<ISurfaceCurveIntPoint> outsideCurvePoints = new List<ISurfaceCurveIntPoint>();
			
			foreach (ISurfaceCurveIntPoint planeInt in planeInts)
			{
				bool inCurve = false;
				bool inSurface = false;

				//Bad planeInt data has occured before as well - ignore instead of blue-screening
				ISurfaceEvaluation projectionInt = targetFace.ProjectPointToSurface(planeInt.Point);
				if(projectionInt == null)
					return false;

				Point3D convergedPoint = projectionInt.Point;

				inSurface = targetFace.ContainsPoint(convergedPoint);
				inCurve = segmentCurve.ContainsPoint(planeInt.Point);

				// Points are sorted into three groups: on both face and curve, on neither, and on
				// exactly one of them.
				if (inCurve & inSurface)
				{
					surfacesPoints.Add(planeInt);
				}
				else if (!inSurface && !inCurve)
				{
					outsideSurPoints.Add(planeInt);
				}
				else
				{
					outsideCurvePoints.Add(planeInt);
				}
			}


			planeInts = EmptyCollection<ISurfaceCurveIntPoint>.Default;
			
			if (surfacesPoints.Count > 0)
			{
				planeInts = surfacesPoints;
			}

			else
			{
				ILine segmentLine = segmentCurveICurve as ILine;

				// Although this group includes points on the face but off the curve, the retest
				// keeps only points on the curve, and only when it is a line.
				if (outsideCurvePoints.Count > 0) //CASE 0: Means there are some valid points on the projected surface and there are some points where the intersection is on the line, but outside of the face.
				{
					//CASE 0.5: Only valid collisions are on the line, but just outside the face
					//In this case, clear up the actual valid collissions and re-evaluate
					surfacesPoints.Clear();
					foreach (ISurfaceCurveIntPoint planeInt in outsideCurvePoints)
					{

						if (segmentCurve.ContainsPoint(planeInt.Point) && segmentLine != null)
						{
							surfacesPoints.Add(planeInt);
						}
					}


					if (surfacesPoints.Count > 0)
					{
						planeInts = surfacesPoints;
					}
					else
					{
						//CASE 1: There are no horizontal plane intersections that may touch both the face and the segment.
						//          This means two intersections that were a pair on the same plane were both not on the segment nor the face.
						if (outsideCurvePoints.Count > 2 || segmentLine != null)
						{
							planeInts = TryGetNearestIntersections(segmentCurve, outsideCurvePoints);
						}
						else
						{
							planeInts = outsideCurvePoints;
						}
					}
				}
				else if (outsideSurPoints.Count > 0) //CASE 2: Means the intersection occured outside of both the face and the curve/line.
				{
					if (outsideSurPoints.Count > 2 || segmentLine != null)
					{
						planeInts = TryGetNearestIntersections(segmentCurve, outsideSurPoints);
					}
					else
					{
						planeInts = outsideSurPoints;
					}
				}
			}
			

			if (planeInts.Count > 0)
			{
				foreach (ISurfaceCurveIntPoint planeInt in planeInts)
				{

					double angle = 0.0;
					double otherAngle = 0.0;

					// A single intersection without a defined angle fails the whole call.
					if(!Vector.TryGetAngleBetween(planeInt.First.Normal, planeInt.Second.Tangent, out angle))
						return false;

					// The angle is folded into the range 0 to π/2 between the surface normal and
					// the curve tangent. Its complement, π/2 minus the angle, is the angle between
					// the curve and the surface. For example, a normal angle of 2.5 rad folds to
					// about 0.64, giving about 0.93 to the surface.
					if (Math.Abs(angle) > (Math.PI/2))
					{
						angle = Math.PI - Math.Abs(angle);
					}


					otherAngle = ((Math.PI * 0.5) - (angle));
					angles.Add(new Pair<double, double>(angle, otherAngle));
				}
			}

			return angles.Count > 0;

		}

		//In the event that there is no proper intersections to return, temporarily return the closest two so the use can hopefully know
		//what the closest results were.
		public static ICollection<ISurfaceCurveIntPoint> TryGetNearestIntersections(ITrimmedCurve segmentTrimmedCurve, ICollection<ISurfaceCurveIntPoint> trimUntrimIntersections)
		{
			ISurfaceCurveIntPoint closestLow = null, closestHigh = null;
			foreach (ISurfaceCurveIntPoint curveInt in trimUntrimIntersections)
			{
				// Each point goes into the low or high group by whichever interval end its curve
				// parameter is nearer. Only the closest point in each group is kept, so at most
				// two points are returned.
				if (Math.Abs(curveInt.Second.Param - segmentTrimmedCurve.Interval.Low) < Math.Abs(curveInt.Second.Param - segmentTrimmedCurve.Interval.High))
				{
					//Closer to low
					if (closestLow == null)
						closestLow = curveInt;
					else if (Math.Abs(curveInt.Second.Param - segmentTrimmedCurve.Interval.Low) < Math.Abs(closestLow.Second.Param - segmentTrimmedCurve.Interval.Low))
						closestLow = curveInt;
				}
				else
				{
					//Closer to high
					if (closestHigh == null)
						closestHigh = curveInt;
					else if (Math.Abs(curveInt.Second.Param - segmentTrimmedCurve.Interval.High) < Math.Abs(closestHigh.Second.Param - segmentTrimmedCurve.Interval.High))
						closestHigh = curveInt;
				}
			}

			List<ISurfaceCurveIntPoint> bestGuess = new List<ISurfaceCurveIntPoint>();
			if (closestLow != null)
				bestGuess.Add(closestLow);
			if (closestHigh != null)
				bestGuess.Add(closestHigh);

			return bestGuess;
		}

		public static bool TryGetIntersection(ILine line1, ILine line2, out Point3D intersectionPoint)
		{
			return line1.TryIntersectLines(line2, out intersectionPoint) == LineIntersection.OK;
		} // TryGetIntersection


		/// <summary>
		/// Doesn't assume the plane is horizontal in marginal cases unlike 
		/// PlaneHelper.LinePlaneIntersection()
		/// </summary>
		public static bool LinePlaneIntersection(ILine line0, IPlane plane,
				ref Point3D pa)
		{
			// A line parallel to the plane has no single crossing, and false is returned. In that
			// case pa is left unchanged.
			var perp = line0.Direction.IsPerpendicularTo(plane.DirZ);
			if (perp)
				return false;
			var sa = line0.Origin;
			var pb = plane.Origin;
			var planeNormal = plane.DirZ;
			var lineDirection = line0.Direction;
			// scalar is the distance along the line to the plane: dot(planeOrigin - lineOrigin, n)
			// / dot(lineDir, n).
			var scalar = Vector.Dot(pb - sa, planeNormal) /
			Vector.Dot(lineDirection, planeNormal);
			pa = sa + (scalar * lineDirection);
			return true;
		} // LinePlaneIntersection

		public static bool LineLineIntersection(ILine line0, ILine line1,
			ref Point3D pa, ref Point3D pb)
		{
			var line0unit = line0.Direction;
			var line1unit = line1.Direction;
			if (line0unit.IsParallelTo(line1unit))
			{
				return false;
			}
			// For skew lines, pa and pb are the points of closest approach on each line. They are
			// equal only when the lines actually meet.
			var Normal = Direction.Cross(line0unit, line1unit);
			var Normal0unit = Direction.Cross(Normal, line0unit);
			var Normal1unit = Direction.Cross(Normal, line1unit);
			var s0 = Vector.Dot(line1.Origin - line0.Origin, Normal1unit) /
				Vector.Dot(line0unit, Normal1unit);
			var s1 = Vector.Dot(line0.Origin - line1.Origin, Normal0unit) /
				Vector.Dot(line1unit, Normal0unit);
			pa = line0.Origin + (s0 * line0unit);
			pb = line1.Origin + (s1 * line1unit);
			return true;
		} // LineLineIntersection

		/// <summary>
		/// Globally stable (along the normal of the plane) function for getting an oriented version of a 
		/// <see cref="OblaLio.Geometry.Plane"/>.  Resulting plane orientations are minimal offsets of the normal that
		/// are still parallel to the provided <see cref="OblaLio.Geometry.Plane"/>.
		/// </summary>
		/// <param name="plane">An un-projected <see cref="OblaLio.Geometry.Plane"/>.</param>
		/// <returns>An oriented version of the plane, perpendicular to the normal of the given plane.</returns>
		public static IPlane GetOrientedPlane(IPlane plane)
		{
			return GetOrientedPlane(plane, Matrix.Identity);
		}

		/// <summary>
		/// Globally stable (along the normal of the plane) function for getting an oriented version of a 
		/// <see cref="OblaLio.Geometry.Plane"/>.  Resulting plane orientations are minimal offsets of the normal that
		/// are still parallel to the provided <see cref="OblaLio.Geometry.Plane"/>.
		/// </summary>
		/// <param name="plane">An un-projected <see cref="OblaLio.Geometry.Plane"/>.</param>
		/// <param name="viewProjection">The initial <see cref="OblaLio.Geometry.Matrix"/> for the viewing direction.</param>
		/// <returns>An oriented version of the plane, perpendicular to the normal of the given plane.</returns>
		public static IPlane GetOrientedPlane(IPlane plane, Matrix viewProjection)
		{
			// See if we're horizontal
			Direction norm = plane.DirZ;
			// A horizontal plane always gets the world X and Y axes, whatever its own axes are.
			if (norm.IsParallelTo(Direction.DirZ))
			{
				return new Plane(plane.Origin, Direction.DirX, Direction.DirY);
			}
			Point3D expectedMeasurementPoint = plane.Origin;

			// Project the z-axis onto the plane from our measurement origin and take this as +y.
			Direction measurementDir = (plane.ProjectPoint(expectedMeasurementPoint + Direction.DirZ.UnitVector).Point - plane.Origin).Direction;

			// Take the cross product of the normal and measurement direction as the +x.
			Direction extensionDir = Vector.Cross(plane.DirZ, measurementDir).Direction;

			Direction viewDir = viewProjection.Inverse * -(Direction.DirY);
			// The view's down direction is used for orientation only when X lies within 45° of it.
			// Otherwise the view's X is used, and X is flipped to agree with whichever reference
			// was chosen.
			if (Math.Abs(Vector.Dot(extensionDir, viewDir)) < Math.Sqrt(2.0) / 2.0)
			{
				viewDir = viewProjection.Inverse * Direction.DirX;
			}
			if (Vector.Dot(extensionDir, viewDir) < 0.0)
			{
				extensionDir = -extensionDir;
			}
			return new Plane(plane.Origin, extensionDir, measurementDir);
		}

		private static Direction? TryGetExtensionDirFromEdge(INominalEdge edge, Point3D start, Point3D end, Direction measurementDir)
		{
			Direction? edgeNormal = default(Direction?);
			foreach (INominalFace adjacentFace in edge.Faces)
			{
				// Find the plane that we'd like to see this extension on.
				if (((IDesignFace)adjacentFace).ModelerFace.Surface.GetSurface<IPlane>() != null)
				{
					// ModelerFace.GetSurfaceEvaluation can produce a non-unit vector in marginal cases.
					Direction faceNorm = EvalDesignEdgeProportionOutwardNormal(edge, adjacentFace,
						0.5);
					if (!edgeNormal.HasValue)
						edgeNormal = faceNorm;
					else
					{
						Direction bestNormal;
						SelectBestNormal(edgeNormal.Value, faceNorm, out bestNormal);
						edgeNormal = bestNormal;
					}
				}
			}
			return edgeNormal;
		}

		private static void SelectBestNormal(Direction edgeNorm1, Direction edgeNorm2,
			out Direction bestEdgeNorm)
		{
			int badness1 = ExtensionBadness(edgeNorm1);
			int badness2 = ExtensionBadness(edgeNorm2);

			Direction? bestNormal = default(Direction?);
			if (badness1 < badness2)
				bestNormal = edgeNorm1;
			else if (badness2 < badness1)
				bestNormal = edgeNorm2;
			else
			{
				// When likely equally good, default to whichever mostly positive direction we have.
				// We want to favor +Z.
				for (int i = 2; i >= 0 && !bestNormal.HasValue; i--)
				{
					if (!Math.Abs(edgeNorm1[i]).EqualLengths(Math.Abs(edgeNorm2[i])))
					{
						if (Math.Abs(edgeNorm1[i]) > Math.Abs(edgeNorm2[i]))
							bestNormal = edgeNorm1;
						else
							bestNormal = edgeNorm2;
					}
					else if (!edgeNorm1[i].EqualLengths(edgeNorm2[i]))
					{
						if (edgeNorm1[i] > edgeNorm2[i])
							bestNormal = edgeNorm1;
						else
							bestNormal = edgeNorm2;
					}
				}
			}
			if (bestNormal.HasValue)
				bestEdgeNorm = bestNormal.Value;
			else
				bestEdgeNorm = edgeNorm1;
		}

		private static int ExtensionBadness(Direction extension)
		{
			// Lower scores are preferred. Exact world axes rank before parallel ones, with Z
			// before X before Y. Zero directions rank last.
			if (extension.IsZero)
				return 10101;
			if (extension == Direction.DirZ)
				return 1;
			if (extension.IsParallelTo(Direction.DirZ))
				return 2;
			if (extension == Direction.DirX)
				return 3;
			if (extension.IsParallelTo(Direction.DirX))
				return 4;
			if (extension == Direction.DirY)
				return 5;
			if (extension.IsParallelTo(Direction.DirY))
				return 6;
			if (extension.IsPerpendicularTo(Direction.DirZ))
				return 7;
			if (extension.IsPerpendicularTo(Direction.DirX))
				return 8;
			if (extension.IsPerpendicularTo(Direction.DirY))
				return 9;
			return 10;
		}

		/// <summary>
		/// Gets the length to offset extensions from points measured from.
		/// </summary>
		public static double GetDefaultExtensionLength
		{
			get
			{
				// This is a fixed length in model units, used to offset extensions from the points
				// being measured.
				return (0.01128888888 / 2.0);
			}
		}

		/// <summary>
		/// Get a direction of measurement along which to compare geometries at points on said geometries.
		/// </summary>
		public static bool GetDirection(Point3D pointA, Point3D pointB,
			ICollection<Direction> limits, out Direction measurementDir)
		{
			measurementDir = Direction.Zero;
			var l = DirectionLimitType.None;

			// The first limit sets the direction. The next non-parallel limit replaces it with
			// their cross product, the direction perpendicular to both. Every later limit must be
			// perpendicular to that result, or the call fails.
			foreach (Direction limitDir in limits)
			{
				switch (l)
				{
					case DirectionLimitType.None:
						measurementDir = limitDir;
						l = DirectionLimitType.Perpendicular;
						break;
					case DirectionLimitType.Perpendicular:
						Direction ptDir = Vector.Cross(measurementDir, limitDir).Direction;
						if (!ptDir.IsZero)
						{
							measurementDir = ptDir;
							l = DirectionLimitType.Parallel;
						}
						break;
					case DirectionLimitType.Parallel:
						if (!measurementDir.IsPerpendicularTo(limitDir))
						{
							return false;
						}
						break;
				}
			}
			switch (l)
			{
				case DirectionLimitType.None:
					// Use point difference.
					measurementDir = (pointB - pointA).Direction;
					break;
				case DirectionLimitType.Perpendicular:
					// Use component of point difference, constrained to point difference for an idea
					// that as multiple axes, geometry, points are measured, the dimension makes a similar
					// reading.  Reverse measurement direction if needed.
					Vector diff = pointB - pointA;
					// When only one limit direction exists, the measurement uses the part of the
					// point difference perpendicular to it. If the points differ only along the
					// limit, the result is zero and the call fails.
					diff = diff - diff.GetComponent(measurementDir);
					measurementDir = diff.Direction;
					break;
				case DirectionLimitType.Parallel:
					// A fully constrained direction is flipped so it points from pointA toward
					// pointB.
					if (Accuracy.LengthIsNegative(Vector.Dot(measurementDir, pointB - pointA)))
						measurementDir = -measurementDir;
					break;
				default:
					measurementDir = Direction.Zero;
					break;
			}
			// Accept non-zero directions as successes.
			return !measurementDir.IsZero;
		}

		public static Point3D GetPointOnGeometry(IGeometry geom)
		{
			// This returns the point of geom nearest the world origin.
			return geom.ProjectPoint(Point3D.Origin);
		}

		/// <summary>
		/// Returns the limiting directions for how <paramref name="geom"/> may be measured.
		/// An <see cref="IHasAxis"/> is limiting in that geometries that implement it may only
		/// be measured parallel to their direction.  An <see cref="IHasPlane"/> is limiting
		/// in that geometries that implement it can not be measured parallel to the plane of
		/// the geometry.
		/// </summary>
		public static ICollection<Direction> GetLimits(IGeometry geom)
		{
			var ha = geom as IHasAxis;
			if (ha != null)
			{
				return CollectionHelper.Create(ha.Direction);
			}
			var hp = geom as IHasPlane;
			if (hp != null)
			{
				// A planar geometry contributes both in-plane axes. Measuring across that plane is
				// then taken along their cross product.
				return CollectionHelper.Create(hp.DirX, hp.DirY);
			}
			return EmptyCollection<Direction>.Default;
		}

		/// <summary>
		/// Returns the priority that a collection of direction limits has with respect to
		/// another collection of non-null direction limits when resolving a measuring direction.
		/// The higher the limits count the lower the priority (e.g. when a point is measured
		/// relative to a line relative to a plane, the point and line are limiting factors as
		/// opposed to the plane).  In this case, the line and point have relative priority to
		/// the plane (<c>2</c> and <c>0</c> respectively), and among each other are ambivalent
		/// (<c>2 == 2</c>).
		/// </summary>
		public static int PriorityForUseInExtensionDirection(ICollection<Direction> limits)
		{
			if (limits == null)
				return -1;
			switch (limits.Count)
			{
				case 1:
					// Skew lines, points or skew line and point measured together.
					return 2;
				case 2:
					// Planes or lines in a plane or point in a plane
					return 1;
				default:
					// Curves or surfaces can't be measured.
					return 0;
			}
		}

		/// <summary>
		/// Returns the most extreme point of <paramref name="derivedGeom"/> in a direction parallel to
		/// <paramref name="extensionDir"/> substracted by half the distance between the most extreme point in the
		/// direction of <paramref name="extensionDir"/> and the least extreme point in the direction opposite
		/// <paramref name="extensionDir"/>.  The point returned is only valid should it be in the same directional
		/// plane as represented by <paramref name="extensionDir"/> and <paramref name="measurementDir"/> at
		/// <paramref name="originPoint"/>.
		/// </summary>
		public static Point3D? TryGetExtremeReferencePoint(IEvalContext context,
			bool forcePaperSpace, IDerivedGeometry derivedGeom, Direction measurementDir,
			Point3D originPoint, Direction extensionDir)
		{
			if (context == null || derivedGeom == null || measurementDir.IsZero || extensionDir.IsZero)
				return null;
			IHasExtremes hasExtremes = derivedGeom as IHasExtremes;
			if (hasExtremes == null)
				return null;

			// Normal of measurement plane
			Direction normalMeasurePlane = Direction.Cross(measurementDir, extensionDir);
			if (normalMeasurePlane.IsZero)
				return null;

			Point3D extreme;
			Point3D? extremePlus = default(Point3D?);
			Point3D? extremeMinus = default(Point3D?);
			if (hasExtremes.TryGetExtremePoint(context, forcePaperSpace, extensionDir, normalMeasurePlane, measurementDir, out extreme))
			{
				extremePlus = extreme;
			}
			if (hasExtremes.TryGetExtremePoint(context, forcePaperSpace, extensionDir, -normalMeasurePlane, measurementDir, out extreme))
			{
				extremeMinus = extreme;
			}

			Point3D? pointOfInterest = default(Point3D?);
			// We know what to measure for a good extension length, only use a valid extreme point.
			if (extremePlus.HasValue && extremeMinus.HasValue)
				pointOfInterest = extremePlus.Value + (0.5 * (extremeMinus.Value - extremePlus.Value));
			else if (extremePlus.HasValue)
				pointOfInterest = extremePlus;
			else if (extremeMinus.HasValue)
				pointOfInterest = extremeMinus;
			else
				pointOfInterest = null;
			// The other point isn't insane
			if (pointOfInterest.HasValue && !Accuracy.LengthIsZero(Vector.Dot(pointOfInterest.Value - originPoint, measurementDir)))
				pointOfInterest = null;

			// The point to measured from this one geometry
			return pointOfInterest;
		}

		public static Direction TryGetExtensionDirection(
			Direction measurementDir,
			IGeometry g1, ICollection<Direction> limits1,
			IGeometry g2, ICollection<Direction> limits2)
		{
			Direction? extension;
			// The limits of g1 take precedence. A single axis is used as the extension direction,
			// and a plane gives its oriented in-plane Y.
			if (limits1.Count == 1)
			{
				// Perpendicular
				extension = limits1.GetFirstMember();
			}
			else if (limits1.Count == 2)
			{
				// Well, if we extend this plane, parallel to the other direction, then we see the dimension.
				extension = GetExtensionInPlane(limits1);
			}
			else if (limits2.Count == 1)
			{
				// Use the plane direction.
				extension = limits2.GetFirstMember();
			}
			else if (limits2.Count == 2)
			{
				// Well, if we extend this plane, parallel to the other direction, then we see the dimension.
				extension = GetExtensionInPlane(limits2);
			}
			else if (limits1.Count == 0 && limits2.Count == 0)
			{
				extension = null;
			}
			else
			{
				extension = null;
			}

			// Canonical perpendicular extension
			if (!extension.HasValue)
				extension = measurementDir.ArbitraryPerpendicular;
			extension = StabilizeExtensionFlip(extension.Value);
			return extension.Value;
		}

		private static Direction StabilizeExtensionFlip(Direction extensionDir)
		{
			// Non-horizontal directions are flipped to point toward +Z. Horizontal ones are
			// flipped toward +Y, so the same geometry always gets the same side.
			if (!extensionDir.IsPerpendicularTo(Direction.DirZ))
			{
				if (Accuracy.AngleIsNegative(Vector.Dot(Direction.DirZ, extensionDir)))
					extensionDir = -extensionDir;
			}
			else
			{
				if (Accuracy.AngleIsNegative(Vector.Dot(Direction.DirY, extensionDir)))
					extensionDir = -extensionDir;
			}
			return extensionDir;
		}

		private static Direction? GetExtensionInPlane(ICollection<Direction> limits)
		{
			if (limits == null || limits.Count < 2)
				return null;
			Direction limit0 = default(Direction), limit1 = default(Direction);
			using (IEnumerator<Direction> iter = limits.GetEnumerator())
			{
				iter.MoveNext();
				limit0 = iter.Current;
				iter.MoveNext();
				limit1 = iter.Current;
			}
			// Only the first two limits are used. The returned direction is the upward-leaning
			// in-plane Y from GetOrientedPlane.
			return GetOrientedPlane(new Plane(Point3D.Origin, limit0, limit1)).DirY;
		}

		/// <summary>
		/// Given a sketch <see cref="IEvaluation"/>, returns a non-null list of all <see cref="IDimension"/>s that
		/// <see cref="IDatum"/> contains wherein at least one of the determinants of an item points at
		/// <paramref name="sketchEval"/>.
		/// </summary>
		public static IList<IDimension> GetDimensions(IEvaluation sketchEval)
		{
			var parent = sketchEval.GetParent<IDatum>();

			if (parent == null)
			{
				// Section curves have no datum of their own, so the active super-sketch
				// container's datum is searched instead.
				if (sketchEval is SectionCurve || sketchEval.Parent is SectionCurve)
				{
					parent = UserInterface.Session.ApplicationContext.SuperSketchContext.GetActiveSketchContainer().GetParent<IDatum>();
				}
				if (parent == null)
				{
					return new List<IDimension>();
				}
			}

			var allDims = parent.GetChildren<IDimension>();
			var matchingDims = new List<IDimension>();

			foreach (IDimension dim in allDims)
			{
				if (dim.IsSuperSketchDimension)
				{
					// Check all of the determinants for that.
					var sketchDimProxy = dim.SuperSketchDimensionProxy;
					if (sketchDimProxy != null)
					{
						foreach (var selection in sketchDimProxy.DimensionSelections)
						{
							IEvaluation selectedEval = selection.Evaluation;
							if (selectedEval != null && selectedEval.Equals(sketchEval))
							{
								matchingDims.Add(dim);
								// Each dimension is added at most once, at its first matching
								// selection or determinant.
								break;
							}
						}
					}
				}
				else
				{
					// Check all of the determinants for that.
					foreach (IDerivedGeometry item in dim.Items)
					{
						bool matches = false;
						foreach (IEvaluation determinant in item.Determinants(dim.Context))
						{
							if (determinant != null && determinant.Equals(sketchEval))
							{
								matches = true;
								matchingDims.Add(dim);
								break;
							}
						}
						if (matches)
							break;
					}
				}
			}

			return matchingDims;
		}

		/// <summary>
		/// Given a sketch <see cref="IEvaluation"/>, returns a non-null list of all
		/// <see cref="IDimensionPresentation"/> contained by its <see cref="IDatum"/> that could be representing
		/// some dimension that has a determinant referencing <paramref name="sketchEval"/>.
		/// </summary>
		public static IList<IDimensionPresentation> GetDimensionPresentations(IEvaluation sketchEval, bool dimsOnChildren = true)
		{
			IDatum parent = sketchEval.GetParent<IDatum>();

			if (parent == null)
			{
				return new List<IDimensionPresentation>();
			}

			ICollection<IEvaluation> evals = new List<IEvaluation>() { sketchEval };
			if (dimsOnChildren)
			{
				var sketchPrim = sketchEval as ISketchCurve;
				if (sketchPrim != null)
				{
					// Support for dimensions that apply to these types.
					evals.AddUnique(sketchPrim.GetChildren<ICurvePoint>());
				}
			}

			var allDimPresents = parent.GetChildren<IDimensionPresentation>();
			var matchingDimPresents = new List<IDimensionPresentation>();

			foreach (IDimensionPresentation dimPresent in allDimPresents)
			{
				if (dimPresent.Dimension.IsSuperSketchDimension)
				{
					// Check all of the determinants for that.
					var sketchDimProxy = dimPresent.Dimension.SuperSketchDimensionProxy;
					if (sketchDimProxy != null)
					{
						foreach (var selection in sketchDimProxy.DimensionSelections)
						{
							IEvaluation selectedEval = selection.Evaluation;
							if (selectedEval != null && evals.Contains(selectedEval))
							{
								matchingDimPresents.Add(dimPresent);
								break;
							}
						}
					}
				}
				else
				{
					// Check all of the determinants for that.
					foreach (IDerivedGeometry item in dimPresent.Dimension.Items)
					{
						bool matches = false;
						foreach (IEvaluation determinant in item.Determinants(dimPresent.Context))
						{
							if (determinant != null && evals.Contains(determinant))
							{
								matches = true;
								matchingDimPresents.Add(dimPresent);
								break;
							}
						}
						if (matches)
							break;
					}
				}
			}
			return matchingDimPresents;
		}

		/// <summary>
		/// Given a set of <see cref="ISketchDimensionProxy"/>, returns a non-null list of
		/// <see cref="IDimensionPresentation"/>.
		/// </summary>
		public static IList<IDimensionPresentation> GetDimensionPresentations(IList<ISketchDimensionProxy> dimensionProxies)
		{
			List<IDimensionPresentation> matchingDimPresents = new List<IDimensionPresentation>();
			if (dimensionProxies.IsEmpty())
				return matchingDimPresents;

			List<IDatum> validDatums = new List<IDatum>();

			foreach (ISketchDimensionProxy dimensionProxy in dimensionProxies)
			{
				// Each datum's presentations are scanned once, however many proxies share that
				// datum.
				foreach (IDatum datum in dimensionProxy.DimensionSelections.Select(p => p.Evaluation.GetParent<IDatum>()))
				{
					if (datum == null)
						continue;
					if (validDatums.Contains(datum) == false)
					{
						validDatums.Add(datum);

						var allDimPresents = datum.GetChildren<IDimensionPresentation>();

						foreach (IDimensionPresentation dimPresent in allDimPresents)
						{
							if (dimPresent.Dimension.IsSuperSketchDimension)
							{
								// Check all of the determinants for that.
								var sketchDimProxy = dimPresent.Dimension.SuperSketchDimensionProxy;
								if (sketchDimProxy != null)
								{
									if (dimensionProxies.Contains(sketchDimProxy))
									{
										matchingDimPresents.Add(dimPresent);
									}
								}
							}
						}
					}
				}
			}
			return matchingDimPresents;
		}

		/// <summary>
		/// Whether or not <paramref name="eval"/> picks a sketch curve that isn't generated and is therefore
		/// eligible for creating a sketch dimension.
		/// </summary>
		public static bool IsValidSketchCurveSelection(DerivedGeometryPickResult eval)
		{
			Argument.IsNotNull("Invalid pick for dimension", eval);
			// The ?. operator makes a pick without a sketch curve compare null with false, so the
			// method returns false.
			return eval.DimensionSpaceEval.GetParentOrSelf<ISketchCurve>()?.IsGeneratedCurve == false;
		}

        /// <summary>
        /// Returns true when dimension and dependentDimension are the same object, or when
        /// dependentDimension is reachable from dimension through the dependent-on dimensions that
        /// DCMDataManagerBase reports, searched depth first. There is no visited set, so a
        /// dependency graph that already contains a cycle not passing through dependentDimension
        /// would recurse without end.
        /// </summary>
        public static bool CheckCircularDependency(IEvaluation dimension, IEvaluation dependentDimension)
        {
            // Determine whether creating this dimension will create a circular dependency, for example calculated dimensions such as distance between points.
            // By mistake or not, adding a dimension which depends on another dimension(or it's references points) and this dimenison can create a circular dependency when dragging points.
            if (((object)dimension).Equals((object)dependentDimension))
                return true;

            // Find what we're dependent on dimensionally and go through those recursively.
            IList<IEvaluation> dependentOnDims;
            // When the data manager reports no dependency list, the dimension is treated as having
            // no dependencies and the result is false.
            if (DCMDataManagerBase.Instance.GetDependentOnDimensions(dimension, out dependentOnDims))
            {
                // See if we're dependent on the dependent dimension directly.
                if (dependentOnDims.Contains(dependentDimension))
                {
                    return true;
                }

                // Hmm.  We're not dimensionally dependent directly, what about this dimension's children?
                foreach (var child in dependentOnDims)
                {
                    // Recursion covers indirect chains such as A on B on C, so asking whether A
                    // depends on C is answered true even though C is not in A's direct list.
                    if (CheckCircularDependency(child, dependentDimension))
                        return true;
                }
            }
            return false;
        } // CheckCircularDependency

    }
}
