/*
 * Records which document update states, override update state and active layer were current, so
 * later calls can tell whether new values still match them. The constructor stores the document
 * dictionary as an array of key/value pairs. Equals compares the override and the active layer by
 * reference and compares the documents through EqualDictionaries. The default instance returned by
 * Empty has a null array, so IsEmpty is true for it and Equals always returns false.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    internal partial struct LayerCollectionUpdateState
    {
        private readonly KeyValuePair<RuntimeDocumentKey, DefinitionGlobalUpdateState>[] docUpdateStates;
        private readonly IUpdateState overrideUpdateState;
        private readonly ILayer activeLayer;

        public LayerCollectionUpdateState(Dictionary<RuntimeDocumentKey, DefinitionGlobalUpdateState> docUpdateStates, IUpdateState overrideUpdateState, ILayer activeLayer)
        {
            this.docUpdateStates = CollectionHelper.ToArray<KeyValuePair<RuntimeDocumentKey, DefinitionGlobalUpdateState>>(docUpdateStates);
            this.overrideUpdateState = overrideUpdateState;
            this.activeLayer = activeLayer;
        }

        public static LayerCollectionUpdateState Empty
        {
            get { return default(LayerCollectionUpdateState); }
        }

        public bool IsEmpty
        {
            get { return docUpdateStates == null; }
        }

        public bool Equals(Dictionary<RuntimeDocumentKey, DefinitionGlobalUpdateState> docUpdateStates, IUpdateState overrideUpdateState, ILayer activeLayer)
        {
            // The override is compared before the document walk because it is a single comparison;
            // the order does not change the result.
            if (this.overrideUpdateState != overrideUpdateState)
                return false;

            if (!EqualDictionaries(this.docUpdateStates, docUpdateStates))
                return false;

            if (this.activeLayer != activeLayer)
                return false;

            return true;
        }

        /// <summary>
        /// The snapshot equals the live dictionary when both hold the same documents with equal update states
        /// (an empty state equals nothing).
        /// </summary>
        private static bool EqualDictionaries(KeyValuePair<RuntimeDocumentKey, DefinitionGlobalUpdateState>[] snapshot, Dictionary<RuntimeDocumentKey, DefinitionGlobalUpdateState> live)
        {
            if (snapshot == null || live == null || snapshot.Length != live.Count)
                return false;

            // The counts already match, so each snapshot pair only has to be found in live with an
            // equal state; for example, snapshot {A: s1, B: s2} against live {A: s1, B: s3}
            // returns false at B.
            foreach (KeyValuePair<RuntimeDocumentKey, DefinitionGlobalUpdateState> pair in snapshot)
            {
                DefinitionGlobalUpdateState state;
                if (!live.TryGetValue(pair.Key, out state) || !state.Equals(pair.Value))
                    return false;
            }

            return true;
        }
    }
}
