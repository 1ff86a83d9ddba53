namespace b
{
    /// <summary>
    /// How far a stage of the module's start-up has got; Module1 keeps one for each stage
    /// (vtablesProgress, nativeProgress, perProcessProgress, perAppDomainProgress) and resets each
    /// to NotStarted.
    /// </summary>
    internal enum Progress
    {
        NotStarted = 0
    }
}
