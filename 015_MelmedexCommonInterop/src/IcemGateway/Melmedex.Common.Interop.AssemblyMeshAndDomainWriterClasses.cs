/*
 * Declares two COM class wrappers in which every member is an extern, runtime-implemented stub.
 * Constructing either class makes the runtime create the native COM object named by its GUID, and
 * each call is forwarded to that object through the interface the class implements,
 * IIGAssemblyMesh or IIGDomainWriter. Neither class declares managed fields, so all state, such as
 * ids, flags and loaded data, lives in the native object, and property reads return whatever it
 * reports. Results come back only through ref parameters, caller-supplied arrays or objects, and
 * interface-typed property getters, never through return values. The wrappers enforce no call
 * order of their own, so any required sequence is decided by the native object.
 */
namespace Melmedex.Common.Interop.IcemGateway
{

    /// <summary>
    /// ComImport together with Guid means that `new _IGAssemblyMeshClass()` creates the COM object
    /// registered under that CLSID instead of running managed code, and creation throws if no such
    /// class is registered. ClassInterfaceType.None exposes no class interface, so COM and
    /// late-bound callers see this object only through IIGAssemblyMesh. FCanCreate records that the
    /// class may be instantiated.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("c8aa3213-3741-4ffa-81d7-fcc865684494")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _IGAssemblyMeshClass : IIGAssemblyMesh
    {

        /// <summary>
        /// Both strings are converted to BSTRs for the call and released by the marshaler
        /// afterward. AssocCheckPierce is passed by value. iErrMerge is passed as a pointer, so the
        /// native side can read the caller's value and the caller sees whatever was written there
        /// once the call returns. C# also requires the caller to assign iErrMerge before passing
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bRootName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bFormat, int AssocCheckPierce, ref int iErrMerge);

        /// <summary>
        /// Takes no arguments, so its effect depends only on what the native object currently
        /// holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnloadFile();

        /// <summary>
        /// The property and both of its accessors share DispId 3, so a late-bound caller reaches
        /// both get and put through one dispatch id. The value crosses as a COM interface pointer,
        /// and because no managed field backs it, each read asks the native object again.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAssemblyMesh AssemblyMesh
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // [In] marks the interface pointer as input only. The wrapper keeps no reference of
            // its own, so how long the pointer is held is decided on the native side.
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Follows the same get and put pattern as AssemblyMesh, under DispId 4, exchanging an
        /// IPmPartMgr interface pointer in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern Melmedex.Common.Interop.DSPartMgr.IPmPartMgr PartManager
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Domain2AssemblyMesh2, at DispId 6, is a separate dispatch entry from this one. This call
        /// takes nothing, while that one writes through error_info_set and takes check_mesh3D by
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Domain2AssemblyMesh();

        /// <summary>
        /// error_info_set goes by pointer, so its value after the call is whatever the native side
        /// left in it. check_mesh3D is a plain int that the wrapper passes unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Domain2AssemblyMesh2(ref int error_info_set, int check_mesh3D);

        /// <summary>
        /// domainFile is marshaled as a BSTR, and a null string reaches the native side as a null
        /// BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AssemblyMesh2Domain([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string domainFile);

