using System;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Pairs a value with the matrix placing it. Two instances are equal only when both Data and
    /// Transform are equal, and object.Equals tolerates nulls in either.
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
            return obj is TransformedData<T> && Equals((TransformedData<T>) obj);
        }

        public override int GetHashCode()
        {
            // Multiplying by the odd prime 397 before XOR keeps swapped Data and Transform hashes
            // from cancelling out.
            return ((Data != null ? Data.GetHashCode() : 0) * 397) ^ (Transform != null ? Transform.GetHashCode() : 0);
        }
    }
}
