using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// While an instance is alive, the locked-document check is switched off; use it in a using
    /// block so the check is turned back on.
    /// </summary>
    public class ModifyLockedDocumentBlock : Disposable
    {
        public ModifyLockedDocumentBlock()
        {
            Definition.DisableLockedDocumentCheck.Value = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Reaching the finalizer means the block was never disposed, which would leave the
            // check off; this throws instead of quietly restoring it.
            if (!disposing)
                throw new InvalidOperationException("ModifyLockedDocument was not explicitly disposed.");

            // Resets to false rather than to an earlier value, so nested blocks turn the check
            // back on when the inner one ends.
            Definition.DisableLockedDocumentCheck.Value = false;

            base.Dispose(true);
        }
    }
}
