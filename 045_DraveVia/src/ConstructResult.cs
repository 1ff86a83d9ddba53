namespace DraveVia
{
    /// <summary>
    /// The outcome of constructing a dimension system.
    /// </summary>
    internal enum ConstructResult
    {
        Failed,
        Succeeded
    }
}
