/*
 * Lays out a chamfer dimension for drawing. It keeps the chamfer geometry, the two measurement
 * points and a signed offset along the geometry's extension direction, and derives the dimension
 * line, draw-through point and extension directions from them. The dimension line is the span
 * between the two measurement points shifted by that offset; it is built on first use and cached.
 * CreateTransformedCopy maps the geometry and points through a matrix and keeps the offset, so the
 * copy rebuilds its own line. Several members call CheckValid first and throw
 * AnnotationError.InvalidDimension when the geometry is missing or reports itself invalid.
 */
using OblaLio.Annotations;
using Geometry = OblaLio.Geometry;

namespace OblaLio
    {
        public class ChamferDimensionDisplay : IChamferDimensionDisplay
        {
                private IChamferDimensionGeometry geometry;
                private Geometry.Point3D startPoint;
                private Geometry.Point3D endPoint;
                /// <summary>
                /// Signed distance from the measurement points to the dimension line along
                /// ExtensionDirection; a negative value puts the line on the opposite side.
                /// </summary>
                private double extDistance;
                /// <summary>
                /// Cached dimension line; null until DimensionCurveSegment first builds it.
                /// </summary>
                private Geometry.LineSegment segment;

                public bool IsValid
                {
                        get
                        {
                                return this.geometry != null && this.geometry.IsValid;
                        }
                }

                private void CheckValid()
                {
                        if (!this.IsValid)
                                throw AnnotationError.InvalidDimension;
                }

                public ChamferDimensionDisplay(IChamferDimensionGeometry geometry, Geometry.Point3D startPoint, Geometry.Point3D endPoint, double extDistance)
                {
                        this.geometry = geometry;
                        this.startPoint = startPoint;
                        this.endPoint = endPoint;
                        this.extDistance = extDistance;
                        this.segment = null;
                }

                /// <summary>
                /// The cached segment is not carried over, so the new display builds its line from
                /// the transformed points and the unchanged extDistance.
                /// </summary>
                public IDimensionCurveDisplay CreateTransformedCopy(Geometry.Matrix transform)
                {
                        IChamferDimensionGeometry newGeom = this.geometry.CreateTransformedCopy(transform);
                        Geometry.Point3D newStartPoint = transform * this.startPoint;
                        Geometry.Point3D newEndPoint = transform * this.endPoint;
                        return (IDimensionCurveDisplay)new ChamferDimensionDisplay(newGeom, newStartPoint, newEndPoint, this.extDistance);
                }

                /// <summary>
                /// Index 0 gives the start point and 1 the end point; any other index falls back to
                /// the start point.
                /// </summary>
                public Geometry.Point3D GetEndPoint(int index)
                {
                        switch (index)
                        {
                                case 0:
                                        return this.MeasurementStartPoint;
                                case 1:
                                        return this.MeasurementEndPoint;
                                default:
                                        return this.MeasurementStartPoint;
                        }
                }

                public double StartPointToCurveDistance
                {
                        get
                        {
                                this.CheckValid();
                                return this.extDistance;
                        }
                }

                /// <summary>
                /// TrimmedArc and DimensionCurve both return the cached DimensionCurveSegment,
                /// viewed as an ITrimmedCurve.
                /// </summary>
                public Geometry.ITrimmedCurve TrimmedArc
                {
                        get
                        {
                                return (Geometry.ITrimmedCurve)this.DimensionCurveSegment;
                        }
                }

                public IChamferDimensionGeometry Geometry
                {
                        get
                        {
                                return this.geometry;
                        }
                }

        IDimensionGeometryData IDimensionDisplayData.Geometry
        {
            get
            {
                return (IDimensionGeometryData)this.geometry;
            }
        }

        /// <summary>
        /// The start point moved by the offset along ExtensionDirection, which is where the
        /// dimension line begins; e.g. start (0,0,0), direction (0,1,0) and offset 5 give (0,5,0).
        /// </summary>
        public Geometry.Point3D DrawThroughPoint
                {
                        get
                        {
                                this.CheckValid();
                                return this.MeasurementStartPoint + this.StartPointToCurveDistance * this.geometry.ExtensionDirection;
                        }
                }

                public Geometry.ITrimmedCurve DimensionCurve
                {
                        get
                        {
                                return (Geometry.ITrimmedCurve)this.DimensionCurveSegment;
                        }
                }

                /// <summary>
                /// Built once. It fails with InvalidDimension when the geometry supplies no plane.
                /// Both endpoints are shifted by the same offset, so the line stays parallel to the
                /// start-to-end span.
                /// </summary>
                public Geometry.LineSegment DimensionCurveSegment
                {
                        get
                        {
                                if (this.segment == null)
                                {
                                        Geometry.IPlane plane = (Geometry.IPlane)null;
                                        if (!this.geometry.TryGetPlane(out plane))
                                                throw AnnotationError.InvalidDimension;
                                        Geometry.Point3D segmentStart = this.MeasurementStartPoint + this.extDistance * this.geometry.ExtensionDirection;
                                        Geometry.Point3D segmentEnd = this.MeasurementEndPoint + this.extDistance * this.geometry.ExtensionDirection;
                                        this.segment = new Geometry.LineSegment(segmentStart, segmentEnd);
                                }
                                return this.segment;
                        }
                }

                /// <summary>
                /// Extension lines run along ExtensionDirection unless the offset counts as
                /// negative under Accuracy, in which case they run the opposite way, so they always
                /// head toward the dimension line.
                /// </summary>
                public Geometry.Direction StartExtensionDirection
                {
                        get
                        {
                                if (!OblaLio.Geometry.Accuracy.LengthIsNegative(this.StartPointToCurveDistance))
                                        return this.geometry.ExtensionDirection;
                                return -this.geometry.ExtensionDirection;
                        }
                }

                /// <summary>
                /// With no jog array or fewer than two vectors, the plain start point is returned.
                /// Otherwise the last vector sets a jog location, which is projected onto the line
                /// through the start point along MeasurementDirection, so the result only slides
                /// along the measurement axis.
                /// </summary>
                public Geometry.Point3D GetJogUpdatedStartPoint(Geometry.Vector[] startExtensionLineJogArray)
                {
                        this.CheckValid();
                        if (startExtensionLineJogArray == null || startExtensionLineJogArray.Length < 2)
                                return this.MeasurementStartPoint;
            Geometry.Line line = new Geometry.Line(this.MeasurementStartPoint, this.geometry.MeasurementDirection);
            Geometry.Vector vector = startExtensionLineJogArray[startExtensionLineJogArray.Length - 1];
            Geometry.Point3D jogLocation = AnnotationGeometryHelper.GetJogLocation(this.geometry.MeasurementDirection, this.StartExtensionDirection, vector, this.MeasurementStartPoint);
                        return line.ProjectPoint(jogLocation).Point;
                }

                /// <summary>
                /// Text placement is delegated to an ExtensionOffsetPosition on this display's
                /// chamfer geometry, using the new text point and preferred extension.
                /// </summary>
                public IDimensionPosition CreateCurvePosition(Geometry.Point3D? oldTextPoint, Geometry.Point3D textPoint, int? preferredExtension)
                {
                        return (IDimensionPosition)new ExtensionOffsetPosition((IHasExtensionGeometry)this.Geometry, textPoint, preferredExtension);
                }

                IHasExtensionGeometry IExtensionDisplay.Geometry
                {
                        get
                        {
                                return (IHasExtensionGeometry)this.geometry;
                        }
                }

                public Geometry.Point3D MeasurementStartPoint
                {
                        get
                        {
                                return this.startPoint;
                        }
                }

                public Geometry.Point3D MeasurementEndPoint
                {
                        get
                        {
                                return this.endPoint;
                        }
                }

                /// <summary>
                /// Projects the vector from the end point to the draw-through point onto
                /// ExtensionDirection, snapping values within length tolerance to 0. Because
                /// DrawThroughPoint checks validity, an invalid geometry throws here too. Example:
                /// start (0,0,0), end (3,1,0), direction (0,1,0), offset 5 gives a draw-through
                /// point of (0,5,0), a vector of (-3,4,0) and a result of 4.
                /// </summary>
                public double EndPointToCurveDistance
                {
                        get
                        {
                                double offset = OblaLio.Geometry.Vector.Dot(this.geometry.ExtensionDirection, this.DrawThroughPoint - this.MeasurementEndPoint);
                                if (OblaLio.Geometry.Accuracy.LengthIsZero(offset))
                                        return 0.0;
                                return offset;
                        }
                }
        }
}
