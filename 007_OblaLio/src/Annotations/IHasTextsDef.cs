namespace OblaLio.Annotations
{
  /// <summary>
  /// A definition that holds texts; callers enumerate them through <see cref="IHasTexts.Texts"/>.
  /// </summary>
  public interface IHasTextsDef : IHasTexts
  {
  }
}
