namespace OblaLio
{
  /// <summary>
  /// An annotation that, as the only annotation child of a datum, makes that datum unique.
  /// </summary>
  public interface IUniqueDatumAnnotation : IEvaluation
  {
  }
}
