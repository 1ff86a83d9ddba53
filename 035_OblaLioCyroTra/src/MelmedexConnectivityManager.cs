/*
 * Holds the thirteen dictionaries that make up connectivity data, writes them together to one
 * binary file, reads them back, and bundles their change tracking into one composite delta. The
 * constructor creates every dictionary once, and Clear, Save and ResetDelta each forward to all of
 * them. Load reads the sections back in the order Save wrote them and uses only the leading
 * version number to decide which sections to skip. Delta captures each dictionary's own delta in a
 * private composite, which can be tested for emptiness, reversed, and passed back to ApplyDelta.
 */
#region using clauses
using OblaLio.ElroNia;
using OblaLio.ElroNia.SupplementalDataReferences;

using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.SupplementalDataProcessing;
using System.IO;

using OblaLio.ElroNia.ComponentReferences;
#endregion

namespace OblaLio.CyroTra
{
    /// <summary>
    /// Implements <see cref="IMelmedexConnectivityManager"/>
    /// </summary>
    public class MelmedexConnectivityManager : IMelmedexConnectivityManager, ICyroTraDeltaProvider
    {
        /// <summary>
        /// Passed to three dictionary constructors below and to every dictionary's Load, so loaded
        /// entries can be resolved against this model manager.
        /// </summary>
        CyroTra _modelManager;
        MelmedexAssemblyReferenceDictionary _assemblyReferenceDictionary;
        MelmedexPartReferenceDictionary _partReferenceDictionary;
        MelmedexBodyInstanceDictionary _bodyInstanceDictionary;
        MelmedexTopologyReferenceDictionary _topologyReferenceDictionary;
        
        MelmedexTopologyReferenceDictionary _topologyReferenceDictionaryDelta;

        MelmedexPartAttributeReferenceDictionary _partAttributeReferencesDictionary;
        MelmedexNamedSelectionReferenceDictionary _namedSelectionReferencesDictionary;
        MelmedexAssemblyAttributeReferenceDictionary _assemblyAttributeReferencesDictionary;
        MelmedexAssemblyParameterReferenceDictionary _assemblyParameterReferencesDictionary;
        MelmedexAssemblyPlaneReferenceDictionary _assemblyPlaneReferencesDictionary;
        MelmedexCrossSectionIdDictionary _crossSectionIdDictionary;
        MelmedexWeldJointIdDictionary _weldJointIdDictionary;
        MelmedexHostedPointDictionary _hostedPointDictionary;
        MelmedexSharedTopologyGroupDictionary _sharedTopologyGroupDictionary;

        /// <summary>
        /// Written at the head of every saved file. Load treats a version above 1 as holding plane
        /// references, above 2 as holding shared topology groups and above 3 as holding named
        /// selections. A new section therefore needs its own threshold check in Load so that files
        /// written at a lower version still read correctly.
        /// </summary>
        private const int CURRENTVERSION = 4; //3	Introducing Shared Topology Group information

        /// <summary>
        /// Only the part reference, body instance and hosted point dictionaries receive the model
        /// manager here; the others get it only when Load passes it in. No dictionary field is
        /// reassigned after this, so each property below returns the same instance for the
        /// manager's whole lifetime.
        /// </summary>
        public MelmedexConnectivityManager(CyroTra modelManager)
        {
            _modelManager = modelManager;
            _assemblyReferenceDictionary = new MelmedexAssemblyReferenceDictionary();
            _partReferenceDictionary = new MelmedexPartReferenceDictionary(_modelManager);
            _bodyInstanceDictionary = new MelmedexBodyInstanceDictionary(_modelManager);
            _topologyReferenceDictionary = new MelmedexTopologyReferenceDictionary();
            _partAttributeReferencesDictionary = new MelmedexPartAttributeReferenceDictionary();
            _namedSelectionReferencesDictionary = new MelmedexNamedSelectionReferenceDictionary();
            _assemblyAttributeReferencesDictionary = new MelmedexAssemblyAttributeReferenceDictionary();
            _assemblyParameterReferencesDictionary = new MelmedexAssemblyParameterReferenceDictionary();
            _assemblyPlaneReferencesDictionary = new MelmedexAssemblyPlaneReferenceDictionary();
            _crossSectionIdDictionary = new MelmedexCrossSectionIdDictionary();
            _weldJointIdDictionary = new MelmedexWeldJointIdDictionary();
            _hostedPointDictionary = new MelmedexHostedPointDictionary(_modelManager);
            _sharedTopologyGroupDictionary = new MelmedexSharedTopologyGroupDictionary();
        }

