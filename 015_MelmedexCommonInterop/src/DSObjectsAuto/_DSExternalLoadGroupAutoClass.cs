/*
 * Exposes a COM coclass to .NET so that managed code can create and drive an external load group
 * object through IDSExternalLoadGroupAuto. Every member is an extern stub marked InternalCall, so
 * the runtime forwards each call to the COM object and marshals the arguments and results, and no
 * logic runs in managed code. Strings travel as BSTRs, child objects come back as late-bound
 * IDispatch references, and tag and timestamp values use plain integers. The class sets no call
 * order of its own, so the COM object alone decides which sequences of calls succeed.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    
    /// <summary>
    /// ComImport together with FCanCreate lets "new" on this class create the COM object registered
    /// under this GUID, which then serves as its class ID. ClassInterfaceType.None means no class
    /// interface is generated, so callers reach the members through the implemented interface, and
    /// any change here must stay in step with that interface's declaration.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("48d3e270-a998-4f04-9697-adf5ddf1553a")]
    public class _DSExternalLoadGroupAutoClass : IDSExternalLoadGroupAuto
    {
        /// <summary>
        /// The getter returns the name as a BSTR, which the marshaler turns into a managed string
        /// and frees. The setter's In attribute means the string is only passed into the COM object
        /// and is never copied back.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [ 
            DispId(1), MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.BStr), In] set; }

        /// <summary>
        /// The properties from here on declare only a getter, so managed callers cannot set them
        /// through this class.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        /// <summary>
        /// Parent, Children, Parameters and the other object-typed getters return IDispatch
        /// pointers wrapped in runtime callable wrappers, so their members can only be reached by
        /// late binding unless the caller casts them to a known interface.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(6)]
        public virtual extern object Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The enum value crosses the boundary as its underlying integer, so the enum declaration
        /// must keep the numeric values the COM side uses.
        /// </summary>
        [DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        [DispId(8)]
        public virtual extern object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(10)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(11)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(12)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// SourceLoad is a plain integer that can be both read and written, and no range check
        /// happens in managed code.
        /// </summary>
        [DispId(14)]
        public virtual extern int SourceLoad { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)][param: In] set; }
        /// <summary>
        /// AddComment, AddFigure and AddImage each return the newly created child as an untyped
        /// IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)][return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(41)][return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(42)][return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        [DispId(15)]
        public virtual extern string AddinName { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)][return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Takes six BSTR inputs in a fixed order, and the marshaler passes them by position.
        /// Swapping any two strings at a call site still compiles, yet it sends the wrong values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
        public virtual extern void InitializeWithExternalLinkInfo([MarshalAs(UnmanagedType.BStr), In] string bsPhysicsType, [MarshalAs(UnmanagedType.BStr), In] string bsAnalysisType, [MarshalAs(UnmanagedType.BStr), In] string bsSolverType, [MarshalAs(UnmanagedType.BStr), In] string bsSourceDimension, [MarshalAs(UnmanagedType.BStr), In] string bsFileName, [MarshalAs(UnmanagedType.BStr), In] string bsDataIdentifier);
        /// <summary>
        /// The selection manager goes across as an IDispatch pointer, so the object passed must
        /// support IDispatch. The load type goes across as its enum integer, and the new load comes
        /// back as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(47)][return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddExternalLoad([MarshalAs(UnmanagedType.IDispatch), In] object piSelectMgr, [In] DSObjectTypes.DSExternalLoadType eExternalLoadType);
        /// <summary>
        /// The file name comes first and the data identifier second, the same order as the last two
        /// arguments of InitializeWithExternalLinkInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
        public virtual extern void AddExternalLinkInfo([MarshalAs(UnmanagedType.BStr), In] string bsFileName, [MarshalAs(UnmanagedType.BStr), In] string bsDataIdentifier);
        /// <summary>
        /// Write-only, because this class has no getter through which the value can be read back.
        /// </summary>
        [DispId(62)]
        public virtual extern string ExternalDataCellId { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)][param: MarshalAs(UnmanagedType.BStr), In] set; }
        /// <summary>
        /// Passes a single integer by value, and it is never marshaled back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(48)]
        public virtual extern void AddSourceId([In] int iEnvId);
        /// <summary>
        /// Takes no arguments, so it affects whatever link information the COM object currently
        /// holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
        public virtual extern void RemoveExternalLinkInfo();
        [DispId(45)]
        public virtual extern string ExternalDataIdentifier { [MethodImpl(MethodImplOptions.InternalCall), DispId(45)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(49)]
        public virtual extern int SourceId { [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] get; }
        /// <summary>
        /// In COM interop a bool is marshaled as a VARIANT_BOOL by default, and the runtime
        /// converts it to and from a managed bool.
        /// </summary>
        [DispId(16)]
        public virtual extern bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)][param: In] set; }
        [DispId(50)]
        public virtual extern string SourceTransferFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(50)][param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(51)]
        public virtual extern string SourceResultFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(51)][param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(52)]
        public virtual extern int ExportSetup { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(52)][param: In] set; }
        [DispId(53)]
        public virtual extern bool ExportAfterSolve { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(53)][param: In] set; }
        [DispId(54)]
        public virtual extern double ExportTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(54)][param: In] set; }
        /// <summary>
        /// The progress argument is marshaled as an interface pointer, not as IDispatch, so the
        /// object passed must implement AnsCoreObjects.IAnsProgress.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
        public virtual extern void ExportResults([MarshalAs(UnmanagedType.Interface), In] AnsCoreObjects.IAnsProgress piProgress);
        [DispId(56)]
        public virtual extern object ExportFiles { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(57)]
        public virtual extern string SourceSolver { [MethodImpl(MethodImplOptions.InternalCall), DispId(57)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(59)]
        public virtual extern string SourcePhysics { [MethodImpl(MethodImplOptions.InternalCall), DispId(59)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(60)]
        public virtual extern string DestinationPhysics { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(61)]
        public virtual extern string SourceGeometryDimensions { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(61)][param: MarshalAs(UnmanagedType.BStr), In] set; }
        /// <summary>
        /// get_Tag and set_Tag share one dispatch ID, so late-bound callers see them as the get and
        /// put halves of a single indexed property. The index is unsigned, so a negative value
        /// cannot be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        /// <summary>
        /// The index comes before the new value, matching the order that a dispatch property put
        /// uses for an indexed property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [MarshalAs(UnmanagedType.BStr), In] string newVal);
        /// <summary>
        /// AddTag and RemoveTag each take a single BSTR, and neither reports whether the tag was
        /// already present or absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10003)]
        public virtual extern void AddTag([MarshalAs(UnmanagedType.BStr), In] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10004)]
        public virtual extern void RemoveTag([MarshalAs(UnmanagedType.BStr), In] string tagToRemove);
        /// <summary>
        /// Declared as a method with a string argument, though its name follows the get_ accessor
        /// pattern of a parameterized property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10005)]
        public virtual extern bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);
        /// <summary>
        /// TagCount is unsigned, so a loop that walks get_Tag from 0 to TagCount minus 1 sees no
        /// negative indices. When the count is 0, subtracting 1 wraps around in unchecked
        /// arithmetic.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(10002)] get; }
        [DispId(63)]
        public virtual extern string SourceAnalysisType { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(64)]
        public virtual extern bool TransferLoadsDuringSolve { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(64)][param: In] set; }
        /// <summary>
        /// Returns a raw pointer with no marshaling, so the caller must know the layout of the data
        /// it points to and who owns it.
        /// </summary>
        [DispId(66)]
        public virtual extern IntPtr VariationsRpm { [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] get; }
        /// <summary>
        /// This method and the two similar ones below each take only the selection manager as
        /// IDispatch and return nothing, so the created loads are not handed back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
        public virtual extern void CreateExternalLoadSurfaceForceDensitiesForAllRPMs([MarshalAs(UnmanagedType.IDispatch), In] object piSelectMgr);
        /// <summary>
        /// Stored as an unsigned integer, so a value cast from a negative int arrives as a large
        /// positive number.
        /// </summary>
        [DispId(68)]
        public virtual extern uint AMTransferStepNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(68)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(68)][param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(69)]
        public virtual extern void CreateExternalLoadVelocitiesForAllRPMs([MarshalAs(UnmanagedType.IDispatch), In] object piSelectMgr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        public virtual extern void CreateExternalLoadBodyForceDensitiesForAllRPMs([MarshalAs(UnmanagedType.IDispatch), In] object piSelectMgr);
        /// <summary>
        /// This property and the next have no DispId attribute, unlike most of their neighbours.
        /// </summary>
        public virtual extern uint PrirezaSurfaces { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern uint PrirezaVolumes { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(18)]
        public virtual extern bool DeleteMappedDataFiles { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(18)][param: In] set; }
        /// <summary>
        /// Takes no arguments and returns nothing, so any effect can only be seen through the
        /// object's other properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RefreshPerResultFileTimestampChange();
        /// <summary>
        /// Both results come back through out parameters, and the caller gets no other return
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CollectResultFileTimestamp(out int piYMD, out int piHMS);
        /// <summary>
        /// The unit system crosses the boundary as its enum integer, in the same way as the other
        /// enum-typed properties.
        /// </summary>
        [DispId(71)]
        public virtual extern WBUnitTypes.WBUnitSystemType SourceResultFileUnitSystem { [MethodImpl(MethodImplOptions.InternalCall), DispId(71)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(71)][param: In] set; }
        [DispId(72)]
        public virtual extern string SourceResultFileTimestamp { [MethodImpl(MethodImplOptions.InternalCall), DispId(72)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(73)]
        public virtual extern DSObjectTypes.DSSourceDimension SourceDimension { [MethodImpl(MethodImplOptions.InternalCall), DispId(73)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(73)][param: In] set; }
        /// <summary>
        /// The result is marshaled as a VARIANT_BOOL and converted to a managed bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SourceResultFileHasUnitSystem();
        /// <summary>
        /// Returns the unit system as a plain int, not as WBUnitSystemType, so the caller must
        /// convert it. The value can then be passed as iUnits to PutSourceResultFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetUnitSystemOfExternalResultFile([MarshalAs(UnmanagedType.BStr), In] string newVal);
        /// <summary>
        /// Sets the result file together with its unit integer and a flag for whether the file has
        /// units in one call. The flag can be taken from SourceResultFileHasUnitSystem or a similar
        /// check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutSourceResultFile([MarshalAs(UnmanagedType.BStr), In] string newVal, [In] int iUnits, [In] bool vbFileHasUnits);
        /// <summary>
        /// Read-only string, returned as a BSTR and converted to a managed string.
        /// </summary>
        [DispId(74)]
        public virtual extern string ExternalDataComponentId { [MethodImpl(MethodImplOptions.InternalCall), DispId(74)][return: MarshalAs(UnmanagedType.BStr)] get; }
    }

}
