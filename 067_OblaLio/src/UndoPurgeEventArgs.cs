/*
 * Immutable event data carrying a document and a feature-tracking flag, both fixed at construction
 * and read through get-only properties.
 */
using System;

namespace OblaLio
{
    public class UndoPurgeEventArgs : EventArgs
    {
        public UndoPurgeEventArgs(IDocument doc, bool isfeaturetrack)
        {
            OnThisDocument = doc;
            IsFeatureTrackingActive = isfeaturetrack;
        }
        public IDocument OnThisDocument { get; }

        public bool IsFeatureTrackingActive { get; }
    }
}
