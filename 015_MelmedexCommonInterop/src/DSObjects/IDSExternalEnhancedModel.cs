/*
 * Drives a native external enhanced model: setting its type and suppression, importing or removing
 * source files through string and variant collections, switching nonlinear and thermal strain
 * effect flags, and querying composite and interface data for a prototype by unsigned id. It
 * relies on declaration order matching the native vtable and turns failing HRESULTs into
 * exceptions.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.idlDSLibrary;
    using Melmedex.Common.Interop.ModelAssembly;

    [ComImport, Guid("098488ae-477e-4de0-b5ef-39c7c8251a9e"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSExternalEnhancedModel
    {
        void getExternalEnhancedModelType(ref DSObjectTypes.DSExternalEnhancedModelType pExternalEnhancedModelType);
        void setExternalEnhancedModelType(DSObjectTypes.DSExternalEnhancedModelType newVal);
        /// <summary>
        /// Suppression goes in as a one-byte sbyte flag, and isSuppressed reads it back the same
        /// way, so both calls use the same byte encoding.
        /// </summary>
        void setSuppressedState(sbyte bIsSuppressed);
        void isSuppressed(ref sbyte pbIsSuppressed);
        void importModel([MarshalAs(UnmanagedType.Interface), In] IAnsBSTRColl pFileNamesColl, [MarshalAs(UnmanagedType.Interface), In] IAnsVARIANTColl pFileToAddMappingColl);
        /// <summary>
        /// Besides a collection of file names to skip, this takes an int source type to skip and a
        /// bool, marshaled as VARIANT_BOOL, for whether to delete when empty.
        /// </summary>
        void removeModel([MarshalAs(UnmanagedType.Interface), In] IAnsBSTRColl pFilesToSkip, [In] int sourceTypeToSkip, [In] bool vbDeleteIfEmpty);
        void getExternalEnhancedModelData([MarshalAs(UnmanagedType.IDispatch)] ref object ppExternalEnhancedModelData);
        void getOutputFiles([MarshalAs(UnmanagedType.Interface)] ref IAnsBSTRColl ppFileNamesColl);
        void getNonlinearEffects(ref sbyte pVal);
        void setNonlinearEffects(sbyte newVal);
        void getThermalStrainEffects(ref sbyte pVal);
        void setThermalStrainEffects(sbyte newVal);
        void getIsAssembledCompositeModel(ref bool pVarBool);
        void putIsAssembledCompositeModel(bool varBool);
        void hasPregeneratedInterface(uint protoId, ref bool varBool);
        void hasSolidModelData(ref bool varBool);
        void hasShellModelData(ref bool varBool);
        void updateIsCompositePropertyOnAllPrototypes();
        void getCompositeDefinitionFileForProto(uint protoId, [MarshalAs(UnmanagedType.BStr)] ref string pbsFile);
        void updateModel();
        void getAllSourceTypes([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSourceTypesWrapper);
        void migrateImportedPlies([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pMigrationData);
        void refreshMaterials();
    }
}
