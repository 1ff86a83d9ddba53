namespace OblaLio
{
  /// <summary>
  /// An annotation that relates to drawing views.
  /// </summary>
  public interface IViewRelatedAnnotation
  {
  }
}
