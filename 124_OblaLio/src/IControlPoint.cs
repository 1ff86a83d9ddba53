using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>An abstract control point object</summary>
    /// 
    /// <since>4.1</since>
    /// 
    public interface IControlPoint : IGeometric, IHasMoniker<IControlPoint>
    {
        /// <summary>Gets the point represented by the control point.</summary>
        /// 
        /// <since>5.2</since> 
        Point3D Point { get; }

        #region Base

        /// <summary>Gets the object's moniker</summary>
        /// 
        /// <returns>The moniker</returns>
        /// 
        /// <since>4.1</since>
        new IMoniker<IControlPoint> Moniker { get; }

        /// <summary>Retrieves a moniker designating the object in a different context</summary>
        /// 
        /// <param name="sourceContext">An evaluation context in which monikers are valid</param>
        /// <returns>The target moniker</returns>
        /// 
        /// <since>4.1</since>
        new IMoniker<IControlPoint> GetTargetMoniker(IEvalContext sourceContext);

        #endregion
    }
}
