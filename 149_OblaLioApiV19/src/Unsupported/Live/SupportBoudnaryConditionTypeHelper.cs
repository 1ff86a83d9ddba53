/*
 * Supplies the ToExternal and ToInternal extension methods behind
 * SupportBoundaryCondition.SupportType. The internal enum is written out in full as
 * OblaLio.SupportType, because the unqualified name refers to the public enum of this namespace.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
  /// <summary>
  /// Converts support types between the internal and the public enum, member by member.
  /// </summary>
  internal static class SupportBoudnaryConditionTypeHelper
  {
    public static SupportType ToExternal(this OblaLio.SupportType? internalSupportType)
    {
      // Null becomes Unknown, the same value an unmatched member gets, so the public side cannot
      // tell a missing type from an Unknown one.
      if (!internalSupportType.HasValue)
      {
        return SupportType.Unknown;
      }

      switch (internalSupportType.Value)
      {
        case OblaLio.SupportType.Unknown:
          return SupportType.Unknown;

        case OblaLio.SupportType.Hinged:
          return SupportType.Hinged;

        case OblaLio.SupportType.Cylindrical:
          return SupportType.Cylindrical;

        case OblaLio.SupportType.Planar:
          return SupportType.Planar;

        case OblaLio.SupportType.Ball:
          return SupportType.Ball;

        default:
          return SupportType.Unknown;
      }
    }

    public static OblaLio.SupportType ToInternal(this SupportType supportType)
    {
      switch (supportType)
      {
        case SupportType.Unknown:
          return OblaLio.SupportType.Unknown;

        case SupportType.Hinged:
          return OblaLio.SupportType.Hinged;

        case SupportType.Cylindrical:
          return OblaLio.SupportType.Cylindrical;

        case SupportType.Planar:
          return OblaLio.SupportType.Planar;

        case SupportType.Ball:
          return OblaLio.SupportType.Ball;

        // Unlisted public values also fall back to Unknown, so both directions share one default.
        default:
          return OblaLio.SupportType.Unknown;
      }
    }
  }
}
