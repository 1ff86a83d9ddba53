/*
 * Declares two COM interfaces that the runtime binds to an unmanaged object rather than
 * implementing in managed code. The first is a mapping system that holds source and target meshes,
 * runs mapping and interpolation, and answers per-mesh-id and per-file queries for variables,
 * errors, warnings and validation. The second is a validation result with difference data and a
 * minimum and maximum. Because both are ComImport dual interfaces, calls go through the COM vtable
 * in declaration order. Members therefore cannot be reordered, inserted or removed unless the
 * unmanaged definition changes to match.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MappingWrapper
{
    /// <summary>
    /// The GUID is the interface id used by QueryInterface when a COM object is cast to this type,
    /// so changing it makes that cast fail.
    /// </summary>
    [Guid("223b3cee-b470-46b4-b8ff-7fbcb95b0ce9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IAnsMappingSystem
    {
        // interfaces properties

        string Id { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Options, Settings, Source and Target declare only getters, so these sub-objects can be
        /// fetched but not replaced from managed code; each comes back as a COM interface pointer
        /// wrapped by the runtime.
        /// </summary>
        IAnsMappingOptions Options { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        IAnsMappingSettings Settings { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        IAnsMappingMesh Source { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        IAnsMappingMesh Target { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// InternalCall with no PreserveSig means the runtime forwards the call to the COM object
        /// and turns a failing HRESULT into a thrown exception, so callers see errors as exceptions
        /// rather than return codes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Map();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Interpolate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Interpolate2([MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl piVarsColl);

        /// <summary>
        /// Declared as a plain two-argument method rather than a property, so C# code calls
        /// set_FileInfo directly with the key and a BSTR string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_FileInfo([In] FileInfoKey key, [In, MarshalAs(UnmanagedType.BStr)] string fileInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear(ClearTypes type);

        /// <summary>
        /// Write-only from managed code; no getter is declared.
        /// </summary>
        int MaximumCores { [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Gives back two results, one collection as the return value and another through the out
        /// parameter, both as COM interface pointers.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IAnsIntColl get_FieldIdentifiers([In, MarshalAs(UnmanagedType.BStr)] string fileName, [MarshalAs(UnmanagedType.Interface)] out IAnsBSTRColl ppIdentifiers);

        /// <summary>
        /// Like MaximumCores, the mesh id setters have no getter.
        /// </summary>
        int SourceMeshId { [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        int TargetMeshId { [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveMesh([In] int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int CreateMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        int CreateLayeredMesh();

        [return:MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IAnsBSTRColl get_KeysByType([In] MappingVariableType type, [In,MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pFileIdentifiers);

        /// <summary>
        /// The enum comes back as the method result, while the HRESULT is consumed by the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        MappingMeshDimension get_MeshDimByFileIdentifier([In, MarshalAs(UnmanagedType.BStr)] string fileIdentifier);

        [MethodImpl(MethodImplOptions.InternalCall)]
        MappingMeshDimension get_MeshDimById([In] int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In]int id,[In, MarshalAs(UnmanagedType.Interface)] IAnsMappingInitialData pData);

        [return:MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IAnsIntColl get_NodeIdsFor([In] DiagnosticsKey key, [In] int src, [In] int tar);

        /// <summary>
        /// Error and warning codes are looked up per source and target id pair, and the message
        /// getters below take the same pair plus a code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        MapErrorCodes get_ErrorCodes([In] int src, [In] int tar);

        [MethodImpl(MethodImplOptions.InternalCall)]
        MapWarningCodes get_WarningCodes([In] int src, [In] int tar);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Validate();

        /// <summary>
        /// Returned as an IDispatch-typed object, so a caller must cast it, for example to
        /// IAnsMappingValidation, which makes the runtime query for that interface's GUID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object get_Validation([In] int id);

        /// <summary>
        /// Settings can only be assigned through this property; reading them back goes through
        /// GetValidationSettings with an id.
        /// </summary>
        IAnsMappingValidationSettings ValidationSettings { [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [return:MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IAnsMappingValidationSettings GetValidationSettings([In] int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_MeshIdForVariable([In, MarshalAs(UnmanagedType.BStr)] string file, [In, MarshalAs(UnmanagedType.BStr)] string variable);

        /// <summary>
        /// Fills three separate collections through out parameters for one mesh id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_VariablesForMeshId([In] int id,
        [MarshalAs(UnmanagedType.Interface)] out IAnsBSTRColl ppVariables,
        [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppTransferTypes,
        [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppVariableTypes);

        [MethodImpl(MethodImplOptions.InternalCall)]
        MappingMeshData get_MeshDataTypeById([In] int id);

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string get_ErrorMessage([In] int src, [In] int tar, [In] MapErrorCodes errorcode);

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string get_WarningMessage([In] int src, [In] int tar, [In] MapWarningCodes warningcode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        FileFormatTypes get_FileFormatForMeshId([In] int meshId);

        /// <summary>
        /// A bool in a COM interface signature marshals by default as VARIANT_BOOL, the same as the
        /// out bool and the bool setter further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsMaster([In, MarshalAs(UnmanagedType.BStr)] string fileIdentifier);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateRigidBodyTransformationCoordinates();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_FileIdentifierForMeshId([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl piMeshIds, [MarshalAs(UnmanagedType.Interface)] out IAnsBSTRColl ppFileIdentifiers, [MarshalAs(UnmanagedType.Interface)] out IAnsBSTRColl ppIdentifiersDisplay);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void put_DiscretizationForFileIdentifier([In, MarshalAs(UnmanagedType.BStr)] string bsFileIdentifier, [In] int xVal, [In] int yVal);

        /// <summary>
        /// Returns the two values through out ints, mirroring the two ints passed to
        /// put_DiscretizationForFileIdentifier.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_DiscretizationForFileIdentifier([In, MarshalAs(UnmanagedType.BStr)] string bsFileIdentifier, out int pxVal, out int pyVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        MappingThicknessType get_MeshThicknessDataTypeById([In] int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_MeshVariableDataTypeById([In] int id, out MappingDataType pType, out bool pvbLayered);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_UnitCategoryForVariable([In, MarshalAs(UnmanagedType.BStr)] string file, [In, MarshalAs(UnmanagedType.BStr)] string variable, [MarshalAs(UnmanagedType.BStr)] out string bsUnitCategory);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_DataTypeForVariable([In, MarshalAs(UnmanagedType.BStr)] string file, [In, MarshalAs(UnmanagedType.BStr)] string variable, [MarshalAs(UnmanagedType.BStr)] out string bsDataType);

        /// <summary>
        /// Takes a collection of mesh ids as a single COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MarkMeshesAsOutOfDate([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl pMeshIds);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IAnsBSTRColl get_MetaKeysByType([In] MappingMetaVariableType type, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pFileIdentifiers);

        /// <summary>
        /// OptionalFileInfo and EDBTraceMappingEnabled are write-only, and the string crosses as a
        /// BSTR.
        /// </summary>
        string OptionalFileInfo { [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        bool EDBTraceMappingEnabled { [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Separate interface id from IAnsMappingSystem; the object returned by get_Validation must
    /// answer QueryInterface for it before these members can be used.
    /// </summary>
    [Guid("1874c203-7e2c-4cb2-908d-9f07205e27f0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IAnsMappingValidation
    {
        /// <summary>
        /// Coordinates, node ids and values for the given source variable name and component index
        /// are returned as three separate out collections.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_DataAbsoluteDifference([In, MarshalAs(UnmanagedType.BStr)] string srcVarName, [In] int iComponent, [MarshalAs(UnmanagedType.Interface)] out IAnsXYZColl ppXYZs, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppNodeIds, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_DataRelativeDifference([In, MarshalAs(UnmanagedType.BStr)] string srcVarName, [In] int iComponent, [MarshalAs(UnmanagedType.Interface)] out IAnsXYZColl ppXYZs, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppNodeIds, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues);

        /// <summary>
        /// Both getters return plain doubles, which need no MarshalAs because double is blittable.
        /// </summary>
        double Minimum { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        double Maximum { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
