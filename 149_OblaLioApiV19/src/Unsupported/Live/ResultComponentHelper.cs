/*
 * Converts vector components between the internal ScComponentType and the public ComponentType. X,
 * Y and Z keep their names, and SUM becomes Sum. A null or unlisted value falls back to X in both
 * directions.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
  internal static class ResultComponentHelper
  {
    public static ComponentType ToExternal(this ScComponentType? internalResultComponent)
    {
      if (!internalResultComponent.HasValue)
      {
        return ComponentType.X;
      }

      switch (internalResultComponent.Value)
      {
        case ScComponentType.X:
          return ComponentType.X;

        case ScComponentType.Y:
          return ComponentType.Y;

        case ScComponentType.Z:
          return ComponentType.Z;

        // Only the spelling differs here: the internal member is the upper case SUM, and the
        // public one is Sum.
        case ScComponentType.SUM:
          return ComponentType.Sum;

        default:
          return ComponentType.X;
      }
    }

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
