using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>An objectified control point</summary> 
    /// 
    /// <since>4.1</since>
    public interface IControlPointOcc : IControlPoint, IOccurrence<IControlPoint>, IGeometricOcc, IEvaluationOcc
    {
        /// <summary>Gets the original control point</summary>
        new IControlPoint Original { get; }

        /// <summary>Gets the master control point</summary>
        new IControlPoint Master { get; }
    }
}
