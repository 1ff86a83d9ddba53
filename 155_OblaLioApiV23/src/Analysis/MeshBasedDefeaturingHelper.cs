namespace OblaLio.Api.V23.Analysis
{
  internal static class MeshBasedDefeaturingHelper
  {
    /// <summary>
    /// A null or unmatched value both give AutomaticallyDetermined.
    /// </summary>
    public static MeshBasedDefeaturing ToExternal(this MeshBasedDefeaturingType? meshBasedDefeaturing)
    {
      if (!meshBasedDefeaturing.HasValue)
      {
        return MeshBasedDefeaturing.AutomaticallyDetermined;
      }

      if (meshBasedDefeaturing.HasValue)
      {
        switch (meshBasedDefeaturing)
        {
          case MeshBasedDefeaturingType.AutomaticallyDetermined:
            return MeshBasedDefeaturing.AutomaticallyDetermined;
          case MeshBasedDefeaturingType.UserDefined:
            return MeshBasedDefeaturing.UserDefined;
          case MeshBasedDefeaturingType.Off:
            return MeshBasedDefeaturing.Off;
          default:
            break;
        }
      }
      return MeshBasedDefeaturing.AutomaticallyDetermined;
    }
    public static MeshBasedDefeaturingType ToInternal(this MeshBasedDefeaturing meshBasedDefeaturingValue)
    {
      switch (meshBasedDefeaturingValue)
      {
        case MeshBasedDefeaturing.AutomaticallyDetermined:
          return MeshBasedDefeaturingType.AutomaticallyDetermined;
        case MeshBasedDefeaturing.UserDefined:
          return MeshBasedDefeaturingType.UserDefined;
        case MeshBasedDefeaturing.Off:
          return MeshBasedDefeaturingType.Off;
        default:
          break;
      }
      return MeshBasedDefeaturingType.AutomaticallyDetermined;
    }
  }
}
