using StatusMessageTypeInternal = OblaLio.StatusMessageType;

namespace OblaLio.Api.V23
{
    internal static class StatusMessageTypeHelper
    {
        /// <summary>
        /// Maps internal severities onto the public enum. Any unrecognized internal value is
        /// reported as Error.
        /// </summary>
        internal static StatusMessageType GetExternalType(this OblaLio.StatusMessageType type)
        {
            switch (type)
            {
                case StatusMessageTypeInternal.Error:
                    return StatusMessageType.Error;
                case StatusMessageTypeInternal.Warning:
                    return StatusMessageType.Warning;
                case StatusMessageTypeInternal.Information:
                    return StatusMessageType.Information;
                default:
                    return StatusMessageType.Error;
            }
        }

        /// <summary>
        /// Maps the public enum back. An out-of-range value, which is possible through a cast,
        /// becomes Error.
        /// </summary>
        internal static OblaLio.StatusMessageType GetInternalType(this StatusMessageType type)
        {
            switch (type)
            {
                case StatusMessageType.Error:
                    return StatusMessageTypeInternal.Error;
                case StatusMessageType.Warning:
                    return StatusMessageTypeInternal.Warning;
                case StatusMessageType.Information:
                    return StatusMessageTypeInternal.Information;
                default:
                    return StatusMessageTypeInternal.Error;
            }
        }
    }
}
