/*
 * Tracks along which a pull handle moves, each built from a trimmed curve by TryCreate. A line
 * gives a LinearPullHandleTrack, a circle gives a CircularPullHandleTrack, and any other curve
 * gives null. Each track turns a cursor ray into a curve parameter and draws a dimension between
 * two parameters. It caches the drawn text rectangle so that GetTextRectangle can return it later.
 * ClampOffset lets the circular track adjust angle offsets against the previous one.
 * PullDraftHandleReference separately holds a circle whose radius can be replaced.
 */
using System;
using System.Drawing;

using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    public abstract class PullHandleTrack
    {
        public abstract void RenderDimension(IHasUnits units, IGraphics render, Point3D location, double startParam, double endParam, double pixelSize, bool highLight);
        public abstract bool TryGetParamOnTrack(ILine ray, out double param);
        public abstract Rectangle GetTextRectangle(IGraphics renderer, Matrix transformToWindow, string text, Point3D location);

        /// <summary>
        /// The line is tested first, so a curve that yields both kinds becomes a linear track;
        /// callers must handle the null result for other curve kinds.
        /// </summary>
        public static PullHandleTrack TryCreate(ITrimmedCurve curve)
        {
            ILine line = curve.GetCurve<ILine>();
            if (line != null)
            {
                return new LinearPullHandleTrack(line);
            }

            ICircle circle = curve.GetCurve<ICircle>();
            if (circle != null)
            {
                return new CircularPullHandleTrack(circle);
            }
            return null;
        }

        /// <summary>
        /// The default passes the offset through unchanged; prevOffset is only used by the circular
        /// override.
        /// </summary>
        public virtual double ClampOffset(double offset, double prevOffset)
        {
            return offset;
        }
    }

    public class LinearPullHandleTrack : PullHandleTrack
    {
        private ILine line;
        /// <summary>
        /// Stays empty until the first RenderDimension, which makes GetTextRectangle fall back to
        /// measuring the text.
        /// </summary>
        private Rectangle textBoundBox = Rectangle.Empty;

        public LinearPullHandleTrack(ILine line)
        {
            this.line = line;
        }

        public override void RenderDimension(IHasUnits units, IGraphics render, Point3D location, double startParam, double endParam, double pixelSize, bool highLight)
        {
            Point3D projStartPoint = line.Evaluate(startParam).Point;
            Point3D projEndPoint = line.Evaluate(endParam).Point;

            // The dimension is drawn between the line points at the two parameters with DirZ as
            // its direction argument, and the returned text rectangle is kept for
            // GetTextRectangle.
            DimensionInformation dimInfo = LengthDimensionHelper.DrawDimensionImpl(render, units.Units, projStartPoint, projEndPoint, Direction.DirZ, DimensionAppearance.Length);
            textBoundBox = dimInfo.TextLocation;
        }

        public void RenderOffsetDimension(IHasUnits units, IGraphics render, Point3D location, Point3D startPoint, Point3D endPoint, double pixelSize, bool highLight)
        {
            // Arbitrary points are projected onto the line first, so points off the track still
            // give a dimension along it; unlike RenderDimension, this leaves textBoundBox
            // unchanged.
            Point3D projStartPoint = line.ProjectPoint(startPoint).Point;
            Point3D projEndPoint = line.ProjectPoint(endPoint).Point;

            LengthDimensionHelper.DrawDimensionImpl(render, units.Units, projStartPoint, projEndPoint, Direction.DirZ, DimensionAppearance.Length);
        }

        public override Rectangle GetTextRectangle(IGraphics renderer, Matrix transformToWindow, string text, Point3D location)
        {
            // Before any RenderDimension the rectangle is computed from the text at location;
            // afterwards the rectangle from the last draw is returned and these arguments are
            // ignored.
            if (textBoundBox.IsEmpty)
            {
                return LengthDimensionHelper.GetTextBoxRectangle(renderer, text, location);
            }
            return textBoundBox;
        }

        public override bool TryGetParamOnTrack(ILine ray, out double param)
        {
            // A ray parallel to the line yields no parameter.
            if (ray.Direction.IsParallelTo(line.Direction))
            {
                return TryGetHelper.Failed(out param);
            }
            // The point found by CurvesHelper is projected back onto the line to read its
            // parameter.
            param = line.ProjectPoint(CurvesHelper.GetPointOnTrack(line, ray)).Param;
            return true;
        }
    }

    public class CircularPullHandleTrack : PullHandleTrack
    {
        private ICircle circle;
        private Rectangle textBoundBox = Rectangle.Empty;

        public CircularPullHandleTrack(ICircle circle)
        {
            this.circle = circle;
        }

        public override void RenderDimension(IHasUnits units, IGraphics render, Point3D location, double startParam, double endParam, double pixelSize, bool highLight)
        {
            Point3D center = circle.Origin;
            double radius = circle.Radius;
            TextDrawingOptions textOptions = new TextDrawingOptions();

            // The circle's normal is chosen when start exceeds end beyond tolerance, and its
            // negation otherwise. For example, start 1.0 and end 0.5 give DirZ, while start 0.5
            // and end 1.0 give -DirZ; the angle passed is the absolute difference, 0.5 in both
            // cases.
            Direction arcAngleSign = startParam > endParam + Accuracy.DoubleAccuracy ? circle.DirZ : -circle.DirZ;

            Point3D startPoint = circle.Evaluate(startParam).Point;

            Point3D thirdPoint = circle.Evaluate(endParam).Point;
            DimensionInformation dimInfo = LengthDimensionHelper.DrawArcAngleThreePointsImpl(render, units.Units, Math.Abs(endParam - startParam), center, (startPoint - center).Direction, radius, (thirdPoint - center).Direction, radius, arcAngleSign, DimensionAppearance.Length, textOptions);
            textBoundBox = dimInfo.TextLocation;
        }

        public override Rectangle GetTextRectangle(IGraphics renderer, Matrix transformToWindow, string text, Point3D location)
        {
            if (textBoundBox.IsEmpty)
            {
                return LengthDimensionHelper.GetTextBoxRectangle(renderer, text, location);
            }
            return textBoundBox;
        }

        public override double ClampOffset(double offset, double prevOffset)
        {
            // Unlike lengths, angle offsets are adjusted against the previous offset with
            // AngleHelper.ClampAround.
            return AngleHelper.ClampAround(offset, prevOffset);
        }

        public override bool TryGetParamOnTrack(ILine ray, out double param)
        {
            // A ray perpendicular to the circle's normal runs parallel to its plane. In that case,
            // or when the plane intersection fails, param is filled by TryGetHelper.Failed.
            if (ray.Direction.IsPerpendicularTo(circle.DirZ) || !circle.Plane.TryGetPointInPlane(ray, out Point3D pointOnTrack))
            {
                return TryGetHelper.Failed(out param);
            }
            // Projecting the plane hit onto the circle gives the angle parameter even when the hit
            // is off the rim.
            param = circle.ProjectPoint(pointOnTrack).Param;
            return true;
        }
    }

    internal class PullDraftHandleReference
    {
        private ICircle circle;

        public PullDraftHandleReference(Point3D origin, Direction dirX, Direction DirY, double radius)
        {
            circle = new Circle(origin, dirX, DirY, radius);
        }

        public void SetRadius(double newRadius)
        {
            // A new Circle replaces the old one with the same origin and axes, so a Circle
            // obtained earlier from the property keeps the old radius.
            circle = new Circle(circle.Origin, circle.DirX, circle.DirY, newRadius);
        }

        public ICircle Circle
        {
            get
            {
                return circle;
            }
        }
    }
}
