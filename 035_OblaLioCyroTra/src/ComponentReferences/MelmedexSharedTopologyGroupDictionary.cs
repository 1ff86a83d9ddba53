using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


using OblaLio.Collections;

using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;


namespace OblaLio.CyroTra.ComponentReferences
{
    /// <summary>
    /// shared topology
    /// each shared topology group processes
    /// </summary>
    public class MelmedexSharedTopologyGroupDictionary : IMelmedexSharedTopologyGroupDictionary, ICyroTraDeltaProvider
    {
        /// <summary>
        /// Each shared topology group label to multiple bodies to shared entity
        /// </summary>
        readonly Dictionary<MelmedexTopologyLabel, IDictionary<MelmedexTopologyLabel, MelmedexTopologyLabel>> _dictSharedGroupToBodyToSharedEntities = new Dictionary<MelmedexTopologyLabel, IDictionary<MelmedexTopologyLabel, MelmedexTopologyLabel>>(new MelmedexTopologyLabelEqualityComparer());

        /// <summary>
        /// Written first by Save; Load reads and discards it, so the value only matters to readers
        /// of the stream.
        /// </summary>
        private const int CURRENTVERSION = 1;

        #region Actions
        #region Structs

        /// <summary>
        /// Holds the data for each delta
        /// </summary>

        struct SharedTopologyGroupDelta
        {
            /// <summary>
            /// Group label used as the dictionary key when the delta is replayed.
            /// </summary>
            public MelmedexTopologyLabel ShareTopologyGroup { get; set; }

            /// <summary>
            /// Holds the same dictionary instance that was stored in or removed from the group map,
            /// not a copy, so later changes to it show up on replay.
            /// </summary>
            public IDictionary<MelmedexTopologyLabel, MelmedexTopologyLabel> BodyToSharedEntities { get; set; }

            /// <summary>
            /// Replay direction decides whether this entry adds or removes the group.
            /// </summary>
            public DeltaType Type { get; set; }
        };

        #endregion

        #region Fields

        /// <summary>
        /// type of delta
        /// </summary>
        enum DeltaType
        {
            /// <summary>
            /// A pair is added
            /// </summary>
            PairAdded,
            /// <summary>
            /// A pair is removed
            /// </summary>
            PairRemoved,

        };
        #endregion

        #region Methods
        /// <summary>
        /// removes shared group based on lables
        /// </summary>
        /// <param name="sharedGroupLabel">group to be removed</param>
        public void RemoveByGroupLable(IMelmedexTopologyLabel sharedGroupLabel)
        {
            // check if the label is not null
            MelmedexTopologyLabel sharedGroupLabelInternal = sharedGroupLabel as MelmedexTopologyLabel;
            // we cant do a null check, that means the label was not is invlid
            if (sharedGroupLabelInternal == null)
            {
                // Only MelmedexTopologyLabel can be a key in the internal map, so any other
                // implementation is rejected.
                throw new Exception("Not a valid Topology Reference");
            }
            // Public removals always record a delta so the change can be undone.
            RemoveTopoReferenceAndEntityLabel(sharedGroupLabelInternal, true);
        }
    
        /// <summary>
        /// removes the group and creates a delta
        /// </summary>
        /// <param name="sharedGroupLabel"> group to be removed</param>
        /// <param name="createDelta">do we create a delta</param>
        public void RemoveTopoReferenceAndEntityLabel(MelmedexTopologyLabel sharedGroupLabel, bool createDelta)
        {
            // we cant do a null check, that means the label was not is invlid
            if (sharedGroupLabel == null)
            {
                // A null label is silently ignored here, unlike the public entry point which
                // throws.
                return;
            }
            // if the groups existes in the dictionary
            IDictionary<MelmedexTopologyLabel, MelmedexTopologyLabel> bodyToSharedEntityLabels;
            // Removing a group that is not present records nothing, so undo never re-adds a group
            // that was never there.
            if (_dictSharedGroupToBodyToSharedEntities.TryGetValue(sharedGroupLabel, out bodyToSharedEntityLabels))
            {
                // remove the group
                _dictSharedGroupToBodyToSharedEntities.Remove(sharedGroupLabel);
                // if we need to create a delta
                if (createDelta)
                {
                    // The removed body map is kept in the delta so undo can restore the group with
                    // the same pairs.
                    _sharedGroupDelta.SharedGroupDelta.Add(new SharedTopologyGroupDelta()
                        {
                            ShareTopologyGroup = sharedGroupLabel,
                            BodyToSharedEntities = bodyToSharedEntityLabels,
                            Type = DeltaType.PairRemoved
                        });
                }
            }
        }
        #endregion

