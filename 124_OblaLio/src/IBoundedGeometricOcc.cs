namespace OblaLio{
    public interface IBoundedGeometricOcc : IBoundedGeometric, IOccurrence<IBoundedGeometric>, IEvaluationOcc{
        /// <summary>
        /// Typed redeclarations of the original and master.
        /// </summary>
        new IBoundedGeometric Original { get; }
        new IBoundedGeometric Master { get; }
    }
}
