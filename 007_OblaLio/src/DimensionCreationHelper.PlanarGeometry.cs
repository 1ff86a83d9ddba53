using System;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
	/// <summary>
	/// Contains methods to help create dimensions while minimizing code replication.
	/// </summary>
	public partial class DimensionCreationHelper
	{
		#region Hack methods to deal with reversed directions
		/// <summary>
		/// Returns the direction unchanged when end projects onto or ahead of start along it, and
		/// negated when end projects behind start. Example: start (0,0,0), end (-5,0,0), direction
		/// +X gives param -5, so -X is returned. A zero param (end level with start) keeps the
		/// original direction.
		/// </summary>
		private static Direction FixHackDimensionDirection(Point3D start, Point3D end, Direction originalDirection)
		{
			// measurementDir is broken, and points the opposite of
			// where it should, so a hack is needed to make sure 
			// that the measure direction points the right way
			
			// There is no easy implementation of the reverse of this hack
			// so all checks must occur on the measurement direction FIRST.
			Direction correctDirection = originalDirection;

			ILine lineAlongMeasurementDirection = new Line(start, correctDirection);

			// The check is on the projection parameter alone, so any offset of end perpendicular
			// to the direction has no effect on the result.
			if (lineAlongMeasurementDirection.ProjectPoint(end).Param < 0)
			{
				correctDirection = -correctDirection;
			}

			return correctDirection;
		}

		private static ILinearDimensionGeometry CreatePointPointLinearDirectedDimensionGeometry(Point3D start, Point3D end, Direction measurementDir, Direction extensionDir)
		{
			// The direction must be corrected before the geometry is built, because
			// LinearDimensionGeometry takes it as given and there is no reverse step afterwards.
			measurementDir = FixHackDimensionDirection(start, end, measurementDir);
			return new LinearDimensionGeometry(measurementDir, extensionDir, start, end); 
		}

		/// <summary>
		/// Builds chamfer geometry from two views of the same points: the original segment and a
		/// copy rotated 45 degrees about the plane normal through start.
		/// </summary>
		private static IChamferDimensionGeometry CreateChamferDimensionGeometry(
			Point3D start, Point3D end, Direction measurementDir, Direction extensionDir, IPlane plane)
		{
			// Calculate the rotation axis direction.
			Direction calculatedDirection = Vector.Dot(Vector.Cross(measurementDir, extensionDir), plane.DirZ) < 0 ?
				-plane.DirZ : plane.DirZ;
			
			// The chamfer ordinates don't use a perpendicular extension vector
			// but rather a vector that's at a 45 degree angle from the chamfer direction.
			// Therefore, we must transform the given points to rotate 45 degrees around the plane normal through the start point.
			Matrix rotation = Matrix.CreateRotationAboutAxis(new Line(start, calculatedDirection), System.Math.PI / 4);
			// The segment is taken before the rotation so the geometry keeps the chamfer as it
			// really lies, next to the rotated copy used for measuring.
			LineSegment unraveled = new LineSegment(start, end);

			// Transform the points so that the measurement dimension will be correctly created.
			start = rotation * start;
			// Start lies on the rotation axis, so rotating it leaves it in place; only end and the
			// direction actually move.
			end = rotation * end;
			// The measurement direction is rotated with the points so the direction check below
			// compares vectors in the same rotated frame.
			measurementDir = rotation * measurementDir;

			// Hack to fix the direction of the measurement vector.
			measurementDir = FixHackDimensionDirection(start, end, measurementDir);

			// The first segment is unrotated and the second rotated; their order is fixed by the
			// constructor and must not be swapped.
			return new ChamferDimensionGeometry(unraveled, new LineSegment(start, end), plane, measurementDir);
		}


		/// <summary>
		/// Single-point form: start is passed as both ends, so the direction check is skipped,
		/// since it would always see a zero parameter.
		/// </summary>
		private static ILinearDimensionGeometry CreatePointPointLinearDirectedDimensionGeometry(Point3D start, Direction measurementDir, Direction extensionDir)
		{
			// The given measurement direction is used as is; callers of this overload own its
			// sign.
			return new LinearDimensionGeometry(measurementDir, extensionDir, start, start); 
		}
		#endregion

		#region Angular Dimensions

		/// <summary>
		/// Creates the geometry needed to make a planar angular dimension.
		/// </summary>
		/// <param name="derivedCurve0">The first derived curve.</param>
		/// <param name="derivedCurve1">The second derived curve.</param>
		/// <param name="view0">The first view.</param>
		/// <param name="view1">The second view.</param>
		/// <param name="trimFirstReference">Whether or not to trim the first reference on the dimension.</param>
		/// <param name="trimSecondReference">Whether or not to trim the second reference on the dimension.</param>
		/// <param name="curve0relation">A sign representing the direction of the first curve.</param>
		/// <param name="curve1relation">A sign representing the direction of the second curve</param>
		/// <param name="transformToPlane0">The required transformation to come into the dimension's space from the native space of the first item..</param>
		/// <param name="transformToPlane1">The required transformation to come into the dimension's space from the native space of the second item.</param>
		/// <param name="plane">The plane the dimension sits on.</param>
		/// <param name="context">The current context	, used to get the correct transformation for the view</param>
		/// <param name="createdInVersion">The version of OblaLio in which the dimension was created.</param>
		/// <returns></returns>
		public static IAngularDimensionGeometry CreatePlanarAngularDimensionGeometry(
			IDerivedProjectedTrimmedCurve derivedCurve0, IDerivedProjectedTrimmedCurve derivedCurve1, 
			IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference, 
			bool curve0relation, bool curve1relation, Matrix transformToPlane0, Matrix transformToPlane1, 
			IPlane plane, IEvalContext context, BuildVersion.MajorReleaseVersions createdInVersion, bool forcePaperSpace)
		{
			// Builds the angle between two projected curves. Every failure path returns the shared
			// invalid instance rather than throwing or returning null.
			ITrimmedCurve[] trimmedCurves;
			if (!TryGetProjectedTrimmedCurves(derivedCurve0, derivedCurve1, transformToPlane0, transformToPlane1, plane, context, forcePaperSpace, out trimmedCurves))
			{
				return InvalidDimensionData.Instance;
			}

			// Both curves are needed below, so a short array or a null entry counts as failure,
			// just as a failed projection does.
			if (trimmedCurves == null || trimmedCurves.Length < 2)
			{
				return InvalidDimensionData.Instance;
			}

			if(trimmedCurves[0] == null || trimmedCurves[1] == null)
			{
				return InvalidDimensionData.Instance;
			}
			                        		
			// Dimensions created in v162 or later reject point curves and instead fall back on the
			// line direction for zero-length results. Older ones keep the zero-length point
			// comparison, so existing files evaluate as they did.
			bool validate0IsPointCurve = (createdInVersion >= BuildVersion.MajorReleaseVersions.Release7Dev3);
			bool between0And1 = false;
			var derivedCurve0Line = trimmedCurves[0].GetGeometry<ILine>();
			var derivedCurve1Line = trimmedCurves[1].GetGeometry<ILine>();
			if (validate0IsPointCurve)
			{
				bool isStart0Point = trimmedCurves[0].IsGeometry<IPointCurve>();
				// This flag is assigned here but is not read again in this method.
				between0And1 = trimmedCurves[1].IsGeometry<IPointCurve>();
				if (isStart0Point || between0And1)
				{
					return InvalidDimensionData.Instance;
				}
			}
			else
			{	// Because we check for 0 curve length, and don't do the PointCurve check, we have to make sure that 
				// we don't TrimmedCurve.Create on a 0 length curve.
				if (trimmedCurves[1].StartPoint == trimmedCurves[1].EndPoint || trimmedCurves[0].StartPoint == trimmedCurves[0].EndPoint)
				{
					return InvalidDimensionData.Instance;
				}
			}

			// A reference direction is the chord from start to end of the trimmed curve. For a
			// curve that is not a line, this differs from its tangent.
			Direction directionRef0 = (trimmedCurves[0].EndPoint - trimmedCurves[0].StartPoint).Direction;
			Direction directionRef1 = (trimmedCurves[1].EndPoint - trimmedCurves[1].StartPoint).Direction;
			if (validate0IsPointCurve)
			{
				// A zero chord can only reach this point on the newer path; the underlying line's
				// direction stands in for it when the curve is a line.
				if (directionRef0.IsZero && derivedCurve0Line != null)
				{
					directionRef0 = derivedCurve0Line.Direction;
				}
				if (directionRef1.IsZero && derivedCurve1Line != null)
				{
					directionRef1 = derivedCurve1Line.Direction;
				}

				if (directionRef0.IsZero || directionRef1.IsZero )
				{
					return InvalidDimensionData.Instance;
				}
			}

			// A false relation flips the reference, so the angle is measured on the other side of
			// that curve.
			if (!curve0relation)
			{
				directionRef0 = -directionRef0;
			}
			if (!curve1relation)
			{
				directionRef1 = -directionRef1;
			}

			// Parallel references have no intersection and no angle, so they are rejected before
			// the intersection is attempted.
			if(directionRef0.IsParallelTo(directionRef1))
			{
				// directions are parallel - fail
				return InvalidDimensionData.Instance;
			}

			// If both relations are negative or positive, switch the ordering of the PD's.
			// this doesn't affect the correctness of our dimension but does make the angle directed.
			if (!(curve0relation ^ curve1relation))
			{
				// When both relations are equal, both the directions and the curves are swapped
				// together so each direction stays paired with its curve. The trimming step checks
				// the same condition to pick views to match this swap.
				Variables.Swap(ref directionRef0, ref directionRef1);
				Variables.Swap(ref trimmedCurves[0], ref trimmedCurves[1]);
			}

			ILine extensionLine0 = new Line(trimmedCurves[0].StartPoint, directionRef0);
			ILine extensionLine1 = new Line(trimmedCurves[1].StartPoint, directionRef1);

			Point3D intersection;
			if (!DimensionHelper.TryGetIntersection(extensionLine0, extensionLine1, out intersection))
			{
				return InvalidDimensionData.Instance;
			}

			// Each interval is the span of its curve's end points along its own extension line.
			// CreatePositive orders them, so start param 0 and end param -3 give [-3, 0].
			var extensionParams0 = extensionLine0.ProjectPoint(trimmedCurves[0].StartPoint).Param;
			var extensionParams1 = extensionLine0.ProjectPoint(trimmedCurves[0].EndPoint).Param;
			Interval interval0 = Interval.CreatePositive(extensionParams0, extensionParams1);
			extensionParams0 = extensionLine1.ProjectPoint(trimmedCurves[1].StartPoint).Param;
			extensionParams1 = extensionLine1.ProjectPoint(trimmedCurves[1].EndPoint).Param;
			Interval interval1 = Interval.CreatePositive(extensionParams0, extensionParams1);

			// Trimming may replace the extension lines and intervals by reference; a failure here
			// invalidates the whole dimension.
			if (!TrimPlanarAngularDimensionGeometry(view0, view1, trimFirstReference, trimSecondReference,
				curve0relation, curve1relation, ref extensionLine0, ref extensionLine1, ref interval0, ref interval1))
			{
				return InvalidDimensionData.Instance;
			}

			return new AngularDimensionGeometry(
				extensionLine0, extensionLine1, interval0, interval1, intersection, plane, curve0relation, curve1relation);
		}
		#endregion

		#region Planar Trimming helper methods

		/// <summary>
		/// A helper function to determine if either view has trimming.
		/// </summary>
		/// <param name="view0">The first view in the dimension.</param>
		/// <param name="view1">The second view in the dimension.</param>
		/// <returns>True if one or both of the views have trimming, false otherwise.</returns>
		internal static bool HasAnnotationViewClipping(IAnnotationView view0, IAnnotationView view1)
		{
			// A null view counts as having no clipping.
			if ((view0 != null && view0.HasTrimmedCurveClipping) || (view1 != null && view1.HasTrimmedCurveClipping))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// A dumb function that actually does nothing,
		/// but was added to make the toric trimming change
		/// (What was previously incorrect code to trim the second reference)
		/// due to the high-risk nature of removing it.
		/// </summary>
		/// <param name="view0">The first annotation view.</param>
		/// <param name="view1">The second annotation view.</param>
		/// <returns></returns>
		internal static IAnnotationView GetFirstAnnotationView(IAnnotationView view0, IAnnotationView view1)
		{
			// view0 is always returned, even when it is null.
			return view0;
		}

		/// <summary>
		/// Protects against situations in which the 
		/// view for the second item is null by swapping
		/// the two annotation views
		/// </summary>
		/// <param name="view0">The first annotation view.</param>
		/// <param name="view1">The second annotation view.</param>
		/// <returns></returns>
		internal static IAnnotationView GetSecondAnnotationView(IAnnotationView view0, IAnnotationView view1)
		{
			// view0 is the fallback even when it is null, so a null result is still possible when
			// both views are null.
			if (view1 != null)
			{
				return view1;
			}
			return view0;
		}

		/// <summary>
		/// Helper function to test out a trim, and if it fails, resets the extension
		/// lines back to their original positions.
		/// </summary>
		/// <param name="view0">The first view, passed to the single helper function.</param>
		/// <param name="view1">The second view, passed to the single helper function.</param>
		/// <param name="trimFirstReference">Whether or not to trim the first reference.</param>
		/// <param name="trimSecondReference">Whether or not to trim the second reference.</param>
		/// <param name="curve0relation">The 0 relation on the dimension.</param>
		/// <param name="curve1relation">The 1 relation on the dimension.</param>
		/// <param name="extensionLine0">The first extension line. Upon function completion and failure, this parameter is reset.</param>
		/// <param name="extensionLine1">The second extension line. Upon function completion and failure, this parameter is reset.</param>
		/// <param name="interval0">The first interval, which will be changed if necessary due to successful trimming.</param>
		/// <param name="interval1">The second interval, which will be changed if necessary due to successful trimming.</param>
		/// <returns></returns>
		internal static bool TrimPlanarAngularDimensionGeometry(IAnnotationView view0, IAnnotationView view1,
			bool trimFirstReference, bool trimSecondReference, bool curve0relation, bool curve1relation,
			ref ILine extensionLine0, ref ILine extensionLine1, ref Interval interval0, ref Interval interval1)
		{
			// Clips each extension segment to its view. Lines and intervals are updated only for
			// references that are trimmed. A false return may leave the first reference already
			// updated when the second one fails. Any exception is turned into false.
			try
			{
				ITrimmedCurve extensionCurve0 = TrimmedCurve.Create(extensionLine0, interval0);
				ITrimmedCurve extensionCurve1 = TrimmedCurve.Create(extensionLine1, interval1);
				
				// Check direction relations to see if the references were swapped.
				if (!(curve0relation ^ curve1relation))
				{
					if (trimFirstReference)
					{
						extensionCurve0 = AnnotationViewHelper.ClipTrimmedCurve(DimensionCreationHelper.GetSecondAnnotationView(view0, view1), extensionCurve0);
						// Clipping can return a curve that is not a line, and that ends the trim
						// as a failure.
						extensionLine0 = extensionCurve0.GetCurve<ILine>();
						if (extensionLine0 == null)
						{
							return false;
						}

						// The interval is taken from the clipped curve so it stays paired with the
						// new line.
						interval0 = extensionCurve0.Interval;
					}
					if (trimSecondReference)
					{
						extensionCurve1 = AnnotationViewHelper.ClipTrimmedCurve(DimensionCreationHelper.GetFirstAnnotationView(view0, view1), extensionCurve1);
						extensionLine1 = extensionCurve1.GetCurve<ILine>();
						if (extensionLine1 == null)
						{
							return false;
						}

						interval1 = extensionCurve1.Interval;
					}
				}
				else
				{
					if (trimFirstReference)
					{
						extensionCurve0 = AnnotationViewHelper.ClipTrimmedCurve(DimensionCreationHelper.GetFirstAnnotationView(view0, view1), extensionCurve0);
						extensionLine0 = extensionCurve0.GetCurve<ILine>();
						if (extensionLine0 == null)
						{
							return false;
						}

						interval0 = extensionCurve0.Interval;
					}
					if (trimSecondReference)
					{
						extensionCurve1 = AnnotationViewHelper.ClipTrimmedCurve(DimensionCreationHelper.GetSecondAnnotationView(view0, view1), extensionCurve1);
						extensionLine1 = extensionCurve1.GetCurve<ILine>();
						if (extensionLine1 == null)
						{
							return false;
						}

						interval1 = extensionCurve1.Interval;
					}
				}
				return true;
			}
			catch (Exception)
			{
				// do nothing.
				return false;
			}
		}

		#endregion

		#region Diameter/Radial Dimensions

		/// <summary>
		/// Creates the geometry needed to make a planar diameter dimension.
		/// </summary>
		/// <param name="derivedTrimmedCurve">The derived trimmed curve.</param>
		/// <param name="transformToPlane0">The required transformation to come into the dimension's space from the native space of the item.</param>
		/// <param name="transformToPlane1">Unused, but present for historical reasons.</param>
		/// <param name="plane">The plane the dimension sits on.</param>
		/// <param name="context">The current context, used to get the correct transformation for the view</param>
		/// <param name="forcePaperSpace">Force the creation of the arc geometry into papers space regardless of where it had been.</param>
		/// <returns></returns>
		public static IDiaRadDimensionGeometry CreatePlanarDiameterDimensionGeometry(IDerivedProjectedTrimmedCurve derivedTrimmedCurve, Matrix transformToPlane0, Matrix transformToPlane1, IPlane plane, IEvalContext context, bool forcePaperSpace)
		{
			// A null arc from the derived geometry becomes the type's own invalid value, not the
			// shared invalid instance.
			Arc arc = PointOfCircleDerivedGeometry.GetDiaRadArc(derivedTrimmedCurve, transformToPlane0, transformToPlane1, plane, forcePaperSpace, context);
			if (arc == null)
			{
				return DiameterDimensionGeometry.Invalid;
			}

			return new DiameterDimensionGeometry(arc, plane);
		}

		/// <summary>
		/// Creates the geometry needed to make an arc length dimension
		/// </summary>
		/// <param name="flags">Flags defining the settings for the arc length dimension.</param>
		/// <param name="derivedTrimmedCurve">The derived trimmed curve.</param>
		/// <param name="transformToPlane0">The required transformation to come into the dimension's space from the native space of the first item.</param>
		/// <param name="transformToPlane1">The place the dimension sits on..</param>
		/// <param name="plane">The plane the dimension sits on.</param>
		/// <param name="context">The current context to retrieve the correct transform for the view.</param>
		/// <param name="forcePaperSpace">Force the creation of the arc geometry into papers space regardless of where it had been.</param>
		/// <returns>An object that can be used to create an arc length dimension.</returns>
		public static IArcLengthDimensionGeometry CreateArcLengthDimensionGeometry(DimensionCalculationFlags flags, IDerivedProjectedTrimmedCurve derivedTrimmedCurve, Matrix transformToPlane0, Matrix transformToPlane1, IPlane plane, IEvalContext context, bool forcePaperSpace)
		{
			// Arc length needs a circular arc of less than one full turn; anything else yields the
			// shared invalid instance.
			var trimmedCurve = PointOfCircleDerivedGeometry.GetDiaRadTrimmedCurve(derivedTrimmedCurve, transformToPlane0, transformToPlane1, plane, forcePaperSpace, context);
			if (trimmedCurve == null)
			{
				return InvalidDimensionData.Instance;
			}

			var circle = trimmedCurve.GetCurve<ICircle>();
			if (circle == null)
			{
				return InvalidDimensionData.Instance;
			}
			// do not support arcs longer than 360 degrees
			if (trimmedCurve.Interval.Span >= Circle.CircleParameterization.Range.Span)
			{
				return InvalidDimensionData.Instance;
			}

			// the x direction of an arc needs to be parallel to the dim plane's x, otherwise they'll draw in the wrong direction
			var arc = new Arc(circle.Origin, trimmedCurve.StartPoint, trimmedCurve.EndPoint, circle.DirZ);
			// The arc is rebuilt with its ends swapped and the plane normal, so the same span is
			// kept but runs the other way about the flipped axis.
			if (arc.DirZ.IsOppositeTo(plane.DirZ))
			{
				arc = (Arc)ArcFactory.CreateArc(arc.Origin, arc.EndPoint, arc.StartPoint, plane.DirZ, false);
			}

			bool isLinear = false;
			// Linear takes priority over Radial when both flags are set. With neither set, spans
			// below a quarter turn are drawn linear: 1.2 rad gives linear, 1.6 rad gives radial.
			if ((flags & DimensionCalculationFlags.ArcLengthLinear) == DimensionCalculationFlags.ArcLengthLinear)
			{
				isLinear = true;
			}
			else if ((flags & DimensionCalculationFlags.ArcLengthRadial) == DimensionCalculationFlags.ArcLengthRadial)
			{
				isLinear = false;
			}
			else
			{
				isLinear = trimmedCurve.Interval.Span < System.Math.PI / 2;
			}
            
			return new ArcLengthDimensionGeometry(arc, plane, isLinear);
		}

		/// <summary>
		/// Creates the geometry needed to make a planar radial dimension.
		/// </summary>
		/// <param name="derivedTrimmedCurve">The derived trimmed curve.</param>
		/// <param name="transformToPlane0">The required transformation to come into the dimension's space from the native space of the item.</param>
		/// <param name="transformToPlane1">Unused, but present for historical reasons.</param>
		/// <param name="plane">The plane the dimension sits on.</param> 
		/// <param name="context">The current context, used to get the correct transformation for the view</param>
		/// <param name="forcePaperSpace">Forces the arc geometry into paper space regardless of where it had been.</param>
		/// <returns></returns>
		public static IDiaRadDimensionGeometry CreatePlanarRadialDimensionGeometry(IDerivedProjectedTrimmedCurve derivedTrimmedCurve, Matrix transformToPlane0, Matrix transformToPlane1, IPlane plane, IEvalContext context, bool forcePaperSpace)
		{
			Arc arc = PointOfCircleDerivedGeometry.GetDiaRadArc(derivedTrimmedCurve, transformToPlane0, transformToPlane1, plane, forcePaperSpace, context);
			if (arc == null)
			{
				return RadialDimensionGeometry.Invalid;
			}

			return new RadialDimensionGeometry(arc, plane);
		}

		#endregion

		#region Planar dimension helper methods
		/// <summary>
		/// Helper function to create a planar linear diameter dimension.
		/// </summary>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="itemA">The item to dimension.</param>
		/// <param name="viewA">The view in which the item is to be dimensioned.</param>
		/// <param name="presentationParent">The parent for the presentation.</param>
		/// <param name="geometry">The ege geometry.</param>
		/// <param name="textPos">The optional text position.</param>
		/// <param name="dim">The new dimension.</param>
		/// <param name="dimPresentation">The new dimension presentation.</param>
		public static void CreatePlanarLinearDiameterDimension(IFramedEvaluation dimensionParent, IDerivedGeometry itemA, IAnnotationView viewA, IFramedEvaluation presentationParent, IHasExtensionGeometry geometry, Point3D? textPos, out IDiameterDimension dim, out IDimensionPresentation dimPresentation)
		{
			// The dimension and its presentation are created only after the argument checks pass,
			// so a failed check leaves nothing behind.
			Argument.IsNotNull("geometry", geometry);
			Argument.IsNotNull("parent", dimensionParent);
			Argument.IsNotNull("presentationParent", presentationParent);
			Argument.IsNotNull("itemA", itemA);

			if (textPos == null)
			{
				// With no text position given, the text goes to the origin of the first extension
				// line.
				textPos = new Point3D(geometry.GetExtensionLine(0).Origin);
			}

			dim = DiameterDimension.Create(dimensionParent, itemA);
			dimPresentation = DimensionPresentation.Create(presentationParent, dim, viewA == null ? null : viewA.Moniker, null);
			var presEval = (IEvaluationWithDimensionCurve)dimPresentation;
			// The offset is taken against the presentation's own untrimmed geometry, not the
			// geometry passed in, which is used only for the default text position.
			presEval.PositionInstruction = new ExtensionOffsetPosition(presEval.CalculateUntrimmedGeometry() as IHasExtensionGeometry, textPos.Value);
		}

		/// <summary>
		/// Helper function to create a planar linear length dimension.
		/// </summary>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="itemA">The item to dimension.</param>
		/// <param name="viewA">The view in which the item is to be dimensioned.</param>
		/// <param name="presentationParent">The parent for the presentation.</param>
		/// <param name="geometry">The ege geometry.</param>
		/// <param name="textPos">The optional text position.</param>
		/// <param name="alignDir">The optional text alignment direction.</param>
		/// <param name="dim">The new dimension.</param>
		/// <param name="dimPresentation">The new dimension presentation.</param>
		public static void CreatePlanarLengthDimension(IFramedEvaluation dimensionParent, IDerivedGeometry itemA, IAnnotationView viewA, IFramedEvaluation presentationParent, IHasExtensionGeometry geometry, Point3D? textPos, AlignmentDirection? alignDir, out IPlanarLinearDimension dim, out IDimensionPresentation dimPresentation)
		{
			Argument.IsNotNull("geometry", geometry);
			Argument.IsNotNull("parent", dimensionParent);
			Argument.IsNotNull("presentationParent", presentationParent);
			Argument.IsNotNull("itemA", itemA);

			if (textPos == null)
			{
				textPos = new Point3D(geometry.GetExtensionLine(0).Origin);
			}

			dim = LengthDimension.Create(dimensionParent, itemA, alignDir);
			dimPresentation = DimensionPresentation.Create(presentationParent, dim, viewA == null ? null : viewA.Moniker, null);
			var presEval = (IEvaluationWithDimensionCurve)dimPresentation;
			// Unlike the other creators here, this one anchors the offset to the geometry passed
			// in.
			presEval.PositionInstruction = new ExtensionOffsetPosition(geometry, textPos.Value);
		}

		/// <summary>
		/// Helper function to create a Chamfer dimension.
		/// </summary>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="itemA">The item to dimension.</param>
		/// <param name="viewA">The view in which the item is to be dimensioned.</param>
		/// <param name="presentationParent">The parent for the presentation.</param>
		/// <param name="geometry">The ege geometry.</param>
		/// <param name="textPos">The optional text position.</param>
		/// <param name="flip">Whether or not the chamfer should be shown flipped.</param>
		/// <param name="dim">The new dimension.</param>
		/// <param name="dimPresentation">The new dimension presentation.</param>
		public static void CreateChamferDimension(IFramedEvaluation dimensionParent, IDerivedGeometry itemA, IAnnotationView viewA, IFramedEvaluation presentationParent, IDimensionGeometryData geometry, Point3D? textPos, bool flip, out IChamferDimension dim, out IDimensionPresentation dimPresentation)
		{
			Argument.IsNotNull("geometry", geometry);
			Argument.IsNotNull("parent", dimensionParent);
			Argument.IsNotNull("presentationParent", presentationParent);
			Argument.IsNotNull("itemA", itemA);

			if (textPos == null)
			{
				// This cast assumes the geometry has extension lines; otherwise this line throws
				// when no text position is given.
				textPos = new Point3D((geometry as IHasExtensionGeometry).GetExtensionLine(0).Origin);
			}

			dim = ChamferDimension.Create(dimensionParent, itemA);
			dimPresentation = DimensionPresentation.Create(presentationParent, dim, viewA == null ? null : viewA.Moniker, null);
			if (flip)
			{
				// The property is only written when true, so the presentation's default is kept
				// otherwise.
				dimPresentation.FlipChamferDimension = flip;
			}

			var presEval = (IEvaluationWithDimensionCurve)dimPresentation;
			presEval.PositionInstruction = new ExtensionOffsetPosition(geometry as IHasExtensionGeometry, textPos.Value);
		}

		/// <summary>
		/// Helper function for creating linear dimensions.
		/// </summary>
		/// <param name="presentationParent">The parent for the presentation.</param>
		/// <param name="pick0">The first pick result.</param>
		/// <param name="pick1">The second pick result.</param>
		/// <param name="geometry">The ege geometry.</param>
		/// <param name="textPos">The optional text position.</param>
		/// <param name="horizontal">The optional text alignment direction.</param>
		/// <param name="hitRadius">The hit radius.</param>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="dim">The new dimension.</param>
		/// <param name="dimPresentation">The new dimension presentation.</param>
		public static void CreatePlanarLinearDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult pick0, DerivedGeometryPickResult pick1, IHasExtensionGeometry geometry, Point3D? textPos, bool? horizontal, double? hitRadius, IFramedEvaluation dimensionParent, out ILinearDimension dim, out IDimensionPresentation dimPresentation)
		{
			IDerivedGeometry itemA = pick0.DimensionSpaceDerivedCurve;
			IDerivedGeometry itemB = pick1.DimensionSpaceDerivedCurve;
			Point3D? usedTextPos;
			CreateTwoPickLinearDimension(pick0.Presentation, pick1.Presentation, dimensionParent, itemA, itemB, pick0.View, pick1.View, presentationParent, geometry, textPos, horizontal, out usedTextPos, out dim, out dimPresentation);
			CreateLinearDimensionText(dim, usedTextPos, dimPresentation, hitRadius);
		}

		/// <summary>
		/// Helper function to create a two point type linear dimension, which is usually a standard linear dimension.
		/// </summary>
		/// <param name="present0">The first presentation to use in creating foreshortened linear dimension presentations.</param>
		/// <param name="present1">The second presentation to use in creating foreshortened linear dimension presentations.</param>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="itemA">The first item to dimension.</param>
		/// <param name="itemB">The second item to dimension.</param>
		/// <param name="viewA">The first view in which the item is to be dimensioned.</param>
		/// <param name="viewB">The second view in which the item is to be dimensioned.</param>
		/// <param name="presentationParent">The parent for the presentation.</param>
		/// <param name="geometry">The ege geometry.</param>
		/// <param name="textPos">The optional text position.</param>
		/// <param name="isHorizontal">Whetehr or not the dimension should be horizontal.</param>
		/// <param name="usedTextPos">The used text position.</param> 
		/// <param name="dim">The new dimension.</param>
		/// <param name="dimPresentation">The new dimension presentation.</param>
		public static void CreateTwoPickLinearDimension(IDimensionPresentation present0, IDimensionPresentation present1, IFramedEvaluation dimensionParent, IDerivedGeometry itemA, IDerivedGeometry itemB, IAnnotationView viewA, IAnnotationView viewB, IFramedEvaluation presentationParent, IHasExtensionGeometry geometry, Point3D? textPos, bool? isHorizontal, out Point3D? usedTextPos, out ILinearDimension dim, out IDimensionPresentation dimPresentation)
		{
			Argument.IsNotNull("geometry", geometry);
			Argument.IsNotNull("parent", dimensionParent);
			Argument.IsNotNull("presentationParent", presentationParent);
			Argument.IsNotNull("itemA", itemA);

			// The caller gets back the text position as passed, null included, before any default
			// is filled in.
			usedTextPos = textPos;

			if (textPos == null)
			{
				textPos = new Point3D(geometry.GetExtensionLine(0).Origin);
			}
			AlignmentDirection alignmentDirection;

			// Only the first determinant of each item is used, and only when it is a curve point;
			// otherwise the value stays null.
			ICurvePoint p1 = (itemA != null ? 
				itemA.Determinants(dimensionParent.Context).ToList().FirstOrDefault() : null) as ICurvePoint;
			ICurvePoint p2 = (itemB != null ?
				itemB.Determinants(dimensionParent.Context).ToList().FirstOrDefault() : null) as ICurvePoint;

			IHasCurveProxy curvePointProxy = p1 != null ? p1.Parent : null;
			IHasCurveProxy p2Parent = p2 != null ? p2.Parent : null;
			// With either point missing, the pick direction is zero and the ellipse check below
			// cannot succeed.
			Direction picksDirection = p1 != null && p2 != null ? new Direction(p1.Point, p2.Point) : Direction.Zero;

			// US 45244: Cannot place vertical dimension between two top most ellipse curve pick points on the sketch plane.
			// If Super Sketcher is enabled, the ellipse curve point proxy parent is not null, instead of the curve point.
			bool referenceIsParentEllipse = License.Instance.IsSuperSketcherEnabled && 
                                            curvePointProxy != null &&
                                            curvePointProxy.Equals(p2Parent) &&
                                            curvePointProxy.ProxyTrimmedCurve.Curve.IsGeometry<IEllipse>() &&
                                            (((IEllipse)curvePointProxy.ProxyTrimmedCurve.Curve).DirX.IsParallelTo(dimensionParent.Frame.DirX) ||
											 ((IEllipse)curvePointProxy.ProxyTrimmedCurve.Curve).DirX.IsParallelTo(dimensionParent.Frame.DirY))
											&&
											(picksDirection.IsParallelTo(dimensionParent.Frame.DirY) ||
											 picksDirection.IsParallelTo(dimensionParent.Frame.DirX));

			bool isEllipseFrameDirection = referenceIsParentEllipse;
			if (isHorizontal != null && !isEllipseFrameDirection)
			{
				alignmentDirection = isHorizontal == true ? AlignmentDirection.Horizontal : AlignmentDirection.Vertical;
			}
			else
			{
				alignmentDirection = AlignmentDirection.Optimum;
			}


			dim = TwoPickLinearDimension.Create(dimensionParent, itemA, itemB, alignmentDirection);
			dimPresentation = DimensionPresentation.Create(presentationParent, dim, viewA == null ? null : viewA.Moniker, viewB == null ? null : viewB.Moniker);
			// Foreshortening is switched on if either presentation is given, with the break line
			// placed at 0.2.
			if (present0 != null || present1 != null)
			{
				dimPresentation.Foreshortened = true;
				dimPresentation.Definition.BreakLineLocation = 0.2;
			}
			// No need to set them if they're null
			dimPresentation.StartForeshortenPresentation = present0;
			dimPresentation.EndForeshortenPresentation = present1;

			var presEval = (IEvaluationWithDimensionCurve)dimPresentation;
			presEval.PositionInstruction = new ExtensionOffsetPosition(presEval.CalculateUntrimmedGeometry() as IHasExtensionGeometry, textPos.Value);
		}
		#endregion

		#region Ordinate dimension helpers

		/// <summary>
		/// Creates the base of an ordinate dimension.
		/// </summary>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="itemA">The first item to dimension.</param>
		/// <param name="viewA">The view in which the item is to be dimensioned.</param>
		/// <param name="presentationParent">The parent for the presentation.</param>
		/// <param name="geometry">The ege geometry.</param>
		/// <param name="textPos">The optional text position.</param>
		/// <param name="dimBase">The new dimension.</param>
		/// <param name="dimPresentationBase">The new dimension presentation.</param>
		public static void CreateOrdinateDimensionBase4(IFramedEvaluation dimensionParent, IDerivedGeometry itemA, IAnnotationView viewA, IFramedEvaluation presentationParent, IHasExtensionGeometry geometry, Point3D? textPos, out IBaseOrdinateDimension dimBase, out IDimensionPresentation dimPresentationBase)
		{
			// Outputs are cleared first so they are already set if an argument check throws.
			dimBase = null;
			dimPresentationBase = null;

			Argument.IsNotNull("geometry", geometry);
			Argument.IsNotNull("parent", dimensionParent);
			Argument.IsNotNull("presentationParent", presentationParent);
			Argument.IsNotNull("itemA", itemA);

			if (textPos == null)
			{
				textPos = new Point3D(geometry.GetExtensionLine(0).Origin);
			}

			dimBase = BaseOrdinateDimension.Create(dimensionParent, itemA, AlignmentDirection.Optimum);
			dimPresentationBase = DimensionPresentation.Create(presentationParent, dimBase, viewA == null ? null : viewA.Moniker, null);
			var presEval = (IEvaluationWithDimensionCurve)dimPresentationBase;
			presEval.PositionInstruction = new ExtensionOffsetPosition(presEval.CalculateUntrimmedGeometry() as IHasExtensionGeometry, textPos.Value);
		}

		/// <summary>
		/// Creates the pair of an ordinate dimension (requiring the base beforehand.)
		/// </summary>
		/// <param name="foreshortenedPresentation">The presentation to use in creating foreshortened ordinate dimension presentations.</param>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="itemA">The first item to dimension.</param>
		/// <param name="itemB">The second item to dimension.</param>
		/// <param name="viewA">The first view in which the item is to be dimensioned.</param>
		/// <param name="viewB">The second view in which the item is to be dimensioned.</param>
		/// <param name="presentationParent">The parent for the presentation.</param>
		/// <param name="geometry">The ege geometry.</param>
		/// <param name="textPos">The optional text position.</param>
		/// <param name="dimBase">The base dimension to create the relationship with.</param>
		/// <param name="dimOffset">The new dimension.</param>
		/// <param name="dimPresentationOffset">The new dimension presentation.</param>
		public static void CreateOrdinateDimensionPair4(IDimensionPresentation foreshortenedPresentation, IFramedEvaluation dimensionParent, IDerivedGeometry itemA, IDerivedGeometry itemB, IAnnotationView viewA, IAnnotationView viewB, IFramedEvaluation presentationParent, IHasExtensionGeometry geometry, Point3D? textPos, IBaseOrdinateDimension dimBase, out IOffsetOrdinateDimension dimOffset, out IDimensionPresentation dimPresentationOffset)
		{
			dimOffset = null;
			dimPresentationOffset = null;

			Argument.IsNotNull("geometry", geometry);
			Argument.IsNotNull("parent", dimensionParent);
			Argument.IsNotNull("presentationParent", presentationParent);
			Argument.IsNotNull("itemA", itemA);

			if (textPos == null)
			{
				textPos = new Point3D(geometry.GetExtensionLine(0).Origin);
			}

			// itemA is checked but not passed; the offset dimension is built from itemB and the
			// base.
			dimOffset = OffsetOrdinateDimension.Create(dimensionParent, itemB, dimBase);
			dimPresentationOffset = DimensionPresentation.Create(presentationParent, dimOffset, viewA == null ? null : viewA.Moniker, viewB == null ? null : viewB.Moniker);
			if (foreshortenedPresentation != null)
			{
				dimPresentationOffset.Foreshortened = true;
				dimPresentationOffset.EndForeshortenPresentation = foreshortenedPresentation;
			}

			var presEval = (IEvaluationWithDimensionCurve)dimPresentationOffset;
			// The trailing 1 selects the second extension line for the offset, unlike the other
			// creators, which use the default.
			presEval.PositionInstruction = new ExtensionOffsetPosition(presEval.CalculateUntrimmedGeometry() as IHasExtensionGeometry, textPos.Value, 1);
		}

		/// <summary>
		/// Helper method to create a base ordinate dimension.
		/// </summary>
		/// <param name="presentationParent">The parent for the presentation.</param>
		/// <param name="itemA">The first item to dimension.</param>
		/// <param name="view0">The view in which the item is to be dimensioned.</param>
		/// <param name="geometry">The ege geometry.</param>
		/// <param name="textPos">The optional text position.</param>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="baseDim">The new dimension.</param>
		/// <param name="basePresent">The new dimension presentation.</param>
		public static void CreatePlanarOrdinateBaseDimension(IFramedEvaluation presentationParent, IDerivedGeometry itemA, IAnnotationView view0, IHasExtensionGeometry geometry, Point3D? textPos, IFramedEvaluation dimensionParent, out IBaseOrdinateDimension baseDim, out IDimensionPresentation basePresent)
		{
			// The base must exist before any offset pair, since pairs take it as a parameter.
			CreateOrdinateDimensionBase4(dimensionParent, itemA, view0, presentationParent, geometry, textPos, out baseDim, out basePresent);
			CreateOrdinateDimensionText(baseDim, basePresent);
		}

		/// <summary>
		/// Helper method to create an ordinate dimension pair.
		/// </summary>
		/// <param name="presentationParent">The parent for the presentation.</param>
		/// <param name="pick0">The first pick result.</param>
		/// <param name="pick1">The second pick result.</param>
		/// <param name="geometry">The ege geometry.</param>
		/// <param name="textPos">The optional text position.</param>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="baseDim">The base that the ordinate dimension will use to build a relationship.</param>
		/// <param name="offsetDim">The new dimension.</param>
		/// <param name="offsetPresent">The new dimension presentation.</param>
		public static void CreateOrdinateDimensionPair3(IFramedEvaluation presentationParent, DerivedGeometryPickResult pick0, DerivedGeometryPickResult pick1, IHasExtensionGeometry geometry, Point3D? textPos, IFramedEvaluation dimensionParent, IBaseOrdinateDimension baseDim, out IOffsetOrdinateDimension offsetDim, out IDimensionPresentation offsetPresent)
		{
			IDerivedGeometry itemA = pick0.DimensionSpaceDerivedCurve;
			IDerivedGeometry itemB = pick1.DimensionSpaceDerivedCurve;
			// pick1's presentation becomes the end foreshortening for the offset.
			CreatePlanarOrdinateOffsetDimension(pick1.Presentation, presentationParent, baseDim, itemA, itemB, pick0.View, pick1.View, geometry, textPos, dimensionParent, out offsetDim, out offsetPresent);
		}

		/// <summary>
		/// Helper method to create an ordinate dimension pair.
		/// </summary>
		/// <param name="foreshortenedPresentation">The presentation to use in creating foreshortened ordinate dimension presentations.</param>
		/// <param name="presentationParent">The parent for the presentation.</param>
		/// <param name="baseDim">The base that the ordinate dimension will use to build a relationship.</param>
		/// <param name="baseItem">The item to dimension to build the base from.</param>
		/// <param name="itemA">The item to dimension.</param>
		/// <param name="view0">The first view in which the item is to be dimensioned.</param>
		/// <param name="view1">The second view in which the item is to be dimensioned.</param>
		/// <param name="geometry">The ege geometry.</param>
		/// <param name="textPos">The optional text position.</param>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="offsetDim">The new dimension.</param>
		/// <param name="offsetPresent">The new dimension presentation.</param>
		public static void CreatePlanarOrdinateOffsetDimension(IDimensionPresentation foreshortenedPresentation, IFramedEvaluation presentationParent, IBaseOrdinateDimension baseDim, IDerivedGeometry baseItem, IDerivedGeometry itemA, IAnnotationView view0, IAnnotationView view1, IHasExtensionGeometry geometry, Point3D? textPos, IFramedEvaluation dimensionParent, out IOffsetOrdinateDimension offsetDim, out IDimensionPresentation offsetPresent)
		{
			CreateOrdinateDimensionPair4(foreshortenedPresentation, dimensionParent, baseItem, itemA, view0, view1, presentationParent, geometry, textPos, baseDim, out offsetDim, out offsetPresent);
			CreateOrdinateDimensionText(offsetDim, offsetPresent);
		}


		/// <summary>
		/// Helper method to create an angular dimension.
		/// </summary>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="itemA">The first item to dimension.</param>
		/// <param name="itemB">The second item to dimension.</param>
		/// <param name="viewA">The first view in which the item is to be dimensioned.</param>
		/// <param name="viewB">The second view in which the item is to be dimensioned.</param>
		/// <param name="presentationParent">The parent for the presentation.</param>
		/// <param name="textPos">The optional text position.</param>
		/// <param name="bitOne">A value that helps determine the direction of the angular dimension.</param>
		/// <param name="bitTwo">A value that helps determine the direction of the angular dimension.</param>
		/// <param name="dim">The new dimension.</param>
		/// <param name="dimPresentation">The new dimension presentation.</param>
		public static void CreatePlanarAngularDimension(IFramedEvaluation dimensionParent, IDerivedGeometry itemA, IDerivedGeometry itemB, IAnnotationView viewA, IAnnotationView viewB, IFramedEvaluation presentationParent, Point3D? textPos, bool bitOne, bool bitTwo, out IAngularDimension dim, out IDimensionPresentation dimPresentation)
		{
			// The two flags pass straight through to choose the angle's direction. The text
			// position has no default here, so a null value throws.
			dim = AngularDimension.Create(dimensionParent, itemA, itemB, bitOne, bitTwo);
			dimPresentation = DimensionPresentation.Create(presentationParent, dim, viewA == null ? null : viewA.Moniker, viewB == null ? null : viewB.Moniker);
			(dimPresentation as IEvaluationWithDimensionCurve).TextPosition = textPos.Value;
		}

		/// <summary>
		/// Helper method to create a diameter dimension.
		/// </summary>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="itemA">The first item to dimension.</param>
		/// <param name="viewA">The view in which the item is to be dimensioned.</param>
		/// <param name="presentationParent">The parent for the presentation.</param>
		/// <param name="diameterGeometry">The geometry needed to use this function to create diameter dimensions.</param>
		/// <param name="textPosition">The text position on the diameter dimension.</param>
		/// <param name="dimension">The new dimension.</param>
		/// <param name="dimPresentation">The new dimension presentation.</param>
		public static void CreatePlanarDiameterDimension(IFramedEvaluation dimensionParent, IDerivedGeometry itemA, IAnnotationView viewA, IFramedEvaluation presentationParent, IDiaRadDimensionGeometry diameterGeometry, Point3D textPosition, out IDiaRadDimension dimension, out IDimensionPresentation dimPresentation)
		{
			dimension = DiameterDimension.Create(dimensionParent, itemA);
			dimPresentation = DimensionPresentation.Create(presentationParent, dimension, viewA == null ? null : viewA.Moniker, null);
			var presEval = (IEvaluationWithDimensionCurve)dimPresentation;
			// Diameter placement uses the dia-rad position instruction instead of an extension
			// offset.
			presEval.PositionInstruction = DiaRadDimension.MakePositionInstruction(diameterGeometry, textPosition);
		}
		#endregion
	}
}
