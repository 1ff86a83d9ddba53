using System.Collections.Generic;
using System.IO;
using CyroTra.Utilities;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.Collections;


namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    /// <summary>
    /// Class that maps weld joint monikers to auto-generated weld joint ids.
    /// </summary>
    public class MelmedexWeldJointIdDictionary : IMelmedexWeldJointIdDictionary, ICyroTraDeltaProvider
    {
        /// <summary>
        /// Used by the delta objects to determine what to do in the UndoRedo in a way that is easily readable
        /// instead of just using a raw boolean.
        /// </summary>
        private enum DeltaType
        {
            PairAdded,
            PairRemoved
        }

        /// <summary>
        /// The _weld joint ids
        /// </summary>
        private readonly Dictionary<IMoniker, uint> _weldJointIds;

        /// <summary>
        /// Holds the delta information
        /// </summary>
        private MelmedexWeldJointIdDictionaryDelta _weldJointIdDictDelta;

        /// <summary>
        /// The version written to the model stream
        /// </summary>
        private const int CURRENTVERSION = 1;

        /// <summary>
        /// Dictionary of weld joints.
        /// </summary>
        public MelmedexWeldJointIdDictionary()
        {
            MonikerEqualityComparer monikerEqualityComparer = new MonikerEqualityComparer();
            _weldJointIds = new Dictionary<IMoniker, uint>(monikerEqualityComparer);

            _weldJointIdDictDelta = new MelmedexWeldJointIdDictionaryDelta();
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // A removal delta is recorded for every pair before clearing, so undo can restore all
            // the ids.
            foreach (KeyValuePair<IMoniker, uint> pair in _weldJointIds)
            {
                _weldJointIdDictDelta.WeldJointIdsDictDeltas.Add(new WeldJointIdDictDelta{Moniker = pair.Key, WeldJointId = pair.Value, Type = DeltaType.PairRemoved});
            }

            _weldJointIds.Clear();
        }

        /// <summary>
        /// Adds the weld joint and returns its unique id.
        /// </summary>
        /// <param name="jointMoniker">The joint moniker</param>
        /// <returns>The unique id</returns>
        public uint Add(IMoniker jointMoniker)
        {
            uint weldJointId = GetIdFromJointMoniker(jointMoniker);

            // An id of 0 means the joint is unknown, because ids are handed out starting at 20000.
            // A moniker that is already known keeps its id, so Add can be called repeatedly.
            if (weldJointId != 0) 
            {
                return weldJointId;
            }

            // Create an id
            uint uniqueId = GetUniqueId();

            Add(jointMoniker, uniqueId, true);

            return uniqueId;
        }

        /// <summary>
        /// Removes a weld joint.
        /// </summary>
        /// <param name="jointMoniker">The joint moniker.</param>
        public void Remove(IMoniker jointMoniker)
        {
            RemoveMoniker(jointMoniker, true);
        }

        /// <summary>
        /// Gets the id for a weld joint.
        /// </summary>
        /// <param name="jointMoniker">The joint moniker</param>
        /// <returns>The id, or zero if the joint is unknown.</returns>
        public uint GetIdFromJointMoniker(IMoniker jointMoniker)
        {
            uint jointId = 0;
            _weldJointIds.TryGetValue(jointMoniker, out jointId);
            return jointId;
        }

        /// <summary>
        /// Saves the object to the model stream
        /// </summary>
        /// <param name="writer">The binary writer</param>
        public void Save(BinaryWriter writer)
        {
            // Save a version number
            writer.Write(CURRENTVERSION);

            // Save the number of weld joint items
            writer.Write(_weldJointIds.Count);

            // Save each pair
            foreach(KeyValuePair<IMoniker, uint> pair in _weldJointIds)
            { 
                // Each pair is written as a moniker string followed by a uint id, after the
                // version and the count. Load reads them back in this same order.
                string strMoniker = MonikerUtilities.MonikerToString(pair.Key);
                writer.Write(strMoniker);
                writer.Write(pair.Value);
            }
        }

        /// <summary>
        /// Loads the object from the model stream
        /// </summary>
        /// <param name="reader">The binary reader</param>        
        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            // Read the version number
            reader.ReadInt32();

            // Read the number of weld joint items
            int count = reader.ReadInt32();

            for (int i = 0; i != count; i++)
            {
                IMoniker moniker = MonikerUtilities.MonikerFromString(reader.ReadString());
                uint id = reader.ReadUInt32();

                // Ids are read back exactly as saved, so joint ids stay the same across save and
                // load. The version number read above is not checked.
                _weldJointIds.Add(moniker, id);
            }
        }

        /// <summary>
        /// Gets an id that is not yet in use.
        /// </summary>
        /// <returns>The unique id.</returns>
        private uint GetUniqueId()
        {
            // Start past zero just to test if Joint IDs remain valid even when there is
            // already an id close to the start.
            uint nextId = 20000;

            // This is a linear scan over all values for each candidate id, so the cost grows with
            // the number of joints. It always ends, because the number of ids in use is finite and
            // far below the uint range.
            while(true)
            {
                bool idAlreadyPresent = false;

                foreach (uint id in _weldJointIds.Values)
                {
                    if (nextId == id)
                    {
                        idAlreadyPresent = true;    
                        break;
                    }
                }

                if(!idAlreadyPresent)
                    break;

                nextId++;
            }
            
            return nextId;
        }        

        /// <summary>
        /// Gets the current Delta.
        /// </summary>
        /// <value>The delta.</value>
        public ICyroTraDelta Delta
        {
            get
            {
                return _weldJointIdDictDelta;
            }
        }

        /// <summary>
        /// Clears the current Delta.
        /// </summary>
        public void ResetDelta()
        {
            _weldJointIdDictDelta = new MelmedexWeldJointIdDictionaryDelta();
        }

        /// <summary>
        /// Applies the delta.
        /// </summary>
        /// <param name="delta">The delta.</param>
        public void ApplyDelta(ICyroTraDelta delta)
        {
            MelmedexWeldJointIdDictionaryDelta weldJointIdDictDelta = delta as MelmedexWeldJointIdDictionaryDelta;

            if (weldJointIdDictDelta == null)
            {
                return;
            }

            // Undo replays the recorded changes backwards, turning adds into removes and removes
            // into adds. This restores the exact ids the joints had before.
            if (weldJointIdDictDelta.DoApplyInReverse)
            {
                // In reverse
                foreach (WeldJointIdDictDelta jointDelta in weldJointIdDictDelta.WeldJointIdsDictDeltas.InReverse())
                {
                    // For each weld joint id item
                    if (jointDelta.Type == DeltaType.PairAdded)
                    {
                        RemoveMoniker(jointDelta.Moniker, false);
                    }
                    else
                    {
                        // This goes through the private Add, which throws if the moniker is
                        // already present, so deltas must be applied in the matching order.
                        Add(jointDelta.Moniker, jointDelta.WeldJointId, false);
                    }
                }
            }
            else
            {
                // Forward
                foreach (WeldJointIdDictDelta jointIdDelta in weldJointIdDictDelta.WeldJointIdsDictDeltas)
                {
                    // For each weld joint id item
                    if (jointIdDelta.Type == DeltaType.PairAdded)
                    {
                        Add(jointIdDelta.Moniker, jointIdDelta.WeldJointId, false);
                    }
                    else
                    {
                        RemoveMoniker(jointIdDelta.Moniker, false);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a moniker with the given id, optionally recording a delta.
        /// </summary>
        /// <param name="weldMoniker">The weld joint moniker.</param>
        /// <param name="uniqueId">The id.</param>
        /// <param name="createDelta">Whether to record a delta.</param>
        private uint Add(IMoniker weldMoniker, uint uniqueId, bool createDelta)
        {
            // Dictionary.Add throws on a duplicate moniker. Monikers are compared with
            // MonikerEqualityComparer.
            _weldJointIds.Add(weldMoniker, uniqueId);

            if(createDelta)
                _weldJointIdDictDelta.WeldJointIdsDictDeltas.Add(new WeldJointIdDictDelta { Moniker = weldMoniker, WeldJointId = uniqueId, Type = DeltaType.PairAdded });

            return uniqueId;
        }

        /// <summary>
        /// Removes a moniker, optionally recording a delta.
        /// </summary>
        /// <param name="weldMoniker">The weld joint moniker.</param>
        /// <param name="createDelta">Whether to record a delta.</param>
        private void RemoveMoniker(IMoniker weldMoniker, bool createDelta)
        {
            uint weldJointId = 0;

            // If found remove it from the dictionary
            if (_weldJointIds.TryGetValue(weldMoniker, out weldJointId))
            {
                _weldJointIds.Remove(weldMoniker);

                if(createDelta)
                    _weldJointIdDictDelta.WeldJointIdsDictDeltas.Add(new WeldJointIdDictDelta { Moniker = weldMoniker, WeldJointId = weldJointId, Type = DeltaType.PairRemoved });
            }
        }

        /// <summary>
        /// Holds the dictionary delta
        /// </summary>
        private class MelmedexWeldJointIdDictionaryDelta : ICyroTraDelta
        {
            /// <summary>
            /// Gets a value indicating whether deltas will be applied in forward or reverse order
            /// </summary>
            public bool DoApplyInReverse { get; private set; }

            /// <summary>
            /// The weld joint id changes
            /// </summary>
            public List<WeldJointIdDictDelta> WeldJointIdsDictDeltas = new List<WeldJointIdDictDelta>();

            /// <summary>
            /// Default constructor
            /// </summary>
            public MelmedexWeldJointIdDictionaryDelta()
            {
                // A new delta starts as reverse, so applying the recorded delta itself undoes it.
                DoApplyInReverse = true;
            }

            /// <summary>
            /// Gets a version to undo this delta.
            /// </summary>
            /// <returns>The reverse delta.</returns>
            public ICyroTraDelta GetReverseDelta()
            {
                MelmedexWeldJointIdDictionaryDelta weldJointIdsDict = new MelmedexWeldJointIdDictionaryDelta();
                // The change list is shared with this delta, not copied. Only the direction flips,
                // so applying the reverse delta undoes this one.
                weldJointIdsDict.WeldJointIdsDictDeltas = WeldJointIdsDictDeltas;
                weldJointIdsDict.DoApplyInReverse = !DoApplyInReverse;

                return weldJointIdsDict;
            }

            /// <summary>
            /// Indicates whether or not the delta represents any change.
            /// </summary>
            /// <value><c>true</c> if this instance is empty; otherwise, <c>false</c>.</value>
            public bool IsEmpty()
            {
                if (!WeldJointIdsDictDeltas.IsEmpty())
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Structure to hold dictionary entry changes for the delta
        /// </summary>
        private struct WeldJointIdDictDelta
        {
            public IMoniker Moniker { get; set; }
            public uint WeldJointId { get; set; }
            public DeltaType Type { get; set; }
        }
    }
}
