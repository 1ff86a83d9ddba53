namespace OblaLio.SheetMetal
{
    using System.Collections.Generic;

    using Collections;

    /// <summary>
    /// Capture sheet metal form objects as they're read in.  This allows us to feed
    /// these objects to custom post-read callbacks.
    /// </summary>
    public static class SheetMetalFormPostReadContainer
    {
        #region flat length processing

        /// <summary>
        /// The list is created only when first needed and is reset to null when taken; all access
        /// uses the shared lock.
        /// </summary>
        static IList<ISheetMetalFormDef> oldFormDefsForPostReadFlatLengthProcessing = null;

        /// <summary>
        /// Add an old-style def that does not have FRAMES.  This can be used to fix up
        /// flat lengths for compatibility with new files.
        /// </summary>
        /// <param name="formDef">The old-style def to add.</param>
        public static void AddOldFormForPostReadFlatLengthProcessing(ISheetMetalFormDef formDef)
        {
            // The lock is needed because reads can add entries while another thread takes the
            // lists.
            lock (oldFormDefsForPostReadLock)
            {
                if (oldFormDefsForPostReadFlatLengthProcessing == null)
                {
                    oldFormDefsForPostReadFlatLengthProcessing = new List<ISheetMetalFormDef>();
                }

                oldFormDefsForPostReadFlatLengthProcessing.Add(formDef);
            }
        }
        #endregion

        #region frame identification

        /// <summary>
        /// The list is created only when first needed and is reset to null when taken; all access
        /// uses the shared lock.
        /// </summary>
        static IList<ISheetMetalFormDef> oldFormDefsForPostReadFrameIdentification = null;

        /// <summary>
        /// Add an old-style def that does not have FRAMES.  This can be used to calculate the
        /// frame for the object.
        /// </summary>
        /// <param name="formDef">The old-style def to add.</param>
        public static void AddOldFormForPostReadFrameIdentification(ISheetMetalFormDef formDef)
        {
            // The lock and the list pairing are the same as for flat-length processing.
            lock (oldFormDefsForPostReadLock)
            {
                if (oldFormDefsForPostReadFrameIdentification == null)
                {
                    oldFormDefsForPostReadFrameIdentification = new List<ISheetMetalFormDef>();
                }

                oldFormDefsForPostReadFrameIdentification.Add(formDef);
            }
        }
        #endregion

        #region access and clear old-style form defs

        /// <summary>Synchronization object</summary>
        internal static object oldFormDefsForPostReadLock = new object();

        /// <summary>
        /// Get the list of recorded old-format forms from post-read and clear them out from internal storage.
        /// </summary>
        /// <param name="oldDefsForFlatLengthProcessing">Recorded defs or empty collection.</param>
        /// <param name="defsForFrameIdentification">Recorded defs or empty collection.</param>
        /// <returns>True if the collections have values, meaning there was something to process.</returns>
        public static bool TryGetOldFormDefs(
            out IList<ISheetMetalFormDef> oldDefsForFlatLengthProcessing,
            out IList<ISheetMetalFormDef> defsForFrameIdentification)
        {
            // The take and the clear happen under one lock, so an entry added during the call is
            // never lost or returned twice.
            lock (oldFormDefsForPostReadLock)
            {
                // setup out parameters
                oldDefsForFlatLengthProcessing = EmptyList<ISheetMetalFormDef>.Default;
                // Out values default to shared empty lists, never null.
                defsForFrameIdentification = EmptyList<ISheetMetalFormDef>.Default;

                if (oldFormDefsForPostReadFlatLengthProcessing == null &&
                    oldFormDefsForPostReadFrameIdentification == null)
                {
                    // Nothing has been recorded since the last take.
                    return false;
                }

                if (oldFormDefsForPostReadFlatLengthProcessing != null)
                {
                    oldDefsForFlatLengthProcessing = oldFormDefsForPostReadFlatLengthProcessing;
                }

                if (oldFormDefsForPostReadFrameIdentification != null)
                {
                    defsForFrameIdentification = oldFormDefsForPostReadFrameIdentification;
                }

                // reset state
                oldFormDefsForPostReadFlatLengthProcessing = null;
                // Callers now own the returned lists; new adds start fresh lists.
                oldFormDefsForPostReadFrameIdentification = null;

                // generally, we consider that we found a non-empty array to be true
                return oldDefsForFlatLengthProcessing.Count > 0 || defsForFrameIdentification.Count > 0;
            }
        }
        #endregion
    }
}
