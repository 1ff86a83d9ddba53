using System.Diagnostics;

namespace OblaLio
{
    /// <summary>
    /// A disposable whose owner must dispose it: one that is finalized without having been disposed
    /// says so on the debug output.
    /// </summary>
    public abstract class RememberToDispose : Disposable
    {
        protected override void Dispose(bool disposing)
        {
            Debug.WriteLineIf(!disposing, GetType().FullName + " was not disposed.");
            base.Dispose(disposing);
        }
    }
}
