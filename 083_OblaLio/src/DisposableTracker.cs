namespace OblaLio
{
    /// <summary>
    /// A disposable whose disposing its subclasses follow: GeneratedForm frees its modeler body in
    /// Dispose(bool) and calls the base, which marks the instance disposed.
    /// </summary>
    internal abstract class DisposableTracker : Disposable
    {
    }
}
