namespace OblaLio
{
    /// <summary>An objectified coordinate system axes</summary>
    /// 
    /// <since>4.1</since>
    public interface ICoordinateSystemAxisOcc : ICoordinateSystemAxis, IOccurrence<ICoordinateSystemAxis>, IGeometricOcc, IEvaluationOcc
    {
        /// <summary>Gets the original coordinate system axis</summary>
        new ICoordinateSystemAxis Original { get; }

        /// <summary>Gets the master coordinate system axis</summary>
        new ICoordinateSystemAxis Master { get; }
    }
}
