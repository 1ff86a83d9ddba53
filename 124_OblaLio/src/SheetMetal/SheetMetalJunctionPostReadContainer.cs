/*
 * Holds a process-wide queue of junction definitions set aside for processing after reading. Adds
 * and takes run under one lock, the list is created on first add, and a take hands over the whole
 * list and clears it, so each queued definition is returned once.
 */
using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio.SheetMetal
{
    public static class SheetMetalJunctionPostReadContainer
    {
        #region POST READ PROCESSING
        private static IList<ISheetMetalJunctionDef> oldJunctionDefsForPostRead = null;
        internal static object oldJunctionDefsForPostReadLock = new object();

        public static void AddOldJunctionForPostReadProcessing(ISheetMetalJunctionDef junctionDef)
        {
            lock (oldJunctionDefsForPostReadLock)
            {
                if (oldJunctionDefsForPostRead == null)
                    oldJunctionDefsForPostRead = new List<ISheetMetalJunctionDef>();
                oldJunctionDefsForPostRead.Add(junctionDef);
            }
        }

        public static bool TryGetOldJunctionDefs(out IList<ISheetMetalJunctionDef> oldDefs)
        {
            lock (oldJunctionDefsForPostReadLock)
            {
                oldDefs = EmptyList<ISheetMetalJunctionDef>.Default;
                if (oldJunctionDefsForPostRead == null)
                    return false;
                oldDefs = oldJunctionDefsForPostRead;
                // Clearing the field lets the next add start a new list and keeps a later take
                // from returning these definitions again.
                oldJunctionDefsForPostRead = null;
                return oldDefs.Count > 0;
            }
        }
        #endregion
    }
}
