namespace OblaLio.Inference
{
    /// <summary>
    /// Class for received events while initiating a search
    /// </summary>
    public interface IRelationSyncEvents
    {
        /// <summary>
        /// Request that the search be canceled before completing
        /// </summary>
        bool IsAborted { get; }
    }
}
