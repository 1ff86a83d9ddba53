namespace OblaLio.Api.V13
{
    /// <summary>
    /// Kernel data with the transform that places it (IHasCollisionData, IHasSeparationData).
    /// </summary>
    internal struct TransformedData<T>
    {
        public T Data { get; set; }

        public global::OblaLio.Geometry.Matrix Transform { get; set; }
    }
}
