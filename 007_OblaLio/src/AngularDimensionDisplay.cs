/*
 * Draws an angular dimension as an arc between two extension directions. It holds the angular
 * geometry, the two measured points and the offset from the start point out to the arc. The arc is
 * built on first request from the geometry's center, plane normal and directions, and is then
 * cached. Getters that depend on the geometry throw AnnotationError.InvalidDimension when it is
 * null or invalid. A static flag shared by every instance decides which position type a dragged
 * dimension gets.
 */
namespace OblaLio
{
    using System;

    using Geometry;

    using OblaLio.Annotations;

    public class AngularDimensionDisplay : IAngularDimensionDisplay, ICurveAndExtensionDisplay
    {
        #region Fields

        private IAngularDimensionGeometry geometry;
        private Point3D startPoint;
        private Point3D endPoint;
        /// <summary>
        /// Offset from the measured start point to the arc, taken along the geometry's start
        /// direction. CreateTransformedCopy passes it on unchanged.
        /// </summary>
        private Double startPointToArcDistance;

        /// <summary>
        /// Built lazily by TrimmedArc and never cleared here, so an instance keeps the arc from its
        /// first request.
        /// </summary>
        private ITrimmedCurve trimmedArc;

        // If true, the new dimension will be created as "reference" when dragged.
        // If false, the dimension will be locked (fixed distance).
        // Set to false to force all dimensions to be lockable.
        private static Boolean wantAssociativeOffset = true;

        #endregion

        #region Ctors

        public bool IsValid => this.geometry != null && this.geometry.IsValid;

        private void CheckValid()
        {
            if (!this.IsValid)
            {
                throw AnnotationError.InvalidDimension;
            }
        }

        public AngularDimensionDisplay(
            IAngularDimensionGeometry geometry,
            Point3D startPoint,
            Point3D endPoint,
            Double startPointToArcDistance)
        {
            this.geometry = geometry;
            this.startPoint = startPoint;
            this.endPoint = endPoint;
            this.startPointToArcDistance = startPointToArcDistance;
            this.trimmedArc = null;
        }

        #endregion

        #region IDimensionCurveDisplay Members

        /// <summary>
        /// The cached arc is not carried over. The copy starts with it null and rebuilds it from
        /// the transformed geometry and points.
        /// </summary>
        public IDimensionCurveDisplay CreateTransformedCopy(Matrix transform)
        {
            var geometry = this.geometry.CreateTransformedCopy(transform);
            var startPoint = transform * this.startPoint;
            var endPoint = transform * this.endPoint;
            return new AngularDimensionDisplay(
                geometry,
                startPoint,
                endPoint,
                this.startPointToArcDistance);
        }

        #endregion

        #region IDimensionDisplay Members

        public Point3D GetEndPoint(Int32 index)
        {
            // Index 1 selects the end point. Any other value, including 0, negatives or larger
            // numbers, falls back to the start point.
            switch (index)
            {
                case 1:
                    return this.MeasurementEndPoint;

                default:
                    return this.MeasurementStartPoint;
            }
        }

        public Double StartPointToCurveDistance
        {
            get
            {
                this.CheckValid();

                return this.startPointToArcDistance;
            }
        }

        public ITrimmedCurve TrimmedArc
        {
            get
            {
                if (this.trimmedArc == null)
                {
                    IPlane plane;
                    if (!this.geometry.TryGetPlane(out plane))
                    {
                        throw AnnotationError.InvalidDimension;
                    }

                    var drawThroughPoint = this.DrawThroughPoint;
                    var center = this.geometry.CenterPoint;
                    // This is the arc radius: the start point's projection onto the start
                    // direction, measured from the center, plus the offset. Example: center at the
                    // origin, start direction X, start point (3,0,0) and offset 2 give the
                    // draw-through point (5,0,0) and radius 5; with end direction Y the arc end is
                    // (0,5,0).
                    var distToArcEnd = this.StartPointToCurveDistance
                                     + Vector.Dot(this.geometry.StartDirection, this.MeasurementStartPoint - center);
                    var arcEnd = center + distToArcEnd * this.geometry.EndDirection;
                    // The arc is built from the center, both end points and the plane normal, so
                    // its sense follows plane.DirZ.
                    this.trimmedArc = new Arc(center, drawThroughPoint, arcEnd, plane.DirZ);
                }

                return this.trimmedArc;
            }
        }

        public IAngularDimensionGeometry Geometry => this.geometry;

        IDimensionGeometryData IDimensionDisplayData.Geometry => this.geometry;

        public Point3D DrawThroughPoint
        {
            get
            {
                this.CheckValid();

                return this.MeasurementStartPoint + this.StartPointToCurveDistance * this.geometry.StartDirection;
            }
        }

        public ITrimmedCurve DimensionCurve => this.TrimmedArc;

        internal static bool WantAssociativeOffset
        {
            get
            {
                return wantAssociativeOffset;
            }

            set
            {
                wantAssociativeOffset = value;
            }
        }

        public Point3D MeasurementStartPoint => this.startPoint;

        public Point3D MeasurementEndPoint => this.endPoint;

        public Double EndPointToCurveDistance
        {
            get
            {
                this.CheckValid();

                // Reading this builds the arc if it is not yet cached. The result is the gap
                // between the arc's end and the measured end point, measured along the end
                // direction.
                return Vector.Dot(this.Geometry.EndDirection, this.TrimmedArc.EndPoint - this.endPoint);   // Get projected distance in case space distance is considered slightly negative
            }
        }

        public IDimensionPosition CreateCurvePosition(
            Point3D? oldTextPoint,
            Point3D textPoint,
            Int32? preferredExtension)
        {
            // When the static flag is true, the position is an offset tied to the extension lines;
            // when false, it is fixed at the text point. Changing the flag affects every call made
            // afterwards, on any instance.
            return wantAssociativeOffset ? (IDimensionPosition)new ExtensionOffsetPosition(this.Geometry, oldTextPoint, textPoint, preferredExtension) : new FixedDimensionPosition(textPoint);
        }

        IHasExtensionGeometry IExtensionDisplay.Geometry => this.geometry;

        #endregion
    }
}
