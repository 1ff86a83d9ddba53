using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.Collections;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    /// <summary>
    /// Two-way dictionary between an assembly reference and the attributes attached to that assembly (coordinate
    /// systems, work points, cross sections...), kept as MelmedexPartAttributeReferenceDictionary keeps a part's:
    /// every change is recorded in a delta for undo, and the contents are saved and loaded with the model.
    /// </summary>
    public class MelmedexAssemblyAttributeReferenceDictionary : IMelmedexAssemblyAttributeReferenceDictionary
    {
        private enum DeltaType
        {
            PairAdded,
            PairRemoved
        }

        private struct AssemblyAttributeReferenceDictDelta
        {
            public MelmedexAssemblyReference AssemblyReference { get; set; }

            public MelmedexAttributeReference AttributeReference { get; set; }

            public DeltaType Type { get; set; }
        }

        public MelmedexAssemblyAttributeReferenceDictionary()
        {
            _assemblyReferenceAttributes = new Dictionary<MelmedexAssemblyReference, Dictionary<uint, MelmedexAttributeReference>>(new MelmedexModelerReference.MelmedexModelerReferenceComparator());
            _assemblyAttributeRefDictDelta = new MelmedexAssemblyAttributeModelManagerDelta();
        }

        public void Clear()
        {
            foreach (KeyValuePair<MelmedexAssemblyReference, Dictionary<uint, MelmedexAttributeReference>> assemblyAttributes in _assemblyReferenceAttributes)
            {
                foreach (KeyValuePair<uint, MelmedexAttributeReference> attributePair in assemblyAttributes.Value)
                {
                    _assemblyAttributeRefDictDelta.AssemblyAttributeReferenceDictDeltas.Add(new AssemblyAttributeReferenceDictDelta()
                    {
                        AssemblyReference = assemblyAttributes.Key,
                        AttributeReference = attributePair.Value,
                        Type = DeltaType.PairRemoved
                    });
                }
            }

            _assemblyReferenceAttributes.Clear();
        }

        public void Add(IMelmedexAssemblyReference assemblyReference, IMelmedexAttributeReference attributeReference)
        {
            var assemblyReferenceImp = assemblyReference as MelmedexAssemblyReference;
            if (assemblyReferenceImp == null)
            {
                throw new Exception("Not a valid Assembly Reference");
            }

            var attributeReferenceImp = attributeReference as MelmedexAttributeReference;
            if (attributeReferenceImp == null)
            {
                throw new Exception("Not a valid Attribute Reference");
            }

            Add(attributeReferenceImp, assemblyReferenceImp, true);
        }

        private void Add(MelmedexAttributeReference attributeReferenceImp, MelmedexAssemblyReference assemblyReferenceImp, bool createDelta)
        {
            Dictionary<uint, MelmedexAttributeReference> attributes;
            if (!_assemblyReferenceAttributes.TryGetValue(assemblyReferenceImp, out attributes))
            {
                attributes = new Dictionary<uint, MelmedexAttributeReference>();
                _assemblyReferenceAttributes.Add(assemblyReferenceImp, attributes);
            }

            attributes.Add(attributeReferenceImp.AttributeId, attributeReferenceImp);

            if (createDelta)
            {
                _assemblyAttributeRefDictDelta.AssemblyAttributeReferenceDictDeltas.Add(new AssemblyAttributeReferenceDictDelta()
                {
                    AssemblyReference = assemblyReferenceImp,
                    AttributeReference = attributeReferenceImp,
                    Type = DeltaType.PairAdded
                });
            }
        }

        private void RemoveByAttributeAndAssemblyReference(uint attributeId, MelmedexAssemblyReference assemblyReferenceImp, bool createDelta)
        {
            Dictionary<uint, MelmedexAttributeReference> attributes;
            if (!_assemblyReferenceAttributes.TryGetValue(assemblyReferenceImp, out attributes))
            {
                return;
            }

            MelmedexAttributeReference attributeReferenceImp;
            if (attributes.TryGetValue(attributeId, out attributeReferenceImp))
            {
                attributes.Remove(attributeId);

                if (createDelta)
                {
                    _assemblyAttributeRefDictDelta.AssemblyAttributeReferenceDictDeltas.Add(new AssemblyAttributeReferenceDictDelta()
                    {
                        AssemblyReference = assemblyReferenceImp,
                        AttributeReference = attributeReferenceImp,
                        Type = DeltaType.PairRemoved
                    });
                }

                if (CollectionHelper.IsEmpty(attributes))
                {
                    _assemblyReferenceAttributes.Remove(assemblyReferenceImp);
                }
            }
        }

        public void Remove(IMelmedexAssemblyReference assemblyReference, IMelmedexAttributeReference attributeReference)
        {
            var assemblyReferenceImp = assemblyReference as MelmedexAssemblyReference;
            if (assemblyReferenceImp == null)
            {
                throw new Exception("Not a valid Assembly Reference");
            }

            var attributeReferenceImp = attributeReference as MelmedexAttributeReference;
            if (attributeReferenceImp == null)
            {
                throw new Exception("Not a valid Attribute Reference");
            }

            RemoveByAttributeAndAssemblyReference(attributeReferenceImp.AttributeId, assemblyReferenceImp, true);
        }

        public void RemoveAttributesByAssemblyReference(IMelmedexAssemblyReference assemblyReference)
        {
            foreach (var attributeReference in GetAttributesByAssemblyReference(assemblyReference))
            {
                Remove(assemblyReference, attributeReference);
            }
        }

        public ICollection<IMelmedexAttributeReference> GetAttributesByAssemblyReference(IMelmedexAssemblyReference assemblyReference)
        {
            var assemblyReferenceImp = assemblyReference as MelmedexAssemblyReference;
            if (assemblyReferenceImp == null)
            {
                throw new Exception("Not a valid Assembly Reference");
            }

            Dictionary<uint, MelmedexAttributeReference> attributes;
            if (_assemblyReferenceAttributes.TryGetValue(assemblyReferenceImp, out attributes))
            {
                return attributes.Values.Cast<IMelmedexAttributeReference>().ToList();
            }

            return new List<IMelmedexAttributeReference>();
        }

        public ICollection<IMelmedexAttributeReference> GetAttributesByAssemblyReferenceAndType(IMelmedexAssemblyReference assemblyReference, string attributeType)
        {
            return GetAttributesByAssemblyReference(assemblyReference).Where(attributeRef => attributeRef.Name.IndexOf(attributeType) != -1).ToList();
        }

        public ICollection<IMelmedexAttributeReference> GetAllAttributeReferencesByType(string attributeType)
        {
            var attributesFilteredByType = new List<IMelmedexAttributeReference>();

            foreach (Dictionary<uint, MelmedexAttributeReference> attributes in _assemblyReferenceAttributes.Values)
            {
                foreach (MelmedexAttributeReference attributeRef in attributes.Values)
                {
                    if (attributeRef.Name.IndexOf(attributeType) != -1)
                    {
                        attributesFilteredByType.Add(attributeRef);
                    }
                }
            }

            return attributesFilteredByType;
        }

        public uint Count
        {
            get
            {
                uint count = 0;
                foreach (Dictionary<uint, MelmedexAttributeReference> attributes in _assemblyReferenceAttributes.Values)
                {
                    count += (uint)attributes.Count;
                }
                return count;
            }
        }

        public ICyroTraDelta Delta
        {
            get { return _assemblyAttributeRefDictDelta; }
        }

        public void ResetDelta()
        {
            _assemblyAttributeRefDictDelta = new MelmedexAssemblyAttributeModelManagerDelta();
        }

        public void ApplyDelta(ICyroTraDelta delta)
        {
            var deltaImp = delta as MelmedexAssemblyAttributeModelManagerDelta;
            if (deltaImp == null)
            {
                return;
            }

            IEnumerable<AssemblyAttributeReferenceDictDelta> changes = deltaImp.DoApplyInReverse
                ? deltaImp.AssemblyAttributeReferenceDictDeltas.InReverse()
                : deltaImp.AssemblyAttributeReferenceDictDeltas;

            foreach (AssemblyAttributeReferenceDictDelta change in changes)
            {
                // In reverse an added pair is removed and a removed pair added back.
                if ((change.Type == DeltaType.PairAdded) != deltaImp.DoApplyInReverse)
                {
                    Add(change.AttributeReference, change.AssemblyReference, false);
                }
                else
                {
                    RemoveByAttributeAndAssemblyReference(change.AttributeReference.AttributeId, change.AssemblyReference, false);
                }
            }
        }

        private class MelmedexAssemblyAttributeModelManagerDelta : ICyroTraDelta
        {
            public bool DoApplyInReverse { get; private set; }
            public List<AssemblyAttributeReferenceDictDelta> AssemblyAttributeReferenceDictDeltas = new List<AssemblyAttributeReferenceDictDelta>();

            public MelmedexAssemblyAttributeModelManagerDelta()
            {
                DoApplyInReverse = true;
            }

            public ICyroTraDelta GetReverseDelta()
            {
                return new MelmedexAssemblyAttributeModelManagerDelta() { AssemblyAttributeReferenceDictDeltas = this.AssemblyAttributeReferenceDictDeltas, DoApplyInReverse = !this.DoApplyInReverse };
            }

            public bool IsEmpty()
            {
                return CollectionHelper.IsEmpty(AssemblyAttributeReferenceDictDeltas);
            }
        }

        private const int CURRENTVERSION = 1;

        public void Save(BinaryWriter writer)
        {
            // Version, assembly count, then for each assembly its reference, its attribute count and each attribute.
            writer.Write(CURRENTVERSION);

            writer.Write(_assemblyReferenceAttributes.Count);
            foreach (KeyValuePair<MelmedexAssemblyReference, Dictionary<uint, MelmedexAttributeReference>> assemblyAttributesPair in _assemblyReferenceAttributes)
            {
                assemblyAttributesPair.Key.Save(writer);
                writer.Write(assemblyAttributesPair.Value.Count);
                foreach (MelmedexAttributeReference attribute in assemblyAttributesPair.Value.Values)
                {
                    attribute.Save(writer);
                }
            }
        }

        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            reader.ReadInt32();

            var assemblyAttributeReferencePairCount = reader.ReadInt32();
            for (int i = 0; i != assemblyAttributeReferencePairCount; i++)
            {
                var assemblyReference = new MelmedexAssemblyReference();
                assemblyReference.Load(reader, modelManager);

                var attributeKeyCount = reader.ReadInt32();
                for (int j = 0; j != attributeKeyCount; j++)
                {
                    var attributeReference = new MelmedexAttributeReference();
                    // Only attributes that load are added back.
                    if (attributeReference.Load(reader, modelManager))
                    {
                        Add(assemblyReference, attributeReference);
                    }
                }
            }
        }

        private Dictionary<MelmedexAssemblyReference, Dictionary<uint, MelmedexAttributeReference>> _assemblyReferenceAttributes;
        private MelmedexAssemblyAttributeModelManagerDelta _assemblyAttributeRefDictDelta;
    }
}
