#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBPostMesh
{
    /// <summary>
    /// Imported IUnknown-based interface. The runtime calls its methods through vtable slots in
    /// declaration order, after the three IUnknown slots, so inserting, removing or reordering
    /// members shifts every later slot and calls the wrong native function. The GUID is the
    /// interface ID requested through QueryInterface when a COM object is cast to this type.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("d4dfa485-4ebe-4414-a1fe-536711925b47")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBResultRepositoryMessages
    {
        /// <summary>
        /// Only nMessages is a true out value. pCodes and pMessage are raw pointers passed by
        /// value, so the callee can only write through them: the caller must pass the address of
        /// writable storage and read the result from there afterwards. [Out] on a by-value IntPtr
        /// cannot send a new pointer back. EditorBrowsable(Never) hides the method from
        /// IntelliSense.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getMessages(out int nMessages, [System.Runtime.InteropServices.Out()] System.IntPtr pCodes, [System.Runtime.InteropServices.Out()] System.IntPtr pMessage);

        /// <summary>
        /// Same pointer contract as getMessages, with a third caller-supplied destination,
        /// pErrCodes. Each raw pointer must address writable storage before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void getMessagesExt(out int nMessages, [System.Runtime.InteropServices.Out()] System.IntPtr pCodes, [System.Runtime.InteropServices.Out()] System.IntPtr pMessage, [System.Runtime.InteropServices.Out()] System.IntPtr pErrCodes);

        /// <summary>
        /// The count comes back through pNumMessages. Messages, object IDs, format types and error
        /// codes are written through four caller-supplied addresses, under the same by-value IntPtr
        /// rules as getMessages.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void getMessagesExt2(out int pNumMessages, [System.Runtime.InteropServices.Out()] System.IntPtr ppMessages, [System.Runtime.InteropServices.Out()] System.IntPtr ppObjectIds, [System.Runtime.InteropServices.Out()] System.IntPtr ppFormatTypes, [System.Runtime.InteropServices.Out()] System.IntPtr ppErrCodes);

        /// <summary>
        /// Takes and returns nothing. The interface does not use PreserveSig, so a failing native
        /// HRESULT from this or any other member surfaces as a COMException rather than a return
        /// code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void clearMessages();
    }

    /// <summary>
    /// IUnknown-based like the interface above, so calls bind by vtable position; DispId values
    /// matter only for IDispatch and do not choose the slot. DispId 7 is absent from the sequence,
    /// which leaves slot order unchanged.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("083be44d-a9be-4956-92ce-5393c12c571c")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBResultRepositoryTabular
    {
        /// <summary>
        /// ResultName crosses as a BSTR that the marshaler allocates before the call and frees
        /// after it. The returned interface pointer is wrapped in a runtime-callable wrapper, which
        /// keeps the native shared int array referenced until the wrapper is released or collected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void getResultBodyIDs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ResultName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray bodyIDs);

        /// <summary>
        /// Scoped to one body: ResultName and bodyID go in by value, and the call returns both a
        /// separate count in pNum and the values in resVal. Nothing in the signature ties pNum to
        /// the array's length, so check the array's own size before indexing it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void getTableResultDataScoped([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ResultName, [System.Runtime.InteropServices.InAttribute()] int bodyID, out int pNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray resVal);

        /// <summary>
        /// Takes the same ResultName and bodyID pair as getTableResultDataScoped and returns
        /// integer IDs in ppNodeIds. This declaration does not say whether these IDs line up
        /// position by position with the doubles from that call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void getTableResultIDs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ResultName, [System.Runtime.InteropServices.InAttribute()] int bodyID, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppNodeIds);

        /// <summary>
        /// Takes the same input pair again and returns a third integer array, ppAttributeIds, as a
        /// shared-array interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void getTableResultAttributeIDs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ResultName, [System.Runtime.InteropServices.InAttribute()] int bodyID, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppAttributeIds);

        /// <summary>
        /// Unlike the scoped getter above, takes no bodyID and returns no separate count. Only the
        /// result name selects the data, and the size must come from the returned array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void getTablePathResultDataScoped([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ResultName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray ppResults);

        /// <summary>
        /// Returns locations as a flat ISharedDoubleArray. The declaration fixes no stride, so how
        /// many doubles make up one location is set by the native side, not here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void getScopeHitPoints([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ResultName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray pHitPointLocations);

        /// <summary>
        /// Declared with DispId 8, right after the absent 7. As an IUnknown method it is the
        /// seventh member here, so its 0-based vtable slot is 3 + 6 = 9, whatever its DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void getScopeRefIds([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ResultName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray pElementList);

        /// <summary>
        /// The native HRESULT becomes an exception, and the trailing BSTR result becomes the return
        /// value, converted to a managed string and freed by the marshaler. unitTyp is passed as a
        /// plain int, not a typed enum, so any int compiles. This member sits in slot 10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        string get_TableResultUnitStringFromQuantity([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ResultName, [System.Runtime.InteropServices.InAttribute()] int unitTyp);
    }

    /// <summary>
    /// Holds one int constant as an enum member, so comparing it with a plain int needs an explicit
    /// cast.
    /// </summary>
    public enum WBMeshConstants
    {

        /// <summary>
        /// 1,000,000,000 fits in int with 1,147,483,647 to spare before int.MaxValue, so adding an
        /// offset up to that size to it does not overflow.
        /// </summary>
        enumWBMeshStartOfRefIDsNotInTheMesh = 1000000000,
    }

    /// <summary>
    /// Zero means no error, and every listed failure is a negative multiple of 1000, so a sign test
    /// separates the named failures from success. Same-named codes in WBRepositoryError have other
    /// values (RESULTNOTONFILE is -1000 here and 16 there), so casting one enum to the other
    /// mislabels the code.
    /// </summary>
    public enum WBMeshHelperError
    {

        /// <summary>
        /// Also the value of default(WBMeshHelperError), so an unset field of this type reads as
        /// success.
        /// </summary>
        enumWBMeshHelperError_NOERROR = 0,

        enumWBMeshHelperError_RESULTNOTONFILE = -1000,

        enumWBMeshHelperError_RESULTTIMEOUTOFBOUNDS = -2000,

        enumWBMeshHelperError_INVALID_PROBE_CHANGING_MESH = -3000,
    }

    /// <summary>
    /// These are selector keys, not flags. The values skip 8, 11 to 15, 27 to 31 and 43 to 47, so
    /// they cannot serve as dense array indices or be walked by incrementing. For example,
    /// (WBMeshInfoType)8 is not a named member, and Enum.IsDefined returns false for it.
    /// </summary>
    public enum WBMeshInfoType
    {

        /// <summary>
        /// The zero member, so default(WBMeshInfoType) selects this key.
        /// </summary>
        enumWBShellEdgeAngle = 0,

        enumWBReadPseudoBeamDisp = 1,

        enumWBPseudoBeamsOff = 2,

        enumWBPseudoShellsOff = 3,

        enumWBShellsExist = 4,

        enumWBShellResultType = 5,

        enumWBShellLayerNumber = 6,

        enumWBIsConverged = 7,

        /// <summary>
        /// Follows 7 directly; 8 has no member.
        /// </summary>
        enumWBLoadResultError = 9,

        enumWBExteriorElemID = 10,

        /// <summary>
        /// First value after the jump from 10; members from 16 through 26 then run without gaps.
        /// </summary>
        enumWBAverageResults = 16,

        enumWBMeshUnitSystem = 17,

        enumWBUsePseudoShellDisp = 18,

        enumWBMustClearMesh = 19,

        enumWBResultMode = 20,

        enumWBExpandMesh = 21,

        enumWBASIMPseudoMesh = 22,

        enumWBContactElementsOnly = 23,

        enumWBCrackID = 24,

        enumWBStartContour = 25,

        enumWBEndContour = 26,

        /// <summary>
        /// Jumps from 26 to 32; values 32 through 42 are contiguous.
        /// </summary>
        enumWBCyclicDisplayRangeBegin = 32,

        enumWBCyclicDisplayRangeSize = 33,

        enumWBCyclicPostMethod = 34,

        enumWBCyclicAveragingOnFly = 35,

        enumWBAssemblyMeshExists = 36,

        enumWBResultAveragingAcross = 37,

        enumWBChangingMeshMaterialId = 38,

        enumWBChangingMeshIdentifier = 39,

        enumWBReaderOperationError = 40,

        enumWBSpringScaleFactorPercent = 41,

        enumWBMeshASimScopeType = 42,

        /// <summary>
        /// Jumps from 42 to 48; the list then runs to 53 with no further gaps.
        /// </summary>
        enumWBMeshNumSectionData = 48,

        enumWBFrequencySpacingType = 49,

        enumWBReinforcementsExist = 50,

        enumWBSubScopingType = 51,

        enumWBCyclicStartingSectorExpanded = 52,

        enumWBLoadingResultFileUnitSystem = 53,
    }

    /// <summary>
    /// Five contiguous values, 0 to 4, with enumWBShellTop as zero, so an uninitialized field of
    /// this type reads as the top selection.
    /// </summary>
    public enum WBMeshShellInfoType
    {

        enumWBShellTop = 0,

        enumWBShellBottom = 1,

        enumWBShellTopAndBottom = 2,

        enumWBShellMembrane = 3,

        enumWBShellBending = 4,
    }

    /// <summary>
    /// The zero member is the None choice, so default(WBMeshSubScopingType) selects no sub-scoping.
    /// Values run from 0 to 3 without gaps.
    /// </summary>
    public enum WBMeshSubScopingType
    {

        enumWBSSubScopingNone = 0,

        enumWBSSubScopingGlobalID = 1,

        enumWBSSubScopingElementType = 2,

        enumWBSSubScopingElementName = 3,
    }

    /// <summary>
    /// Zero is enumWBPostSynchronizer_INVOKE_LOCK, so a default-initialized tag requests that mode,
    /// not the defer or try variant.
    /// </summary>
    public enum WBPostSynchronizerAcquireLockTag
    {
        enumWBPostSynchronizer_INVOKE_LOCK = 0,

        enumWBPostSynchronizer_DEFER_LOCK = 1,

        enumWBPostSynchronizer_TRY_LOCK = 2,
    }

    /// <summary>
    /// A C# struct without a StructLayout attribute is sequential, so field order sets the native
    /// layout. Seven ints take 28 bytes, the 128-int nodes block brings it to 540, and the 8-int
    /// block to 572. Four bytes of padding then align the doubles at 576, and eight doubles end the
    /// struct at 640, which Marshal.SizeOf reports. A default instance has null arrays, so allocate
    /// each one before passing the struct to native code.
    /// </summary>
    public struct MeshLocElemInfo_
    {
        public int bodyID;

        public int elemID;

        public int elemTypeNum;

        public int elemNum;

        public int elemType;

        public int elemOrder;

        public int cNodes;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 128)]
        public int[] nodes;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
        public int[] iArrReserved;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
        public double[] dblArrReserved;
    }

    /// <summary>
    /// Five ints fill 20 bytes, padding moves pnt to offset 24 for double alignment, and three
    /// doubles end the struct at 48 bytes.
    /// </summary>
    public struct PathHDInfo_
    {
        public int bodyID;

        public int elemID;

        public int elemTypeNum;

        public int elemNum;

        public int order;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] pnt;
    }

    /// <summary>
    /// Same five leading ints as PathHDInfo_, then param at offset 24 after padding and pnt at 32.
    /// iReserved follows at 56 (16 ints, 64 bytes) and dblReserved at 120 (16 doubles, 128 bytes),
    /// for 248 bytes in all. The two structs are not interchangeable: param sits where PathHDInfo_
    /// keeps its point.
    /// </summary>
    public struct RayHDInfo_
    {
        public int bodyID;

        public int elemID;

        public int elemTypeNum;

        public int elemNum;

        public int order;

        public double param;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] pnt;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
        public int[] iReserved;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
        public double[] dblReserved;
    }

    /// <summary>
    /// Imported coclass whose Guid is the CLSID, so new _MeshBeamSectionClass() asks COM to create
    /// that class and throws a COMException if it is not registered. ClassInterfaceType.None means
    /// no extra class interface is generated. Callers reach the object through IMeshBeamSection,
    /// and the runtime forwards each extern member to the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("ac6b4f56-1901-45ed-948a-94f57fa76e23")]
    public class _MeshBeamSectionClass : IMeshBeamSection
    {
        /// <summary>
        /// A named indexed property in COM terms, exposed as a get_/set_ method pair because C# has
        /// no syntax for named indexed properties. varType selects the value in both methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_BeamVariable([System.Runtime.InteropServices.InAttribute()] BeamVariableType varType);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_BeamVariable([System.Runtime.InteropServices.InAttribute()] BeamVariableType varType, [System.Runtime.InteropServices.InAttribute()] double val);
        /// <summary>
        /// Assigning passes an ISharedDoubleArray interface pointer to the native object. Reading
        /// wraps the returned pointer in a runtime-callable wrapper.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray NodeCoords { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set; }
        /// <summary>
        /// Same get and set marshaling as NodeCoords, but carries an ISharedIntArray.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray CellNodeIndices { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set; }
    }

    /// <summary>
    /// Coclass for IWBExtMesh, created by CLSID like the class above. Its getters return results
    /// through ref parameters, not out, so C# requires each argument to be assigned before the
    /// call; null is a valid starting value for the interface references.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("b6f1542b-022d-4f4f-a334-23773c881ae4")]
    public class _WBExtMeshClass : IWBExtMesh
    {
        /// <summary>
        /// Fills two arrays in one call: node IDs as ints and node coordinates as doubles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getNodes([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppNodeIds, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray ppNodeCoords);
        /// <summary>
        /// elemTypeIdx is the only by-value input. Shape code, nodes per element, element IDs and
        /// connectivity all come back through the four ref parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getElementForType(int elemTypeIdx, ref int elemShape, ref int numNodesPerElement, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppElemIds, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppElemConnectivity);
        /// <summary>
        /// The count is written into a ref int, so the caller declares and assigns the variable
        /// first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getNumberOfElementTypes(ref int nElemTypes);
        /// <summary>
        /// Returns names as an IAnsBSTRColl. GetIntArrayData takes one name as a BSTR and returns
        /// an int array; the float pair below has the same shape with ISharedFloatArray.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetIntArrayNames([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pIntArrayNames);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetIntArrayData([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppIntArrayData);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFloatArrayNames([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pFloatArrayNames);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFloatArrayData([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray ppFloatArrayData);
    }

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("eb000b3d-aa64-48b8-9f0e-06616911a1ea")]
    public class _WBExtMeshContainerClass : IWBExtMeshContainer
    {
        /// <summary>
        /// Takes a raw pointer by value and has no ref or out parameter, so a result reaches the
        /// caller only through memory at pMeshType. Pass the address of writable storage.
        /// EditorBrowsable(Never) hides the method from IntelliSense.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void getMeshType(System.IntPtr pMeshType);
        /// <summary>
        /// Returns an int array. getExtMeshById takes a single int meshId and returns an IWBExtMesh
        /// through a ref parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getExtMeshIds([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppExtMeshIds);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getExtMeshById(int meshId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref IWBExtMesh ppWBExtMesh);
        /// <summary>
        /// The result comes back through a ref int rather than a return value, so the variable must
        /// be assigned before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getVersionId(ref int versionId);
    }

    /// <summary>
    /// Starts at 1 with no zero member, so default(WBRepositoryBodyInfo) is 0, which is not a named
    /// value. The same holds for WBRepositoryInfoType and WBRepositoryValidationType below.
    /// </summary>
    public enum WBRepositoryBodyInfo
    {
        enumWBRepositoryPseudoShapeShell = 1,

        enumWBRepositoryPseudoShapeBeam = 2,

        enumWBRepositoryBodyRefFrame = 3,

        enumWBRepositoryChangingMeshMaterialId = 4,
        enumWBRepositoryASimScopeType = 5,
    }

    /// <summary>
    /// Codes run from 0 to 69 without gaps, and enumWBRepErr_LAST is 70, the count of codes before
    /// it. A loop from 0 while below LAST therefore visits each code once, and an array of length
    /// LAST has one slot per code. Zero is UNABLE_CREATE, not success, so a default-initialized
    /// field reads as an error; in WBMeshHelperError, zero is NOERROR.
    /// </summary>
    public enum WBRepositoryError
    {
        enumWBRepErr_UNABLE_CREATE = 0,

        enumWBRepErr_PARSE_ERROR = 1,

        enumWBRepErr_VAR_NOT_DEFINED = 2,

        enumWBRepErr_NO_VAR_DEFINED = 3,

        enumWBRepErr_ARG_OUT_RANGE = 4,

        enumWBRepErr_DIVISION_BY_ZERO = 5,

        enumWBRepErr_INVALID_NUMBERS = 6,

        enumWBRepErr_INVALID_ARGUMENT = 7,

        enumWBRepErr_ARG_DIFF_DIMENSION = 8,

        enumWBRepErr_NO_VALID_DATA = 9,

        enumWBRepErr_CYCLES = 10,

        enumWBRepErr_DIFF_SCOPES = 11,

        enumWBRepErr_ORDER_NOT_3 = 12,

        enumWBRepErr_GOT_SCALAR = 13,

        enumWBRepErr_CROSS_ENVS = 14,

        enumWBRepErr_PREDEF_ID = 15,

        enumWBRepErr_RESULTNOTONFILE = 16,

        enumWBRepErr_CANTOPENFILE = 17,

        enumWBRepErr_WBMESHISEMPTY = 18,

        enumWBRepErr_NONISOTROPIC = 19,

        enumWBRepErr_IDDUPLICATED = 20,

        enumWBRepErr_INVALIDKEYWORD = 21,

        enumWBRepErr_CANTLINEARIZE = 22,

        enumWBRepErr_CANTLINEARIZE_HOLE = 23,

        enumWBRepErr_CANTLINEARIZE_EVEN_NUMBER_OF_POINTS = 24,

        enumWBRepErr_CANTLINEARIZE_UNSTRAIGHT_PATH = 25,

        enumWBRepErr_CANTLINEARIZE_PATH_UNALIGNED_WITH_LOCAL_XAXIS = 26,

        enumWBRepErr_LINEARIZE_WITH_FEW_SAMPLE_POINTS = 27,

        enumWBRepErr_CR_WARNING = 28,

        enumWBRepErr_LINEARIZE_WITH_MULTIPLE_BODIES = 29,

        enumWBRepErr_CONTACTRESULTNOTONFILE = 30,

        enumWBRepErr_EDGECONTACTELEMENTS = 31,

        enumWBRepErr_UNDEFINEDMATERIALS = 32,

        enumWBRepErr_RESULTSETOUTOFBOUNDS = 33,

        enumWBRepErr_RESULTTIMEOUTOFBOUNDS = 34,

        enumWBRepErr_CANTLINEARIZE_DEGENERATE_PATH = 35,

        enumWBRepErr_CANTLINEARIZE_STRESS_ROTATION_FAILED = 36,

        enumWBRepErr_SHELLMBPRESULTNOTONFILE = 37,

        enumWBRepErr_CANTUSEENERGYFROMLAYEREDSHELL = 38,

        enumWBRepErr_RESULTDEPRECATED = 39,

        enumWBRepErr_COINCIDENTCONTACTELEMENTS = 40,

        enumWBRepErr_RESULTNOTAVAILABLECLEARANDSOLVE = 41,

        enumWBRepErr_SPSDRESULTNOTONFILE = 42,

        enumWBRepErr_POSSIBLESCOPINGERROR = 43,

        enumWBRepErr_EQUIVALENT_STRAIN_IN_SOLUTION_COMBINATION = 44,

        enumWBRepErr_BEAM_STRESS_IN_SOLUTION_COMBINATION = 45,

        enumWBRepErr_INVALID_RESULT_SCOPING_FOR_CHANGING_MESH = 46,

        enumWBRepErr_ASYMMETRIC_CONTACT_RESULTS_NLAD = 47,

        enumWBRepErr_BEAM_STRESS_INVALID_COORDINATE_SYSTEM = 48,

        enumWBRepErr_BEAM_STRESS_UNSUPPORTED_RESULT = 49,

        enumWBRepErr_SCOPINGERROR_BEAM_PATH_CANT_PROCESS_VOLUMES = 50,

        enumWBRepErr_BEAM_TRIAD_DISPLAYED_WITHOUT_INTERNAL_NODES = 51,

        enumWBRepErr_BEAM_EPELEQV_UNSUPPORTED_RESULT = 52,

        enumWBRepErr_NODAL_SCOPING_ACROSS_BODIES = 53,

        enumWBRepErr_SHEARMOMENT_DISPLAYED_WITHOUT_INTERNAL_NODES = 54,

        enumWBRepErr_LAYERED_SHELL_WITH_KEYOPT8_EQUAL_TO_ZERO = 55,

        enumWBRepErr_ELBOW_DISPLAY_INCORRECT = 56,

        enumWBRepErr_FRACTURE_RESULT_SPECIFIED_BY_TIME = 57,

        enumWBRepErr_INVALID_RESULT_GLOBAL_METHOD_FOR_CHANGING_MESH = 58,

        enumWBRepErr_FARFIELD_PWL_WARNING = 59,

        enumWBRepErr_FARFIELD_SPL_ROTATED_ANGLE_ERROR = 60,

        enumWBRepErr_PORT_INPUT_POWER_ERROR = 61,
        enumWBRepErr_MOMENT_PROBE_WITH_NLGEOM = 62,
        enumWBRepErr_UDR_WITH_IDENT_UNDER_SC = 63,
        enumWBRepErr_INVALID_CSYS_FOR_SOLUTION_CSYS_RESULT = 64,
        enumWBRepErr_AVERAGEACROSSBODIESNOTSUPPORTEDFORCYCLIC = 65,
        enumWBRepErr_EULERANGLESARENOTAVAILABLETOTRANSFORM = 66,

        enumWBRepErr_UDR_ResultDataType_ResultMode_Mismatch_Error = 67,
        enumWBRepErr_FRACTURE_RESULT_ON_SET_WITHOUT_DISPLACEMENTS = 68,
        enumWBRepErr_AXISYMMETRICSHELL_TOPBOTTOM = 69,
        /// <summary>
        /// Equals the highest code plus one, and it can serve as a count only while that relation
        /// holds, with new codes placed before it and LAST raised to match.
        /// </summary>
        enumWBRepErr_LAST = 70,
    }

    /// <summary>
    /// Contiguous from 1 to 38, with no zero member. It shares concepts with WBMeshInfoType but not
    /// numbers: IsConverged is 6 here and 7 there, CyclicPostMethod is 25 here and 34 there, so
    /// values cannot be cast between the two.
    /// </summary>
    public enum WBRepositoryInfoType
    {
        enumWBRepositoryResultStyle = 1,

        enumWBRepositoryIsHistoryRequested = 2,

        enumWBRepositoryIsHistoryPossible = 3,

        enumWBRepositoryIsDisplacementPossible = 4,

        enumWBRepositoryNumComponents = 5,

        enumWBRepositoryIsConverged = 6,

        enumWBRepositoryPercentOfMeshToLoad = 7,

        enumWBRepositoryImaginaryResultsExist = 8,

        enumWBRepositoryModeExtractionOption = 9,

        enumWBRepositoryIsLoadingResults = 10,

        enumWBRepositoryLoadingThreadId = 11,

        enumWBRepositoryResultFileRevision = 12,

        enumWBRepositoryResultFileModTime = 13,

        enumWBRepositoryCyclicSectors = 14,

        enumWBRepositoryCyclicPhaseSweepIntervals = 15,

        enumWBRepositoryEuler = 16,

        enumWBRepositoryCyclicPhaseIsMeaningful = 17,

        enumWBRepositoryCyclicOneSector = 18,

        enumWBRepositoryAllowHarmonicHistory = 19,

        enumWBRepositoryLoadingResultFileRevision = 20,

        enumWBRepositoryLoadingResultFileUnitSystem = 21,

        enumWBRepositoryResponsePSD3rdLoadStep = 22,

        enumWBRepositoryCyclicSectorDisplayRangeBegin = 23,

        enumWBRepositoryCyclicSectorDisplayRangeSize = 24,

        enumWBRepositoryCyclicPostMethod = 25,

        enumWBRepositoryResponseRS4thLoadStep = 26,

        enumWBRepositoryResultFileNumMeshChanges = 27,

        enumWBRepositoryMeshIdentifier = 28,

        enumWBRepositoryReadMeshFromResultFile = 29,

        enumWBRepositoryIsErosionPossible = 30,

        enumWBRepositorySkipUpToDateResults = 31,

        enumWBRepositoryResultRequiresRemapping = 32,

        enumWBRepositoryOverrideHasResults = 33,

        enumWBRepositorySolCombUserDefinedResults = 34,

        enumWBRepositoryIsPathResult = 35,

        enumWBRepositoryIsSurfaceResult = 36,

        enumWBRepositoryShellResultType = 37,

        enumWBRepositoryIsDisplacementPossibleForThisSet = 38,
    }

    /// <summary>
    /// Zero is CONTOUR, so an unset style reads as contour; values run from 0 to 3 without gaps.
    /// </summary>
    public enum WBRepositoryResultStyle
    {

        enumWBRepositoryResult_CONTOUR = 0,

        enumWBRepositoryResult_PROBE = 1,

        enumWBRepositoryResult_CHART = 2,

        enumWBRepositoryResult_SOLUTION_MONITOR = 3,
    }

    /// <summary>
    /// Runs from 1 to 5. The last three members drop the Repository prefix but belong to this enum
    /// and continue its numbering.
    /// </summary>
    public enum WBRepositoryValidationType
    {
        enumWBRepositoryIsExprSyntacticCorrect = 1,

        enumWBRepositoryIsExprCorrectAtSolveTime = 2,

        enumWBIsIdentifierADuplicate = 3,

        enumWBIsIdentifierAReservedName = 4,

        enumWBIsAValidKeyword = 5,
    }

    /// <summary>
    /// The values act as bits without a [Flags] attribute. DataAndHistory is 17 = Data (1) |
    /// MinMaxHistory (16), while ScopedData (256) and IndependantDataAndHistory (512) are separate
    /// bits. A bit test such as (v &amp; 16) != 0 is true for both 16 and 17, while v == 16 matches
    /// only 16. Without [Flags], a combination with no named member, such as 1 | 256 = 257, prints
    /// as "257" from ToString.
    /// </summary>
    public enum WBResultLoadDataType
    {

        enumWBResultsNone = 0,

        enumWBResultsData = 1,

        enumWBResultsMinMaxHistory = 16,

        enumWBResultsDataAndHistory = 17,

        /// <summary>
        /// Bit 8, well above the first two bits, so it can be OR'ed with 1 or 17 without
        /// overlapping them.
        /// </summary>
        enumWBResultsScopedData = 256,

        /// <summary>
        /// 512 is bit 9 and contains neither the Data nor the MinMaxHistory bit despite its name,
        /// since 512 &amp; 17 is 0.
        /// </summary>
        enumWBResultsIndependantDataAndHistory = 512,
    }
}
#pragma warning restore 1591
