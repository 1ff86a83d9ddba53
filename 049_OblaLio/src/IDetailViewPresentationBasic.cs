namespace OblaLio
{
  /// <summary>
  /// The part of a detail view presentation that other code may hold without the rest of
  /// IDetailViewPresentation; no caller asks it for a member of its own.
  /// </summary>
  public interface IDetailViewPresentationBasic
  {
  }
}
