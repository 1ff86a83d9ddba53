namespace SyreNor.TransferObjects
{
    using OblaLio.Api.V23;                               // API to access items from the OblaLio object tree.

    /// <summary>
    /// Contains information from a Replay Parameter in OblaLio
    /// </summary>
    internal class TransferReplayParameter : TransferParameter
    {
        /// <summary>
        /// Adds nothing over the base; it only exposes the protected replay-parameter constructor,
        /// which starts as not part specific.
        /// </summary>
        public TransferReplayParameter(ReplayParameter parameter, DimensionType dimType, double dimValue) : base(parameter, dimType, dimValue)
        {
        }
    }
}