        /// <summary>
        /// Clears all data.
        /// </summary>
        public void Clear()
        {
            // Each dictionary is emptied in place rather than recreated, so objects obtained
            // earlier from the properties below still point at the live, now empty, dictionaries.
            _assemblyReferenceDictionary.Clear();
            _partReferenceDictionary.Clear();
            _bodyInstanceDictionary.Clear();
            _topologyReferenceDictionary.Clear();
            _partAttributeReferencesDictionary.Clear();
            _namedSelectionReferencesDictionary.Clear();
            _assemblyAttributeReferencesDictionary.Clear();
            _assemblyParameterReferencesDictionary.Clear();
            _assemblyPlaneReferencesDictionary.Clear();
            _crossSectionIdDictionary.Clear();
            _weldJointIdDictionary.Clear();
            _hostedPointDictionary.Clear();
            _sharedTopologyGroupDictionary.Clear();
        }

        /// <summary>
        /// Specifies the assembly reference dictionary.
        /// </summary>
        public IMelmedexAssemblyReferenceDictionary AssemblyReferenceDictionary
        {
            // Each property returns the live dictionary, so changes made through it are what Save
            // writes, what Delta captures and what Clear empties.
            get { return _assemblyReferenceDictionary; }
        }

        /// <summary>
        /// Specifies the part reference dictionary.
        /// </summary>
        public IMelmedexPartReferenceDictionary PartReferenceDictionary
        {
            get { return _partReferenceDictionary; }
        }

        /// <summary>
        /// Specifies the body instance reference dictionary.
        /// </summary>
        public IMelmedexBodyInstanceDictionary BodyInstanceDictionary
        {
            get { return _bodyInstanceDictionary; }
        }

        /// <summary>
        /// Specifies the topology reference dictionary. 
        /// </summary>
        public IMelmedexTopologyReferenceDictionary TopologyReferenceDictionary
        {
            get { return _topologyReferenceDictionary; }
        }
        /// <summary>
        /// The remaining properties follow the same pattern: each one exposes its single backing
        /// dictionary through its interface.
        /// </summary>
        public IMelmedexPartAttributeReferenceDictionary PartAttributeReferencesDictionary
        {
            get { return _partAttributeReferencesDictionary; }
        }
        public IMelmedexNamedSelectionReferenceDictionary NamedSelectionReferencesDictionary
        {
            get { return _namedSelectionReferencesDictionary; }
        }
        public IMelmedexAssemblyAttributeReferenceDictionary AssemblyAttributeReferencesDictionary
        {
            get { return _assemblyAttributeReferencesDictionary; }
        }
        public IMelmedexAssemblyParameterReferenceDictionary AssemblyParameterReferencesDictionary
        {
            get { return _assemblyParameterReferencesDictionary; }
        }
        public IMelmedexAssemblyPlaneReferenceDictionary AssemblyPlaneReferencesDictionary
        {
            get { return _assemblyPlaneReferencesDictionary; }
        }
        public IMelmedexCrossSectionIdDictionary CrossSectionIdDictionary
        {
            get { return _crossSectionIdDictionary; }
        }
        public IMelmedexWeldJointIdDictionary WeldJointIdDictionary
        {
            get { return _weldJointIdDictionary; }
        }
        public IMelmedexHostedPointDictionary HostedPointDictionary
        {
            get { return _hostedPointDictionary; }
        }
        public IMelmedexSharedTopologyGroupDictionary SharedTopologyGroupDictionary
        {
            get { return _sharedTopologyGroupDictionary; }
        }
        /// <summary>
        /// Writes ConnectivityData.bin inside directoryPath. The directory must already exist,
        /// because File.Open does not create directories and throws if the path is missing.
        /// </summary>
        public void Save(string directoryPath)
        {

            // Create truncates any existing file before anything is written here.
            using (FileStream fileStream = File.Open(Path.Combine(directoryPath, "ConnectivityData.bin"), FileMode.Create))
            {
            BinaryWriter writer = new BinaryWriter(fileStream);
            // Written as a 4-byte integer, which Load reads back with ReadInt32 before anything
            // else.
            writer.Write(CURRENTVERSION);
            // From here on the section order is the file format. Load reads sections in exactly
            // this sequence, so reordering, adding or removing a Save call needs the same change
            // in Load.
            _assemblyReferenceDictionary.Save(writer);
            _partReferenceDictionary.Save(writer);
            _bodyInstanceDictionary.Save(writer);
            _topologyReferenceDictionary.Save(writer);
            _partAttributeReferencesDictionary.Save(writer);
            // Named selections sit between part attributes and assembly attributes. Load reads
            // them at this position only when the file's version is above 3.
            _namedSelectionReferencesDictionary.Save(writer);
            _assemblyAttributeReferencesDictionary.Save(writer);
            _assemblyParameterReferencesDictionary.Save(writer);
            _assemblyPlaneReferencesDictionary.Save(writer);
            _crossSectionIdDictionary.Save(writer);
            _weldJointIdDictionary.Save(writer);
            _hostedPointDictionary.Save(writer);
            _sharedTopologyGroupDictionary.Save(writer);
            fileStream.Close();
            }
        }

