/*
 * Converts tool guide positions between the internal OblaLio.ToolGuidePosition and the public
 * ToolGuidePosition, mapping each of the five named positions to the one of the same name in
 * either direction.
 */
namespace OblaLio.Api.V19
{
  internal static class ToolGuidePositionHelper
  {
    public static ToolGuidePosition ToExternal( this OblaLio.ToolGuidePosition position )
    {
      switch ( position )
      {
        case OblaLio.ToolGuidePosition.Right:
          return ToolGuidePosition.Right;

        case OblaLio.ToolGuidePosition.Left:
          return ToolGuidePosition.Left;

        case OblaLio.ToolGuidePosition.Top:
          return ToolGuidePosition.Top;

        case OblaLio.ToolGuidePosition.Bottom:
          return ToolGuidePosition.Bottom;

        case OblaLio.ToolGuidePosition.NotShown:
          return ToolGuidePosition.NotShown;

        // Any unmatched value falls back to Left rather than to NotShown.
        default:
          return ToolGuidePosition.Left;
      }
    }

    public static OblaLio.ToolGuidePosition ToInternal( this ToolGuidePosition position )
    {
      switch ( position )
      {
        case ToolGuidePosition.Right:
          return OblaLio.ToolGuidePosition.Right;

        case ToolGuidePosition.Left:
          return OblaLio.ToolGuidePosition.Left;

        case ToolGuidePosition.Top:
          return OblaLio.ToolGuidePosition.Top;

        case ToolGuidePosition.Bottom:
          return OblaLio.ToolGuidePosition.Bottom;

        case ToolGuidePosition.NotShown:
          return OblaLio.ToolGuidePosition.NotShown;

        // This uses the same Left fallback as ToExternal, so both directions treat unknown values
        // alike.
        default:
          return OblaLio.ToolGuidePosition.Left;
      }
    }
  }
}
