/*
 * Declares managed views of native COM interfaces so .NET code can call objects created outside
 * the runtime; none of these interfaces has a managed implementation here, and each call goes
 * through the runtime's COM interop layer. Each interface is early-bound through its vtable, so
 * the runtime works out each slot from declaration order, and reordering, inserting or removing
 * members makes calls land on the wrong native method. No member has PreserveSig, so every native
 * method is treated as returning an HRESULT: a failing HRESULT is thrown as an exception, and a
 * managed return value comes from the last out parameter. Most members are get/set pairs, with
 * getters handing values back through ref parameters.
 */
namespace Melmedex.Common.Interop.DSObjects {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid is the interface identifier the runtime asks the native object for when this
    /// interface is cast to; InterfaceIsIUnknown means calls bypass IDispatch and go straight to
    /// vtable slots in the order listed below.
    /// </summary>
    [ComImport]
    [Guid("c0c69cc2-247b-46cc-8973-94bc5d03a1df")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGapTool {

        /// <summary>
        /// Two values come back from one call, the object state and a separate numeric error, so
        /// the caller needs both variables declared and initialised before the call, as C# requires
        /// for ref arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefinedState(ref DSObjectTypes.eObjectState pVal, ref UInt32 error);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGapBetween(UInt32 ulVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGapBetween(ref UInt32 pulVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGapDefinedBy(UInt32 ulVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGapDefinedBy(ref UInt32 pulVal);

        /// <summary>
        /// The managed string is converted to a BSTR for the duration of the call, so the native
        /// side sees a length-prefixed wide string rather than a .NET object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGapMinParameter([MarshalAs(UnmanagedType.BStr)] string szVal);

        /// <summary>
        /// With ref and BStr, the current managed string is sent in as a BSTR and the BSTR left
        /// there by the callee is turned into a new managed string, so the caller's variable is
        /// replaced, not edited in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGapMinParameter([MarshalAs(UnmanagedType.BStr)] ref string pszVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGapMaxParameter([MarshalAs(UnmanagedType.BStr)] string szVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGapMaxParameter([MarshalAs(UnmanagedType.BStr)] ref string pszVal);

        /// <summary>
        /// Gap limits travel as doubles while most other settings in this interface are UInt32, so
        /// unsigned values above int.MaxValue pass through unchanged only if callers keep them as
        /// UInt32.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMinimumGap(double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMinimumGap(ref double pdVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMaximumGap(double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMaximumGap(ref double pdVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGapAspectRatio(UInt32 ulVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGapAspectRatio(ref UInt32 pulVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGapDensity(UInt32 ulVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGapDensity(ref UInt32 pulVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGapRefresh(UInt32 ulVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGapRefresh(ref UInt32 pulVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void updateBasedOnCADSystem(int iOldSystem, int iNewSystem);

        /// <summary>
        /// Unlike the ref-style getters, the value comes back as the method's return value, which
        /// the runtime takes from the native out parameter; bool on a COM interface marshals as
        /// VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool getEnabledType();

        /// <summary>
        /// [In] limits marshaling to the caller-to-callee direction, so no value is copied back
        /// after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setEnabledType([In] bool vEnabled);
    }
    
    /// <summary>
    /// Same early-bound vtable rules as the other interfaces in this namespace; members must stay
    /// in this order.
    /// </summary>
    [ComImport]
    [Guid("865a4746-1060-4615-b3ef-8e72e0adb5bd")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGasket {

        /// <summary>
        /// Name is read and written as BSTRs, so the getter replaces the caller's string variable
        /// with a freshly marshaled one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getName([MarshalAs(UnmanagedType.BStr)] ref string ps);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setName([MarshalAs(UnmanagedType.BStr)] string s);

        /// <summary>
        /// Mesh method and face mesh type are exchanged as raw int values; no range check happens
        /// on the managed side, so any int reaches the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMeshMethod(ref int pmeshMethod);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMeshMethod(int meshMethod);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFaceMeshType(ref int pFaceMeshType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setFaceMeshType(int FaceMeshType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSrcTrgSelection(ref DSObjectTypes.DSSourceTargetSelection pSrcTrgSelection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSrcTrgSelection(DSObjectTypes.DSSourceTargetSelection SrcTrgSelection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementOrder(ref DSObjectTypes.DSElementOrder pElementOrder);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setElementOrder(DSObjectTypes.DSElementOrder ElementOrder);

        /// <summary>
        /// The result is marshaled as an IDispatch pointer and arrives as a runtime callable
        /// wrapper typed as object, so the caller must cast it to a known interface or use late
        /// binding to call it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGasketMeshControl([MarshalAs(UnmanagedType.IDispatch)] ref object ppGasketControl);
    }
    
    /// <summary>
    /// Many getters here pair with setters further down, but the boundary-condition and magnitude
    /// members have only getters in this declaration.
    /// </summary>
    [ComImport]
    [Guid("05a0cc86-8ef5-403f-b3df-3c9c3859f3ea")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGenPlaneStrain {

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSystem(ref int pUnitSystem);

        /// <summary>
        /// The name is returned directly as a BSTR and converted into a managed string after the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getName();

        /// <summary>
        /// The suppressed flag is exchanged as a one-byte signed value instead of bool, so callers
        /// receive the raw byte rather than a converted Boolean.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefinedState(ref DSObjectTypes.eObjectState pVal, ref UInt32 error);

        /// <summary>
        /// The array is passed as a C-style pointer to doubles; SizeConst 3 fixes the marshaled
        /// length, so the caller should allocate exactly three elements before the call, and
        /// unitsFlag travels alongside as a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRefPointCoordinates([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] refPointCoord, int unitsFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBoundaryConditionAlongFiber(ref DSObjectTypes.DSBoundCondAlongFiber pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMagnitudeAlongFiber(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBoundaryConditionRotationX(ref DSObjectTypes.DSBoundCondRotation pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMagnitudeRotationX(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBoundaryConditionRotationY(ref DSObjectTypes.DSBoundCondRotation pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMagnitudeRotationY(ref double pVal);

        /// <summary>
        /// Coordinate system selection is identified by a UInt32 ID passed both ways, not by an
        /// object reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordinateSystemSelection(ref UInt32 CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCoordinateSystemSelection(UInt32 CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFiberLengthChange(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setFiberLengthChange(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRotationComponentX(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setRotationComponentX(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRotationComponentY(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setRotationComponentY(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReactionForce(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setReactionForce(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMomentComponentX(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMomentComponentX(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMomentComponentY(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMomentComponentY(double newVal);

        /// <summary>
        /// Solve status is sent as a one-byte signed value, matching the sbyte convention used by
        /// isSuppressed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSolveStatus(sbyte bIsSolved);
    }
    
    /// <summary>
    /// Mixes sbyte flags (isSuppressed, setSuppressedState, removeAllAttachedReferences2) with a
    /// bool ref (isExternalObjectBased), so the two flag styles marshal to different native sizes.
    /// </summary>
    [ComImport]
    [Guid("3df3f8db-0818-46e2-9718-c181d0c0d417")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGeneralLoad {

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);

        /// <summary>
        /// The colour is delivered as one UInt32 written back through the ref parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getColor(ref UInt32 pxcol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComponentSelection(ref UInt32 ComponentSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setComponentSelection(UInt32 ComponentSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordinateSystemSelection(ref UInt32 CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCoordinateSystemSelection(UInt32 CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLinkedFile([MarshalAs(UnmanagedType.BStr)] ref string ps);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setLinkedFile([MarshalAs(UnmanagedType.BStr)] string s);

        /// <summary>
        /// Takes the same state type that getDefinedState reports through a ref parameter on other
        /// interfaces here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSolutionState(DSObjectTypes.eObjectState state);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isExternalObjectBased(ref bool isExt);

        /// <summary>
        /// Both arguments go in by value; the event flag is a one-byte signed value, not a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void removeAllAttachedReferences2(int subset, sbyte bFireEvent);

        /// <summary>
        /// Two results come back through refs: an object marshaled as IDispatch and a bool
        /// marshaled as VARIANT_BOOL, so both caller variables are overwritten by the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPersistentAnsBC([MarshalAs(UnmanagedType.IDispatch)] ref object pAnsBC, ref bool hasPersistentBC);
    }
    
    /// <summary>
    /// Holds a single vtable slot, so this interface can only report the suppressed flag.
    /// </summary>
    [ComImport]
    [Guid("8e938b60-7407-4173-b8b8-21948749fc06")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGeometryFileContainer {

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
    }
    
    /// <summary>
    /// Exposes read-only properties; each property getter still takes a vtable slot in declaration
    /// order, ahead of the two setter methods at the end.
    /// </summary>
    [ComImport]
    [Guid("c15e68e4-e664-46e9-9089-686705ff5fbe")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGeometryImport {

        /// <summary>
        /// Format is read as a raw int, the same kind of value that the format_enum parameters of
        /// the two setters below accept.
        /// </summary>
        int Format {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        string GeometryURI {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Preferences arrive as a bare IUnknown wrapped as object, so the caller must cast to a
        /// concrete interface, which triggers a QueryInterface on the native object.
        /// </summary>
        object ImportPreferences {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }

        bool IsPrimarySource {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The part list is returned as a shared-array interface pointer instead of a managed
        /// array, so no element copy happens during this call.
        /// </summary>
        AnsSharedArrays.ISharedUIntArray Parts {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        object RefreshPreferences {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }

        /// <summary>
        /// The four parameters mirror the read-only properties above; all are marked [In], so
        /// nothing is copied back, and import_preferences is passed as an IUnknown pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setImportOperationData([In] [MarshalAs(UnmanagedType.BStr)] string geometry_uri, [In] int format_enum, [In] [MarshalAs(UnmanagedType.IUnknown)] object import_preferences, [In] [MarshalAs(UnmanagedType.Interface)] AnsSharedArrays.ISharedUIntArray part_id_collection);

        /// <summary>
        /// Takes the same four kinds of parameters as setImportOperationData, with refresh
        /// preferences in place of import preferences.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setRefreshOperationData([In] [MarshalAs(UnmanagedType.BStr)] string geometry_uri, [In] int format_enum, [In] [MarshalAs(UnmanagedType.IUnknown)] object refresh_preferences, [In] [MarshalAs(UnmanagedType.Interface)] AnsSharedArrays.ISharedUIntArray part_id_collection);
    }
    
    /// <summary>
    /// Group-level members take no arguments; only addGeometryImport and getPrimarySourcePromotion
    /// hand a value back.
    /// </summary>
    [ComImport]
    [Guid("4e1449aa-17db-4955-8786-e81c41dc9bb6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGeometryImportGroup {

        /// <summary>
        /// The returned pointer is wrapped as an IDSGeometryImport, so callers can use its members
        /// directly without casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSGeometryImport addGeometryImport();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void createPrimarySource();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool getPrimarySourcePromotion();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void updatePrimarySource();
    }
    
    /// <summary>
    /// Numbered sets are handled through an int index; getNumSets reports the count through a ref
    /// parameter.
    /// </summary>
    [ComImport]
    [Guid("1cb1412f-bd23-4c59-b512-f4968a9dc751")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGlobalResults {

        [MethodImpl(MethodImplOptions.InternalCall)]
        void init(int num);

        /// <summary>
        /// ref passes the address of a single managed double to the native side, so the callee
        /// receives a pointer rather than a copy of the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSet(int index, ref double _set);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumSets(ref int num);

        /// <summary>
        /// Hidden from editor completion and typed as a raw IntPtr, so the caller must supply
        /// unmanaged memory and read it back manually; the marshaler neither allocates nor copies
        /// anything for this argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getSet(int index, IntPtr _set);
    }
    
    /// <summary>
    /// Base interface whose three members IDSHarmonicTool redeclares.
    /// </summary>
    [ComImport]
    [Guid("272e3ae0-9b41-4638-9861-7e16e4491db6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGuiTool2 {

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getToolType(ref UInt32 type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isUpToDate(ref sbyte pBool);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetUpToDate();
    }
    
    /// <summary>
    /// COM interop does not carry a base interface's vtable slots into a derived interface, so the
    /// base members are redeclared first with new.
    /// </summary>
    [ComImport]
    [Guid("d0849600-9be0-4d4c-a68c-a40cd46d768d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSHarmonicTool : IDSGuiTool2 {

        /// <summary>
        /// These three redeclarations must match IDSGuiTool2's members and order exactly, because
        /// they fill the derived interface's first vtable slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void getToolType(ref UInt32 type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        new void isUpToDate(ref sbyte pBool);

        [MethodImpl(MethodImplOptions.InternalCall)]
        new void SetUpToDate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getForcingFrequencyMin(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setForcingFrequencyMin(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getForcingFrequencyMax(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setForcingFrequencyMax(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSolutionIntervals(ref int pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSolutionIntervals(int newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSolutionIntervalsWithClustering(ref int pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSolutionIntervalsWithClustering(int newVal);

        /// <summary>
        /// Clustering is switched through bool values, marshaled as VARIANT_BOOL, while the
        /// interval counts beside it travel as plain ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getClusterResults(ref bool pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setClusterResults(bool newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getConstantDampingValue(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setConstantDampingValue(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getStepLoading(ref bool pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setStepLoading(bool newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSolutionMethod(ref DSObjectTypes.DSHarmonicMethod pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSolutionMethod(DSObjectTypes.DSHarmonicMethod newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBetaDampingBeta(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setBetaDampingBeta(double newVal);

        /// <summary>
        /// The modal frequency range is set by a range type plus separate minimum and maximum
        /// doubles; nothing on the managed side checks that the minimum is below the maximum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUseModalFrequencyRangeType(ref DSObjectTypes.DSModalFrequencyRangeType pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUseModalFrequencyRangeType(DSObjectTypes.DSModalFrequencyRangeType newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUseModalFrequencyRangeMinValue(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUseModalFrequencyRangeMinValue(double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUseModalFrequencyRangeMaxValue(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUseModalFrequencyRangeMaxValue(double newVal);
    }
    
    /// <summary>
    /// Single-method interface; the update cause is passed by value.
    /// </summary>
    [ComImport]
    [Guid("3d95725f-6a5d-48db-96a0-efb1469e4c4e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSHasDependentObjects {

        [MethodImpl(MethodImplOptions.InternalCall)]
        void updateDependentItems(_eUpdateCause eCauseVal);
    }
}
