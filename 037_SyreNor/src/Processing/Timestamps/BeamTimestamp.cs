/*
 * Records a beam's update state, start point, start tangent, length and section properties in a
 * form that can be written to XML, and compares such records. The XML carries two strings, State
 * and Data, and the private fields are rebuilt from them. Ordering uses the update state alone,
 * while equality also checks the geometry with tolerances. The static helpers in this namespace
 * compare update states, monikers, points, directions, doubles and UV values, and the timestamps
 * use them.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Accuracy = OblaLio.Api.V23.Geometry.Accuracy;

namespace SyreNor.Processing.Timestamps
{
    /// <summary>
    /// Only the public State and Data string properties hold the serialized content, and the fields
    /// stay private.
    /// </summary>
    [XmlType("Beam")]
    public class BeamTimestamp : IComparable<BeamTimestamp>, IEquatable<BeamTimestamp>
    {
        // 'UpdateState' - update state
        // 'Data' - start point, start direction, length, section properties

        private UpdateState updateState;
        private Point startPoint;
        private Direction startDir;
        private double length;
        private PointUV sectionCentroid;
        private double sectionIxx;
        private double sectionIyy;

        /// <summary>
        /// Used only when an instance is rebuilt from XML, where the property setters then fill the
        /// fields.
        /// </summary>
        protected BeamTimestamp() { }

        public BeamTimestamp(Beam beam)
        {
            updateState = beam.UpdateState;

            var shape = beam.Shape;
            // A beam without a shape is stamped at the origin with a zero direction and zero
            // length.
            if (shape != null)
            {
                // The point and tangent are taken at the start of the curve's bounds.
                var eval = shape.Geometry.Evaluate(shape.Bounds.Start);
                startPoint = eval.Point;
                startDir = eval.Tangent;
                length = shape.Length;
            }
            else
            {
                length = 0.0;
                startPoint = Point.Origin;
                startDir = Direction.Zero;
            }

            // Without section properties, the centroid is the UV origin and both moments are zero.
            var sect = beam.SectionProperties;
            if (sect != null)
            {
                sectionCentroid = sect.Centroid;
                sectionIxx = sect.Ixx;
                sectionIyy = sect.Iyy;
                
            }
            else
            {
                sectionCentroid = PointUV.Origin;
                sectionIxx = sectionIyy = 0;
            }
        }

        [XmlElement("State")]
        public string UpdateState
        {
            get { return updateState.ToString(); }
            set { updateState = OblaLio.Api.V23.UpdateState.FromString(value); }
        }

        [XmlElement("Data")]
        public string Data
        {
            get
            {
                // Eleven values in a fixed order: point XYZ, direction XYZ, length, centroid UV,
                // Ixx, Iyy. The setter reads indices 0 to 10 in the same order, so a shorter
                // string throws IndexOutOfRangeException.
                return DoubleArray.ToString(
                    startPoint.X, startPoint.Y, startPoint.Z,
                    startDir.X, startDir.Y, startDir.Z,
                    length,
                    sectionCentroid.U, sectionCentroid.V, sectionIxx, sectionIyy);
            }
            set
            {
                var tmp = DoubleArray.FromString(value);
                startPoint = Point.Create(tmp[0], tmp[1], tmp[2]);
                startDir = Direction.Create(tmp[3], tmp[4], tmp[5]);
                length = tmp[6];
                sectionCentroid = PointUV.Create(tmp[7], tmp[8]);
                sectionIxx = tmp[9];
                sectionIyy = tmp[10];
            }
        }

        #region IComparable<BeamTimestamp> Members
        /// <summary>
        /// Only the update state takes part in ordering, so two stamps with different geometry can
        /// compare as 0 while Equals returns false. other must not be null.
        /// </summary>
        public int CompareTo(BeamTimestamp other)
        {
            if (this == other) return 0;

            int result;

            result = UpdateStateHelper.Compare(updateState, other.updateState);
            if (result != 0) return result;

            return 0;
        }
        #endregion

        #region IEquatable<BeamTimestamp> Members
        /// <summary>
        /// Point and direction use their types' == operator. Length uses Accuracy. The centroid and
        /// both moments must each differ by less than 1e-13.
        /// </summary>
        public bool Equals(BeamTimestamp other)
        {
            return
                updateState == other.updateState &&
                startPoint == other.startPoint &&
                startDir == other.startDir &&
                Accuracy.EqualLengths(length, other.length) &&
                PointUVHelper.Equal(sectionCentroid, other.sectionCentroid) &&
                DoubleHelper.Equal(sectionIxx, other.sectionIxx, 0.0000000000001) &&
                DoubleHelper.Equal(sectionIyy, other.sectionIyy, 0.0000000000001);
        }
        #endregion
    }

    internal static class UpdateStateHelper
    {
        public static int Compare(UpdateState a, UpdateState b)
        {
            if (a == b) return 0;
            return a.CompareTo(b);
        }
    }

    internal static class MonikerHelper
    {
        public static int Compare<T>(Moniker<T> a, Moniker<T> b) where T : class, IDocObject
        {
            if (a == b) return 0;
            // Different monikers are ordered by their string forms, and string.CompareTo uses the
            // current culture.
            return a.ToString().CompareTo(b.ToString());
        }
    }

    internal static class PointHelper
    {
        /// <summary>
        /// Coordinates are first compared with Accuracy length tolerance in X, Y, Z order, and only
        /// ties go to the absolute check. Note that 10e-14 equals 1e-13.
        /// </summary>
        public static int Compare(Point a, Point b, double tolerance = 10e-14)
        {
            if (a == b) return 0;

            int result;

            result = Accuracy.CompareLengths(a.X, b.X);
            if (result != 0)
                return result;

            result = Accuracy.CompareLengths(a.Y, b.Y);
            if (result != 0)
                return result;

            result = Accuracy.CompareLengths(a.Z, b.Z);
            if (result != 0)
                return result;

            result = DoubleHelper.Compare(a.X, b.X, tolerance);
            if (result != 0)
                return result;

            result = DoubleHelper.Compare(a.Y, b.Y, tolerance);
            if (result != 0)
                return result;

            result = DoubleHelper.Compare(a.Z, b.Z, tolerance);
            if (result != 0)
                return result;

            return 0;
        }
    }

    internal static class DirectionHelper
    {
        /// <summary>
        /// This follows the same pattern as PointHelper, but uses angular accuracy first and then
        /// the default absolute tolerance.
        /// </summary>
        public static int Compare(Direction a, Direction b)
        {
            if (a == b) return 0;

            int result;

            result = Accuracy.CompareAngles(a.X, b.X);
            if (result != 0)
                return result;

            result = Accuracy.CompareAngles(a.Y, b.Y);
            if (result != 0)
                return result;

            result = Accuracy.CompareAngles(a.Z, b.Z);
            if (result != 0)
                return result;

            result = DoubleHelper.Compare(a.X, b.X);
            if (result != 0)
                return result;

            result = DoubleHelper.Compare(a.Y, b.Y);
            if (result != 0)
                return result;

            result = DoubleHelper.Compare(a.Z, b.Z);
            if (result != 0)
                return result;

            return 0;
        }
    }

    internal static class DoubleHelper
    {
        /// <summary>
        /// Values closer than the tolerance compare as 0, and all others use the normal order.
        /// Example: 1.0 and 1.0 + 5e-14 give 0, while 1.0 and 1.0 + 2e-13 give -1.
        /// </summary>
        public static int Compare(double a, double b, double tolerance = 10e-14)
        {
            if (Equal(a, b, tolerance)) return 0;

            return Comparer<double>.Default.Compare(a, b);
        }

        public static bool Equal(double a, double b, double tolerance = 1.0e-13)
        {
            // The test is strict, so a difference exactly equal to the tolerance counts as
            // unequal, and NaN is never equal to anything.
            return Math.Abs(a - b) < tolerance;
        }
    }

    internal static class PointUVHelper
    {
        public static bool Equal(PointUV a, PointUV b)
        {
            return DoubleHelper.Equal(a.U, b.U, 0.0000000000001) && DoubleHelper.Equal(a.V, b.V, 0.0000000000001);
        }
    }

    internal static class VectorUVHelper
    {
        public static bool Equal(VectorUV a, VectorUV b)
        {
            return DoubleHelper.Equal(a.U, b.U, 0.0000000000001) && DoubleHelper.Equal(a.V, b.V, 0.0000000000001);
        }
    }
}
