using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// Post read for sheet metal documents: a document saved by an older release that holds
    /// unfolded sheet metal parts is kept until background loading ends, when
    /// PostReadSheetMetalDocCommand brings its unfolded parts up to date.
    /// </summary>
    public static class SheetMetalPostReadHelper
    {
        private static List<IDocument> documentsForPostRead;
        private static readonly object documentsForPostReadLock = new object();

        /// <summary>
        /// Keeps the document when it is read in full (not lightweight), was last saved by an
        /// older release than this one and holds unfolded sheet metal parts.
        /// </summary>
        public static void PostReadSheetMetalPart(
            IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal,
            IDocument doc,
            DocumentObsoleteFields obsoleteFields,
            IDocPackage docPackage,
            bool isLightweight,
            BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null || isLightweight || lastSavedVersion >= BuildVersion.CurrentMajorReleaseVersion)
                return;
            if (!Walk.Filter<ISheetMetalUnfoldInfoDef>(doc.Definitions).Any())
                return;

            lock (documentsForPostReadLock)
            {
                if (documentsForPostRead == null)
                    documentsForPostRead = new List<IDocument>();
                if (!documentsForPostRead.Contains(doc))
                    documentsForPostRead.Add(doc);
            }
        }

        /// <summary>
        /// The documents kept since the last call, which empties the list; false when there are none.
        /// </summary>
        public static bool TryGetDocuments(out IList<IDocument> documents)
        {
            lock (documentsForPostReadLock)
            {
                documents = documentsForPostRead ?? new List<IDocument>();
                documentsForPostRead = null;
                return documents.Count > 0;
            }
        }
    }
}
