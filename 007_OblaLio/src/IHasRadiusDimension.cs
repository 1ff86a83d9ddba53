namespace OblaLio
{
  /// <summary>
  /// Marks an object whose geometry is dimensioned by a radius.
  /// </summary>
  public interface IHasRadiusDimension
  {
  }
}
