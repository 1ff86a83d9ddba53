using System;

namespace OblaLio.Api.V9.Geometry
{
    /// <summary>
    /// Kernel data with the transform that places it (IHasCollisionData, IHasSeparationData).
    /// Two values are equal when both their data and their transforms are.
    /// </summary>
    internal struct TransformedData<T> : IEquatable<TransformedData<T>>
    {
        public T Data { get; set; }

        public global::OblaLio.Geometry.Matrix Transform { get; set; }

        public static bool operator ==(TransformedData<T> a, TransformedData<T> b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(TransformedData<T> a, TransformedData<T> b)
        {
            return !a.Equals(b);
        }

        public bool Equals(TransformedData<T> other)
        {
            return object.Equals(other.Data, Data) && object.Equals(other.Transform, Transform);
        }

        public override bool Equals(object obj)
        {
            return obj is TransformedData<T> && Equals((TransformedData<T>)obj);
        }

        public override int GetHashCode()
        {
            return (Data == null ? 0 : Data.GetHashCode() * 397) ^ (Transform != null ? Transform.GetHashCode() : 0);
        }
    }
}
