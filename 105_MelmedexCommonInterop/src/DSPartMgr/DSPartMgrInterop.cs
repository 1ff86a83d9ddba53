/*
 * Declares managed views of COM interfaces so .NET code can call objects supplied by a native
 * component: progress event data, a collection of planes, a container that creates, copies, looks
 * up and removes planes, and a plug-in manager that queries plug-ins, documents and import types.
 * Each interface's Guid is the IID the runtime asks the COM object for when a wrapper is cast to
 * it. Calls go through the native vtable in declaration order. Members must not be reordered,
 * inserted or removed without the same change on the native side, or calls reach the wrong slot.
 * The dual interfaces can also be reached by late-bound IDispatch clients through their DispIds.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
    #region interfaces
    /// <summary>
    /// Dual interface carrying progress state for an event: two unsigned progress counters, a text
    /// message and an assembly reference. Each property is readable and writable, so a handler can
    /// both read what the sender set and write values back into the same native object.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [global::System.Runtime.InteropServices.Guid("19C592BC-3C57-4223-B58F-E04A56148EED")]
    public interface IPmPartMgrEventArgs
    {
        /// <summary>
        /// A getter and setter share one DispId; IDispatch tells them apart by the invoke kind
        /// (property get versus property put), not by a separate identifier.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        uint TotalProgress
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        uint PhaseProgress
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The message crosses the boundary as a BSTR: the marshaler copies the managed string into
        /// a newly allocated BSTR on set, and copies the returned BSTR into a managed string on
        /// get.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        string Message
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Marshaled as a COM interface pointer, so the getter yields a runtime callable wrapper
        /// over the native assembly object rather than a copy of it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        IPmAssembly Assembly
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

    }

    /// <summary>
    /// Dual collection of planes with a count, indexed access, an enumerator and edits. Add, Remove
    /// and AddColl hand interface pointers to the native side, so the collection holds references
    /// to the same plane objects the caller holds, not managed copies.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [global::System.Runtime.InteropServices.Guid("B82713E4-0E71-41B9-9EFF-191EC5949D7E")]
    public interface IPmPlaneColl
    {
        /// <summary>
        /// Count and _NewEnum declare no DispId here, unlike the indexer and AddColl, so only their
        /// vtable position is fixed by this declaration.
        /// </summary>
        uint Count
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId 0 makes the indexer the default member for IDispatch clients, so a late-bound
        /// caller can write coll(n) without naming the property. The index is a uint; this
        /// declaration does not fix whether numbering starts at zero or one.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0)]
        IPmPlane this[[global::System.Runtime.InteropServices.InAttribute()] uint planeNum]
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returned as a bare IUnknown wrapped in object, so callers must cast it to whatever
        /// enumerator interface they expect before stepping through it.
        /// </summary>
        object _NewEnum
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPlane plane);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPlane plane);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// Takes a whole plane collection and adds its members to this one; unlike Add it is given
        /// DispId 5 for late-bound callers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddColl([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPlaneColl planeColl);

    }

    /// <summary>
    /// IUnknown-only interface, with no IDispatch support and no DispIds, so it can be used only
    /// through early-bound vtable calls. It owns planes by numeric id: planes are created or copied
    /// into it, fetched by id or by entity state, and removed by id.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("DCE23430-A699-4EC1-A0A0-7E3D74328424")]
    public interface IPmPlaneContainer
    {
        /// <summary>
        /// Declared as a method with a get_ prefix because the getter takes an argument. Any
        /// failure HRESULT from the native call, such as an unknown id, surfaces as an exception,
        /// since these methods do not preserve the raw signature.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmPlane get_PlaneFromId([global::System.Runtime.InteropServices.In] uint id);

        /// <summary>
        /// The new plane comes back through the out parameter rather than a return value; the
        /// caller receives a wrapper over the plane the container now also holds.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CreateAndAddPlane([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmPlane createdPlane);

        /// <summary>
        /// Copies the passed plane and adds the copy, returning the copy through copyPlane; the
        /// incoming plane itself is not handed over as the stored object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyAndAddPlane([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPlane incoming, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmPlane copyPlane);

        /// <summary>
        /// Returns the collection of planes filtered by the given entity state; the enum is passed
        /// by value as its underlying integer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmPlaneColl get_PlaneColl([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.DSPartMgrTypes.eEntityState eState);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemovePlaneWithId([global::System.Runtime.InteropServices.In] uint id);

    }

    /// <summary>
    /// Extends the plane container with an Update method. COM interop does not place inherited
    /// members in a derived interface's vtable, so each base member is declared again with new, in
    /// the base's exact order, to occupy the first five slots. Update then takes the sixth.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("8DD27259-CCB1-41B6-9C95-F2A725D1DF45")]
    public interface IPmPlaneContainerIUO : IPmPlaneContainer
    {
        /// <summary>
        /// These redeclarations must match the base member for member, in type, marshaling and
        /// order; dropping one shifts Update into the wrong slot.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IPmPlane get_PlaneFromId([global::System.Runtime.InteropServices.In] uint id);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void CreateAndAddPlane([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmPlane createdPlane);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void CopyAndAddPlane([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPlane incoming, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmPlane copyPlane);

        /// <summary>
        /// In here and InAttribute in the base are the same attribute spelled two ways, so the
        /// marshaling of the state argument is identical in both declarations.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IPmPlaneColl get_PlaneColl([global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.DSPartMgrTypes.eEntityState eState);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void RemovePlaneWithId([global::System.Runtime.InteropServices.In] uint id);

        /// <summary>
        /// Passed by reference with both In and Out, so the native side reads the given container
        /// and may write a different interface pointer back. The caller's variable can be replaced
        /// after the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Update([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref IPmPlaneContainer incoming);

    }

    /// <summary>
    /// Dual interface over the plug-in manager: it lists plug-in names by filter, reports whether a
    /// named plug-in runs, obtains a plug-in instance for a document, reports active documents and
    /// CAD information, and maps files or sources to an import type. Names and file paths cross as
    /// BSTRs; collections come back as interface pointers.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [global::System.Runtime.InteropServices.Guid("21770CFB-E17A-4E95-A72C-EA3AEE5D8FD0")]
    public interface IPmPlugInMgr
    {
        /// <summary>
        /// Returns names in a native BSTR collection interface rather than a managed array, so the
        /// caller walks it through that interface's own members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_Names([global::System.Runtime.InteropServices.In] ePlugInFilter eFilter);

        /// <summary>
        /// The result is a plain 32-bit integer, not converted to a managed bool, so callers must
        /// test it themselves, for example against zero.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_IsRunning([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);

        /// <summary>
        /// Takes a plug-in name and a document name and returns two values through out parameters:
        /// the name the manager actually resolved, which may differ from the one requested, and the
        /// plug-in interface itself.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetPlugIn([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsDocName, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbsActualName, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.WBPlugInPM.IPmPlugIn piPlugIn);

        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_ActiveDocument([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPIName);

        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetSourceType([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFile);

        /// <summary>
        /// Like get_Names but with an extra integer flag; integer flags in this interface are
        /// passed unchanged, with no bool marshaling applied.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_Names2([global::System.Runtime.InteropServices.In] ePlugInFilter eFilter, [global::System.Runtime.InteropServices.In] int bOmitInternalPlugins);

        /// <summary>
        /// Takes the same integer flag as get_Names2 and get_ActiveDocument2, but returns nothing,
        /// so any outcome is seen only through later queries or a thrown exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RefreshData([global::System.Runtime.InteropServices.In] int bOmitInternalPlugins);

        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ActiveDocument2([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPIName, [global::System.Runtime.InteropServices.In] int bOmitInternalPlugins);

        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        eImportType GetImportType([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFile);

        /// <summary>
        /// Though named like a getter, it returns two collections through out parameters: one of
        /// BSTRs and one of unsigned integers, both produced by the same call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get_ActiveCADInfo([global::System.Runtime.InteropServices.In] int bOmitInternalPlugins, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pBSTRColl, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pAttachingColl);

        /// <summary>
        /// Resolves an import type from a CAD source string rather than a file path, in contrast to
        /// GetImportType, which takes a file.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        eImportType GetSourceImportType([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCADSource);

        /// <summary>
        /// A set-only property: managed code can assign the target application but cannot read it
        /// back through this interface. Assignment goes through DispId 13 for late-bound callers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        global::Melmedex.Common.Interop.WBPlugInPM.eTargetApp TargetApp
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

    }

    #endregion

}
