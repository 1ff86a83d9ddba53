/*
 * Declares managed views of COM interfaces for finite-element objects: nodes, node and generic
 * object collections, plots, pressures, progress data, a remote connection and results. Each
 * interface is marked ComImport with a fixed GUID, so casting a COM object to it makes the runtime
 * query for that interface ID, and calls go through vtable slots taken from the order members are
 * declared in. The collection interfaces share a pattern of Count, indexed get_Item, an ID lookup,
 * Add and Clear, passing items as interface pointers. Strings cross as BSTRs and untyped values as
 * VARIANTs.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual interface: callers can bind early through the vtable or late through IDispatch using
    /// the DispId values, so both the member order and the DispIds must stay as declared.
    /// </summary>
    [ComImport, Guid("a0cff500-fd6e-4046-ac09-aef7befd1afe"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFENode
    {
        [DispId(1)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        double NodeXCoord { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        double NodeYCoord { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        double NodeZCoord { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(5)]
        IFELocation3D Location3D { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }
        /// <summary>
        /// Takes an int and three doubles, the same types as the ID and three coordinate getters
        /// above, which have no setters; what Init stores is up to the COM object. Its parameter
        /// names are used as they stand.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void Init(int _BIDL_NAME_0000, double _BIDL_NAME_0001, double _BIDL_NAME_0002, double _BIDL_NAME_0003);
    }

    /// <summary>
    /// Holds one read-write integer; the getter and setter share DispId 1, which is how a COM
    /// property pair is exposed.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("c60c273b-5af5-4351-bf12-d3c5503fabe2"), ComImport]
    public interface IFENodeAttributes
    {
        [DispId(1)]
        int CoordinateSystemId { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
    }

    /// <summary>
    /// Node collection whose items are typed as IFENode, so no cast from IUnknown is needed, unlike
    /// IFEObjectCollection below.
    /// </summary>
    [Guid("c26c314f-c98a-4897-8ba4-7794c4722ba7"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFENodeCollection
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// Declared as a method rather than a C# indexer, so callers write get_Item(n); what range
        /// of lNum is valid is decided by the COM object.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFENode get_Item([In] int lNum);
        /// <summary>
        /// Looks up a node by an integer key rather than by position; the parameter name is kept as
        /// it stands.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFENode get_ItemById([In] int _BIDL_NAME_0000);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IFENode pVal);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }

    /// <summary>
    /// Untyped collection: items go in and come out as raw IUnknown pointers, so callers must cast
    /// results to the interface they expect.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("05e08579-01cd-4f3c-925c-1fa4947e7861"), ComImport]
    public interface IFEObjectCollection
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// Returns nothing directly; the answer comes back through the ref flag, so the caller
        /// passes a bool variable and reads it after the call.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_Find([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnknown, ref bool pFlag);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object get_Item([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Add([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnknown);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// Removes by object reference, not by index, so the caller must pass a pointer to the
        /// object held in the collection.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnknown);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("5f3b500d-6f10-4a20-97b6-f74e62fbe609"), ComImport]
    public interface IFEPlot
    {
        [DispId(1)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        [DispId(2)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The set_Data and get_Data pair share DispId 3, making an indexed property; values are
        /// marshalled as VARIANTs, so any type the COM side accepts can pass through object.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Data([In] int lIndex, [In, MarshalAs(UnmanagedType.Struct)] object v);
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object get_Data([In] int lIndex);
    }

    /// <summary>
    /// Plot collection; besides positional and ID access it can issue IDs through GenerateUniqueId
    /// and drop entries by ID.
    /// </summary>
    [ComImport, Guid("515f71b3-09db-409d-98f5-4367b5f2441e"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEPlots
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEPlot get_Item([In] int lIndex);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEPlot get_ItemById([In] int lId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IFEPlot pIFEPlot);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// Takes an ID like get_ItemById and returns an IFEPlot, but it has its own DispId and
        /// vtable slot, so the two are separate calls on the COM side.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEPlot GetPlotObj([In] int lId);
        /// <summary>
        /// Returns an int produced by the COM object; a caller can use it as the Id of a new plot
        /// before Add.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        int GenerateUniqueId();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void RemoveById([In] int lId);
    }

    /// <summary>
    /// One pressure load with read-write Id, set number, face, value and load type, linked to a
    /// component object.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport, Guid("697b72ae-a707-4fb5-91b1-30cae47916ae")]
    public interface IFEPressure
    {
        [DispId(1)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        /// <summary>
        /// Both getter and setter pass an interface pointer; ComponentId has no setter, so it can
        /// only be read.
        /// </summary>
        [DispId(2)]
        IFEComponent Component { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(3)]
        int ComponentId { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        double NormalValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [DispId(5)]
        int Set { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }
        /// <summary>
        /// Typed as the _eLoadType enum, which is marshalled as its underlying integer.
        /// </summary>
        [DispId(6)]
        _eLoadType PressureType { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }
        [DispId(7)]
        int Face { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
    }

    /// <summary>
    /// Pressure collection; unlike the node and plot collections it also carries its own read-write
    /// Set value and removal by index as well as by ID.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("b197dd7b-f3a0-4489-8bc7-9f78a5fa17eb"), ComImport]
    public interface IFEPressures
    {
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEPressure get_Item([In] int lIndex);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEPressure get_ItemById([In] int lId);
        /// <summary>
        /// The DispId here belongs to the collection, not to an item, so it does not clash with the
        /// Set property on IFEPressure.
        /// </summary>
        [DispId(4)]
        int Set { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IFEPressure pIFEPressure);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void Clear();
        /// <summary>
        /// Returns the found pressure through an out parameter instead of a return value, so the
        /// caller receives it in a variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void GetPressureObj([In] int lId, [MarshalAs(UnmanagedType.Interface)] out IFEPressure ppIFEPressure);
        /// <summary>
        /// Removes by position; RemoveById below removes by ID, and the two take different kinds of
        /// integer.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void RemoveById([In] int lId);
    }

    /// <summary>
    /// Progress data with two unsigned counters and a BSTR message, all read-write; no DispId
    /// attributes are declared on these members.
    /// </summary>
    [Guid("ba0a5116-39b2-45b9-9ca3-e7c698f3ae97"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEProgressArg
    {
        uint Progress { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        uint SubProgress { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        string Message { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// IUnknown-only interface: it is not callable through IDispatch, so the DispIds below have no
    /// effect on binding and only the declared order of members fixes which vtable slot each call
    /// uses.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, Guid("0489259e-4234-4336-b059-1d2a362202b8")]
    public interface IFERemoteConnection
    {
        /// <summary>
        /// Takes five counts for element types and for source and target elements and nodes; the
        /// indexed get and set pairs that follow take an int index.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitRemoteConnection(int numElementTypes, int numSourceElements, int numSourceNodes, int numTargetElements, int numTargetNodes);
        /// <summary>
        /// Each get_ and set_ pair with the same DispId forms one indexed property; values are
        /// unsigned integers, including ElementTypeName, which is not a string here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        uint get_ElementTypeName(int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void set_ElementTypeName(int index, [In] uint newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        uint get_TypeNameKeyopt(int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void set_TypeNameKeyopt(int index, [In] uint newVal);
        /// <summary>
        /// Read-only counts with no setter; the contact and target indexed accessors sit beside
        /// them, each pair sharing one DispId.
        /// </summary>
        [DispId(4)]
        uint NumContactElement { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        uint get_ContactElementType(int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void set_ContactElementType(int index, [In] uint newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        uint get_ContactNumNodes(int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void set_ContactNumNodes(int index, [In] uint newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        uint get_ContactNodeId(int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void set_ContactNodeId(int index, [In] uint newVal);
        [DispId(8)]
        uint NumTargetElement { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        uint get_TargetElementType(int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void set_TargetElementType(int index, [In] uint newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        uint get_TargetNumNodes(int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void set_TargetNumNodes(int index, [In] uint newVal);
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint get_TargetNodeId(int index);
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_TargetNodeId(int index, [In] uint newVal);
    }

    /// <summary>
    /// Result descriptor with a read-write integer Id and two BSTR string properties.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("0ec789ff-e958-4fd3-9768-d53316698a4a"), ComImport]
    public interface IFEResult
    {
        [DispId(1)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        /// <summary>
        /// Component here is a string, unlike the interface-typed Component on IFEPressure, so the
        /// two properties are not interchangeable.
        /// </summary>
        [DispId(2)]
        string Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        string Component { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
