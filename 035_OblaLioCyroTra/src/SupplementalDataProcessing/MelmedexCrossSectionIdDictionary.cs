/*
 * Gives each section moniker a numeric id, holding the moniker-to-id pairs in a dictionary keyed
 * through a moniker equality comparer, and records every add or remove as an entry in a delta
 * object so the changes can later be undone or replayed. The public Add returns the existing id or
 * hands out the lowest unused id at or above 10000, while Remove and Clear drop pairs and log what
 * they dropped. ApplyDelta replays a recorded entry list backward or forward without logging
 * again, and ResetDelta starts a fresh record. Save writes a version, a count and each pair with
 * the moniker as a string, and Load reads the same layout back without logging.
 */
using CyroTra.Utilities;
using System.Collections.Generic;
using System.IO;

using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.SupplementalDataProcessing;
using OblaLio.CyroTra.Utilities;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.Collections;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    public class MelmedexCrossSectionIdDictionary : IMelmedexCrossSectionIdDictionary, ICyroTraDeltaProvider
    {
        public MelmedexCrossSectionIdDictionary()
        {
            _crossSectionIds = new Dictionary<IMoniker, uint>(new MonikerEqualityComparer());
            _crossSectIdDictDelta = new MelmedexCrossSectionIdDictionaryDelta();
        }

        #region IMelmedexCrossSectionIdDictionary
        public uint Add(IMoniker sectionMoniker)
        {
            // Ids handed out by GetUniqueId are never 0, so 0 here means the moniker has no id
            // yet.
            uint id = GetIdFromSectionMoniker(sectionMoniker);
            if (id != 0)
            {
                return id;
            }
            uint uniqueId = GetUniqueId();
            Add(sectionMoniker, uniqueId, true);
            return uniqueId;
        }

        public void Remove(IMoniker sectionMoniker)
        {
            RemoveMoniker(sectionMoniker, true);
        }

        public uint GetIdFromSectionMoniker(IMoniker sectionMoniker)
        {
            uint id = 0;
            // On a miss TryGetValue sets id to the default 0, which is what the method returns.
            _crossSectionIds.TryGetValue(sectionMoniker, out id);
            return id;
        }
        #endregion

        public void Clear()
        {
            // Each pair is logged as a removal with its id before the dictionary is emptied, so
            // applying the delta in reverse re-adds every pair with its old id.
            foreach (KeyValuePair<IMoniker, uint> keyValuePair in _crossSectionIds)
            {
                _crossSectIdDictDelta.CrossSectionIdsDictDeltas.Add(new CrossSectionIdDictDelta
                {
                    Moniker = keyValuePair.Key,
                    CrossSectionId = keyValuePair.Value,
                    Type = DeltaType.PairRemoved
                });
            }
            _crossSectionIds.Clear();
        }

        public void Save(BinaryWriter writer)
        {
            // The version comes first, and Load reads it and discards it.
            writer.Write(CURRENTVERSION);
            writer.Write(_crossSectionIds.Count);

            foreach (KeyValuePair<IMoniker, uint> keyValuePair in _crossSectionIds)
            {
                string serializedString = MonikerUtilities.MonikerToString(keyValuePair.Key);
                writer.Write(serializedString);
                writer.Write(keyValuePair.Value);
            }
        }

        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            reader.ReadInt32();
            int num = reader.ReadInt32();
            for (int i = 0; i != num; ++i)
            {
                IMoniker monikerKey = MonikerUtilities.MonikerFromString(reader.ReadString());
                uint value = reader.ReadUInt32();
                // This writes to the dictionary directly rather than through the private Add, so
                // loading records no delta entries. Dictionary.Add throws if a moniker is already
                // present.
                _crossSectionIds.Add(monikerKey, value);
            }
        }

        /// <summary>
        /// Tries each candidate from MINVALUE upward, scanning all stored ids for each one, and
        /// returns the first candidate no pair uses. For example, with ids {10000, 10001, 10003} it
        /// rejects 10000 and 10001 and returns 10002.
        /// </summary>
        private uint GetUniqueId()
        {
            uint valueToCheck = MINVALUE;
            while (true)
            {
                bool foundValue = true;

                foreach (var id in _crossSectionIds.Values)
                {
                    if (valueToCheck == id)
                    {
                        foundValue = false;
                        break;
                    }
                }

                if (foundValue)
                    break;
                ++valueToCheck;
            }

            return valueToCheck;
        }

        #region ICyroTraDeltaProvider
        public ICyroTraDelta Delta => _crossSectIdDictDelta;

        /// <summary>
        /// This replaces the record instead of clearing it, so a delta object obtained earlier from
        /// Delta keeps its entries.
        /// </summary>
        public void ResetDelta()
        {
            _crossSectIdDictDelta = new MelmedexCrossSectionIdDictionaryDelta();
        }

        public void ApplyDelta(ICyroTraDelta delta)
        {
            // Deltas of any other type are ignored.
            if (!(delta is MelmedexCrossSectionIdDictionaryDelta unpackDelta))
            {
                return;
            }

            // A fresh delta has DoApplyInReverse set to true, so applying the provider's own Delta
            // undoes it. Entries are walked last to first, added pairs are removed and removed
            // pairs are re-added with their stored ids. The reverse from GetReverseDelta clears
            // the flag and so replays the entries forward.
            if (unpackDelta.DoApplyInReverse)
            {
                foreach (var currentDelta in Walk.InReverse(unpackDelta.CrossSectionIdsDictDeltas))
                {
                    switch (currentDelta.Type)
                    {
                        case DeltaType.PairAdded:
                            RemoveMoniker(currentDelta.Moniker, false);
                            break;
                        case DeltaType.PairRemoved:
                            Add(currentDelta.Moniker, currentDelta.CrossSectionId, false);
                            break;
                    }
                }
            }
            else
            {
                foreach (var currentDelta in unpackDelta.CrossSectionIdsDictDeltas)
                {
                    switch (currentDelta.Type)
                    {
                        case DeltaType.PairAdded:
                            Add(currentDelta.Moniker, currentDelta.CrossSectionId, false);
                            break;
                        case DeltaType.PairRemoved:
                            RemoveMoniker(currentDelta.Moniker, false);
                            break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Replay passes createDelta false, so applying a delta does not append to the current
        /// record. Dictionary.Add throws if the moniker already has an id.
        /// </summary>
        private uint Add(IMoniker sectionMoniker, uint uniqueId, bool createDelta)
        {
            _crossSectionIds.Add(sectionMoniker, uniqueId);
            if (createDelta)
            {
                _crossSectIdDictDelta.CrossSectionIdsDictDeltas.Add(new CrossSectionIdDictDelta()
                {
                    Moniker = sectionMoniker,
                    CrossSectionId = uniqueId,
                    Type = DeltaType.PairAdded
                });
            }

            return uniqueId;
        }

        /// <summary>
        /// A moniker that is not present is ignored and logs nothing. The id is read before removal
        /// so the logged entry can restore it.
        /// </summary>
        private void RemoveMoniker(IMoniker sectionMoniker, bool createDelta)
        {
            if (_crossSectionIds.TryGetValue(sectionMoniker, out uint uniqueId))
            {
                _crossSectionIds.Remove(sectionMoniker);
                if (createDelta)
                {
                    _crossSectIdDictDelta.CrossSectionIdsDictDeltas.Add(new CrossSectionIdDictDelta()
                    {
                        Moniker = sectionMoniker,
                        CrossSectionId = uniqueId,
                        Type = DeltaType.PairRemoved
                    });
                }
            }
        }

        #region Private Classes
        private enum DeltaType
        {
            PairAdded,
            PairRemoved
        }

        private struct CrossSectionIdDictDelta
        {
            public IMoniker Moniker { get; set; }
            public uint CrossSectionId { get; set; }
            public DeltaType Type { get; set; }
        }

        private class MelmedexCrossSectionIdDictionaryDelta : ICyroTraDelta
        {
            public bool DoApplyInReverse { get; private set; }

            public List<CrossSectionIdDictDelta> CrossSectionIdsDictDeltas =
                new List<CrossSectionIdDictDelta>();

            /// <summary>
            /// New deltas default to reverse application, which is the undo direction for changes
            /// recorded since the last reset.
            /// </summary>
            public MelmedexCrossSectionIdDictionaryDelta()
            {
                DoApplyInReverse = true;
            }

            /// <summary>
            /// The reverse delta shares the same entry list reference and only flips the direction
            /// flag.
            /// </summary>
            public ICyroTraDelta GetReverseDelta()
            {
                return new MelmedexCrossSectionIdDictionaryDelta()
                {
                    CrossSectionIdsDictDeltas = CrossSectionIdsDictDeltas,
                    DoApplyInReverse = !DoApplyInReverse
                };
            }

            public bool IsEmpty()
            {
                if (CollectionHelper.IsEmpty(CrossSectionIdsDictDeltas))
                {
                    return true;
                }

                return false;
            }
        }
        #endregion

        private readonly Dictionary<IMoniker, uint> _crossSectionIds;

        private MelmedexCrossSectionIdDictionaryDelta _crossSectIdDictDelta;

        private const int CURRENTVERSION = 1;

        /// <summary>
        /// This is the lowest id GetUniqueId hands out, which keeps 0 free to mean "no id".
        /// </summary>
        private const uint MINVALUE = 10000;
    }
}
