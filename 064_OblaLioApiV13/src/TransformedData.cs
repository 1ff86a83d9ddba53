namespace OblaLio.Api.V13
{
    /// <summary>
    /// Kernel data with the transform that places it (IHasCollisionData, IHasSeparationData).
    /// </summary>
    internal struct TransformedData<T> : System.IEquatable<TransformedData<T>>
    {
        public T Data { get; set; }

        public global::OblaLio.Geometry.Matrix Transform { get; set; }

        /// <summary>
        /// Equal when both Data and Transform are equal (after V19's; MelmedexMethods compares
        /// two bodies' data this way).
        /// </summary>
        public static bool operator ==(TransformedData<T> a, TransformedData<T> b) { return a.Equals(b); }

        public static bool operator !=(TransformedData<T> a, TransformedData<T> b) { return !a.Equals(b); }

        public bool Equals(TransformedData<T> other) { return object.Equals(other.Data, Data) && object.Equals(other.Transform, Transform); }

        public override bool Equals(object obj) { return obj is TransformedData<T> && Equals((TransformedData<T>)obj); }

        public override int GetHashCode() { return ((Data != null ? Data.GetHashCode() : 0) * 397) ^ (Transform != null ? Transform.GetHashCode() : 0); }
    }
}
