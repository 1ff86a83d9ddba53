namespace l
{
    /// <summary>
    /// How far a stage of the module's start-up has got; Module1 keeps one for the pending and the load stage
    /// (PendingProgress, LoadProgress) and resets each to None, a stage not yet started.
    /// </summary>
    internal enum Progress
    {
        None = 0
    }
}
