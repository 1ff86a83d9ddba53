using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// While an instance is alive, the locked-document check is switched off; use it in a using
    /// block so the check is turned back on.
    /// </summary>
    public class ModifyLockedDocumentBlock : Disposable
    {
        private readonly bool previousValue;

        public ModifyLockedDocumentBlock()
        {
            previousValue = Definition.DisableLockedDocumentCheck.Value;
            Definition.DisableLockedDocumentCheck.Value = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Reaching the finalizer means the block was never disposed, which would leave the
            // check off; this throws instead of quietly restoring it.
            if (!disposing)
                throw new InvalidOperationException("ModifyLockedDocument was not explicitly disposed.");

            // Restores the value seen on creation, so nested blocks leave the check off until
            // the outermost one ends.
            Definition.DisableLockedDocumentCheck.Value = previousValue;

            base.Dispose(true);
        }
    }
}
