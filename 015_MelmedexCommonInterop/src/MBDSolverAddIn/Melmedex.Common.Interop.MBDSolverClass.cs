/*
 * Declares a COM class that is created by CLSID and whose members are all extern, so every call is
 * forwarded by the runtime to a native object and none has a managed body. One object implements
 * the four interfaces listed on the class, and its members cover Create/Add pairs for model items,
 * indexed result and diagnostic queries, and solver control calls such as Initialize, Solve, Stop
 * and Save. Strings cross as BSTRs and objects as interface pointers. Bulk numbers go through
 * caller-supplied IntPtr buffers whose sizes are passed in both directions as ref counts. The
 * class has no fields, so any state shared between calls, and any required call order, is held by
 * the native object.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport plus this Guid means that new _MBDSolverClass() creates the native object by
    /// CLSID. FCanCreate marks the type as creatable. ClassInterfaceType.None means no class
    /// interface is generated, so clients reach the members only through the implemented
    /// interfaces.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("d5f937d3-40a4-4f97-894d-370f3d9c1cad")]
    [ComImport]
    public class _MBDSolverClass : IMBDSolverLoader, IMBDResultReader, IMBDDiagnostics, IMBDSolver
    {
        /// <summary>
        /// The return type is exactly the parameter type of AddBody, and the Create/Add pairs below
        /// follow the same pattern. The native side produces the object, and the runtime wraps the
        /// returned interface pointer for managed use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        public virtual extern IMBDBody CreateBody();
        /// <summary>
        /// [In] marshals the reference toward native code only. The method returns nothing, so
        /// success can only be seen as the absence of an exception raised from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern void AddBody([In, MarshalAs(UnmanagedType.Interface)] IMBDBody piBody);
        /// <summary>
        /// DispIds do not follow declaration order: 27 appears here after 9 and 10. Late-bound
        /// callers rely on the numbers, not on member position, so members can be reordered freely
        /// but their numbers cannot be changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(27)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMBDCommand CreateCommand();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(28)]
        public virtual extern void AddCommand([In, MarshalAs(UnmanagedType.Interface)] IMBDCommand pCommand);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(25)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMBDAnalysisSettings CreateAnalysisSettings();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(26)]
        public virtual extern void AddAnalysisSettings([In, MarshalAs(UnmanagedType.Interface)] IMBDAnalysisSettings pSettings);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern IMBDLoadFunction CreateLoadFunction();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        public virtual extern IMBDLoadStep CreateLoadStep();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        public virtual extern IMBDJoint CreateJoint();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        public virtual extern void AddJoint([In, MarshalAs(UnmanagedType.Interface)] IMBDJoint piJoint);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMBDJointCondition CreateJointCondition();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        public virtual extern void AddJointCondition([In, MarshalAs(UnmanagedType.Interface)] IMBDJointCondition pJCondition);
        /// <summary>
        /// Takes the same parameter type as AddJointCondition but has its own DispId, 15 instead of
        /// 14. Any difference between the two calls is decided entirely on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        public virtual extern void AddJointCondition2([In, MarshalAs(UnmanagedType.Interface)] IMBDJointCondition pJCondition);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(16)]
        public virtual extern IMBDSpringDamper CreateSpringDamper();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(17)]
        public virtual extern void AddSpringDamper([In, MarshalAs(UnmanagedType.Interface)] IMBDSpringDamper pSpring);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(18)]
        public virtual extern IMBDPointMass CreatePointMass();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(19)]
        public virtual extern void AddPointMass([In, MarshalAs(UnmanagedType.Interface)] IMBDPointMass pMass);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        public virtual extern IMBDPointSource CreatePointSource();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(21)]
        public virtual extern void AddPointSource([In, MarshalAs(UnmanagedType.Interface)] IMBDPointSource pSource);
        /// <summary>
        /// Same signature as AddPointSource under DispId 22 rather than 21. Callers must choose the
        /// variant explicitly, because nothing on the managed side distinguishes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(22)]
        public virtual extern void AddPointSource2([In, MarshalAs(UnmanagedType.Interface)] IMBDPointSource pSource);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(23)]
        public virtual extern IMBDContactPair CreateContact();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(24)]
        public virtual extern void AddContact([In, MarshalAs(UnmanagedType.Interface)] IMBDContactPair pPair);
        /// <summary>
        /// postFileName has no [In], but string parameters marshal inward by default. Both names
        /// therefore travel one way as BSTRs, and any change the native side makes to them is not
        /// reflected back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(29)]
        public virtual extern void SaveCommands([In, MarshalAs(UnmanagedType.BStr)] string preFileName, [MarshalAs(UnmanagedType.BStr)] string postFileName);
        /// <summary>
        /// Unlike its neighbours, this member declares no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveResults([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath);
        /// <summary>
        /// Calls made through a class reference bind to this public Initialize. Calls made through
        /// an IMBDSolver reference bind to the explicit IMBDSolver.Initialize declared further
        /// down.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern void Initialize([MarshalAs(UnmanagedType.BStr), In] string fileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InitializeProgress();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InitializeContact();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void TerminateContact();
        /// <summary>
        /// The port id goes by value as a 32-bit int. Nothing on the managed side checks its range,
        /// so a negative or out-of-range value reaches the native object unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCommunicationData([In] int portId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Solve();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RunCosimulation();
        /// <summary>
        /// Both strings are inward-only BSTRs, passed in the order path first, then generator.
        /// Swapping them still compiles, so named arguments help keep them straight.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath, [MarshalAs(UnmanagedType.BStr), In] string bsFileGenerator);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Stop();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddDiagnostics([In, MarshalAs(UnmanagedType.BStr)] string bStr1, [In, MarshalAs(UnmanagedType.BStr)] string bStr2);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WriteCAERepOutput();
        /// <summary>
        /// Both ids are uint, so a negative int id needs an explicit cast. For example, (uint)(-1)
        /// becomes 4294967295 in unchecked code and fails with an OverflowException in a checked
        /// context.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(44)]
        public virtual extern void AddBodyToPartIdsPair([In] uint bodyId, [In] uint partId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(45)]
        public virtual extern IMBDCMSBody CreateCMSBody();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(46)]
        public virtual extern void AddCMSBody([In, MarshalAs(UnmanagedType.Interface)] IMBDCMSBody piCMSBody);
        /// <summary>
        /// Seven values go by value in declared order. Five of them are consecutive doubles, so
        /// swapping any two compiles silently, and named arguments are the only guard. The enum
        /// crosses as its underlying integral value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(48)]
        public virtual extern void AddJointFriction([In] uint jointId, [In] double DynamicFrictionCoefficient, [In] double FrictionRadius, [In] double FrictionOuterRadius, [In] double FrictionEffectiveRadius, [In] double FrictionEffectiveLength, [In] MBDJointFrictionType FrictionJointType);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(49)]
        public virtual extern IMBDBodyAcceleration CreateBodyAcceleration();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
        public virtual extern void AddBodyAcceleration([In, MarshalAs(UnmanagedType.Interface)] IMBDBodyAcceleration pBodyAcceleration);
        /// <summary>
        /// Optional values are compiled into each call site. Omitting filePerm passes
        /// MBDPermissions.eRead, and changing this default only affects callers once they are
        /// recompiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FileOpen([MarshalAs(UnmanagedType.BStr), In] string bsFullFilePath, [In] MBDPermissions filePerm = MBDPermissions.eRead);
        /// <summary>
        /// Same shape and the same eRead default as FileOpen. The client and server variants differ
        /// only in the native call they reach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FileOpenFromClient([In, MarshalAs(UnmanagedType.BStr)] string bsFullFilePath, [In] MBDPermissions fPrm = MBDPermissions.eRead);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FileOpenFromServer([In, MarshalAs(UnmanagedType.BStr)] string bsFullFilePath, [In] MBDPermissions fPerm = MBDPermissions.eRead);
        /// <summary>
        /// data is a raw pointer that the marshaler neither allocates nor sizes, so the caller owns
        /// a buffer large enough for whatever is written there. iNTrans is sent in and can be
        /// overwritten on return. EditorBrowsable.Never only hides the member from IntelliSense; it
        /// remains callable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetBodyTransform([In] uint iBodyId, [In, Out] ref uint iNTrans, [Out] IntPtr data);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(33)]
        public virtual extern void AddElementXRef([In] uint elemId, [In] uint entityId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(34)]
        public virtual extern void AddNodeXRef([In] uint nodeId, [In] uint entityId);
        /// <summary>
        /// Names starting with get_ are ordinary methods that take arguments. C# calls them
        /// directly, for example get_EntityCount(type) and then get_Entity(i, type) with the same
        /// entity type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_EntityCount([In] MBDEntityType eMBDEntityType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_Entity([In] int index, [In] MBDEntityType eMBDEntityType);
        /// <summary>
        /// Both width and height are marshaled in and out, so the values the caller passes are
        /// visible to the native side, and both may come back changed. The data buffer is
        /// caller-owned, as in GetBodyTransform.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetEntityResult([In] int entityId, [In] MBDResultType eResultType, [Out] IntPtr data, [In, Out] ref int width, [In, Out] ref int height);
        /// <summary>
        /// [In] ref double passes the address of a single double. To hand over several coordinates,
        /// pass ref to the first element of a double array (ref xyz[0]), whose elements are
        /// contiguous. icomp is a plain int passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetBodyProbeResult([In] int entityId, [In] MBDResultType eResultType, [In] ref double XYZ, [In] int icomp, [Out] IntPtr data, [In, Out] ref int width, [In, Out] ref int height);
        /// <summary>
        /// Only the address of the first element and a count cross. For an array of three result
        /// types, pass ref list[0] and 3. The count is never compared with the array length on the
        /// managed side, so keeping the two consistent is the caller's job.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_EntityResultList([In] ref MBDResultType entList, [In] int listLength);
        /// <summary>
        /// Three doubles go by value in the order start, end, tolerance, with no managed check that
        /// start is less than end.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCurrentTimeRange([In] double dStartTime, [In] double dEndTime, [In] double dTimeTolerance);
        /// <summary>
        /// The three collections come back through out parameters, so the caller does not create
        /// them. A failing HRESULT surfaces as an exception, which means the out values can only be
        /// used after a normal return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetJointsIncrementAtGivenTime([In] double dTime, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppJointIds, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl ppJointDofs, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ppJointIncrements);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_Identifier([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_Severity([In] int index);
        /// <summary>
        /// The returned BSTR is converted to a managed string, and the interop marshaler frees the
        /// native copy. The caller never releases it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string get_EntityName([In] int index, [In] int ientitynumber);
        /// <summary>
        /// Same buffer pattern as the result readers: an unmanaged block that the caller allocates
        /// and frees (for example with Marshal.AllocHGlobal), plus a length marshaled in both
        /// directions.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void get_IntInfo([In] int index, [Out] IntPtr intinfo, [In, Out] ref int len);
        [EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void get_Info([In] int index, [Out] IntPtr info, [In, Out] ref int len);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_NumberOfEntities([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void get_OutputSequence([In] int index, [Out] IntPtr sequence, [In, Out] ref int len);
        /// <summary>
        /// The parameter is named errornumber, while the diagnostic getters around it take index.
        /// The value passes unchanged as a 32-bit int either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_MessageId([In] int errornumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void get_DoubleInfo([In] int index, [Out] IntPtr dbinfo, [In, Out] ref int len);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_NumberOfInt([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_NumberOfDouble([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(36)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMBDSimplorerPin CreateSimplorerPin();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(37)]
        public virtual extern void AddSimplorerPin([In, MarshalAs(UnmanagedType.Interface)] IMBDSimplorerPin pPin);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(38)]
        public virtual extern IMBDConstraintEquation CreateConstraintEquation();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(39)]
        public virtual extern void AddConstraintEquation([In, MarshalAs(UnmanagedType.Interface)] IMBDConstraintEquation pCntEq);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetLogFile([In] int bInitialize, [In, MarshalAs(UnmanagedType.BStr)] string bsFileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void SetServerData([In, MarshalAs(UnmanagedType.BStr)] string bStr1, [In, MarshalAs(UnmanagedType.BStr)] string bStr2);
        /// <summary>
        /// The new settings object arrives through an out parameter rather than a return value. The
        /// caller declares the variable and receives the reference only after a normal return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        public virtual extern void CreateMBDSolverSettings([In] MBDSolverType solverType, [MarshalAs(UnmanagedType.Interface)] out IMBDSolverSettings ppSettings);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(41)]
        public virtual extern void AddMBDSolverSettings([In, MarshalAs(UnmanagedType.Interface)] IMBDSolverSettings pSettings);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern IMBDVariation CreateVariation();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(42)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMBDLineBody CreateLineBody();
        /// <summary>
        /// pMesh is typed object but marshaled as IDispatch, so the managed argument reaches native
        /// code as an IDispatch pointer. unitType is a plain int with no managed range check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(43)]
        public virtual extern void AddLineBody([In, MarshalAs(UnmanagedType.Interface)] IMBDLineBody piLineBody, [In] int unitType, [In, MarshalAs(UnmanagedType.IDispatch)] object pMesh);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        public virtual extern void AddJointTorsionalSpring([In] uint jointId, [In] double Stiffness, [In] double Damping, [In] double ZeroAngle);
        /// <summary>
        /// The arrays are declared with fixed sizes of 3 and 9 elements. isGlobal is an int rather
        /// than a bool, so the native side receives exactly the number passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(31)]
        public virtual extern void AddSystemAcceleration([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] acc, [In] int isGlobal, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=9)] double[] rot);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(32)]
        public virtual extern void AddProbe([In] uint cSysId);
        /// <summary>
        /// Both ref arguments are sent in and written back. Initialise them before the call,
        /// because C# requires definite assignment for ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(35)]
        public virtual extern void GetSpringIds([In] uint iSpringId, [In, Out] ref uint iMobileCSId, [In, Out] ref uint iRefCSId);
        /// <summary>
        /// Explicit implementation: reachable only through an IMBDSolver reference and dispatched
        /// separately from the public Initialize above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IMBDSolver.Initialize([MarshalAs(UnmanagedType.BStr), In] string fileName);
        /// <summary>
        /// Explicit IMBDSolver view of Type with both accessors. It is used when the object is held
        /// as IMBDSolver, while the public Type below serves class references.
        /// </summary>
        extern MBDSolverType IMBDSolver.Type
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        /// <summary>
        /// Both accessors carry DispId 2, so late-bound reads and writes share one dispatch
        /// identifier, as usual for a property.
        /// </summary>
        [DispId(2)]
        public virtual extern MBDSolverType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
            [param: In]
            set;
        }
        /// <summary>
        /// Get-only. The delegate object comes back as an interface reference, and the class offers
        /// no way to assign one.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSolverUpdate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// bool with no MarshalAs uses the COM default, VARIANT_BOOL, where any nonzero value reads
        /// as true.
        /// </summary>
        [DispId(47)]
        public virtual extern bool HasFlexibleBody { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(47)] get; }
        /// <summary>
        /// Get-only string properties: each returned BSTR becomes a managed string, and the native
        /// copy is freed by the marshaler.
        /// </summary>
        public virtual extern string ServerId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string CapabilityId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// MarshalAs(Struct) on an object return means a VARIANT is converted to a boxed managed
        /// value or object. The caller must check or cast the runtime type, which depends on the
        /// property requested.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object get_JointProperty([In] uint jointId, [In] MBDJointProperty propEnum);
        /// <summary>
        /// Returns a raw uint. No enum is attached on the managed side, so interpreting the value
        /// is left to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern uint get_JointType([In] uint jointId);
        /// <summary>
        /// The increment goes by value as a double and the degree-of-freedom index as an int, with
        /// no managed range check on idof.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ConfigureJoint([In] uint jointId, [In] double increment, [In] int idof);
        /// <summary>
        /// Both collections are passed inward and nothing is returned. Any results can only come
        /// back through the state of the transform collection object the caller supplies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetBodiesTransforms([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pBodyIdColl, [MarshalAs(UnmanagedType.Interface), In] Melmedex.Common.Interop.AnsCoreObjects.IAnsTransformColl pTransformColl);
        /// <summary>
        /// Explicit getter only. Reading SolverUnitSystem requires an IMBDResultReader reference,
        /// because the public property below has no getter.
        /// </summary>
        extern int IMBDResultReader.SolverUnitSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// Public setter only. Writing works through a class reference, but reading it as
        /// _MBDSolverClass fails to compile, and a cast to IMBDResultReader is needed.
        /// </summary>
        [DispId(3)]
        public virtual extern int SolverUnitSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
            [param: In]
            set;
        }
        /// <summary>
        /// ResultFileVersion, TimeStepCount and ErrorCount are get-only ints. Each read is a
        /// separate native call, so store the value in a local when it is used in a loop bound.
        /// </summary>
        public virtual extern int ResultFileVersion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern int TimeStepCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        public virtual extern int ErrorCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