        /// <summary>
        /// Opens the file read-only and throws if it does not exist. Load does not clear anything
        /// first, so a dictionary whose section is skipped for an older version keeps whatever it
        /// held before the call. For example, a version 2 file reads every section except named
        /// selections and shared topology groups. A version 1 file also skips plane references.
        /// </summary>
        public void Load(string directoryPath)
        {
            using (FileStream fileStream = File.Open(Path.Combine(directoryPath, "ConnectivityData.bin"), FileMode.Open, FileAccess.Read))
            using (BinaryReader reader = new BinaryReader(fileStream))
            {
                // Only the thresholds below use this value; each section's own Load then consumes
                // its bytes from the same reader in sequence.
                int version = reader.ReadInt32();

                // Every section Load receives the model manager, including those dictionaries that
                // were constructed without one.
                _assemblyReferenceDictionary.Load(reader, _modelManager);
                _partReferenceDictionary.Load(reader, _modelManager);
                _bodyInstanceDictionary.Load(reader, _modelManager);
                _topologyReferenceDictionary.Load(reader, _modelManager);
                _partAttributeReferencesDictionary.Load(reader, _modelManager);
                // For a version 3 file this test fails, so the reader moves straight on to
                // assembly attributes, which is where such a file holds them.
                if (version > 3)
                {
                    _namedSelectionReferencesDictionary.Load(reader, _modelManager);
                }
                _assemblyAttributeReferencesDictionary.Load(reader, _modelManager);
                _assemblyParameterReferencesDictionary.Load(reader, _modelManager);
                // Version 1 files have no plane section, so the cross-section data that follows is
                // read from the position Save gives it when planes are absent.
                if (version > 1)
                {
                    _assemblyPlaneReferencesDictionary.Load(reader, _modelManager);
                }
                _crossSectionIdDictionary.Load(reader, _modelManager);
                _weldJointIdDictionary.Load(reader,_modelManager);
                _hostedPointDictionary.Load(reader, _modelManager);
                // This is the last section. Files at version 2 or lower end after the hosted
                // points, and the shared topology group dictionary keeps its previous content.
                if (version > 2)
                {
                    _sharedTopologyGroupDictionary.Load(reader, _modelManager);
                }

                fileStream.Close();
            }
        }

        /// <summary>
        /// Each read builds a new composite that reads every dictionary's Delta property once, at
        /// construction. Two reads of this property give two separate composite objects.
        /// </summary>
        public ICyroTraDelta Delta
        {
            get
            {
                return new MelmedexConnectivityManagerDelta(this);
            }
        }

        /// <summary>
        /// Goes through the interface properties, which return the same objects as the fields, and
        /// resets all thirteen dictionaries in one pass.
        /// </summary>
        public void ResetDelta()
        {
            this.AssemblyReferenceDictionary.ResetDelta();
            this.PartReferenceDictionary.ResetDelta();
            this.BodyInstanceDictionary.ResetDelta();
            this.TopologyReferenceDictionary.ResetDelta();
            this.PartAttributeReferencesDictionary.ResetDelta();
            this.NamedSelectionReferencesDictionary.ResetDelta();
            this.AssemblyAttributeReferencesDictionary.ResetDelta();
            this.AssemblyParameterReferencesDictionary.ResetDelta();
            this.AssemblyPlaneReferencesDictionary.ResetDelta();
            this.CrossSectionIdDictionary.ResetDelta();
            this.WeldJointIdDictionary.ResetDelta();
            this.HostedPointDictionary.ResetDelta();
            this.SharedTopologyGroupDictionary.ResetDelta();
        }

