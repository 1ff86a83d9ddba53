/*
 * Declares .NET wrappers for two COM mapping classes and for four material-property enumerations
 * that cross COM as integers. Each extern member of the two ComImport classes has no managed body.
 * The runtime creates the COM object named by the class Guid and forwards each call to it,
 * marshaling strings as BSTRs and collections as COM interface pointers. The mapping-system class
 * addresses meshes by int id and reports errors and warnings per src and tar pair. The skin class
 * hands back element, node and variable data through out-parameter collections. The dummy
 * interface takes one parameter of each enum type, which ties all four enums to a single COM
 * signature.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


    namespace Melmedex.Common.Interop.MappingWrapper
    {
        /// <summary>
        /// Creating an instance with new makes the runtime instantiate the COM class with this
        /// Guid. Every member is an extern InternalCall, so any behavior, including what happens on
        /// bad input, comes from the COM object rather than from managed code.
        /// </summary>
        [ClassInterface(ClassInterfaceType.None)]
        [Guid("89d445ca-09a7-4ec9-bbe3-408fe086c088")]
        [ComImport]
        [TypeLibType(TypeLibTypeFlags.FCanCreate)]
        public class _AnsMappingSkinClass : IMelvirenMappingSkin
        {
            /// <summary>
            /// The bool flag has no MarshalAs, so COM interop passes it as a VARIANT_BOOL. Each of
            /// the four out collections arrives as a runtime callable wrapper around the returned
            /// interface pointer, and it holds that COM object until the wrapper is collected or
            /// released.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void GetElementData([In] bool vbGetNodeIndices, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsIntColl ppElemIds, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsIntColl ppElemTypes, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsIntColl ppElemNodeIds, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsIntColl ppNodesPerElement);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void GetNodeData([MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsIntColl ppNodeIds, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsDoubleColl ppNodeXYZs);
            /// <summary>
            /// The collection and both scalar bounds come back together in one call, so a caller
            /// gets the range without scanning the data itself.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void GetVariableData([In, MarshalAs(UnmanagedType.BStr)] string variable, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsDoubleColl ppVariableData, out double pmax, out double pmin);
            /// <summary>
            /// Exposed as a plain method taking an id rather than as a property, so C# callers
            /// invoke it by this exact name.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern int get_NodeIndexForId([In] int nodeId);
            /// <summary>
            /// The parameters and outputs match GetVariableData exactly. The two are separate COM
            /// methods, so a caller chooses between them by name, not by signature.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void GetVariableDataCopy([In, MarshalAs(UnmanagedType.BStr)] string variable, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsDoubleColl ppVariableData, out double pmax, out double pmin);
            /// <summary>
            /// Takes a string collection of variable names instead of one string, and returns one
            /// double collection with a single max and min pair.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void GetVariableMagnitudeDataCopy([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl pVariables, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsDoubleColl ppVariableData, out double pmax, out double pmin);
        }

        /// <summary>
        /// Read-only properties, write-only properties and parameterized accessor methods all
        /// forward to the same COM instance. A value set through one member can therefore shape
        /// what later calls on that instance return.
        /// </summary>
        [ClassInterface(ClassInterfaceType.None)]
        [Guid("d6cb15b9-7ac3-44f2-a557-d48465458415")]
        [ComImport]
        [TypeLibType(TypeLibTypeFlags.FCanCreate)]
        public class _AnsMappingSystemClass : IAnsMappingSystem
        {
            public virtual extern string Id
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get;
            }
            /// <summary>
            /// Options, Settings, Source and Target have getters only. A caller configures them
            /// through the returned interfaces rather than by assigning new objects here.
            /// </summary>
            public virtual extern IAnsMappingOptions Options
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
            }
            public virtual extern IAnsMappingSettings Settings
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
            }
            public virtual extern IAnsMappingMesh Source
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
            }
            public virtual extern IAnsMappingMesh Target
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
            }
            /// <summary>
            /// Map, Interpolate and Validate take no arguments and return nothing, so their effects
            /// can only be observed through the other accessors on this instance.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Map();
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Interpolate();
            /// <summary>
            /// Unlike Interpolate, this takes a string collection of variable names. The parameter
            /// is not marked In.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Interpolate2([MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl piVarsColl);
            /// <summary>
            /// A parameterized setter is exposed as a method because C# properties cannot take a
            /// key argument, and there is no matching getter.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void set_FileInfo([In] FileInfoKey key, [In, MarshalAs(UnmanagedType.BStr)] string fileInfo);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Clear(ClearTypes type);
            /// <summary>
            /// Write-only, like SourceMeshId, TargetMeshId, ValidationSettings, OptionalFileInfo
            /// and EDBTraceMappingEnabled. Managed code cannot read any of these back through this
            /// class, so a caller that needs the value must keep its own copy.
            /// </summary>
            public virtual extern int MaximumCores
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            /// <summary>
            /// Returns two results from one call: an int collection as the return value and a
            /// string collection through the out parameter.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern AnsCoreObjects.IAnsIntColl get_FieldIdentifiers([In, MarshalAs(UnmanagedType.BStr)] string fileName, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsBSTRColl ppIdentifiers);
            /// <summary>
            /// Takes the same int ids that CreateMesh and CreateLayeredMesh return and that
            /// RemoveMesh, Initialize and the get_*ById methods accept.
            /// </summary>
            public virtual extern int SourceMeshId
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            public virtual extern int TargetMeshId
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void RemoveMesh([In] int id);
            /// <summary>
            /// Neither create method takes arguments. The returned int is the only handle the
            /// caller gets for the new mesh.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern int CreateMesh();
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern int CreateLayeredMesh();
            /// <summary>
            /// Filters by a MappingVariableType and a string collection of file identifiers.
            /// get_MetaKeysByType has the same shape, but takes a MappingMetaVariableType instead.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern AnsCoreObjects.IAnsBSTRColl get_KeysByType([In] MappingVariableType type, [In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl pFileIdentifiers);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern MappingMeshDimension get_MeshDimByFileIdentifier([In, MarshalAs(UnmanagedType.BStr)] string fileIdentifier);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern MappingMeshDimension get_MeshDimById([In] int id);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Initialize([In] int id, [In, MarshalAs(UnmanagedType.Interface)] IAnsMappingInitialData pData);
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern AnsCoreObjects.IAnsIntColl get_NodeIdsFor([In] DiagnosticsKey key, [In] int src, [In] int tar);
            /// <summary>
            /// Errors, warnings and diagnostic node ids are each queried for a src and tar pair,
            /// not for a single mesh.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern MapErrorCodes get_ErrorCodes([In] int src, [In] int tar);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern MapWarningCodes get_WarningCodes([In] int src, [In] int tar);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Validate();
            /// <summary>
            /// Returned as a plain object marshaled through IDispatch. Callers must cast it to a
            /// known interface or use late binding to reach its members.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            public virtual extern object get_Validation([In] int id);
            /// <summary>
            /// Write-only, so this class has no parameterless way to read the settings back.
            /// Reading is done per id through GetValidationSettings.
            /// </summary>
            public virtual extern IAnsMappingValidationSettings ValidationSettings
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                [param: MarshalAs(UnmanagedType.Interface)]
                set;
            }
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern IAnsMappingValidationSettings GetValidationSettings([In] int id);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern int get_MeshIdForVariable([In, MarshalAs(UnmanagedType.BStr)] string file, [In, MarshalAs(UnmanagedType.BStr)] string variable);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void get_VariablesForMeshId([In] int id, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsBSTRColl ppVariables, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsIntColl ppTransferTypes, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsIntColl ppVariableTypes);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern MappingMeshData get_MeshDataTypeById([In] int id);
            /// <summary>
            /// Takes the same src and tar pair as get_ErrorCodes plus a MapErrorCodes value. A code
            /// read from there can be passed back here to get its text, and get_WarningMessage
            /// pairs with get_WarningCodes the same way.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            public virtual extern string get_ErrorMessage([In] int src, [In] int tar, [In] MapErrorCodes errorcode);
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            public virtual extern string get_WarningMessage([In] int src, [In] int tar, [In] MapWarningCodes warningcode);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern FileFormatTypes get_FileFormatForMeshId([In] int meshId);
            /// <summary>
            /// The bool return is marshaled as a VARIANT_BOOL and converted to a managed bool.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern bool get_IsMaster([In, MarshalAs(UnmanagedType.BStr)] string fileIdentifier);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void UpdateRigidBodyTransformationCoordinates();
            /// <summary>
            /// Takes an int collection of mesh ids and fills two string collections through out
            /// parameters.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void get_FileIdentifierForMeshId([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsIntColl piMeshIds, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsBSTRColl ppFileIdentifiers, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsBSTRColl ppIdentifiersDisplay);
            /// <summary>
            /// Sets the pair that get_DiscretizationForFileIdentifier returns through its two out
            /// ints, keyed by the same file identifier string.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void put_DiscretizationForFileIdentifier([In, MarshalAs(UnmanagedType.BStr)] string bsFileIdentifier, [In] int xVal, [In] int yVal);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void get_DiscretizationForFileIdentifier([In, MarshalAs(UnmanagedType.BStr)] string bsFileIdentifier, out int pxVal, out int pyVal);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern MappingThicknessType get_MeshThicknessDataTypeById([In] int id);
            /// <summary>
            /// Returns two values through out parameters instead of a return value: a
            /// MappingDataType and a VARIANT_BOOL flag.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void get_MeshVariableDataTypeById([In] int id, out MappingDataType pType, out bool pvbLayered);
            /// <summary>
            /// Returns its string result through an out BSTR rather than as the return value, as
            /// get_DataTypeForVariable does as well.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void get_UnitCategoryForVariable([In, MarshalAs(UnmanagedType.BStr)] string file, [In, MarshalAs(UnmanagedType.BStr)] string variable, [MarshalAs(UnmanagedType.BStr)] out string bsUnitCategory);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void get_DataTypeForVariable([In, MarshalAs(UnmanagedType.BStr)] string file, [In, MarshalAs(UnmanagedType.BStr)] string variable, [MarshalAs(UnmanagedType.BStr)] out string bsDataType);
            /// <summary>
            /// Takes an int collection of mesh ids, so several meshes are handled in one call.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void MarkMeshesAsOutOfDate([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsIntColl pMeshIds);
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern AnsCoreObjects.IAnsBSTRColl get_MetaKeysByType([In] MappingMetaVariableType type, [In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl pFileIdentifiers);
            /// <summary>
            /// The string setter is marshaled as a BSTR. Like set_FileInfo, it is only written from
            /// managed code, never read back.
            /// </summary>
            public virtual extern string OptionalFileInfo
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set;
            }
            /// <summary>
            /// A write-only bool, passed to COM as a VARIANT_BOOL.
            /// </summary>
            public virtual extern bool EDBTraceMappingEnabled
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
        }
    }

namespace Melmedex.Common.Interop.MaterialPropertyEnums
{
    /// <summary>
    /// An IUnknown-based interface, so its only method occupies the first vtable slot after
    /// QueryInterface, AddRef and Release. Adding a method before it would shift that slot.
    /// </summary>
    [Guid("fc9edfa4-bc88-40e3-a18b-711db7f9b2b6")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMATERIALPROPERTYENUMS_DUMMY
    {
        /// <summary>
        /// Takes one parameter of each of the four enums and returns nothing. This puts all four
        /// types into a single COM method signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(eMatlPropOption _BIDL_NAME_0000, eMatlPropStructure _BIDL_NAME_0001, eMatlPropSubOption _BIDL_NAME_0002, eMatlPropType _BIDL_NAME_0003);
    }

    /// <summary>
    /// No member sets an explicit value, so numbering runs from 0 upward. kMatlPropOptUndefined is
    /// 0 and kMatlPropOptEnd is 9, and that holds for eMatlPropStructure too. The enums cross COM
    /// as integers, so inserting or reordering a member renumbers every later one and changes what
    /// each integer means on the other side.
    /// </summary>
    public enum eMatlPropOption
    {
        kMatlPropOptUndefined,
        kMatlPropOptStrainLifeDisplay,
        kMatlPropOptMagneticBHInterpretation,
        kMatlPropOptFatigueInterpolation,
        kMatlPropOptCurveFitErrorNorm,
        kExpEOSCompactionUnloadingOptions,
        kExpPropStrOptDruckerPrager,
        kExpPropStrOptJohnsonHolmquist,
        kExpPropStrOptRHTElasticSurfaceCap,
        kMatlPropOptEnd
    }
    public enum eMatlPropStructure
    {
        kMatlPropStructUndefined,
        kMatlPropStructMP,
        kMatlPropStructTBTEMPandTBDATA,
        kMatlPropStructTBTEMPandTBPT,
        kMatlPropStructTBPTonly,
        kMatlPropStructDeriveMelmedexCommands,
        kMatlPropStructNotMelmedexCommands,
        kMatlPropStructPairedMP,
        kMatlPropStructGasketNLUnload,
        kMatlPropStructEnd
    }

    /// <summary>
    /// Numbered implicitly from 0 to 40, with each group bracketed by its own Begin and End
    /// members. For example, kMatlPropSubOptConvectionBegin is 10 and kMatlPropSubOptConvectionEnd
    /// is 15, so FILM, SURF, BULK and DIFF are 11 through 14.
    /// </summary>
    public enum eMatlPropSubOption
    {
        kMatlPropSubOptUndefined,
        /// <summary>
        /// kMatlPropSubOptFatigueInterpolationBegin is 1 and its End is 5, so LINEAR, SEMILOG and
        /// LOGLOG are 2, 3 and 4 and fall strictly between them.
        /// </summary>
        kMatlPropSubOptFatigueInterpolationBegin,
        kMatlPropSubOptFatigueInterpolationLINEAR,
        kMatlPropSubOptFatigueInterpolationSEMILOG,
        kMatlPropSubOptFatigueInterpolationLOGLOG,
        kMatlPropSubOptFatigueInterpolationEnd,
        kMatlPropSubOptMagneticBHBegin,
        kMatlPropSubOptMagneticBHInterpretationBHCURVE,
        kMatlPropSubOptMagneticBHInterpretationBHSPLINE,
        kMatlPropSubOptMagneticBHEnd,
        kMatlPropSubOptConvectionBegin,
        kMatlPropSubOptConvectionFILM,
        kMatlPropSubOptConvectionSURF,
        kMatlPropSubOptConvectionBULK,
        kMatlPropSubOptConvectionDIFF,
        kMatlPropSubOptConvectionEnd,
        kMatlPropSubOptStrainLifeBegin,
        kMatlPropSubOptStrainLifeDisplay,
        kMatlPropSubOptCyclicStressDisplay,
        kMatlPropSubOptStrainLifeEnd,
        /// <summary>
        /// kMatlPropSupOptCurveFitErrorNormBegin is 20, so the normalized and absolute members are
        /// 21 and 22, and its End is 23.
        /// </summary>
        kMatlPropSupOptCurveFitErrorNormBegin,
        kMatlPropSupOptCurveFitNormalizedError,
        kMatlPropSupOptCurveFitAbsoluteError,
        kMatlPropSupOptCurveFitErrorNormEnd,
        kExpEOSCompactionUnloadingOptionsBegin,
        kExpEOSSubOptCompactionLinearUnloading,
        kExpEOSSubOptCompactionNonlinearUnloading,
        kExpEOSCompactionUnloadingOptionsEnd,
        kExpPropStrSubOptDruckerPragerBegin,
        kExpPropStrSubOptDPLinearPH,
        kExpPropStrSubOptDPStassiPH,
        kExpPropStrSubOptDruckerPragerEnd,
        kExpPropSubOptStrJohnsonHolmquistBegin,
        kExpPropSubOptStrContinuousJohnsonHolmquist,
        kExpPropSubOptStrSegmentedJohnsonHolmquist,
        kExpPropSubOptStrJohnsonHolmquistEnd,
        /// <summary>
        /// kExpPropStrSubOptRHTElasticSurfaceCapBegin is 36, Yes and No are 37 and 38, and its End
        /// is 39.
        /// </summary>
        kExpPropStrSubOptRHTElasticSurfaceCapBegin,
        kExpPropStrSubOptRHTElasticSurfaceCapYes,
        kExpPropStrSubOptRHTElasticSurfaceCapNo,
        kExpPropStrSubOptRHTElasticSurfaceCapEnd,
        /// <summary>
        /// Value 40, one past the last group's End member.
        /// </summary>
        kMatlPropSubOptEnd
    }
}
