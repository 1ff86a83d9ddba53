/*
 * Keeps track of which attributes belong to which part, with attributes stored per part and keyed
 * by attribute id. Part keys are matched with the modeler reference comparator. The public Add,
 * Remove and Clear calls check the concrete types and record each added or removed pair in a delta
 * log. ApplyDelta replays such a log without logging again, backwards to undo or forwards to redo.
 * Queries match attribute names by substring. Save writes each part followed by its attributes.
 * Load rebuilds the map through Add, and hands attributes that fail to load but carry a named
 * selection prefix to the connectivity manager's named selection dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.Collections;
using CyroTra.SupplementalDataProcessing.ExtensionData;
using OblaLio.CyroTra;


namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    ///<summary>
    /// Provides the ability to keep track of attributes with parts.
    ///</summary>
    public class MelmedexPartAttributeReferenceDictionary : IMelmedexPartAttributeReferenceDictionary
    {

        #region Struct and Enum's

        /// <summary>
        /// Kind of change recorded in the delta log; ApplyDelta inverts it when replaying in
        /// reverse.
        /// </summary>
        private enum DeltaType
        {
            PairAdded,
            PairRemoved
        }

        /// <summary>
        /// One logged change, holding the part, the attribute and whether the pair was added or
        /// removed. As a struct it is stored by value in the log list.
        /// </summary>
        private struct PartAttributeReferenceDictDelta
        {
            public MelmedexPartReference PartReference { get; set; }

            public MelmedexAttributeReference AttributeReference { get; set; }

            public DeltaType Type { get; set; }
        }

        #endregion Struct and Enum's

        public MelmedexPartAttributeReferenceDictionary()
        {
            // Outer keys use the modeler reference comparator, so two part reference objects that
            // the comparator treats as equal share one attribute map.
            _partReferenceAttributes = new Dictionary<MelmedexPartReference, Dictionary<uint, MelmedexAttributeReference>>(new MelmedexModelerReference.MelmedexModelerReferenceComparator());
            // Starts an empty delta log; every logged change until the next ResetDelta goes into
            // this object.
            _partAttributeRefDictDelta = new MelmedexPartAttributeModelManagerDelta();
        }

        #region Public API

        /// <summary>
        /// Clears all attributes.
        /// </summary>
        public void Clear()
        {
            // Logs a PairRemoved for every pair before emptying the map, so replaying this delta
            // in reverse re-adds all of them.
            foreach (KeyValuePair<MelmedexPartReference, Dictionary<uint, MelmedexAttributeReference>> partAttributes in _partReferenceAttributes)
            {
                foreach (KeyValuePair<uint, MelmedexAttributeReference> attributePair in partAttributes.Value)
                {
                    _partAttributeRefDictDelta.PartAttributeReferenceDictDeltas.Add(new PartAttributeReferenceDictDelta()
                    {
                        PartReference = partAttributes.Key,
                        AttributeReference = attributePair.Value,
                        Type = DeltaType.PairRemoved
                    });
                }
            }

            _partReferenceAttributes.Clear();
        }

        /// <summary>
        /// Only the concrete part and attribute classes are accepted; other implementations of the
        /// interfaces throw a plain Exception before anything changes.
        /// </summary>
        public void Add(IMelmedexPartReference partReference, IMelmedexAttributeReference attributeReference)
        {
            var partReferenceImp = partReference as MelmedexPartReference;
            if (partReferenceImp == null)
            {
                throw new Exception("Not a valid Part Reference");
            }

            var attributeReferenceImp = attributeReference as MelmedexAttributeReference;
            if (attributeReferenceImp == null)
            {
                throw new Exception("Not a valid Attribute Reference");
            }

            Add(attributeReferenceImp, partReferenceImp, true);
        }

        /// <summary>
        /// Shared by the public Add (createDelta true) and by ApplyDelta (createDelta false), so
        /// replaying a delta does not log new entries.
        /// </summary>
        private void Add(MelmedexAttributeReference attributeReferenceImp, MelmedexPartReference partReferenceImp, bool createDelta)
        {
            Dictionary<uint, MelmedexAttributeReference> attributes;
            // A part's inner map is created on its first attribute.
            if (!_partReferenceAttributes.TryGetValue(partReferenceImp, out attributes))
            {
                attributes = new Dictionary<uint, MelmedexAttributeReference>();
                _partReferenceAttributes.Add(partReferenceImp, attributes);
            }

            // Dictionary.Add throws on an id already present for this part, and the throw comes
            // before the delta is logged. A newly created inner map is empty, so this cannot fail
            // for a new part.
            attributes.Add(attributeReferenceImp.AttributeId, attributeReferenceImp);

            if (createDelta)
            {
                _partAttributeRefDictDelta.PartAttributeReferenceDictDeltas.Add(new PartAttributeReferenceDictDelta()
                {
                    PartReference = partReferenceImp,
                    AttributeReference = attributeReferenceImp,
                    Type = DeltaType.PairAdded
                });
            }
        }

        /// <summary>
        /// Returns the removed reference, or null when the part or the id is not present; nothing
        /// is logged in that case.
        /// </summary>
        private MelmedexAttributeReference RemoveByAttributeAndPartReference(uint attributeId, MelmedexPartReference partReferenceImp, bool createDelta)
        {
            Dictionary<uint, MelmedexAttributeReference> attributes;
            if (!_partReferenceAttributes.TryGetValue(partReferenceImp, out attributes))
            {
                return null;
            }

            MelmedexAttributeReference attributeReferenceImp;
            if (attributes.TryGetValue(attributeId, out attributeReferenceImp))
            {
                attributes.Remove(attributeId);

                if (createDelta)
                {
                    _partAttributeRefDictDelta.PartAttributeReferenceDictDeltas.Add(new PartAttributeReferenceDictDelta()
                    {
                        PartReference = partReferenceImp,
                        AttributeReference = attributeReferenceImp,
                        Type = DeltaType.PairRemoved
                    });
                }

                // Dropping the part once its last attribute is gone keeps every stored part with
                // at least one attribute, which Count, Save and the queries rely on.
                if (CollectionHelper.IsEmpty(attributes))
                {
                    _partReferenceAttributes.Remove(partReferenceImp);
                }
            }

            return attributeReferenceImp;
        }

        /// <summary>
        /// Removes Specified Attribute with Part Reference.
        /// </summary>
        /// <param name="partReference"></param>
        /// <param name="attributeReference"></param>
        public void Remove(IMelmedexPartReference partReference, IMelmedexAttributeReference attributeReference)
        {
            var partReferenceImp = partReference as MelmedexPartReference;
            if (partReferenceImp == null)
            {
                throw new Exception("Not a valid Part Reference");
            }

            var attributeReferenceImp = attributeReference as MelmedexAttributeReference;
            if (attributeReferenceImp == null)
            {
                throw new Exception("Not a valid Attribute Reference");
            }

            // Removal goes by AttributeId alone, so any stored attribute of this part with the
            // same id is removed, even if it is a different object.
            RemoveByAttributeAndPartReference(attributeReferenceImp.AttributeId, partReferenceImp, true);
        }

        /// <summary>
        /// Removes all attribute keys with the specified part reference.
        /// </summary>
        /// <param name="partReference"></param>
        public void RemoveAttributesByPartReference(IMelmedexPartReference partReference)
        {
            // GetAttributesByPartReference returns a new list, so calling Remove inside the loop
            // does not change the collection being enumerated. Each removal logs its own
            // PairRemoved.
            ICollection<IMelmedexAttributeReference> attributeReferences = GetAttributesByPartReference(partReference);

            foreach(var attributeReference in attributeReferences)
            {
                Remove(partReference, attributeReference);
            }
        }

        /// <summary>
        /// Removes the specified Attribute.
        /// </summary>
        /// <param name="partReference"></param>
        /// <param name="attributeId"></param>
        /// <returns></returns>
        public IMelmedexAttributeReference RemoveAttributeById(IMelmedexPartReference partReference, uint attributeId)
        {
            var partReferenceImp = partReference as MelmedexPartReference;
            if (partReferenceImp == null)
            {
                throw new Exception("Not a valid Part Reference");
            }

            // Unlike Remove, this needs only the id and returns the removed reference, or null if
            // none was removed.
            return RemoveByAttributeAndPartReference(attributeId, partReferenceImp, true);
        }

        /// <summary>
        /// Gets all the attributes keys with the specified part reference.
        /// </summary>
        /// <param name="partReference"></param>
        /// <returns>Returns a collection because a single part reference may have multiple attributes associated with it.</returns>
        public ICollection<IMelmedexAttributeReference> GetAttributesByPartReference(IMelmedexPartReference partReference)
        {   
            var partReferenceImp = partReference as MelmedexPartReference;
            if (partReferenceImp == null)
            {
                throw new Exception("Not a valid Part Reference");
            }
            Dictionary<uint, MelmedexAttributeReference> attributes;
            if (_partReferenceAttributes.TryGetValue(partReferenceImp, out attributes))
            {
                // ToList copies the values, so callers can change the returned list without
                // affecting the map.
                return attributes.Values.Cast<IMelmedexAttributeReference>().ToList();
            }

            // An unknown part gives an empty list rather than null.
            return new List<IMelmedexAttributeReference>();
        }

        /// <summary>
        /// Get all attribute references by attribute type for a specific IMelmedexPartReference.
        /// </summary>
        /// <param name="partReference"></param>
        /// <param name="attributeType"></param>
        /// <returns>ICollection of attribute references</returns>
        public ICollection<IMelmedexAttributeReference> GetAttributesByPartReferenceAndType(IMelmedexPartReference partReference, string attributeType)
        {
            var partReferenceImp = partReference as MelmedexPartReference;
            if (partReferenceImp == null)
            {
                throw new Exception("Not a valid Part Reference");
            }
            Dictionary<uint, MelmedexAttributeReference> attributes;
            // TryGetValue sets attributes to null when the part is missing, which the next check
            // relies on.
            _partReferenceAttributes.TryGetValue(partReferenceImp, out attributes);

            if (attributes == null)
            {
                return new List<IMelmedexAttributeReference>();
            }

            var attributesFilteredByType = new List<IMelmedexAttributeReference>();

            foreach (MelmedexAttributeReference attributeRef in attributes.Values)
            {
                if (attributeRef.Name.IndexOf(attributeType) != -1)
                {
                    attributesFilteredByType.Add(attributeRef);
                }
            }

            return attributesFilteredByType;
        }

        /// <summary>
        /// Gets all attribute references by attribute type regardless of IMelmedexPartReference.
        /// </summary>
        /// <param name="attributeType"></param>
        /// <returns>ICollection of attribute references</returns>
        public ICollection<IMelmedexAttributeReference> GetAllAttributeReferencesByType(string attributeType)
        {
            // Walks every part, so the cost grows with the total number of attributes. The result
            // is one flat list with no part information.
            var attributesFilteredByType = new List<IMelmedexAttributeReference>();

            foreach (KeyValuePair<MelmedexPartReference, Dictionary<uint, MelmedexAttributeReference>> partAttributePairs in _partReferenceAttributes)
            {
                foreach(MelmedexAttributeReference attributeRef in partAttributePairs.Value.Values)
                {
                    if (attributeRef.Name.IndexOf(attributeType) != -1)
                    {
                        attributesFilteredByType.Add(attributeRef);
                    }  
                }
            }

            return attributesFilteredByType;
        }

        /// <summary>
        /// Uses the same substring rule as the other type queries, grouped by owner part. Parts
        /// with no matching attribute are left out rather than mapped to an empty list.
        /// </summary>
        public IDictionary<IMelmedexPartReference, ICollection<IMelmedexAttributeReference>> GetAllAttributeReferencesPerPartByType(string attributeType)
        {
            var attributesPerPartFilteredByType = new Dictionary<IMelmedexPartReference, ICollection<IMelmedexAttributeReference>>();

            foreach (KeyValuePair<MelmedexPartReference, Dictionary<uint, MelmedexAttributeReference>> partAttributePairs in _partReferenceAttributes)
            {
                var partRef = partAttributePairs.Key;
                foreach (MelmedexAttributeReference attributeRef in partAttributePairs.Value.Values)
                {
                    if (attributeRef.Name.IndexOf(attributeType) != -1)
                    {
                        // The result list for a part is created only when its first matching
                        // attribute is found.
                        if (!attributesPerPartFilteredByType.ContainsKey(partRef))
                        {
                            attributesPerPartFilteredByType.Add(partRef, new List<IMelmedexAttributeReference>());
                        }
                        attributesPerPartFilteredByType[partRef].Add(attributeRef);
                    }
                }
            }

            return attributesPerPartFilteredByType;
        }

        /// <summary>
        /// Gets the Attribute for a specific Part Reference and Attribute ID. This can be used to get the OriginalMoniker or the new Moniker for an given Attribute Key.
        /// </summary>
        /// <param name="partReference"></param>
        /// <param name="attributeId"></param>
        /// <returns></returns>
        public IMelmedexAttributeReference GetAttributeReference(IMelmedexPartReference partReference, uint attributeId)
        {
            var partReferenceImp = partReference as MelmedexPartReference;
            if (partReferenceImp == null)
            {
                throw new Exception("Not a valid Part Reference");
            }

            Dictionary<uint, MelmedexAttributeReference> attributes;
            // Both a missing part and a missing id give null instead of throwing.
            _partReferenceAttributes.TryGetValue(partReferenceImp, out attributes);
            if (attributes == null)
            {
                return null;
            }

            if (!attributes.ContainsKey(attributeId))
            {
                return null;
            }

            MelmedexAttributeReference attribute = attributes[attributeId];
            return attribute; 
        }

        /// <summary>
        /// Gets the owner part reference for a specific attribute reference.
        /// </summary>
        /// <param name="attributeReference"></param>
        /// <returns></returns>
        public IMelmedexPartReference GetOwnerPartReference(IMelmedexAttributeReference attributeReference)
        {
            // Only the concrete attribute class is accepted; anything else throws before the scan.
            if (attributeReference is MelmedexAttributeReference == false)
            {
                throw new Exception("Not a valid Attribute Reference");
            }
            foreach (KeyValuePair<MelmedexPartReference, Dictionary<uint, MelmedexAttributeReference>> partAttributePair in _partReferenceAttributes)
            {
                foreach (MelmedexAttributeReference attributeKey in partAttributePair.Value.Values)
                {
                    // Relies on MelmedexAttributeReference equality and scans every part, so the cost
                    // grows with the total number of attributes.
                    if (attributeKey.Equals(attributeReference))
                    {
                        return partAttributePair.Key;
                    }
                }
            }
            return null;
        }
        #endregion Public API

        #region Private Helper Function

        /// <summary>
        /// Gets the count of all attribute keys.
        /// </summary>
        public uint Count
        {
            // Computed on each call by adding up the inner map sizes, so the cost grows with the
            // number of parts.
            get
            {
                uint count = 0;
                foreach (KeyValuePair<MelmedexPartReference, Dictionary<uint, MelmedexAttributeReference>> keyValuePair in _partReferenceAttributes)
                {
                    Dictionary<uint, MelmedexAttributeReference> attributes = keyValuePair.Value;
                    count += (uint)attributes.Count;
                }
                return count;
            }
        }

        #endregion Private Helper Function

        #region ICyroTraDeltaProvider members

        public ICyroTraDelta Delta
        {
            // Returns the live log object. Later changes keep appending to it until ResetDelta
            // replaces it.
            get { return _partAttributeRefDictDelta; }
        }

        public void ResetDelta()
        {
            // Starts a new log. A caller holding the previous Delta object keeps it unchanged from
            // here on.
            _partAttributeRefDictDelta = new MelmedexPartAttributeModelManagerDelta();
        }

        public void ApplyDelta(ICyroTraDelta delta)
        {
            // A delta of any other type is ignored without error.
            var deltaImp = delta as MelmedexPartAttributeModelManagerDelta;
            if (deltaImp == null)
            {
                return;
            }

            // Undo walks the log from last to first and inverts each entry. For the log [add A,
            // remove A], A is first re-added and then removed, so it ends up absent as it was
            // before.
            if (deltaImp.DoApplyInReverse)
            {
                // Replays with createDelta false, so undoing does not grow the current log.
                foreach (PartAttributeReferenceDictDelta partAttributeDelta in deltaImp.PartAttributeReferenceDictDeltas.InReverse())
                {
                    if (partAttributeDelta.Type == DeltaType.PairAdded)
                    {
                        RemoveByAttributeAndPartReference(partAttributeDelta.AttributeReference.AttributeId, partAttributeDelta.PartReference, false);
                    }
                    else
                    {
                        Add(partAttributeDelta.AttributeReference, partAttributeDelta.PartReference, false);
                    }
                }
            }
            else
            {
                // Redo replays the entries in their original order, as they were first made.
                foreach (PartAttributeReferenceDictDelta partAttributeDelta in deltaImp.PartAttributeReferenceDictDeltas)
                {
                    if (partAttributeDelta.Type == DeltaType.PairAdded)
                    {
                        Add(partAttributeDelta.AttributeReference, partAttributeDelta.PartReference, false);
                    }
                    else
                    {
                        RemoveByAttributeAndPartReference(partAttributeDelta.AttributeReference.AttributeId, partAttributeDelta.PartReference, false);
                    }
                }
            }
        }

        /// <summary>
        /// Log of part and attribute changes plus the direction in which ApplyDelta should replay
        /// it.
        /// </summary>
        private class MelmedexPartAttributeModelManagerDelta : ICyroTraDelta
        {
            public bool DoApplyInReverse { get; private set; }
            public List<PartAttributeReferenceDictDelta> PartAttributeReferenceDictDeltas = new List<PartAttributeReferenceDictDelta>();

            public MelmedexPartAttributeModelManagerDelta()
            {
                // A new log defaults to reverse, so applying a Delta taken straight from the
                // dictionary undoes it.
                DoApplyInReverse = true;
            }

            public ICyroTraDelta GetReverseDelta()
            {
                // The reverse delta shares the same entry list instead of copying it, and only the
                // direction flips. Entries added to one therefore show up in the other.
                return new MelmedexPartAttributeModelManagerDelta() { PartAttributeReferenceDictDeltas = this.PartAttributeReferenceDictDeltas, DoApplyInReverse = !this.DoApplyInReverse };
            }

            public bool IsEmpty()
            {
                // A log counts as empty only when it has no entries, whichever direction it is set
                // to.
                if (!CollectionHelper.IsEmpty(PartAttributeReferenceDictDeltas))
                {
                    return false;
                }

                return true;
            }
        }

        #endregion

        #region Save Load Functions

        /// <summary>
        /// Written first by Save. Load reads it, but the layout it reads does not depend on the
        /// value.
        /// </summary>
        private const int CURRENTVERSION = 1;

        public void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);

            // Layout: int version, int part count, then for each part its own saved data, an int
            // attribute count and each attribute's saved data.
            writer.Write(_partReferenceAttributes.Count);
            foreach (KeyValuePair<MelmedexPartReference, Dictionary<uint, MelmedexAttributeReference>> partAttributesPair in _partReferenceAttributes)
            {
                partAttributesPair.Key.Save(writer);
                writer.Write(partAttributesPair.Value.Count);
                foreach (MelmedexAttributeReference attribute in partAttributesPair.Value.Values)
                {
                    attribute.Save(writer);
                }
            }
        }

        /// <summary>
        /// Load goes through the public Add, so every restored pair is also logged as PairAdded in
        /// the current delta. Existing entries are not cleared first.
        /// </summary>
        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            var fileVersion = reader.ReadInt32();

            var partAttributeReferencePairCount = reader.ReadInt32();
            for (int i = 0; i != partAttributeReferencePairCount; i++)
            {
                // Read Part Reference.  
                var partReference = new MelmedexPartReference();
                // Each part is loaded into a new instance and becomes a key only if at least one
                // of its attributes loads and is added.
                partReference.Load(reader, modelManager);

                var attributeKeyCount = reader.ReadInt32();
                for (int j = 0; j != attributeKeyCount; j++)
                {
                    var attributeReference = new MelmedexAttributeReference();
                    // The success flag decides whether the attribute joins this dictionary or
                    // takes the named selection path below.
                    bool loadAttributeSuccess = attributeReference.Load(reader, modelManager);

                    //The MelmedexAttributeReference is not MelmedexNamedSelection valid. So we'll need to load the attribute data manually for now.
                    if (loadAttributeSuccess)
                    {
                        // Add the successful loaded reference.
                        Add(partReference, attributeReference);
                    }
                    //If the MelmedexAttributeReferernce is an MelmedexNamedSelection and there is no TopolgyReference, then add it here
                    else
                    {
                        // A failed attribute whose name has the named selection prefix is
                        // registered as a named selection under the rest of its name, for example
                        // "NamedSelection:Inlet" becomes "Inlet". Any other failed attribute is
                        // dropped.
                        if (attributeReference.Name.StartsWith("NamedSelection:"))
                        {
                            IMelmedexNamedSelectionReference namedSelection =
                                modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.Add(attributeReference.Moniker,
                                attributeReference.Name.Substring("NamedSelection:".Length), attributeReference.TopologyReference);
                            //kept for backwards compability with previous saved files before version 20. Since mesh body is added for previous saved files
                            if (attributeReference.ExtensionData != null && attributeReference.ExtensionData is MelmedexFacetedNamedSelectionAttributeExtensionData)
                            {
                                // Faceted named selection extension data also supplies the mesh
                                // body moniker for the new named selection.
                                namedSelection.MeshBodyMonikers.Add((attributeReference.ExtensionData as MelmedexFacetedNamedSelectionAttributeExtensionData).MeshBodyMoniker);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Private Variables
        /// <summary>
        /// The outer key is the part; the inner map goes from attribute id to attribute reference
        /// and is never left empty.
        /// </summary>
        private Dictionary<MelmedexPartReference, Dictionary<uint, MelmedexAttributeReference>> _partReferenceAttributes;
        private MelmedexPartAttributeModelManagerDelta _partAttributeRefDictDelta;
        #endregion Private Variables
    }
}
