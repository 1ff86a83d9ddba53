/*
 * Holds one named selection's name, moniker, set of topology references and list of mesh body
 * monikers, and writes them to or reads them from a binary stream. Equality and hashing use only
 * the name. Save writes a version int, the name, the count and ids of the topology references, a
 * flag with the optional moniker string, then the count and strings of the mesh body monikers.
 * Load reads those fields back in the same order and resolves each id through the model manager's
 * query helper.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    public class MelmedexNamedSelectionReference : IMelmedexNamedSelectionReference
    {
        /// <summary>
        /// Leaves Name and Moniker unset; Load fills them in and appends to the empty
        /// MeshBodyMonikers list created here.
        /// </summary>
        internal MelmedexNamedSelectionReference()
        {
            TopologyReferences = new HashSet<IMelmedexTopologyReference>();
            MeshBodyMonikers = new List<IMoniker>();
        }

        public MelmedexNamedSelectionReference(string name, IMelmedexTopologyReference topologyReference, IMoniker moniker)
        {
            Name = name;
            TopologyReferences = new HashSet<IMelmedexTopologyReference>();
            TopologyReferences.Add(topologyReference);
            Moniker = moniker;
            MeshBodyMonikers = new List<IMoniker>();
        }

        /// <summary>
        /// Duplicates in the sequence collapse into one entry because they go into a HashSet.
        /// </summary>
        public MelmedexNamedSelectionReference(string name, IEnumerable<IMelmedexTopologyReference> topologyReference, IMoniker moniker)
        {
            Name = name;
            TopologyReferences = new HashSet<IMelmedexTopologyReference>(topologyReference);
            Moniker = moniker;
            MeshBodyMonikers = new List<IMoniker>();
        }

        #region IMelmedexNamedSelectionReference Members

        public string Name { get; set; }

        public HashSet<IMelmedexTopologyReference> TopologyReferences { get; set; }

        public IMoniker Moniker { get; set; }

        // we need to cache the owning parts of the mesh face/edge/etc that is added to the named selection
        public IList<IMoniker> MeshBodyMonikers { get; set; }

        #endregion

        private const int CURRENTVERSION = 1;

        /// <summary>
        /// Hashes on Name alone to match Equals, so Name must be non-null before this object is
        /// hashed, for example as a dictionary key.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        /// <summary>
        /// Only another MelmedexNamedSelectionReference with the same Name is equal; topology
        /// references and monikers are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            MelmedexNamedSelectionReference rhs = obj as MelmedexNamedSelectionReference;
            if (rhs == null)
            {
                return false;
            }

            return Name == rhs.Name;
        }

        /// <summary>
        /// Save this object to the file location:
        /// version, name, topology reference ids, the optional moniker and the mesh body monikers
        /// </summary>
        /// <param name="writer">The file writer</param>
        public void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);

            writer.Write(Name);

            // Write out all of the topology references
            writer.Write(TopologyReferences.Count);
            // Only ids are stored, so each id must still resolve to a topology reference when Load
            // runs.
            foreach (IMelmedexTopologyReference topoRef in TopologyReferences)
            {
                writer.Write(topoRef.ReferenceId);
            }

            // Write the moniker, then the owning body monikers of all the mesh bodies to the file
            writer.Write(Moniker != null);
            // The flag tells Load whether a moniker string follows.
            if (Moniker != null)
            {
                string monikerString = MonikerUtilities.MonikerToString(Moniker);
                writer.Write(monikerString);
            }
            writer.Write(MeshBodyMonikers.Count);
            foreach (IMoniker moniker in MeshBodyMonikers)
            {
                string monikerString = MonikerUtilities.MonikerToString(moniker);
                writer.Write(monikerString);
            }
        }

        public bool Load(BinaryReader reader, CyroTra modelManager)
        {
            bool haveValidReference = true;

            // The version int is read only to advance the stream; the fields after it are parsed
            // the same way whatever its value.
            reader.ReadInt32();

            Name = reader.ReadString();

            int topologyRefCount = reader.ReadInt32();
            TopologyReferences = new HashSet<IMelmedexTopologyReference>();
            for (int i = 0; i < topologyRefCount; i++)
            {
                try
                {
                    uint topologyRefId = 0;
                    topologyRefId = reader.ReadUInt32();
                    // The null-conditional matters after an earlier id has failed and set
                    // TopologyReferences to null: later ids are still read, so the stream stays
                    // aligned for the moniker fields.
                    TopologyReferences?.Add(modelManager.QueryHelper.GetTopologyReferenceById(topologyRefId));
                }
                catch (COMException)
                {
                    System.Diagnostics.Trace.WriteLine("Assigning topology as null as we cannot find it in the reference manager");
                    System.Diagnostics.Trace.WriteLine("The attribute should not have been saved in the first place");
                    // The topology got removed
                    // From this point on what is returned will be basically garbage.... Caution

                    TopologyReferences = null;
                    // One unresolved id is enough to make Load return false, and
                    // TopologyReferences stays null even if later ids resolve.
                    haveValidReference = false;
                }
            }

            if (reader.ReadBoolean())
            {
                string monikerString = reader.ReadString();
                Moniker = MonikerUtilities.MonikerFromString(monikerString);
            }

            int meshCount = reader.ReadInt32();

            for (int i = 0; i < meshCount; i++)
            {
                string monikerString = reader.ReadString();
                MeshBodyMonikers.Add(MonikerUtilities.MonikerFromString(monikerString));
            }

            return haveValidReference;
        }
    }
}
