using System;

namespace OblaLio.Api.V19
{
    // Use this class to allow external control over Disposal of the Definition.DisableLockedDocumentCheck bool.
    public class ModifyLockedDocumentBlock : Disposable
    {
        public ModifyLockedDocumentBlock()
        {
            // The locked document check stays off from construction until Dispose runs.
            Definition.DisableLockedDocumentCheck.Value = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Reaching Dispose from a finalizer throws, so the block must always be disposed
            // explicitly, for example with a using statement.
            if (!disposing)
            {
                throw new InvalidOperationException("ModifyLockedDocument was not explicitly disposed.");
            }

            Definition.DisableLockedDocumentCheck.Value = false;
            base.Dispose(true);
        }

    }
}
