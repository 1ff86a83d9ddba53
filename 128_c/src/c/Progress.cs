namespace c
{
    /// <summary>
    /// How far a stage of the module's start-up has got; Module1 keeps one for each stage
    /// (vtableProgress, nativeProgress, processProgress, domainProgress) and resets each to 0, a
    /// stage not yet started. No member is named.
    /// </summary>
    internal enum Progress
    {
    }
}
