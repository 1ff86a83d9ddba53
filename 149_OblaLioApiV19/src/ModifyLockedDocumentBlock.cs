using System;

namespace OblaLio.Api.V19
{
    // Use this class to allow external control over Disposal of the Definition.DisableLockedDocumentCheck bool.
    public class ModifyLockedDocumentBlock : Disposable
    {
        private readonly bool previousValue;

        public ModifyLockedDocumentBlock()
        {
            // The locked document check stays off from construction until Dispose runs.
            previousValue = Definition.DisableLockedDocumentCheck.Value;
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

            // Restores the value seen on creation, so an outer block keeps the check off.
            Definition.DisableLockedDocumentCheck.Value = previousValue;
            base.Dispose(true);
        }

    }
}