        #endregion

        #region Accessors
        /// <summary>
        /// clears all the shared topology groups
        /// </summary>
        public void Clear()
        {
            // we need to create a delta for all elements removed
            foreach (var pairGroupAndEntities in _dictSharedGroupToBodyToSharedEntities)
            {
                // Each group gets its own PairRemoved entry before the map is emptied, so undoing
                // Clear restores every group.
                _sharedGroupDelta.SharedGroupDelta.Add(new SharedTopologyGroupDelta()
                {
                    ShareTopologyGroup = pairGroupAndEntities.Key,
                    BodyToSharedEntities = pairGroupAndEntities.Value,
                    Type = DeltaType.PairRemoved
                });
            }
            // Clearing an empty dictionary records no delta entries.
            _dictSharedGroupToBodyToSharedEntities.Clear();
        }

        /// <summary>
        /// Adds Shared group to share topology
        /// </summary>
        /// <param name="sharedGroupLabel">group lable for adding</param>
        /// <param name="bodyToSharedEntityLabels">pair of body entity (1 body to shared entity)</param>
        public void Add(IMelmedexTopologyLabel sharedGroupLabel, IDictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> bodyToSharedEntityLabels)
        {
            // we need a copy for the dic that would be the input
            IDictionary<MelmedexTopologyLabel, MelmedexTopologyLabel> pairing =
                    new Dictionary<MelmedexTopologyLabel, MelmedexTopologyLabel>(new MelmedexTopologyLabelEqualityComparer());

            // we need to convert all the entries from the map to Ansysbodylabel so that we can use it internally
            foreach (KeyValuePair<IMelmedexTopologyLabel, IMelmedexTopologyLabel> bodyToSharedEntityLabel in bodyToSharedEntityLabels)
            {
                // Values are checked before keys, so a bad value is reported even when its key is
                // also bad.
                MelmedexTopologyLabel sharedEntity = bodyToSharedEntityLabel.Value as MelmedexTopologyLabel;
                // check conversion
                if (sharedEntity == null)
                {
                    throw new Exception("Not a valid Entity Label");
                }

                //covert the key as well
                MelmedexTopologyLabel body = bodyToSharedEntityLabel.Key as MelmedexTopologyLabel;
                if (body == null)
                {
                    // Both failures use the same message, so the text does not tell key from
                    // value.
                    throw new Exception("Not a valid Entity Label");
                }
                // The label type is a class, so TryGetValue leaves this null when the body is not
                // yet paired.
                MelmedexTopologyLabel existingSharedEntity;
                // The comparer passed to the pairing map decides which body labels count as the
                // same body.
                pairing.TryGetValue(body, out  existingSharedEntity);
                // body already paired
                if (existingSharedEntity != null)
                {
                    // skip a different shared entity for the same body
                    if(existingSharedEntity != sharedEntity)
                    {
                        // The first shared entity seen for a body wins; later different entities
                        // for it are dropped without error.
                        continue;
                    }
                }
                else
                {
                    // add the pair
                    pairing.Add(body, sharedEntity);
                }
            }
            
            // we need to convert the group label so that we can use it internally
            MelmedexTopologyLabel group = sharedGroupLabel as MelmedexTopologyLabel;
            // check conversion
            if (group == null)
            {
                // Checked only after all pairs have been converted, so an invalid pair throws
                // before an invalid group label does.
                throw new Exception("Not a valid Entity Label");
            }
            // Goes through the private overload with delta recording on; if the group already
            // exists the stored pairs are kept and no delta is recorded.
            Add(group, pairing, true);
            
        }

