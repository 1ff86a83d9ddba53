/*
 * Declares managed views of three COM interfaces so .NET code can call unmanaged objects: a
 * component group with naming, child collections, component-creation calls and tag operations, an
 * ordered collection of composite criterion terms, and the term itself. No member has a body. The
 * runtime forwards each call through the COM object's vtable. A caller gets an instance from
 * another COM call and casts it to one of these types, which makes the runtime call QueryInterface
 * with the declared Guid. Members typed as plain object return IDispatch pointers, so the caller
 * must cast them or use late binding.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Because the interface is dual, the order of declaration fixes each member's vtable slot,
    /// while DispId values serve only late-bound IDispatch calls. The DispIds here are not
    /// ascending: 8 follows 32, and 53 comes before 42. Members must therefore keep this exact
    /// order and must not be sorted or have new members inserted between them.
    /// </summary>
    [Guid("6989202A-B9B2-478F-B399-7B68C95CA620")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSComponentGroupAuto
    {
        /// <summary>
        /// BStr marshaling converts between the managed string and a COM BSTR in both directions.
        /// Without PreserveSig, a failing HRESULT from either accessor is thrown as an exception
        /// instead of being returned, and the same holds for every member below.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }

        /// <summary>
        /// Returned as IDispatch and typed object, so the concrete interface is not known at
        /// compile time and the caller must cast or late-bind.
        /// </summary>
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        object Parameters { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer with no conversion, so a value
        /// the enum does not name still arrives unchanged.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        /// <summary>
        /// The selection argument is marshaled as an IDispatch pointer, and the signature does not
        /// restrict which object may be passed.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComponent([MarshalAs(UnmanagedType.IDispatch)] [In()] object piSelectMgr);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComponentFromSelectedItemsInTree();

        [DispId(30)]
        object Figures { [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(31)]
        object Comments { [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(32)]
        object Components { [DispId(32)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(8)]
        object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(33)]
        object Images { [DispId(33)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// In a COM interface method, a bool with no MarshalAs is marshaled as VARIANT_BOOL, which
        /// the marshaler maps to and from true and false.
        /// </summary>
        [DispId(35)]
        bool GenerateOnRefresh { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(35)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(35)] [param: In()] set; }

        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenerateComponents(Melmedex.Common.Interop.DSObjectTypes.DS_NSScopeBasedType ScopeBasedType);

        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddHiddenFacesComponent([MarshalAs(UnmanagedType.IDispatch)] [In()] object piSelectMgr);

        [DispId(38)]
        bool GenerateOnRemesh { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(38)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(38)] [param: In()] set; }

        [DispId(39)]
        bool ShowAnnotations { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(39)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(39)] [param: In()] set; }

        [DispId(40)]
        bool RandomColors { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(40)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(40)] [param: In()] set; }

        /// <summary>
        /// The indexed Tag property is written as a get_ and set_ method pair sharing DispId 10006,
        /// because C# cannot declare a named property that takes an argument. The relative order of
        /// the two methods is part of the vtable layout.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In()] uint index);

        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Despite the get_ prefix, this is an ordinary method that takes the tag string and
        /// returns a VARIANT_BOOL mapped to bool.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Unsigned, matching the uint index taken by get_Tag and set_Tag.
        /// </summary>
        [DispId(10002)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10002)] get; }

        /// <summary>
        /// Unlike most members, this returns a typed IAnsUINTColl marshaled with
        /// UnmanagedType.Interface, so the caller receives that interface directly instead of an
        /// IDispatch object to cast.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GoToNamedSelection([MarshalAs(UnmanagedType.IDispatch)] [In()] object piSelectMgr, [In()] bool doCommon);

        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addNamedSelectionByElementIDsUsingNDFile([MarshalAs(UnmanagedType.BStr)] string filePath, uint solutionInfoId);

        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComponentFromAnalysisPly([MarshalAs(UnmanagedType.Interface)] [In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl AnalysisPlyColl);

        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComponentFromSharedNodesAcrossParts();

        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddMultipleNamedSelectionsFromSelectedItemsInTree();

        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object ImportNamedSelectionFromCDBFile([MarshalAs(UnmanagedType.BStr)] string filePath);

        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportNamedSelectionToCDBFileFromCompGroup([MarshalAs(UnmanagedType.BStr)] [In()] string filePath);

        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object MergeSelectedComponents([MarshalAs(UnmanagedType.IDispatch)] [In()] object pIds);

        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComponentForExtraMesh([In()] uint objIdExtraMesh, [MarshalAs(UnmanagedType.IDispatch)] [In()] object piSelectMgr);

        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddComponentsFromResultFile([MarshalAs(UnmanagedType.BStr)] [In()] string filePath, [In()] uint idExtraMesh);

        /// <summary>
        /// Unlike the call above, this also passes a collection of indices as a typed interface
        /// pointer, alongside the BSTR path and the unsigned extra-mesh id.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddComponentsFromResultFileByIndices([MarshalAs(UnmanagedType.BStr)] [In()] string filePath, [In()] uint idExtraMesh, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piIndicesColl);
    }
    
    /// <summary>
    /// This interface derives only from IUnknown, so there is no IDispatch route. The DispId
    /// attributes do not affect calls made through this declaration; only the member order, which
    /// sets the vtable slots, matters.
    /// </summary>
    [Guid("C763383A-2229-420F-BFF4-58ED2EAFF6C3")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSCompositeCriterionDefinition
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }

        /// <summary>
        /// Indices here are signed int, unlike the uint Tag index of the group. Count gives the
        /// bound a caller can check before At, Remove, Replace or Insert. How an out-of-range index
        /// is handled is up to the native object, and a failing HRESULT arrives as an exception.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSCompositeCriterionTerm At([In()] int index);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] IDSCompositeCriterionTerm pVal);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In()] int index);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Replace([In()] int index, [MarshalAs(UnmanagedType.Interface)] [In()] IDSCompositeCriterionTerm pVal);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Insert([In()] int index, [MarshalAs(UnmanagedType.Interface)] [In()] IDSCompositeCriterionTerm pVal);
    }

    /// <summary>
    /// Holds one term as an integer criterion value and a double coefficient, both readable and
    /// writable. A term joins a definition through Add, Insert or Replace.
    /// </summary>
    [Guid("7306FE74-C6FD-4F4C-B153-D0BC53DD5D26")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSCompositeCriterionTerm
    {
        [DispId(1)]
        int PrimaryCriterion { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In()] set; }

        [DispId(2)]
        double Coefficient { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In()] set; }
    }
}
