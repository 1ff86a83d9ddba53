namespace OblaLio.Api.V23.Analysis
{
  internal static class ProximityDirectionHelper
  {
    /// <summary>
    /// A null or unmatched value both give Automatic. For example, null reads back as Automatic and
    /// is written back as the internal Automatic.
    /// </summary>
    public static ProximityDirection ToExternal(this ProximityDirectionType? proximityDirection)
    {
      if (!proximityDirection.HasValue)
      {
        return ProximityDirection.Automatic;
      }

      if (proximityDirection.HasValue)
      {
        switch (proximityDirection)
        {
          case ProximityDirectionType.Automatic:
            return ProximityDirection.Automatic;
          case ProximityDirectionType.Outwards:
            return ProximityDirection.Outwards;
          case ProximityDirectionType.Inwards:
            return ProximityDirection.Inwards;
          case ProximityDirectionType.Both:
            return ProximityDirection.Both;
          default:
            break;
        }
      }
      return ProximityDirection.Automatic;
    }
    public static ProximityDirectionType ToInternal(this ProximityDirection proximityDirectionValue)
    {
      switch (proximityDirectionValue)
      {
        case ProximityDirection.Automatic:
          return ProximityDirectionType.Automatic;
        case ProximityDirection.Outwards:
          return ProximityDirectionType.Outwards;
        case ProximityDirection.Inwards:
          return ProximityDirectionType.Inwards;
        case ProximityDirection.Both:
          return ProximityDirectionType.Both;
        default:
          break;
      }
      return ProximityDirectionType.Automatic;
    }
  }
}
