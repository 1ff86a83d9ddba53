/*
 * Gives a datum target rectangle side handle its occurrence form through
 * IOccurrence<IDatumTargetRectangleSideHandle>, with Original and Master returning the plain
 * handle type.
 */
namespace OblaLio
{
  /// <summary>
  /// Its implicit evaluation index is typed by RectangleSide, and the inherited Parent is an
  /// IDatumTargetPoint, the type that offers TryGetRectangleSide.
  /// </summary>
  public interface IDatumTargetRectangleSideHandleOcc : 
    IDatumTargetRectangleSideHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex<RectangleSide>, IHasImplicitEvalIndex, IOccurrence<IDatumTargetRectangleSideHandle>, IOccurrence, IHasMoniker<IOccurrence>
  {
    #region Properties
    /// <summary>Gets the original IDatumTargetRectangleSideHandle</summary>
    /// <value>The original IDatumTargetRectangleSideHandle</value>
    IDatumTargetRectangleSideHandle Original { get; }
    /// <summary>Gets the master IDatumTargetRectangleSideHandle</summary>
    /// <value>The master IDatumTargetRectangleSideHandle</value>
    IDatumTargetRectangleSideHandle Master { get; }
    #endregion
  }
}
