/*
 * Interns doc sections by Guid in one process-wide table, giving each a small integer key in order
 * of first request. Every access to the table locks it, and keys can be turned back into sections
 * through the by-key lookups.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace OblaLio
{
    public sealed class DocSection
    {
        public readonly Guid Guid;

        /// <summary>
        /// Equals the table count at creation, so the first section gets 0, the second 1, and so
        /// on.
        /// </summary>
        internal readonly int Key;

        static readonly OblaLio.Collections.LittleDictionary<Guid, DocSection> docSections = new OblaLio.Collections.LittleDictionary<Guid, DocSection>();

        DocSection(Guid guid, int key)
        {
            this.Guid = guid;
            this.Key = key;
        }

        /// <summary>
        /// Returns the existing section for the Guid or creates one. Guid.Empty yields null and is
        /// never added, so it never uses up a key.
        /// </summary>
        public static DocSection DemandDocSection(Guid guid)
        {
            lock (docSections)
            {
                DocSection result;
                if (docSections.TryGetValue(guid, out result))
                {
                    return result;
                }

                if (guid == Guid.Empty)
                {
                    return null;
                }

                // The key is taken before Add: with two sections stored, the new one gets key 2.
                result = new DocSection(guid, docSections.Count);
                docSections.Add(guid, result);
                return result;
            }
        }

        public static bool TryGetDocSection(Guid guid, out DocSection docSection)
        {
            lock (docSections)
            {
                if (docSections.TryGetValue(guid, out docSection))
                {
                    return true;
                }

                return TryGetHelper.Failed(out docSection);
            }
        }

        internal static DocSection GetDocSectionByKey(int key)
        {
            lock (docSections)
            {
                // Range check against the count, because keys run densely from 0.
                if (key < 0 || key >= docSections.Count)
                {
                    AssertKeyNotFound(key);
                    throw new KeyNotFoundException();
                }

                DocSection result = docSections[key].Value;
                if (result == null)
                {
                    throw new KeyNotFoundException();
                }
                return result;
            }
        }

        /// <summary>
        /// Same bounds as GetDocSectionByKey, but reports failure through the return value instead
        /// of throwing.
        /// </summary>
        internal static bool TryGetDocSectionByKey(int key, out DocSection docSection)
        {
            lock (docSections)
            {
                if (key < 0 || key >= docSections.Count)
                {
                    return TryGetHelper.Failed(out docSection);
                }

                docSection = docSections[key].Value;
                return docSection != null;
            }
        }

        [Conditional("DEBUG")]
        static void AssertKeyNotFound(int key)
        {
            try
            {
                foreach (DocSection check in docSections.Values)
                {
                }
            }
            catch (Exception) { }
        }

        public override string ToString()
        {
            return Guid.ToString();
        }
    }
}