        /// <summary>
        /// Gives the shared entity from a shared topology group
        /// </summary>
        /// <param name="sharedGroupLabel">label of shared group</param>
        /// <returns>body to shared entity</returns>
        public IDictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> GetSharedEntityLabels(IMelmedexTopologyLabel sharedGroupLabel)
        {
            // Lookup relies on the custom label comparer given to the group map, so an equal but
            // distinct label instance finds the group.
            MelmedexTopologyLabel sharedGroupLabelInternal = sharedGroupLabel as MelmedexTopologyLabel;
            // we cant do a null check, that means the label was not is invlid
            if (sharedGroupLabelInternal == null)
            {
                throw new Exception("Not a valid Entity Label");
            }

            // check and check existance in dictionary (map)
            IDictionary<MelmedexTopologyLabel, MelmedexTopologyLabel> bodyToSharedEntityLabels;
            if (!_dictSharedGroupToBodyToSharedEntities.TryGetValue(sharedGroupLabelInternal, out bodyToSharedEntityLabels))
            {
                // An unknown group throws instead of returning an empty map.
                throw new Exception("Not a valid Shared Groups");
            }
            // create a new 
            IDictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> returnValue =
                         new Dictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel>();
            // convert to API
            foreach (KeyValuePair<MelmedexTopologyLabel, MelmedexTopologyLabel> bodyToSharedEntityLabel in bodyToSharedEntityLabels)
            {
                // The caller gets a fresh dictionary, so changing it does not alter the stored
                // group.
                returnValue.Add(bodyToSharedEntityLabel.Key, bodyToSharedEntityLabel.Value);
            }
            return returnValue;
        }
        
        #endregion

        #region Properties
        /// <summary>
        /// number of shared groups in the model
        /// </summary>
        public uint Count
        {
            get
            {
                // Dictionary count is never negative, so the cast to uint cannot wrap.
                return (uint)_dictSharedGroupToBodyToSharedEntities.Count;
            }
        }
        #endregion

        #region Delta
        /// <summary>
        /// holds the delta
        /// </summary>
        MelmedexSharedTopologyGroupDelta _sharedGroupDelta = new MelmedexSharedTopologyGroupDelta();

        /// <summary>
        /// Exposes the delta
        /// </summary>
        public ICyroTraDelta Delta
        {
            get
            {
                // Exposes the live object; entries added after this call also appear in it until
                // ResetDelta swaps it out.
                return _sharedGroupDelta;
            }   
        }

        /// <summary>
        /// clears the delta
        /// </summary>
        public void ResetDelta()
        {
            // create new paramter delta
            _sharedGroupDelta = new MelmedexSharedTopologyGroupDelta();
        }

