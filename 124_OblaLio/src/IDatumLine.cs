using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>Represents a datum line</summary>
    /// 
    /// <since>5.0</since>
    public interface IDatumLine : IDatumBase, IPinnedDatum, IHasMoniker<IDatumLine>, IHasCurveProxy, IHasLayer, IHasVisibility, IHasOccurrenceVisibility
    {
        #region Base

        /// <summary>Gets the object's moniker</summary>
        /// 
        /// <returns>The moniker</returns>
        /// 
        /// <since>5.0</since>
        new IMoniker<IDatumLine> Moniker { get; }

        /// <summary>Retrieves a moniker designating the object in a different context</summary>
        /// 
        /// <param name="sourceContext">An evaluation context in which monikers are valid</param>
        /// <returns>The target moniker</returns>
        /// 
        /// <since>5.0</since>
        new IMoniker<IDatumLine> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>Gets the evaluation's persistent definition</summary>
        /// 
        /// <since>5.0</since>
        new IDatumLineDef Definition { get; }

        #endregion

        /// <summary>Gets and sets the axis type</summary>
        /// 
        /// <since>5.0</since>
        AxisType AxisType { get; set; }

        /// <summary>Returns the geometric line</summary>
        /// 
        /// <since>5.0</since>
        ILine Line { get; }
    }
}
