namespace OblaLio{
    public interface ISegmentOcc : ISegment, IOccurrence<ISegment>, IBoundedGeometricOcc{
        /// <summary>
        /// Typed redeclarations of the original and master.
        /// </summary>
        new ISegment Original { get; }
        new ISegment Master { get; }
    }
}
