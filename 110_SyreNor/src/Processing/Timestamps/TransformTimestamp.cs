/*
 * Wraps a transform matrix so it can be stored in XML and compared as a timestamp value.
 * Serialization writes the frame produced by applying the matrix to the world frame as nine
 * doubles, and reading rebuilds the matrix as the mapping to that frame. Equality is exact, while
 * ordering compares the frame's origin, then X direction, then Y direction.
 */
using OblaLio.Api.V23.Geometry;
using System;
using System.Xml.Serialization;

namespace SyreNor.Processing.Timestamps
{
    [XmlType(TypeName = "Transform")]
    public struct TransformTimestamp : IEquatable<TransformTimestamp>, IComparable<TransformTimestamp>
    {
        private Matrix _transform;

        public TransformTimestamp(Matrix transform)
        {
            _transform = transform;
        }

        [XmlElement(ElementName = "Elements")]
        public string Elements
        {
            get
            {
                // The Z direction is not written, only the origin and the X and Y directions. For
                // example, the identity matrix serializes as 0,0,0, 1,0,0, 0,1,0.
                var t = _transform * Frame.World;
                var o = t.Origin;
                var x = t.DirX;
                var y = t.DirY;
                return DoubleArray.ToString(new[] { o.X, o.Y, o.Z, x.X, x.Y, x.Z, y.X, y.Y, y.Z });
            }
            set
            {
                // The parsed string must contain at least nine values, in the order origin, X
                // direction, Y direction.
                var elements = DoubleArray.FromString(value);
                var o = Point.Create(elements[0], elements[1], elements[2]);
                var x = Direction.Create(elements[3], elements[4], elements[5]);
                var y = Direction.Create(elements[6], elements[7], elements[8]);
                _transform = Matrix.CreateMapping(Frame.Create(o, x, y));
            }
        }

        /// <summary>
        /// Exact matrix equality, whereas CompareTo allows a 1e-13 tolerance on the origin, so
        /// CompareTo may return 0 for two values that Equals treats as different.
        /// </summary>
        public bool Equals(TransformTimestamp other)
        {
            return _transform == other._transform;
        }

        public int CompareTo(TransformTimestamp other)
        {
            if (_transform == other._transform)
            {
                return 0;
            }

            // Both sides are reduced to frames so that the comparison can go field by field, with
            // the first nonzero result deciding the order.
            var thisFrame = _transform * Frame.World;
            var otherFrame = other._transform * Frame.World;
            var compare = PointHelper.Compare(thisFrame.Origin, otherFrame.Origin, 1e-13);
            if (compare != 0)
            {
                return compare;
            }

            compare = DirectionHelper.Compare(thisFrame.DirX, otherFrame.DirX);
            if (compare != 0)
            {
                return compare;
            }

            compare = DirectionHelper.Compare(thisFrame.DirY, otherFrame.DirY);
            if (compare != 0)
            {
                return compare;
            }

            return 0;
        }
    }
}
