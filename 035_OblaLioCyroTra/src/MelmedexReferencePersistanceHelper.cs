using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.SupplementalDataProcessing.ExtensionData;
using OblaLio.CyroTra.Utilities;

namespace OblaLio.CyroTra
{
    /// <summary>
    /// A utility class to help with persisting and restoring reference data for the CyroTra.
    /// </summary>
    public static class MelmedexReferencePersistanceHelper
    {
        /// <summary>
        /// This function constructs an IMelmedexTopologyReference from it's binary serialization.
        /// This is used during native model retrieval and allows for serialized analysis data.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="modelManager"></param>
        /// <returns></returns>
        public static IMelmedexTopologyReference LoadTopologyReference(System.IO.BinaryReader reader, CyroTra modelManager)
        {
            //read the version
            reader.ReadInt32();

            // The version is read and discarded, so every version of this record must keep the
            // same layout of an unsigned 64-bit member ID after it.
            IMelmedexReferenceManager referenceManager = modelManager.ReferenceManager;

            ulong memberId = reader.ReadUInt64();

            // The reference comes from the reference manager by ID rather than being built here,
            // so the stream holds only the ID.
            IMelmedexTopologyReference reference = referenceManager.GetTopologyReference(memberId);

            return reference;
        }

        /// <summary>
        /// This function constructs an IMelmedexAssemblyReference from it's binary serialization.
        /// This is used during native model retrieval and allows for serialized analysis data.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="modelManager"></param>
        /// <returns></returns>
        public static IMelmedexAssemblyReference LoadAssemblyReference(System.IO.BinaryReader reader, CyroTra modelManager)
        {
            //read the version
            reader.ReadInt32();

            IMelmedexReferenceManager referenceManager = modelManager.ReferenceManager;

            // Field order must match the writer: version, then the 64-bit assembly ID, and nothing
            // else.
            ulong id = reader.ReadUInt64();

            IMelmedexAssemblyReference reference = referenceManager.GetAssemblyReference(id);

            return reference;
        }

        /// <summary>
        /// This function constructs an IMelmedexPartReference from it's binary serialization.
        /// This is used during native model retrieval and allows for serialized analysis data.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="modelManager"></param>
        /// <returns></returns>
        public static IMelmedexPartReference LoadPartReference(System.IO.BinaryReader reader, CyroTra modelManager)
        {
            //read the version
            reader.ReadInt32();

            IMelmedexReferenceManager referenceManager = modelManager.ReferenceManager;

            ulong id = reader.ReadUInt64();

            IMelmedexPartReference reference = referenceManager.GetPartReference(id);
            // The body type is read as an Int32 after the ID and cast straight to ePartBodyType,
            // so an out-of-range value is not rejected here.
            reference.PartBodyType = (ElroNia.ComponentReferences.ePartBodyType)reader.ReadInt32();

            return reference;
        }

        /// <summary>
        /// This function constructs an IMelmedexAttributeReference from it's binary serialization.
        /// This is used during native model retrieval and allows for serialized analysis data.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="modelManager"></param>
        /// <returns></returns>
        public static IMelmedexAttributeReference LoadAttributeReference(System.IO.BinaryReader reader, CyroTra modelManager)
        {
            //read the version
            int version = reader.ReadInt32();

            IMelmedexReferenceManager referenceManager = modelManager.ReferenceManager;

            // Parent ID and parent type are both unsigned 32-bit and must be read before the
            // 64-bit attribute ID, matching the written order.
            uint parentId= reader.ReadUInt32();
            uint parenttype = reader.ReadUInt32();
            IMelmedexComponentReference parentRef;
            // A parent type of 0 means an assembly; any other value is treated as a part.
            if (parenttype == 0)
                parentRef = referenceManager.GetAssemblyReference(parentId);
            else
                parentRef = referenceManager.GetPartReference(parentId);
            ulong id = reader.ReadUInt64();

            IMelmedexAttributeReference reference = referenceManager.GetAttributeReference(id, parentRef);

            reference.Name = reader.ReadString();
            // Zero means no associated topology; the topology reference is only set when this ends
            // up non-zero.
            uint associatedTopoRefId=0;
            // Version 1 records hold a deprecated ID that has to be remapped through the parent
            // part; version 2 and later store the topology reference ID directly.
            if (version < 2)
            {
                uint dummyId = reader.ReadUInt32(); //Deprecated
                // The remap needs a part parent, so a deprecated ID under an assembly parent is
                // dropped and the topology link stays unset.
                if (dummyId != 0 && parenttype != 0)
                {
                    Melmedex.Common.Interop.DSPartMgr.IPmPart part = modelManager.PartManager.get_PartById(parentId);
                    // set ID back as its parent and parent's part id may be changed during loading
                    associatedTopoRefId = part.GetReferenceId(dummyId);
                }
            }
            else
                associatedTopoRefId = reader.ReadUInt32();

            if(associatedTopoRefId != 0)
            {
                reference.TopologyReference = modelManager.QueryHelper.GetTopologyReferenceById(associatedTopoRefId);
            }

            // Each optional field is preceded by a Boolean presence flag, so the flag must be read
            // even when the field is absent.
            if (reader.ReadBoolean())
            {
                var monikerString = reader.ReadString();
                reference.Moniker = MonikerUtilities.MonikerFromString(monikerString);
            }

            // Extension data is read and attached to the reference, as MelmedexAttributeReference.Load
            // does.
            if (reader.ReadBoolean())
            {
                // The data type is written first because it selects which extension data class
                // reads the remaining bytes.
                var dataType = (eExtensionDataType)reader.ReadInt32();
                var extData = MelmedexAttributeExtensionData.CreateExtensionData(dataType);
                extData.Load(reader);
                reference.ExtensionData = extData;
            }

            return reference;
        }