        /// <summary>
        /// As a uint, the id can carry the full unsigned 32-bit range, 0 to 4294967295, with no
        /// sign conversion. The setter's [In] marks the value as input only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern uint ActiveAssemblyId
        {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read and written straight through the native object. Nothing in the wrapper validates
        /// which values are accepted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern uint IcemElemTypesAllowed
        {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The count comes back through number, a pointer to the caller's int. Its value after the
        /// call is whatever the native object wrote, or the caller's original value if nothing was
        /// written.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumberElementByAMType(int type, ref int number);

        /// <summary>
        /// Same query as the previous one, keyed by eIcemElemTypes. The enum crosses as its
        /// underlying integer, so a value cast from an out-of-range number is passed through
        /// unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumberElementByIcemType(eIcemElemTypes type, ref int number);

        /// <summary>
        /// A ref uint passes the address of one element, so a caller hands over a list by passing
        /// ref list[0]. A blittable element passed this way is pinned for the call, and
        /// nodeListSize and edgeListSize are the only lengths the callee receives. For example,
        /// with nodes = new uint[4] and edges = new uint[2], pass ref nodes[0], 4, ref edges[0], 2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddPreferredAssocList(ref uint nodeList, int nodeListSize, ref uint edgeList, int edgeListSize);

        /// <summary>
        /// Both tolerances are doubles passed by value. The wrapper does not compare min_tol with
        /// max_tol before forwarding them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAssocTol(double min_tol, double max_tol);

        /// <summary>
        /// piTransform crosses as an IUnknown pointer. A managed object passed here is exposed
        /// through a COM-callable wrapper, and null crosses as a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetTransform([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piTransform);

        /// <summary>
        /// EditorBrowsable Never hides this method from IntelliSense, but it remains callable. The
        /// two IntPtr name arguments are raw pointers with no marshaling, so the caller must
        /// allocate that memory and keep it valid at least for the call. The topo lists use the
        /// ref-first-element pattern, with nsrfTopos and nbodyTopos as their only counts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetInflationSurfs(ref uint srfTopos, int nsrfTopos, System.IntPtr srfFamNames, ref uint bodyTopos, int nbodyTopos, System.IntPtr bodyFamNames);

        /// <summary>
        /// Like the other single-int setters, the flag goes by value and nothing is returned. A
        /// setting can be read back only where a matching getter exists, such as
        /// GetElementTypeOption for SetElementTypeOption.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLinearOnly(int linearOnly);

        /// <summary>
        /// Both familyCB and userData cross as IUnknown pointers. A managed object given here gets
        /// a COM-callable wrapper, which keeps it reachable for as long as the native side holds a
        /// reference to it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFamilyChoiceCB([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object familyCB, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object userData);

        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetGivenFamsOnly(int givenOnly);

        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetShapeChecking(int shapeChecking);

        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetCreateBars(int createBars);

        /// <summary>
        /// Converts one int code into the enum, written through icemType. IcemElemTypeToASO, at
        /// DispId 22, goes the other way. The domain writer declares the same pair under DispIds 9
        /// and 10, so a late-bound caller must use the id that belongs to the object it holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ASOElemTypeToIcem(int asoType, ref eIcemElemTypes icemType);

        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IcemElemTypeToASO(eIcemElemTypes icemType, ref int asoType);

        /// <summary>
        /// xyz, iErrLevel, jbrat and asprat are each passed as the address of a single value, and
        /// the native side may overwrite their contents. A caller with a coordinate array passes
        /// its first element. eType, nv, straightenMidnodes, aggressive and debug are ints passed
        /// by value, and nothing here ties nv to any array length.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CheckElementQuality(int eType, int nv, ref double xyz, ref int iErrLevel, int straightenMidnodes, int aggressive, ref double jbrat, ref double asprat, int debug);

        /// <summary>
        /// As a byte property, each get or set exchanges exactly one byte under DispId 24. The
        /// property is hidden from IntelliSense like SetInflationSurfs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern byte fbcFilename
        {
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Every parameter is marked [In], so nothing the native side does to namedSelections or
        /// namedSelectionTopos is copied back to the caller. The string is converted to a BSTR for
        /// the call and released afterward.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetNamedSelections([System.Runtime.InteropServices.In()] int nNamedSelections, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string namedSelections, [System.Runtime.InteropServices.In()] ref uint namedSelectionTopos);

        /// <summary>
        /// Takes no arguments and returns nothing, so it acts only on state already held by the
        /// native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CFXNamedSelectionHack();

        /// <summary>
        /// Shares its name and signature with the domain writer's setter, but sits at DispId 27
        /// here and at 13 there.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFilterDuplicateFaces(int filter_duplicate_faces);

        /// <summary>
        /// piMeshControlList crosses as an IUnknown pointer, so any COM object, or a managed object
        /// through a COM-callable wrapper, can be supplied.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAnsMeshControlList([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piMeshControlList);

        /// <summary>
        /// Same uint get and put pattern as ActiveAssemblyId, at DispId 29. There is no managed
        /// storage, so each read queries the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern uint ActivePartId
        {
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Passed as an IUnknown pointer, with the same wrapping rules as the other IUnknown
        /// parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAnsInformationCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piInformationCollection);

        /// <summary>
        /// Both strings are [In] BSTRs. Unlike LoadFile, there is no error out-parameter, so this
        /// call reports nothing back through its arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadMesh([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bRootName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bFormat);

        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnloadMesh();

        /// <summary>
        /// Takes no arguments, so whatever it converts must already be held by the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Mesh2AssemblyMesh();

        /// <summary>
        /// piActiveBodies crosses as an IUnknown pointer. The wrapper neither keeps nor inspects
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetActiveBodies([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piActiveBodies);

        /// <summary>
        /// val is both input and output. The caller must assign it first, and it may be overwritten
        /// on return.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MergeInputMesh(ref int val);

        /// <summary>
        /// domainFile is a BSTR and only_active_boundary an int by value. UpdateInputMesh has the
        /// identical signature at DispId 41, so late-bound callers distinguish the two only by
        /// dispatch id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InputMesh2Domain([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string domainFile, int only_active_boundary);

        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetKeepBadBodies(int keep_bad_bodies);

        /// <summary>
        /// partRefId is signed, while the other three ids are uint. All four go by value, so
        /// nothing comes back through any of them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetBadBodies(int partRefId, uint bodyRefId, uint bodyTopoId, uint pwarning);

        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMixedOrderFlag(int iMixedOrderMesh);

        /// <summary>
        /// Adds a single id per call, so registering n ids costs n calls through COM.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddToMixedOrderDummyNodeSet(int iNodeId);

        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UpdateInputMesh([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string domainFile, int only_active_boundary);

        /// <summary>
        /// flag goes by value. The wrapper assigns no meaning to particular values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAllElemOkFlag(int flag);

        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAssemblyMeshingMethod(int iAssemblyMeshingMethod);

        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetStraightMidnodes(int straightMidnodes);

        /// <summary>
        /// iNumCPUs is forwarded as given. The wrapper does not reject zero or negative counts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetNumCPUs(int iNumCPUs);

        /// <summary>
        /// The result comes back through ShapeCheckType. The caller's prior value remains if the
        /// native side writes nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetShapeCheckType(ref int ShapeCheckType);

        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDoTransformation(int iDoTransformation);

        /// <summary>
        /// The two quality values are doubles and docheck an int, all by value. No range check
        /// happens in the wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetTargetQualVal(double tqual, double tqual1, int docheck);

        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetTargetMeshingFlag(ref int flag);

        /// <summary>
        /// origRefIds and occRefIds are each the address of the first int of the caller's array,
        /// and nPairs is the only count sent. If the native side reads nPairs entries from each,
        /// both arrays need at least that many. For example, for three pairs, pass 3, ref orig[0],
        /// ref occ[0] with arrays of length 3 or more.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddToOriginalToOccurrenceRefIdMap(int nPairs, ref int origRefIds, ref int occRefIds);

        /// <summary>
        /// Takes no arguments, so it affects only state held by the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearOriginalToOccurrenceRefIdMap();

        /// <summary>
        /// The mesh object is passed as an IUnknown pointer, despite its name. The wrapper performs
        /// no type check on it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MarkInputLinearNodes([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object unstr_mesh_pointer);

        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetBBBMixedOrderFlag(int bbb_mixed_flag);

        /// <summary>
        /// Reads the flag back through a pointer, pairing with the setter at DispId 53.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetBBBMixedOrderFlag(ref int bbb_mixed_flag);

        [System.Runtime.InteropServices.DispIdAttribute(55)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DoStripAssemblyFamNames(int do_strip_flag);

        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetElementTypeOption(int el_type_option);

        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElementTypeOption(ref int el_type_option);

        /// <summary>
        /// norm is marshaled as a C-style float array with SizeConst 3, so callers should supply
        /// exactly three components.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetGasketNormal(int famId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] float[] norm);

        /// <summary>
        /// Declared identically to the setter, so the direction in which the three floats flow is
        /// decided by the native method. The caller still allocates the three-element array.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetGasketNormal(int famId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] float[] norm);

        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetCartMeshType(int type);

        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetCartMeshType(ref int type);

        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDoProcessNamedSelections(int doProcessNamedSelections);

        /// <summary>
        /// The value comes back through a pointer. Like the other getters, it has no matching
        /// setter here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetOriginalInputMeshOrder(ref int orig_input_mesh_order);

        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetSeparateGeomFacesByFamilyFlag(int separate_geomfaces_by_family);

        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSeparateGeomFacesByFamilyFlag(ref int separate_geomfaces_by_family);

        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetCleanupBodyNamesAndNamedSelectionsFlag(int cleanup_bodynames_and_named_selections);

        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetCleanupBodyNamesAndNamedSelectionsFlag(ref int cleanup_bodynames_and_named_selections);

        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DoCheckFixPartManagerRefIds(int do_fix_flag);

        /// <summary>
        /// The angle is a double by value. Its unit and range are not defined by the wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetEdgeSeparationAngle(double edge_separation_angle);

        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetEdgeSeparationAngle(ref double edge_separation_angle);

        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetUsePersistentIdsFlag(int use_persistent_ids);

        [System.Runtime.InteropServices.DispIdAttribute(72)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetUsePersistentIdsFlag(ref int use_persistent_ids);

        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearMixedOrderDummyNodeSet();

        /// <summary>
        /// The collection is passed in as an interface pointer and is not returned. The caller must
        /// therefore supply an existing IAnsUINTColl object, and any results can arrive only
        /// through that object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetMixedOrderDummyNodes([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mixedOrderDummyNodes);
    }

    /// <summary>
    /// Same creation rules as the assembly mesh class, but with its own CLSID and the
    /// IIGDomainWriter interface. Creating one does not create or reference a _IGAssemblyMeshClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("11377194-a0fe-4ac2-8984-c62f830c3c46")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _IGDomainWriterClass : IIGDomainWriter
    {

        /// <summary>
        /// NewMesh and DeleteMesh take no arguments, so they act only on native state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void NewMesh();

        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteMesh();

        /// <summary>
        /// nodes and dims are each the address of a first element, pinned for the call, and num is
        /// the only count passed. How num relates to the lengths of the two buffers is left
        /// entirely to the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddVertex(ref double nodes, int num, ref short dims);

        /// <summary>
        /// nodeIds is the address of the caller's first int. type crosses as the enum's underlying
        /// integer, and topoId as an unsigned value, both by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddElements(eIcemElemTypes type, int num, ref int nodeIds, uint topoId);

        /// <summary>
        /// Edit, and Commit after it, take no arguments, so any pairing between them is tracked
        /// only by the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Edit();

        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Commit();

        /// <summary>
        /// Takes the filename as a BSTR, unlike WriteFBCFile, which takes a byte address.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WriteFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filename);

        /// <summary>
        /// name is the address of a single byte, not a string, so text must be supplied as a byte
        /// buffer by its first element. The wrapper does no string conversion, so the encoding and
        /// termination are whatever the native side expects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddGroup(ref byte name, int famId);

        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ASOElemTypeToIcem(int asoType, ref eIcemElemTypes icemType);

        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IcemElemTypeToASO(eIcemElemTypes icemType, ref int asoType);

        /// <summary>
        /// Takes no arguments, so it works only on vertices already added through AddVertex or held
        /// natively.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveUnconnectedVertices();

        /// <summary>
        /// Uses the same byte-address convention as AddGroup, with no length parameter, so the
        /// buffer itself must convey where the name ends.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WriteFBCFile(ref byte fbcfilename);

        /// <summary>
        /// DispId 13 here, against 27 on the assembly mesh class. The flag goes by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFilterDuplicateFaces(int filter_duplicate_faces);
    }
}
