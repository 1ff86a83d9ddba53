/*
 * Ruler dimensions for showing position along a curve. One is for a handle moving on a track and
 * shows length, angle or percent along it; the other shows the fraction between two points on a
 * trimmed curve. TrackHandleUIDimension caches length and percent and recomputes both whenever its
 * target point changes. PercentUIDimension computes its fraction once at creation and keeps it in
 * a settable field.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Geometry;
    using OblaLio.Numeric;
    using System;

    /// <summary>
    /// provides a convenient dimension to display in rulers
    /// </summary>
    internal class TrackHandleUIDimension : HandleUIDimension
    {
        /// <summary>
        /// creates the dimension
        /// </summary>
        public static TrackHandleUIDimension Create(TrackTransformHandle handle, TrackHandleUIDimensionType type)
        {
            var start = handle.Track.StartPoint;
            var handleLoc = handle.Location;
            var curve = handle.GetCurveForRuler();
            IUIDimensionGeometry geometry = null;

            // A circular ruler curve gives an angle measured about the circle's origin from the
            // track start, with the circle's Z direction as the axis; any other curve gives the
            // shortest distance from the track start.
            ICircle circle = curve as ICircle;
            if (circle != null)
            {
                var angleDir = (start - circle.Origin).Direction;

                geometry = new AngleUIDimensionGeometry(circle.Origin, angleDir, false, false, true, circle.DirZ);
            }
            else
            {
                geometry = new ShortestDistanceUIDimensionGeometry(start);
            }

            TrackHandleUIDimension line =
                new TrackHandleUIDimension(handle, type, false, geometry) { TargetPoint = handleLoc, DrawRuler = false };
            return line;
        }

        protected TrackHandleUIDimension(TrackTransformHandle handle, TrackHandleUIDimensionType type, bool noOffset, IUIDimensionGeometry geometry)
          : base(handle, noOffset, geometry)
        {
            this.type = type;
            appearance = base.DimensionAppearance;
            // The single-ended dimension line is drawn 20 pixels long.
            appearance.SingleEndedDimensionLinePixelLength = 20;

            if (type == TrackHandleUIDimensionType.Percent)
            {
                base.SpecialValueInfo = PercentageValueInfo.Instance;
            }
        }

        private double GetLength()
        {
            return CurveLengthUIDimension.GetLength(Parent.Track, base.BasePoint, TargetPoint, false);
        }

        private double GetPercent()
        {
            return PercentUIDimension.GetPercent(Parent.Track, base.BasePoint, TargetPoint, false);
        }

        public TrackHandleUIDimensionType Type
        {
            get
            {
                return type;
            }
        }

        public override double PixelLineOffset
        {
            get
            {
                // Percent dimensions sit three line offsets out and all others two; with a base
                // offset of 12 pixels that is 36 versus 24.
                int lines = 2;
                if (type == TrackHandleUIDimensionType.Percent)
                {
                    lines = 3;
                }

                return lines * base.PixelLineOffset;
            }
        }

        public override DimensionAppearance DimensionAppearance
        {
            get
            {
                return appearance;
            }
        }

        public override OblaLio.Geometry.Point3D TargetPoint
        {
            get
            {
                return base.TargetPoint;
            }
            set
            {
                // Both cached values are recomputed only when the point actually changes, so
                // setting the same point keeps the old values, which start at 0.
                bool change = base.TargetPoint != value;
                base.TargetPoint = value;
                if (change)
                {
                    percent = GetPercent();
                    length = GetLength();
                }
            }
        }

        public override double Value
        {
            get
            {
                if (Type == TrackHandleUIDimensionType.Percent)
                {
                    return percent;
                }

                // A length dimension whose value info is angular reports the base value instead of
                // the cached curve length.
                if (Type == TrackHandleUIDimensionType.Length && ValueInfo is AngleValueInfo)
                {
                    return base.Value;
                }

                return length;
            }
        }
        private double length = 0;
        private double percent;

        private TrackHandleUIDimensionType type;
        private DimensionAppearance appearance;
    }

    internal class PercentUIDimension : TrimmedCurveDimension
    {
        public static PercentUIDimension Create(RootUIObject rootObject, ITrimmedCurve curve, Point3D basePoint, Point3D targetPoint, int offset)
        {
            double val = GetPercent(curve, basePoint, targetPoint, false);
            // This overload always uses the non-geodesic fraction.
            return new PercentUIDimension(rootObject, val, offset, basePoint, targetPoint) { };
        }

        public static PercentUIDimension Create(RootUIObject rootObject, ITrimmedCurve curve, Point3D basePoint, Point3D targetPoint, int offset, bool geodesic)
        {
            double val = GetPercent(curve, basePoint, targetPoint, geodesic);
            return new PercentUIDimension(rootObject, val, offset, basePoint, targetPoint) { };
        }

        public static double GetPercent(ITrimmedCurve curve, Point3D basePoint, Point3D targetPoint, bool geodesic)
        {
            // Both points are first projected to curve parameters.
            double baseParam = curve.ProjectPoint(basePoint).Param;
            double targetParam = curve.ProjectPoint(targetPoint).Param;

            if (!geodesic)
            {
                // Without geodesic, the fraction is the parameter distance divided by the
                // parameter span. For example, with span 4, base at 1 and target at 3, the result
                // is |3 - 1| / 4 = 0.5, and swapping the points gives the same value.
                return Math.Abs((targetParam - baseParam) / curve.Interval.Span);
            }
            else
            {
                // With geodesic, the fraction is the curve length between the two parameters
                // divided by the trimmed curve's length.
                return curve.Curve.GetLength(Interval.CreatePositive(baseParam, targetParam)) / curve.Length;
            }
        }

        public PercentUIDimension(UIObject parent, double percent, int offset, Point3D basePoint, Point3D targetPoint)
            : base(parent, offset, basePoint, targetPoint)
        {
            this.percent = percent;
            base.SpecialValueInfo = PercentageValueInfo.Instance;
        }

        #region Properties

        public double Percent
        {
            get
            {
                return percent;
            }
            set
            {
                percent = value;
            }
        }

        public override double Value
        {
            get
            {
                return percent;
            }
        }

        public override bool AllowReanchoring
        {
            get
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Starts at -1, but the constructor always overwrites it.
        /// </summary>
        private double percent = -1;
    }
}
