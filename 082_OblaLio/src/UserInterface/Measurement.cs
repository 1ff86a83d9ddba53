/*
 * Holds one immutable measurement: description and value text with a reference point and a kind,
 * or, in the intersection form, an angle-at-intersection record.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class Measurement
    {
        private readonly string description;
        private readonly string value;
        private readonly Point3D refPoint;
        private readonly MeasurementType measurementType;
        private readonly ISurfaceCurveIntPoint intersection;

        public Measurement(string description, string value, Point3D refPoint, MeasurementType measurementType)
        {
            this.description = description;
            this.value = value;
            this.refPoint = refPoint;
            this.measurementType = measurementType;
        }

        /// <summary>
        /// The kind defaults to Normal.
        /// </summary>
        public Measurement(string description, string value, Point3D refPoint) : this(description, value, refPoint, MeasurementType.Normal)
        {
        }

        /// <summary>
        /// Fills the text with empty strings and the point with the origin, so readers should check
        /// MeasurementType before using them. The other constructors leave Intersection null.
        /// </summary>
        public Measurement(ISurfaceCurveIntPoint intersection) : this(string.Empty, string.Empty, Point3D.Origin, MeasurementType.AngleAtIntersection)
        {
            this.intersection = intersection;
        }

        public ISurfaceCurveIntPoint Intersection
        {
            get
            {
                return this.intersection;
            }
        }

        public MeasurementType MeasurementType
        {
            get
            {
                return this.measurementType;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }
        }

        public Point3D ReferencePoint
        {
            get
            {
                return this.refPoint;
            }
        }
    }
}
