/*
 * Translates status message types between the internal enum and the public API enum in both
 * directions, matching Error, Warning and Information by name.
 */
namespace OblaLio.Api.V9
{
  internal static class StatusMessageTypeHelper
  {
    public static OblaLio.Api.V9.StatusMessageType GetExternalType(this OblaLio.StatusMessageType type)
    {
      switch((type))
      {
        case (OblaLio.StatusMessageType.Error):
          return OblaLio.Api.V9.StatusMessageType.Error;
        case (OblaLio.StatusMessageType.Warning):
          return OblaLio.Api.V9.StatusMessageType.Warning;
        case (OblaLio.StatusMessageType.Information):
          return OblaLio.Api.V9.StatusMessageType.Information;
        // Any value outside the three known cases is reported as Error rather than throwing.
        default:
          return OblaLio.Api.V9.StatusMessageType.Error;
      }
    }

    public static OblaLio.StatusMessageType GetInternalType(this OblaLio.Api.V9.StatusMessageType type)
    {
      switch((type))
      {
        case (OblaLio.Api.V9.StatusMessageType.Error):
          return OblaLio.StatusMessageType.Error;
        case (OblaLio.Api.V9.StatusMessageType.Warning):
          return OblaLio.StatusMessageType.Warning;
        case (OblaLio.Api.V9.StatusMessageType.Information):
          return OblaLio.StatusMessageType.Information;
        // Likewise, a public value outside the defined members, such as one cast from an integer,
        // becomes Error.
        default:
          return OblaLio.StatusMessageType.Error;
      }
    }
  }
}
