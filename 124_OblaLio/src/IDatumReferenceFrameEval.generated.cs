using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>
  /// Nominal evaluation of a frame defined by Definition and owned by the part in Parent.
  /// GetTargetMoniker gives a moniker valid in another evaluation context, whereas Moniker is bound
  /// to this evaluation's own context.
  /// </summary>
  public interface IDatumReferenceFrameEval : 
    IDatumReferenceFrame, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumReferenceFrameEval>, IHasName, IHasLayer, IHasVisibility, IHasMasterColor, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasFontName
  {
    #region Properties
    /// <summary>Gets the IMoniker referencing this evaluation</summary>
    /// <value>The IMoniker referencing this evaluation</value>
    IMoniker<IDatumReferenceFrameEval> Moniker { get; }
    /// <summary>Gets the definition the evaluation is based upon</summary>
    /// <value>The definition the evaluation is based upon</value>
    IDatumReferenceFrameDef Definition { get; }
    /// <summary>The Part this object is part of</summary>
    IPart Parent { get; set; }
    #endregion
    #region Methods
    /// <summary>Gets a IMoniker referencing this evaluation and is valid in the specified context</summary>
    /// <param name="sourceContext">The context the IMoniker should be valid in</param>
    /// <returns>A IMoniker referencing this evaluation</returns>
    IMoniker<IDatumReferenceFrameEval> GetTargetMoniker(IEvalContext sourceContext);
    #endregion
  }
}
