namespace OblaLio.Api.V20
{
    /// <summary>
    /// Maps the program's status message types onto V20's and back, by name (as V17's and V19's helpers).
    /// </summary>
    internal static class StatusMessageTypeHelper
    {
        /// <summary>
        /// A program type V20 does not know is reported as Error.
        /// </summary>
        internal static StatusMessageType GetExternalType(this OblaLio.StatusMessageType type)
        {
            switch (type)
            {
                case OblaLio.StatusMessageType.Error:
                    return StatusMessageType.Error;
                case OblaLio.StatusMessageType.Warning:
                    return StatusMessageType.Warning;
                case OblaLio.StatusMessageType.Information:
                    return StatusMessageType.Information;
                default:
                    return StatusMessageType.Error;
            }
        }

        /// <summary>
        /// A value out of range (possible through a cast) becomes Error.
        /// </summary>
        internal static OblaLio.StatusMessageType GetInternalType(this StatusMessageType type)
        {
            switch (type)
            {
                case StatusMessageType.Error:
                    return OblaLio.StatusMessageType.Error;
                case StatusMessageType.Warning:
                    return OblaLio.StatusMessageType.Warning;
                case StatusMessageType.Information:
                    return OblaLio.StatusMessageType.Information;
                default:
                    return OblaLio.StatusMessageType.Error;
            }
        }
    }
}
