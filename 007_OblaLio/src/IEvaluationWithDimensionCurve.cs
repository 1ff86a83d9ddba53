using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;


namespace OblaLio {
  /// <summary>
  /// Evaluation that carries a dimension curve and the parent dimension. The Calculate methods come
  /// in three forms: default, trimmed and untrimmed. The untrimmed display has no position
  /// information, so code that needs text or line placement must use the trimmed or default result.
  /// Setting TextPosition or PositionInstruction changes placement, and later Calculate calls see
  /// the new placement.
  /// </summary>
  public interface IEvaluationWithDimensionCurve : IValidEvaluation, IFramedEvaluation, IHasMoniker<IEvaluationWithDimensionCurve> {
    #region Properties

    /// <summary>
    /// Gets the Moniker that resolves to this instance.
    /// </summary>
    IMoniker<IEvaluationWithDimensionCurve> Moniker { get; }

    /// <summary>
    /// Get the target moniker to edit this.
    /// </summary>
    IMoniker<IEvaluationWithDimensionCurve> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// Parent Dimension
    /// </summary>
    IDimension Dimension { get; }

    /// <summary>
    /// Parent Dimension Moniker
    /// </summary>
    IMoniker<IDimension> DimensionMoniker { get; }

    /// <summary>
    /// Gets the trimmed dimension curve. The curve for the dimension line.
    /// </summary>
    ITrimmedCurve DimensionCurve { get; }

    /// <summary>
    /// Instructions for the placement of this dimension.
    /// </summary>
    IDimensionPosition PositionInstruction { get; set; }

    /// <summary>
    /// Position of the dimension text, set this value to change it
    /// </summary>
    Point3D TextPosition { get; set; }
    #endregion
    #region Methods

    /// <summary>
    /// Calculates the display
    /// </summary>
    /// <returns>The dimension display information</returns>
    IDimensionCurveDisplay CalculateDisplay();

    /// <summary>
    /// Calculates the trimmed dimension resultant information, the dimension line forms a closed region with the measured reference.
    /// </summary>
    IDimensionCurveDisplay CalculateTrimmedDisplay();

    /// <summary>
    /// Calculates the un-trimmed dimension information, does not have position information.
    /// </summary>
    IDimensionCurveDisplay CalculateUntrimmedDisplay();

    /// <summary>
    /// Gets the dimension geometry data.
    /// </summary>
    IDimensionGeometryData CalculateGeometry();

    /// <summary>
    /// Gets the un-trimmed dimension geometry data.
    /// </summary>
    IDimensionGeometryData CalculateUntrimmedGeometry();

    /// <summary>
    /// Gets the trimmed dimension geometry data.
    /// </summary>
    IDimensionGeometryData CalculateTrimmedGeometry();
    #endregion
  }
}