        /// <summary>
        /// This function constructs an IMelmedexParameterReference from it's binary serialization.
        /// This is used during native model retrieval and allows for serialized analysis data.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="modelManager"></param>
        /// <param name="assemblyReference"></param>
        /// <returns></returns>
        public static IMelmedexParameterReference LoadParameterReference(System.IO.BinaryReader reader, CyroTra modelManager, IMelmedexAssemblyReference assemblyReference)
        {
            //read the version
            int version = reader.ReadInt32();

            string paramName = reader.ReadString();

            IMelmedexParameterReference parameterRef = modelManager.ReferenceManager.GetParameterReference(paramName, assemblyReference);

            var paramReferenceImpl = parameterRef as SupplementalDataProcessing.MelmedexParameterReference;
            // Only the concrete parameter reference type can be updated here; any other
            // implementation makes the load return null, and in that case the moniker flag and
            // string are left unread in the stream.
            if (paramReferenceImpl == null) return null;

            paramReferenceImpl.Name = paramName;

            if (reader.ReadBoolean())
            {
                var monikerString = reader.ReadString();
                paramReferenceImpl.Moniker = MonikerUtilities.MonikerFromString(monikerString);

                // Version 1 monikers can point at a named selection's old identity, so they are
                // resolved and replaced with the selection's current moniker.
                if (version == 1)
                {
                    // Find resolve attached object
                    var baseObj = MonikerUtilities.MonikerResolve(paramReferenceImpl.Moniker, modelManager.Document);
                    if (baseObj is INamedSelection)
                    {
                        // update to new moniker of NS
                        var existingNS = baseObj as IStoredSelection;
                        paramReferenceImpl.Moniker = existingNS.Moniker;
                    }
                }
            }

            return parameterRef;
        }

        /// <summary>
        /// This function constructs an IMelmedexPlaneReference from it's binary serialization.
        /// This is used during native model retrieval and allows for serialized analysis data.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="modelManager"></param>
        /// <returns></returns>
        public static IMelmedexPlaneReference LoadPlaneReference(System.IO.BinaryReader reader, CyroTra modelManager)
        {
            //read the version
            reader.ReadInt32();

            IMelmedexReferenceManager referenceManager = modelManager.ReferenceManager;

            uint parentId = reader.ReadUInt32();
            uint parenttype = reader.ReadUInt32();

            IMelmedexComponentReference parentRef;

            // Same parent encoding as attribute references: 0 means an assembly, anything else
            // means a part.
            if (parenttype == 0)
                parentRef = referenceManager.GetAssemblyReference(parentId);
            else
                parentRef = referenceManager.GetPartReference(parentId);

            ulong id = reader.ReadUInt64();

            IMelmedexPlaneReference reference = referenceManager.GetPlaneReference(id, parentRef);

            reference.Name = reader.ReadString();

            if (reader.ReadBoolean())
            {
                var monikerString = reader.ReadString();
                reference.Moniker = MonikerUtilities.MonikerFromString(monikerString);
            }

            return reference;
        }
    }
}
