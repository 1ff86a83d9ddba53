using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>A coordinate system axis definition</summary>
    /// 
    /// <remarks>This type is an abstract type to provide definitional access to the common coordinate system axes.
    /// </remarks>
    /// 
    /// <since>4.1</since>
    /// 
    public interface ICoordinateSystemAxisDef : IDefinition
    {
        #region Base

        /// <summary>Gets the evaluation of the definition</summary>
        /// 
        /// <param name="context">The evaluation context</param>
        /// <returns>The evaluation</returns>
        /// 
        /// <since>4.1</since> 
        new ICoordinateSystemAxis GetEvaluation(IEvalContext context);

        #endregion

        #region Axis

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

        #endregion
    }
}
