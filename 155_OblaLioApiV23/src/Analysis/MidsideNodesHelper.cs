namespace OblaLio.Api.V23.Analysis
{
  internal static class MidsideNodesHelper
  {
    /// <summary>
    /// A null or unmatched value both give Dropped, so an unset midside-node setting reads as
    /// Dropped.
    /// </summary>
    public static MidsideNodes ToExternal(this MidsideNodesType? midsideNodes)
    {
      if (!midsideNodes.HasValue)
      {
        return MidsideNodes.Dropped;
      }

      if (midsideNodes.HasValue)
      {
        switch (midsideNodes)
        {
          case MidsideNodesType.Dropped:
            return MidsideNodes.Dropped;
          case MidsideNodesType.Kept:
            return MidsideNodes.Kept;
          case MidsideNodesType.BasedOnPhysics:
            return MidsideNodes.BasedOnPhysics;
          default:
            break;
        }
      }
      return MidsideNodes.Dropped;
    }
    public static MidsideNodesType ToInternal(this MidsideNodes midsideNodesValue)
    {
      switch (midsideNodesValue)
      {
        case MidsideNodes.Dropped:
          return MidsideNodesType.Dropped;
        case MidsideNodes.Kept:
          return MidsideNodesType.Kept;
        case MidsideNodes.BasedOnPhysics:
          return MidsideNodesType.BasedOnPhysics;
        default:
          break;
      }
      return MidsideNodesType.Dropped;
    }
  }
}
