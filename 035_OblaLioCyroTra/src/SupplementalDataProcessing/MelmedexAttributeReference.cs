/*
 * Wraps a raw modeler COM reference to one attribute together with its name, topology, moniker,
 * owner component and id, and writes and reads it as a versioned binary record. The constructors
 * fill the cached owner and id by passing the partly built object to the attribute query, so any
 * fields those queries may read are assigned before the calls. Save writes the version, owner id
 * and type, attribute id, name and topology reference id, then an optional moniker string and
 * optional extension data. Load reads them back in the same order, resolves the ids through the
 * reference manager and query helper, and finally recovers the COM reference unless the name marks
 * a named selection or a color.
 */
#region usings

using System;
using System.IO;
using System.Runtime.InteropServices;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.SupplementalDataProcessing.ExtensionData;
using OblaLio.CyroTra.Utilities;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using WelsaFen.ReferenceManager.COM;
using System.Diagnostics;

#endregion

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    public class MelmedexAttributeReference : MelmedexModelerReference, IMelmedexAttributeReference
    {
        #region Constructors

        /// <summary>
        /// Leaves every member unset; Load is what fills such an instance, and it also sets
        /// RawCOMReference at its end unless it returns early for a named selection or color.
        /// </summary>
        internal MelmedexAttributeReference()
        {
        }

        /// <summary>
        /// Reads all descriptive data back from the modeler: the base constructor runs first with
        /// the COM reference, then each AttributeQuery call receives this partly built object to
        /// look up name, topology, owner and id.
        /// </summary>
        internal MelmedexAttributeReference(ICyroTraQuery modelManagerQuery, IMelvirenModelerReferenceCOM attributeReferenceCom)
            : base(attributeReferenceCom)
        {
            // Cleared before the queries run, so the queries see no moniker or extension data on
            // this object.
            Moniker = null;
            ExtensionData = null;
            Name = modelManagerQuery.AttributeQuery.GetAttributeName(this);
            TopologyReference = modelManagerQuery.AttributeQuery.GetTopology(this);
            _cachedOwnerComponentRef = modelManagerQuery.AttributeQuery.GetOwnerComponentRef(this);
            _cachedAttributeId = modelManagerQuery.AttributeQuery.GetAttributeId(this);
        }

        /// <summary>
        /// An existing attribute given by the modeling API's reference (its COM reference is read as for the COM form).
        /// </summary>
        internal MelmedexAttributeReference(ICyroTraQuery modelManagerQuery, Melmedex.Modeling.ModelManager.IMelmedexModelReference attributeReferenceAPI)
            : this(modelManagerQuery, (attributeReferenceAPI as Melmedex.Modeling.ModelManager.MelmedexModelReference).RawModelerReference)
        {
        }

        public MelmedexAttributeReference(ICyroTraQuery modelManagerQuery, IMelvirenModelerReferenceCOM attributeReferenceCom, string name,
                                       IMelmedexTopologyReference topologyReference)
            : this(modelManagerQuery, attributeReferenceCom, name, topologyReference, null)
        {
        }

        /// <summary>
        /// An attribute named as given, on no topology (the topology query lists a topology's attributes so).
        /// </summary>
        public MelmedexAttributeReference(ICyroTraQuery modelManagerQuery, IMelvirenModelerReferenceCOM attributeReferenceCom, string name)
            : this(modelManagerQuery, attributeReferenceCom, name, null)
        {
        }

        /// <summary>
        /// Copies name and moniker from an existing reference but binds them to a new COM reference
        /// and topology, so owner and id are queried again for the new COM reference rather than
        /// taken from the source.
        /// </summary>
        public MelmedexAttributeReference(ICyroTraQuery modelManagerQuery, IMelmedexAttributeReference attributeReference,
                                       IMelvirenModelerReferenceCOM attributeReferenceCom, IMelmedexTopologyReference topologyReference)
            : this(modelManagerQuery, attributeReferenceCom, attributeReference.Name, topologyReference,
                   attributeReference.Moniker)
        {
            // Must come after the chained constructor, which sets ExtensionData to null; assigning
            // it earlier would be overwritten.
            ExtensionData = attributeReference.ExtensionData;
        }

        /// <summary>
        /// Name, TopologyReference and Moniker are assigned before the two queries so the owner and
        /// id lookups can use them; ExtensionData starts null and is only set afterwards by a
        /// caller such as the copying constructor.
        /// </summary>
        public MelmedexAttributeReference(ICyroTraQuery modelManagerQuery, IMelvirenModelerReferenceCOM attributeReferenceCom, string name,
                                       IMelmedexTopologyReference topologyReference, IMoniker moniker) : base(attributeReferenceCom)
        {
            Name = name;
            TopologyReference = topologyReference;
            Moniker = moniker;
            ExtensionData = null;
            _cachedOwnerComponentRef = modelManagerQuery.AttributeQuery.GetOwnerComponentRef(this);
            _cachedAttributeId = modelManagerQuery.AttributeQuery.GetAttributeId(this);
        }

        #endregion

        #region IMelmedexAttributeReference Implementation

        public string Name { get; set; }
        public IMelmedexTopologyReference TopologyReference { get; set; }
        public IMelmedexAttributeExtensionData ExtensionData { get; set; }

        public IMoniker Moniker { get; set; }

        /// <summary>
        /// Fixed at construction or Load and not queried again afterwards.
        /// </summary>
        public IMelmedexComponentReference OwnerComponentReference
        {
            get { return _cachedOwnerComponentRef; }
        }

        public uint AttributeId
        {
            get { return _cachedAttributeId; }
        }

        /// <summary>
        /// Exposes the base class's RawCOMReference, which Load replaces at its end.
        /// </summary>
        public IMelvirenModelerReferenceCOM AttributeReferenceCOM
        {
            get { return RawCOMReference; }
        }

        #endregion

        #region Melmedex Members

        /// <summary>
        /// Held as uint, while Save widens it to ulong and Load narrows the read ulong back.
        /// </summary>
        private uint _cachedAttributeId;
        private IMelmedexComponentReference _cachedOwnerComponentRef;

        #endregion

        #region object overrides

        /// <summary>
        /// The hash comes from the COM reference's FamilyId, while Equals asks the COM reference
        /// itself, so equality is decided by the modeler's IsEqual.
        /// </summary>
        public override int GetHashCode()
        {
            return (int) AttributeReferenceCOM.FamilyId;
        }

        public override bool Equals(object obj)
        {
            MelmedexAttributeReference otherAttributeReference = obj as MelmedexAttributeReference;
            // Any other type, including other IMelmedexAttributeReference implementations, is
            // never equal.
            if (otherAttributeReference == null) return false;

            return AttributeReferenceCOM.IsEqual(otherAttributeReference.AttributeReferenceCOM);
        }

        #endregion

        #region save / load

        /// <summary>
        /// Written first by Save; Load reads versions below 2 with the older topology layout.
        /// </summary>
        private const int CURRENTVERSION = 2;

        public void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);
            uint ownerRefId = 0;
            uint ownerRefType = 0;

            // The owner kind decides which id is saved; an owner that is neither an assembly nor a
            // part, or is null, is written as id 0 and type 0.
            if (_cachedOwnerComponentRef is IMelmedexAssemblyReference)
            {
                ownerRefId = ((IMelmedexAssemblyReference)_cachedOwnerComponentRef).Id;
                ownerRefType = (uint)eComponentReferenceType.Assembly;
            }
            else if (_cachedOwnerComponentRef is IMelmedexPartReference)
            {
                var part = _cachedOwnerComponentRef as IMelmedexPartReference;
                ownerRefId = (uint)part.Id;
                ownerRefType = (uint)eComponentReferenceType.Part;
            }
            writer.Write(ownerRefId);
            writer.Write(ownerRefType);
            writer.Write((ulong)_cachedAttributeId);
            // Name must not be null here, because BinaryWriter.Write(string) throws on null; the
            // string is stored length-prefixed.
            writer.Write(Name);

            // Zero stands for no topology, and Load skips the lookup for it.
            if (TopologyReference != null)
                writer.Write(TopologyReference.ReferenceId);
            else
            {
                writer.Write((uint)0);
            }

            // Write the moniker
            writer.Write(Moniker != null);
            if (Moniker != null)
            {
                // Stored as text so Load can rebuild it with MonikerFromString.
                string stringRep = MonikerUtilities.MonikerToString(Moniker);
                writer.Write(stringRep);
            }

            // Write extension data
            var extensionData = ExtensionData as MelmedexAttributeExtensionData;
            // Only MelmedexAttributeExtensionData can be saved; any other implementation is written
            // as absent.
            writer.Write(extensionData != null);
            if (extensionData != null)
            {
                // The type tag comes first so Load can create the matching concrete type before
                // that type reads its own payload.
                writer.Write((int)extensionData.ExtensionDataType);
                extensionData.Save(writer);
            }
        }

        /// <summary>
        /// Reads the fields in exactly the order Save wrote them and returns false when the
        /// topology cannot be found or the name marks a named selection or color; in both cases
        /// every field of the record has already been read, so the reader stands at the start of
        /// the next record.
        /// </summary>
        public bool Load(BinaryReader reader, CyroTra modelManager)
        {
            bool isValid = true;
            var version = reader.ReadInt32();

            // This raw reference manager resolves the saved owner and attribute ids; it is null
            // when ReferenceManager is not a MelmedexReferenceManager.
            var refMgr = (modelManager.ReferenceManager as MelmedexReferenceManager)?.RawReferenceManager;
            uint ownerRefId = reader.ReadUInt32();
            uint ownerRefType = reader.ReadUInt32();
            IMelvirenModelerReferenceCOM ownerReferenceCom;

            // Any type value other than Assembly is resolved as a part id.
            if (ownerRefType == (int)eComponentReferenceType.Assembly)
            {
                ownerReferenceCom = refMgr.GetAssemblyReference(ownerRefId); 
                _cachedOwnerComponentRef = new MelmedexAssemblyReference(modelManager.ModelManagerQuery, ownerReferenceCom);
            }
            else
            {
                ownerReferenceCom = refMgr.GetPartReference(ownerRefId); 
                _cachedOwnerComponentRef = new MelmedexPartReference(modelManager.ModelManagerQuery, ownerReferenceCom);
            }

            var attRefId = reader.ReadUInt64();
            // Narrowed to uint for AttributeId, so a saved 7 reads back as 7, while the full ulong
            // is kept for the COM lookup at the end.
            _cachedAttributeId = (uint)attRefId;

            Name = reader.ReadString();

            uint topologyReferenceId = 0;
            // Records older than version 2 hold a topology type in this slot instead of an id; it
            // becomes a reference id through the owning part only when the type is nonzero and the
            // owner is a part, and all other cases load with no topology.
            if (version < 2)
            {
                uint topRefType = reader.ReadUInt32();

                if (topRefType != 0 && ownerRefType == (uint)eComponentReferenceType.Part)
                {
                    var part = modelManager.PartManager.get_PartById(ownerRefId);
                    topologyReferenceId = part.GetReferenceId(topRefType);
                }
            }
            else
            {
                topologyReferenceId = reader.ReadUInt32();
            }

            if (topologyReferenceId != 0)
            {
                // A missing topology is traced and left null, and the rest of the record is still
                // read so the stream stays in step; the false result reports it.
                try
                {
                    TopologyReference = modelManager.QueryHelper.GetTopologyReferenceById(topologyReferenceId);
                }
                catch (COMException)
                {
                    Trace.WriteLine("Assigning topology as null as we cannot find it in the reference manager");
                    Trace.WriteLine("The attribute should not have been saved in the first place");
                    TopologyReference = null;
                    isValid = false;
                }
            }

            // Read the Moniker
            if (reader.ReadBoolean())
            {
                string monikerString = reader.ReadString();
                Moniker = MonikerUtilities.MonikerFromString(monikerString);
            }

            if (reader.ReadBoolean())
            {
                // The tag written by Save picks the concrete extension type, which then reads its
                // own payload.
                var eExtensionType = (eExtensionDataType)reader.ReadInt32();
                var extensionData = MelmedexAttributeExtensionData.CreateExtensionData(eExtensionType);
                extensionData.Load(reader);
                ExtensionData = extensionData;
            }

            // Do not rehydrate the reference for named selections as they don't make sense anymore
            if(Name.StartsWith("NamedSelection:") || Name.StartsWith("Color:"))
            {
                // The COM reference is left unset for these names; the "Color:" prefix is the one
                // MelmedexColorData gives its color attributes.
                return false;
            }
            // The attribute is looked up under the owner's COM reference using the full 64-bit
            // saved id; the result is null when there is no raw reference manager.
            RawCOMReference = GetAttributeReferenceById(modelManager, ownerReferenceCom, attRefId);
            return isValid;
        }

        private IMelvirenModelerReferenceCOM GetAttributeReferenceById(CyroTra modelManager, IMelvirenModelerReferenceCOM componenetReferenceCom, ulong id)
        {
            // Returns null when the reference manager is not an MelmedexReferenceManager.
            var refMgr = (modelManager.ReferenceManager as MelmedexReferenceManager)?.RawReferenceManager;
            return refMgr?.GetAttributeReference(componenetReferenceCom, id); 
        }

        #endregion
    }
}