        /// <summary>
        /// A delta not built by this class's Delta or GetReverseDelta, including null, fails the
        /// cast and is ignored without error. Each part is applied to the dictionary of the same
        /// kind in this manager. The composite does not record which manager produced it, so a
        /// delta taken from another manager's dictionaries is applied here as well.
        /// </summary>
        public void ApplyDelta(ICyroTraDelta delta)
        {
            // The nested type is private, so this cast succeeds only for composites created inside
            // this class.
            MelmedexConnectivityManagerDelta modelDelta = delta as MelmedexConnectivityManagerDelta;
            if (modelDelta == null)
                return;
            this.AssemblyReferenceDictionary.ApplyDelta(modelDelta.AssmeblyReferenceDictDelta);
            this.PartReferenceDictionary.ApplyDelta(modelDelta.PartReferenceDictDelta);
            this.BodyInstanceDictionary.ApplyDelta(modelDelta.BodyInstanceDictDelta);
            this.TopologyReferenceDictionary.ApplyDelta(modelDelta.TopologyReferenceDictDelta);
            this.PartAttributeReferencesDictionary.ApplyDelta(modelDelta.PartAttributeReferenceDictDelta);
            this.NamedSelectionReferencesDictionary.ApplyDelta(modelDelta.NamedSelectionReferenceDictDelta);
            this.AssemblyAttributeReferencesDictionary.ApplyDelta(modelDelta.AssmeblyAttributeReferenceDictDelta);
            this.AssemblyParameterReferencesDictionary.ApplyDelta(modelDelta.AssmeblyParameterReferenceDictDelta);
            this.AssemblyPlaneReferencesDictionary.ApplyDelta(modelDelta.AssmeblyPlaneReferenceDictDelta);
            this.CrossSectionIdDictionary.ApplyDelta(modelDelta.CrossSectionIdDictDelta);
            this.WeldJointIdDictionary.ApplyDelta(modelDelta.WeldJointIdDictDelta);
            this.HostedPointDictionary.ApplyDelta(modelDelta.HostedPointDictDelta);
            this.SharedTopologyGroupDictionary.ApplyDelta(modelDelta.SharedTopologyGroupDictionaryDelta);
        }

        /// <summary>
        /// Stores one per-dictionary delta for each of the thirteen dictionaries and offers no way
        /// to change them from outside, so a composite keeps the parts it was built with.
        /// </summary>
        private class MelmedexConnectivityManagerDelta : ICyroTraDelta
        {
            /// <summary>
            /// The setters are private, so only the two constructors and GetReverseDelta assign
            /// these properties.
            /// </summary>
            public ICyroTraDelta AssmeblyReferenceDictDelta { get; private set; }
            public ICyroTraDelta PartReferenceDictDelta { get; private set; }
            public ICyroTraDelta BodyInstanceDictDelta { get; private set; }
            public ICyroTraDelta TopologyReferenceDictDelta { get; private set; }
            public ICyroTraDelta PartAttributeReferenceDictDelta { get; private set; }
            public ICyroTraDelta NamedSelectionReferenceDictDelta { get; private set; }
            public ICyroTraDelta AssmeblyAttributeReferenceDictDelta { get; private set; }
            public ICyroTraDelta AssmeblyParameterReferenceDictDelta { get; private set; }
            public ICyroTraDelta AssmeblyPlaneReferenceDictDelta { get; private set; }
            public ICyroTraDelta CrossSectionIdDictDelta { get; private set; }
            public ICyroTraDelta WeldJointIdDictDelta { get; private set; }
            public ICyroTraDelta HostedPointDictDelta { get; private set; }
            public ICyroTraDelta SharedTopologyGroupDictionaryDelta { get; private set; }


            /// <summary>
            /// Leaves all thirteen parts null. Its only use is in GetReverseDelta, which fills
            /// every part before returning. Calling IsEmpty or GetReverseDelta on an instance still
            /// in this state would dereference null.
            /// </summary>
            public MelmedexConnectivityManagerDelta()
                : base()
            { }