        /// <summary>
        /// applies the given shared group delta
        /// </summary>
        /// <param name="delta">delta to be applied</param>
        public void ApplyDelta(ICyroTraDelta delta)
        {
            // if the delta is a shared group delta
            var sharedGroupDelta = delta as MelmedexSharedTopologyGroupDelta;
            // Deltas from other providers are ignored without error.
            if (sharedGroupDelta == null)
            {
                // Returning here lets the caller pass every delta to every provider.
                return;
            }

            // break the delta and apply changes in reverse
            if (sharedGroupDelta.DoApplyInReverse)
            {
                // Undo walks newest to oldest so that a group added and then removed is brought
                // back in the right order.
                foreach (var deltaElement in Walk.InReverse(sharedGroupDelta.SharedGroupDelta))
                {
                    switch (deltaElement.Type)
                    {
                        case DeltaType.PairAdded:
                            // Undoing an add removes the group with no new delta, so undo does not
                            // record itself.
                            RemoveTopoReferenceAndEntityLabel(deltaElement.ShareTopologyGroup, false);
                            break;
                        case DeltaType.PairRemoved:
                            // Undoing a remove restores the saved body map instance.
                            Add(deltaElement.ShareTopologyGroup, deltaElement.BodyToSharedEntities, false);
                            break;
                    }
                }
            }
            // break the delta and apply changes
            else
            {
                // Redo replays in recorded order with the meaning of each entry as first recorded.
                foreach (var deltaElement in sharedGroupDelta.SharedGroupDelta)
                {
                    switch (deltaElement.Type)
                    {
                        case DeltaType.PairAdded:
                            // Add leaves an existing group as it is, so redoing an add over a
                            // group that is already present changes nothing.
                            Add(deltaElement.ShareTopologyGroup, deltaElement.BodyToSharedEntities, false);
                            break;
                        case DeltaType.PairRemoved:
                            RemoveTopoReferenceAndEntityLabel(deltaElement.ShareTopologyGroup, false);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// delta holder 
        /// </summary>
        class MelmedexSharedTopologyGroupDelta : ICyroTraDelta
        {
            /// <summary>
            /// True means undo; GetReverseDelta flips it to get redo.
            /// </summary>
            public bool DoApplyInReverse { get; private set; }

            /// <summary>
            /// Entries are added in the order the changes happened; the replay direction depends on
            /// this order.
            /// </summary>
            public List<SharedTopologyGroupDelta> SharedGroupDelta = new List<SharedTopologyGroupDelta>();

            /// <summary>
            /// initializes the member variables
            /// </summary>
            public MelmedexSharedTopologyGroupDelta()
            {
                // A freshly recorded delta is applied as undo by default.
                DoApplyInReverse = true;
            }

            /// <summary>
            /// gets the reverse delta
            /// </summary>
            /// <returns>the reverse detla</returns>
            public ICyroTraDelta GetReverseDelta()
            {
                // The reverse shares the same entry list rather than copying it, so both objects
                // see the same changes.
                MelmedexSharedTopologyGroupDelta reverseDelta = new MelmedexSharedTopologyGroupDelta
                {
                    SharedGroupDelta = SharedGroupDelta,
                    DoApplyInReverse = !DoApplyInReverse
                };
                return reverseDelta;
            }

            /// <summary>
            /// checks to see if there is any deltas
            /// </summary>
            /// <returns> returns true is delta is empty else returns false</returns>
            public bool IsEmpty()
            {
                // True when no entries have been recorded.
                return (!SharedGroupDelta.IsEmpty()) ? false : true;
            }

        }
        #endregion    

        /// <summary>
        /// save the data to a stream
        /// </summary>
        /// <param name="writer">the binary stream writer to write to</param>
        public void Save(BinaryWriter writer)
        {
            // Format is: version, group count, then per group its type and label, the pair count,
            // and for each pair the body type and label followed by the entity type and label.
            writer.Write(CURRENTVERSION);
            // we need to save the number of topology to be saved
            writer.Write(_dictSharedGroupToBodyToSharedEntities.Count);
            foreach (KeyValuePair<MelmedexTopologyLabel, IDictionary<MelmedexTopologyLabel, MelmedexTopologyLabel>> labelToSharedGroupEntry in _dictSharedGroupToBodyToSharedEntities)
            {
                // shared group, write the type and save it
                writer.Write((int)labelToSharedGroupEntry.Key.TopologyLabelType);
                // The label type is written before each label so Load can create the right label
                // subclass before it reads the label's data.
                labelToSharedGroupEntry.Key.Save(writer);
                // save the count of bodies to shared entities
                writer.Write(labelToSharedGroupEntry.Value.Count);
                // we need to save each shared group
                foreach (KeyValuePair<MelmedexTopologyLabel, MelmedexTopologyLabel> pair in labelToSharedGroupEntry.Value)
                {
                    // write the first or body type and write it and save it
                    writer.Write((int)pair.Key.TopologyLabelType);
                    // Pairs are written in dictionary order; Load does not depend on that order.
                    pair.Key.Save(writer);
                    // write the second or entity type and write it and save it
                    writer.Write((int)pair.Value.TopologyLabelType);
                    // Each value follows its key, matching the reading order in Load.
                    pair.Value.Save(writer);
                }
            }
        }

        /// <summary>
        /// read the data from a stream
        /// </summary>
        /// <param name="reader">the binary stream reader to read from</param>
        /// <param name="modelManager">model manager used to load the labels</param>
        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            // the version is not used
            reader.ReadInt32();
            // Groups are added with no delta, so loading a stream leaves nothing to undo.
            int number_of_labels = reader.ReadInt32();
            // we need to load each shared group
            for (int loadShareGroupIndex = 0; loadShareGroupIndex != number_of_labels; loadShareGroupIndex++)
            {
                // read the type and load
                MelmedexTopologyLabel sharedGroupLabel = MelmedexTopologyLabel.CreateTopologyLabel((eTopologyLabelType)reader.ReadInt32());
                // Arguments are passed as (modelManager, reader), the order used by the label Load
                // method.
                sharedGroupLabel.Load(modelManager, reader);
                //how many bodies we have
                int number_of_entities = reader.ReadInt32();
                // we need to create a new body to shared entity map
                IDictionary<MelmedexTopologyLabel, MelmedexTopologyLabel> labelOfBodyToSharedEntity = new Dictionary<MelmedexTopologyLabel, MelmedexTopologyLabel>();
                // we need to load each pair
                for (int loadBodyIndex = 0; loadBodyIndex != number_of_entities; loadBodyIndex++)
                {
                    // read the body
                    MelmedexTopologyLabel labelOfBody = MelmedexTopologyLabel.CreateTopologyLabel((eTopologyLabelType)reader.ReadInt32());
                    // Body must be read before its entity, the order Save wrote them in.
                    labelOfBody.Load(modelManager, reader);
                    //stream the second label in the pair
                    MelmedexTopologyLabel labelOfSharedEntity = MelmedexTopologyLabel.CreateTopologyLabel((eTopologyLabelType)reader.ReadInt32());
                    // Same type-then-data layout as the body label.
                    labelOfSharedEntity.Load(modelManager, reader);
                    // The loaded map uses the default comparer, unlike maps built by the public
                    // Add.
                    labelOfBodyToSharedEntity.Add(labelOfBody, labelOfSharedEntity);
                }
                // A group label that appears twice in the stream keeps its first map.
                Add(sharedGroupLabel, labelOfBodyToSharedEntity, false);
            }
        }

        /// <summary>
        /// adds a shared group new
        /// </summary>
        /// <param name="sharedGroupLabel">shared group</param>
        /// <param name="bodyToSharedEntityLabels">faces of a body shared by other bodies</param>
        /// <param name="createDelta">to create a delta or not</param>
        void Add(MelmedexTopologyLabel sharedGroupLabel, IDictionary<MelmedexTopologyLabel, MelmedexTopologyLabel> bodyToSharedEntityLabels, bool createDelta)
        {
            bool groupAdded = false;
            // if the shared group is not bind to the entities
            if (!_dictSharedGroupToBodyToSharedEntities.ContainsKey(sharedGroupLabel))
            {
                // add the shared group to dictionary
                _dictSharedGroupToBodyToSharedEntities.Add(sharedGroupLabel, bodyToSharedEntityLabels);
                groupAdded = true;
            }
            
            // if we need to create a delta
            if (createDelta && groupAdded)
            {
                // The delta is recorded only when the group was actually stored.
                _sharedGroupDelta.SharedGroupDelta.Add(new SharedTopologyGroupDelta()
                    {
                        ShareTopologyGroup = sharedGroupLabel,
                        BodyToSharedEntities = bodyToSharedEntityLabels,
                        Type = DeltaType.PairAdded
                    });
               
            }
            
        }
    }
}
