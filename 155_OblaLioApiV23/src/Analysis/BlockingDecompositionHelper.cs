namespace OblaLio.Api.V23.Analysis
{
  internal static class BlockingDecompositionHelper
  {
    /// <summary>
    /// A null or unmatched value gives Automatic. All seven members map by name in both directions.
    /// </summary>
    public static BlockingDecomposition ToExternal(this BlockingDecompositionType? blockingDecomposition)
    {
      if (!blockingDecomposition.HasValue)
      {
        return BlockingDecomposition.Automatic;
      }

      if (blockingDecomposition.HasValue)
      {
        switch (blockingDecomposition)
        {
          case BlockingDecompositionType.Automatic:
            return BlockingDecomposition.Automatic;
          case BlockingDecompositionType.Standard:
            return BlockingDecomposition.Standard;
          case BlockingDecompositionType.Aggressive:
            return BlockingDecomposition.Aggressive;
          case BlockingDecompositionType.Free:
            return BlockingDecomposition.Free;
          case BlockingDecompositionType.BoundingBox:
            return BlockingDecomposition.BoundingBox;
          case BlockingDecompositionType.Load:
            return BlockingDecomposition.Load;
          case BlockingDecompositionType.Cartesian:
            return BlockingDecomposition.CartSweep;
          default:
            break;
        }
      }
      return BlockingDecomposition.Automatic;
    }
    public static BlockingDecompositionType ToInternal(this BlockingDecomposition blockingDecompositionValue)
    {
      switch (blockingDecompositionValue)
      {
        case BlockingDecomposition.Automatic:
          return BlockingDecompositionType.Automatic;
        case BlockingDecomposition.Standard:
          return BlockingDecompositionType.Standard;
        case BlockingDecomposition.Aggressive:
          return BlockingDecompositionType.Aggressive;
        case BlockingDecomposition.Free:
          return BlockingDecompositionType.Free;
        case BlockingDecomposition.BoundingBox:
          return BlockingDecompositionType.BoundingBox;
        case BlockingDecomposition.Load:
          return BlockingDecompositionType.Load;
        case BlockingDecomposition.CartSweep:
          return BlockingDecompositionType.Cartesian;
        default:
          break;
      }

      // An unmatched value returns default(BlockingDecompositionType), not an explicit Automatic
      // as the other ToInternal helpers do; the two agree only if Automatic is the zero member of
      // the internal enum.
      return default(BlockingDecompositionType);
    }
  }
}
