namespace OblaLio
{
    /// <summary>An objectified coordinate system</summary>
    /// 
    /// <since>4.1</since>
    public interface ICoordinateSystemOcc : ICoordinateSystem, IOccurrence<ICoordinateSystem>, IOccurrence<IHasLayer>, IGeometricOcc, IEvaluationOcc
    {
        /// <summary>Gets the original coordinate system</summary>
        new ICoordinateSystem Original { get; }

        /// <summary>Gets the master coordinate system</summary>
        new ICoordinateSystem Master { get; }
    }
}
