using System;
using System.Collections.Generic;
using OblaLio.Api;
using System.Runtime.InteropServices;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The ChangedDefinitions class is responsible for efficiently storing and retrieving all definitions that have changed
    /// from one document to the next.
    /// </summary>
    /// <remarks>
    /// This class is a data collection class and is thread unsafe. The consumer of this class is responsible for gauranteeing
    /// the consistency of the data.
    /// This class is tied to its associated document. It's contents are only guaranteed to be accurate at the time of notification
    /// and must be consumed immediately. The contents are cleared at the time of the next notification to prevent accidents.
    /// </remarks>
    public class ChangedDefinitions
    {



        private static bool collectChanges = false;
        /// <summary>
        /// This flag must be set to true to collect change data.
        /// If set to false, all contents are cleared and no new changes are collected.
        /// </summary>
        public static bool CollectChanges
        {
            get { return ChangedDefinitions.collectChanges; }
            set
            {
                // Turning collection off also clears every open document's pending changes, so
                // stale entries never survive a later re-enable.
                collectChanges = value;

                if (!collectChanges)
                {
                    foreach (IDocument doc in DocManager.Instance.Documents)
                    {
                       doc.ChangedDefinitions.Clear();
                    }
                }
            }
        }

        Dictionary<ObjectId, IDefinition> data = new Dictionary<ObjectId, IDefinition>();

        internal void Add(IDefinition def, ObjectId? id = null)
        {
            if (CollectChanges)
            {
                if (def != null)
                {
                    if (id == null)
                    {
                        id = def.Id;
                    }
                    // Keying by id keeps only the latest definition recorded for each id. The id
                    // override lets a change be recorded under an id other than def.Id.
                    data[id.Value] = def;
                }
            }
        }

        /// <summary>
        /// Gets the list of changed definitions since the last update was processed.
        /// </summary>
        /// <returns>A collection of IDefinition object that was changed.</returns>
        /// <remarks>
        /// The returned collection will contain definitions that were added, deleted or modified. It will allow to discern
        /// between those events.
        /// It is the caller's responsibility to make sure to either use the resulting data before the next call to OblaLio
        /// or stored the results.
        /// </remarks>
        public IEnumerable<IDefinition> GetAndClear(bool currentOnly)
        {
            foreach (IDefinition def in data.Values)
            {
                // With currentOnly, deleted definitions are still returned; only live but
                // non-current ones are skipped.
                if (currentOnly && !def.IsDeleted && !def.IsCurrent) continue;
                yield return (def);
            }
            // The data is cleared only when enumeration runs to completion. An abandoned or
            // never-enumerated result leaves the data in place.
            data.Clear();
        }

        /// <summary>
        /// Clear the list of changed definitions.
        /// </summary>
        /// <remarks>
        /// This should be the responsibility of the OblaLio core.
        /// This method is made available for code clarity in the event that the OblaLio core API is not able to be modified.
        /// </remarks>
        internal void Clear()
        {
            data.Clear();
        }

    }

    public static class DocumentVersionHelper
    {
        /// <summary>
        /// Conver the list of versions from the alternate DocumentVersion format.
        /// </summary>
        public static DocumentVersion[] ConvertToExternalForm(IList<Guid> versions, IList<int> previousVersions)
        {
            DocumentVersion[] result = new DocumentVersion[versions.Count];
            for (int i = 0; i < versions.Count; ++i)
            {
                // previousVersions[i] is an index into versions, or negative for none, which maps
                // to Guid.Empty. For example, versions {A,B} with previous {-1,0} give (A,Empty)
                // and (B,A).
                int previousVersionIndex = previousVersions[i];
                Guid previousVersion = Guid.Empty;
                if (previousVersionIndex >= 0)
                {
                    previousVersion = versions[previousVersionIndex];
                }
                result[i] = new DocumentVersion(versions[i], previousVersion);
            }
            return result;
        }

        /// <summary>
        /// Convert the list of versions to the alternate DocumentVersion format.
        /// </summary>
        public static void ConvertToInternalForm(IList<DocumentVersion> list, out Guid[] versions, out int[] previousVersions)
        {
            // Use FastIndexList to efficiently produce indexes and build the version list.
            Collections.FastIndexList<Guid> fastVersions = new Collections.FastIndexList<Guid>(list.Select(d => d.Version));
            versions = fastVersions.ToArray();

            // Use the prebuilt list for lookups.
            previousVersions = new int[list.Count];
            DocumentVersion[] documentVersions = list.ToArray();
            for (int i = 0; i < documentVersions.Length; ++i)
            {
                Guid previousVersion = documentVersions[i].PreviousVersion;
                if (previousVersion == Guid.Empty)
                {
                    // -1 encodes no previous version, matching the negative check in
                    // ConvertToExternalForm.
                    previousVersions[i] = -1;
                }
                else
                {
                    // The lookup goes to the index assigned in the deduplicated versions array, so
                    // the internal form round-trips through ConvertToExternalForm.
                    previousVersions[i] = fastVersions.IndexOf(previousVersion);
                }
            }
        }
    }
}
