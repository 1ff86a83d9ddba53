namespace OblaLio.Api.V13
{
    internal static class StatusMessageTypeHelper
    {
        /// <summary>
        /// The mapping goes by name, not by number; an unknown value is reported as an error.
        /// </summary>
        public static OblaLio.StatusMessageType GetInternalType(this StatusMessageType type)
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