            /// <summary>
            /// Takes each dictionary's delta through the manager's properties, in the same order in
            /// which ApplyDelta later hands the parts back.
            /// </summary>
            public MelmedexConnectivityManagerDelta(MelmedexConnectivityManager connectivityManager)
            {
                AssmeblyReferenceDictDelta = connectivityManager.AssemblyReferenceDictionary.Delta;
                PartReferenceDictDelta = connectivityManager.PartReferenceDictionary.Delta;
                BodyInstanceDictDelta = connectivityManager.BodyInstanceDictionary.Delta;
                TopologyReferenceDictDelta = connectivityManager.TopologyReferenceDictionary.Delta;
                PartAttributeReferenceDictDelta = connectivityManager.PartAttributeReferencesDictionary.Delta;
                NamedSelectionReferenceDictDelta = connectivityManager.NamedSelectionReferencesDictionary.Delta;
                AssmeblyAttributeReferenceDictDelta = connectivityManager.AssemblyAttributeReferencesDictionary.Delta;
                AssmeblyParameterReferenceDictDelta = connectivityManager.AssemblyParameterReferencesDictionary.Delta;
                AssmeblyPlaneReferenceDictDelta = connectivityManager.AssemblyPlaneReferencesDictionary.Delta;
                CrossSectionIdDictDelta = connectivityManager.CrossSectionIdDictionary.Delta;
                WeldJointIdDictDelta = connectivityManager.WeldJointIdDictionary.Delta;
                HostedPointDictDelta = connectivityManager.HostedPointDictionary.Delta;
                SharedTopologyGroupDictionaryDelta = connectivityManager.SharedTopologyGroupDictionary.Delta;
            }

            /// <summary>
            /// Returns false at the first part that reports changes and returns true only when all
            /// thirteen parts are empty. For example, if only the weld joint part has changes, the
            /// checks pass through the cross-section part and then return false at the weld joint
            /// check. The shared topology group part is never consulted in that case.
            /// </summary>
            public bool IsEmpty()
            {
                if (!AssmeblyReferenceDictDelta.IsEmpty())
                { return false; }
                if (!PartReferenceDictDelta.IsEmpty())
                { return false; }
                if (!BodyInstanceDictDelta.IsEmpty())
                { return false; }
                if (!TopologyReferenceDictDelta.IsEmpty())
                { return false; }
                if (!PartAttributeReferenceDictDelta.IsEmpty())
                { return false; }
                if (!NamedSelectionReferenceDictDelta.IsEmpty())
                { return false; }
                if (!AssmeblyAttributeReferenceDictDelta.IsEmpty())
                { return false; }
                if (!AssmeblyParameterReferenceDictDelta.IsEmpty())
                { return false; }
                if (!AssmeblyPlaneReferenceDictDelta.IsEmpty())
                { return false; }
                if (!CrossSectionIdDictDelta.IsEmpty())
                { return false; }
                if (!WeldJointIdDictDelta.IsEmpty())
                { return false; }
                if (!HostedPointDictDelta.IsEmpty())
                { return false; }
                if (!SharedTopologyGroupDictionaryDelta.IsEmpty())
                { return false; }

                return true;
            }

            /// <summary>
            /// Builds the reverse part by part, each from its own counterpart, so the order of
            /// these assignments does not affect the result. Passing the returned composite to
            /// ApplyDelta applies each dictionary's reversed part to the matching dictionary.
            /// </summary>
            public ICyroTraDelta GetReverseDelta()
            {
                // Uses the empty constructor so that no dictionary's Delta property is read. Every
                // part comes from this composite's existing parts.
                MelmedexConnectivityManagerDelta reverseDelta = new MelmedexConnectivityManagerDelta();
                reverseDelta.AssmeblyReferenceDictDelta = AssmeblyReferenceDictDelta.GetReverseDelta();
                reverseDelta.PartReferenceDictDelta = PartReferenceDictDelta.GetReverseDelta();
                reverseDelta.NamedSelectionReferenceDictDelta =NamedSelectionReferenceDictDelta.GetReverseDelta();
                reverseDelta.BodyInstanceDictDelta = BodyInstanceDictDelta.GetReverseDelta();
                reverseDelta.TopologyReferenceDictDelta = TopologyReferenceDictDelta.GetReverseDelta();
                reverseDelta.PartAttributeReferenceDictDelta = PartAttributeReferenceDictDelta.GetReverseDelta();
                reverseDelta.AssmeblyAttributeReferenceDictDelta = AssmeblyAttributeReferenceDictDelta.GetReverseDelta();
                reverseDelta.AssmeblyParameterReferenceDictDelta = AssmeblyParameterReferenceDictDelta.GetReverseDelta();
                reverseDelta.AssmeblyPlaneReferenceDictDelta = AssmeblyPlaneReferenceDictDelta.GetReverseDelta();
                reverseDelta.CrossSectionIdDictDelta = CrossSectionIdDictDelta.GetReverseDelta();
                reverseDelta.WeldJointIdDictDelta = WeldJointIdDictDelta.GetReverseDelta();
                reverseDelta.HostedPointDictDelta = HostedPointDictDelta.GetReverseDelta();
                reverseDelta.SharedTopologyGroupDictionaryDelta = SharedTopologyGroupDictionaryDelta.GetReverseDelta();

                return reverseDelta;
            }

        }
    }
}
