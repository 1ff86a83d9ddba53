/*
 * Builds radial and arc-length dimensions together with their presentations, and supplies the line
 * geometry used to place dimension text: clamping a projected point to an interval and choosing an
 * end for a two-pick reference. It also remaps a derived geometry item from an occurrence into its
 * master's context.
 */
using OblaLio.Geometry;
using OblaLio.Annotations;

namespace OblaLio
{
	public partial class DimensionCreationHelper
	{
		/// <summary>
		/// Creates the dimension on itemA, then its presentation, tied to viewA's moniker or to no
		/// view when viewA is null; text placement goes through a position instruction built from
		/// the geometry.
		/// </summary>
		public static void CreatePlanarRadialDimension(IFramedEvaluation dimensionParent, IDerivedGeometry itemA, IAnnotationView viewA,	IFramedEvaluation presentationParent,IDiaRadDimensionGeometry diameterGeometry, Point3D textPosition, out IDiaRadDimension dimension, out IDimensionPresentation dimPresentation)
		{
			dimension = RadialDimension.Create(dimensionParent, itemA);
			dimPresentation = DimensionPresentation.Create(presentationParent, dimension, viewA == null ? null : viewA.Moniker, null);
			dimPresentation.PositionInstruction = DiaRadDimension.MakePositionInstruction(diameterGeometry, textPosition);
		}

		/// <summary>
		/// Unlike the radial variant, the text position is stored directly on the presentation and
		/// not through a position instruction.
		/// </summary>
		public static void CreatePlanarArcLengthDimension(IFramedEvaluation dimensionParent, IDerivedGeometry itemA, IAnnotationView viewA,	IFramedEvaluation presentationParent, IArcLengthDimensionGeometry arcLengthGeometry, Point3D textPosition, out IArcLengthDimension dimension, out IDimensionPresentation dimPresentation)
		{
			dimension = ArcLengthDimension.Create(dimensionParent, itemA, false);
			dimPresentation = DimensionPresentation.Create(presentationParent, dimension, viewA == null ? null : viewA.Moniker, null);
			dimPresentation.TextPosition = textPosition;
		}

		/// <summary>
		/// dist is the signed distance from the clamped point to arcPoint along the line direction;
		/// it is negative when arcPoint lies behind the clamped point.
		/// </summary>
		private static void GetClosestPointAlongTrimmedCurve(ILine line, Interval interval, Point3D arcPoint, out double dist, out Point3D closest)
		{
			closest = ClosestSidePoint(line, interval, arcPoint);
			dist = Vector.Dot(line.Direction, arcPoint - closest);
		}

		/// <summary>
		/// Projects the point onto the line and clamps the parameter to the interval, using
		/// Accuracy tolerance at both ends. With interval [0, 10], a projection at 12 gives 10, one
		/// at -3 gives 0, and one at 4 stays 4.
		/// </summary>
		public static double ClosestSideParam(ILine extLine, Interval geomInterval, Point3D textPoint)
		{
			double num = extLine.ProjectPoint(textPoint).Param;
			if (!Accuracy.LengthIsNegative(num - geomInterval.High))
			{
				return geomInterval.High;
			}
			if (!Accuracy.LengthIsPositive(num - geomInterval.Low))
			{
				return geomInterval.Low;
			}
			return num;
		}

		public static Point3D ClosestSidePoint(ILine extLine, Interval geomInterval, Point3D textPoint)
		{
			return extLine.Evaluate(ClosestSideParam(extLine, geomInterval, textPoint)).Point;
		}

		/// When point is located on or between points
		/// (if point is on both 0 and 1 selection point is closest point)
		/// if selected point is not on the end points the far point is sent
		public static double GetOverridingParamFor2PickReference(Point3D cursorPosition, ILine extLine, Interval interval)
		{
            double closestParam = ClosestSideParam(extLine, interval, cursorPosition);

            var siOffset = SymmetricIntervalOffset.CreateRelativeOffset(interval, closestParam);
            double interOffsetVal;
			// A relative offset above 0.5 returns 0; an offset of 0.5 or less returns 1.
			if (siOffset > 0.5) 
			{ 
				interOffsetVal = 1; 
			} 
			else 
			{ 
				interOffsetVal = 0; 
			}
            // Toggle from 0 selection point towards far point
			// or
			// Toggle from 1 selection point towards far point
			return (1 - interOffsetVal);
		}

		/// <summary>
		/// Replaces item with its master-context equivalent and returns true on every path. A free
		/// point is moved by the inverse of the occurrence's transform from master. Any other item
		/// becomes the copy remapped from the occurrence context to the master context, with
		/// evaluations resolved relative to the master datum.
		/// </summary>
		public static bool TryGetMasterDerivedGeometry(ref IDerivedGeometry item, IDatumOcc parentOcc)
		{
			Argument.IsNotNull("parent", parentOcc);
			Argument.IsNotNull("item", item);
			IDatum master = parentOcc.Master;
			FreePoint point = item as FreePoint;
			if (point != null)
			{
				item = new FreePoint(parentOcc.TransformFromMaster.Inverse * point.Point);
			}
			else
			{
			    IDerivedGeometry derived;
				DerivedGeometryHelper.TryCreateRemappedCopy<IDerivedGeometry>(item, parentOcc.Context, master.Context, (IEvaluation p) => OblaLio.Sketch.DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(p, parentOcc), out derived);
				item = derived;
			}
			return true;
		}

		/// <summary>
		/// Equals one sixth.
		/// </summary>
		public static readonly double AutoCADArrowWidthFactor = 0.16666666666666666;
	}
}
