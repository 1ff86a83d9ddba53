namespace OblaLio.Api.V18.Unsupported.Live.Extensions
{
  /// <summary>
  /// Converts the vector component selector (as V19's). The public Sum corresponds to the internal
  /// Resultant.
  /// </summary>
  internal static class ResultComponentHelper
  {
    public static ScComponentType ToInternal(this ComponentType resultComponent)
    {
      switch (resultComponent)
      {
        case ComponentType.X:
          return ScComponentType.X;

        case ComponentType.Y:
          return ScComponentType.Y;

        case ComponentType.Z:
          return ScComponentType.Z;

        case ComponentType.Sum:
          return ScComponentType.SUM;

        default:
          return ScComponentType.X;
      }
    }
  }
}
