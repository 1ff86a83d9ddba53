using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>A coordinate system axis object</summary>
    /// 
    /// <remarks>This type is an abstract type to provide axis access to the common coordinate systems.
    /// </remarks>
    /// 
    /// <since>4.1</since>
    /// 
    public interface ICoordinateSystemAxis : IGeometric, IHasMoniker<ICoordinateSystemAxis>, IHasAxis
    {
        #region Base

        /// <summary>Gets the object's moniker</summary>
        /// 
        /// <returns>The moniker</returns>
        /// 
        /// <since>4.1</since>
        new IMoniker<ICoordinateSystemAxis> Moniker { get; }

        /// <summary>Retrieves a moniker designating the object in a different context</summary>
        /// 
        /// <param name="sourceContext">An evaluation context in which monikers are valid</param>
        /// <returns>The target moniker</returns>
        /// 
        /// <since>4.1</since>
        new IMoniker<ICoordinateSystemAxis> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>Gets the evaluation's persistent definition</summary>
        /// 
        /// <since>4.1</since> 
        new ICoordinateSystemAxisDef Definition { get; }

        #endregion

        #region Parent

        /// <summary>Gets and sets the parent coordinate system</summary>
        /// 
        /// <since>4.1</since>
        ICoordinateSystem Parent { get; set; }

        #endregion

        #region Axis

        /// <summary>Line of the coordinate system axis</summary>
        /// <since>5.0</since>
        new ILine Line { get; }
        
        #endregion

        /// <summary>Returns the CoordinateSystem of this axis</summary>
        /// 
        /// <since>4.1</since>
        new ICoordinateSystem CoordinateSystem { get; }

        /// <summary>Gets the axis identifier</summary>
        /// 
        /// <returns>The identifier</returns>
        /// 
        /// <since>4.1</since>
        AxisId AxisId { get; }

        /// <summary>The label</summary>
        /// 
        /// <remarks>The label appears in the axis drawing</remarks>
        /// 
        /// <since>5.0</since>
        string Label { get; set; }
    }
}
