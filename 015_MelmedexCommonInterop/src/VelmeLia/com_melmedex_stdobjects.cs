/*
 * Declares COM interop interfaces through which managed code drives a native mesh library: a
 * collection of assembly meshes, a vtable-only interface with low-level mesh queries, a typed
 * attribute and its collection, and a base mesh holding nodes, elements and attributes. Every
 * interface is marked ComImport with a fixed GUID, so the runtime wraps native objects in runtime
 * callable wrappers and sends each call to the vtable slot given by its declaration order. The
 * dual interfaces also carry DispIds, so late-bound callers reach the same members through
 * IDispatch. No member uses PreserveSig, so a failing HRESULT from the native side is thrown as an
 * exception instead of being returned.
 */
namespace Melmedex.Common.Interop.VelmeLia
{

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
using System.ComponentModel;

    // MIDL interop support for VelmeLia

    #region Interfaces

    #region Public Interface IAssemblyMeshCollection

    /// <summary>IAssemblyMeshCollection Interface </summary>
    [ComImport, Guid("0009619B-E6EA-4ee4-A32A-2269A11EC2F7"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAssemblyMeshCollection
    {
        /// <summary>
        /// Because the interface is dual, slots 0 to 6 belong to IUnknown and IDispatch, so this
        /// getter takes slot 7 and get_Item slot 8; reordering members here would shift every slot
        /// after it and call the wrong native method.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Declared as a plain method rather than an indexer, so callers invoke get_Item(n)
        /// directly; the returned interface pointer is wrapped in a runtime callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAssemblyMesh get_Item
        (
        [In] int lNum
        );

        /// <summary>
        /// The managed IAssemblyMesh is marshaled as its native interface pointer, so only COM
        /// objects or COM-visible objects implementing that interface can be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Add
        (
        [In, MarshalAs(UnmanagedType.Interface)] IAssemblyMesh piMesh
        );

        /// <summary>
        /// An empty parameter list still takes its own vtable slot (slot 10 here), so it must stay
        /// in place to keep the layout matching the native interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clear
        (
        );


    }
    #endregion

    #region Public Interface IAssemblyMeshDirect

    /// <summary>IAssemblyMeshDirect Interface </summary>
    [ComImport, Guid("AF39DB65-4A4D-4274-BC43-F5340AAC4026"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAssemblyMeshDirect
    {
        /// <summary>
        /// This interface derives from IUnknown only, so it has no DispIds and is reachable only
        /// through early-bound vtable calls; this method sits in slot 3. The IntPtr arguments are
        /// passed by value as raw addresses the caller supplies, and the native side writes through
        /// them while the four counts come back as out parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetFacesOnFaceRef
        (
        [In] int iRefId,
        [In] UInt32 ulAppliedFilter,
        [Out] IntPtr ppiTri6Faces,
        out int piNumTri6,
        [Out] IntPtr ppiQuad8Faces,
        out int piNumQuad8,
        [Out] IntPtr ppiTri3Faces,
        out int piNumTri3,
        [Out] IntPtr ppiQuad4Faces,
        out int piNumQuad4
        );

        /// <summary>
        /// Hidden from IntelliSense by EditorBrowsable(Never), like the other raw-pointer members
        /// here; the two face addresses and their counts come back as for GetFacesOnFaceRef, with
        /// pbHighOrder returned as a plain int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetFacesOnEdgeRef
        (
        [In] int iRefId,
        [In] UInt32 ulAppliedFilter,
        [Out] IntPtr ppiTriFaces,
        out int piNumTris,
        [Out] IntPtr ppiQuadFaces,
        out int piNumQuads,
        out int pbHighOrder
        );

        /// <summary>
        /// Same raw-address pattern with a single edge buffer: the caller passes the address, the
        /// native side writes through it, and piNumEdges reports the count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetEdgesOnEdgeRef
        (
        [In] int iRefId,
        [In] UInt32 ulAppliedFilter,
        [Out] IntPtr ppiEdges,
        out int piNumEdges,
        out int pbHighOrder
        );

        /// <summary>
        /// The arguments arrive as one object marshaled as a VARIANT by reference, so the native
        /// side can both read it and replace it; iNumArguments is passed alongside unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void InitAlgorithm
        (
        [In] int iNumArguments,
        [In, MarshalAs(UnmanagedType.Struct)] ref object pvArguments
        );

        /// <summary>
        /// Sets one argument by index as a 4-byte integer, avoiding the VARIANT round trip of
        /// InitAlgorithm.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void InitAlgorithmI4
        (
        [In] int iArgumentIndex,
        [In] int iArgument
        );

        /// <summary>
        /// Index-based counterpart for an 8-byte double argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void InitAlgorithmR8
        (
        [In] int iArgumentIndex,
        [In] double dArgument
        );

        /// <summary>
        /// Index-based counterpart for an object argument, which is marshaled as an IUnknown
        /// pointer, so it must be a COM object or COM-visible managed object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void InitAlgorithmUNK
        (
        [In] int iArgumentIndex,
        [In, MarshalAs(UnmanagedType.IUnknown)] object piArgument
        );

        /// <summary>
        /// Parameterless call taking its own vtable slot between the InitAlgorithm family and
        /// GetFaceBoundingBox.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void ClearAlgorithm
        (
        );

        /// <summary>
        /// Returns the six box extents through out doubles; each becomes a pointer to a double the
        /// native side fills, so no value is read from them on entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void GetFaceBoundingBox
        (
        [In] int iRefId,
        out double pdMinX,
        out double pdMinY,
        out double pdMinZ,
        out double pdMaxX,
        out double pdMaxY,
        out double pdMaxZ
        );

        /// <summary>
        /// piNewId is ref rather than out, so the caller must assign it first and the native side
        /// receives its current value as well as writing the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void GetCondensedNodeId
        (
        int iOldId,
        ref int piNewId
        );

        /// <summary>
        /// Element counterpart of GetCondensedNodeId, with the same ref contract for piNewId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void GetCondensedElementId
        (
        int iOldId,
        ref int piNewId
        );

        /// <summary>
        /// sElement travels by value, while psElements travels by reference, so the native side
        /// receives the address of the caller's struct together with iNumData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void SetHangingNodeData
        (
        _sAttachedElement sElement,
        int iNumData,
        ref _sAttachedElement psElements
        );

        /// <summary>
        /// piNumData is in and out through ref, and psElements is a raw address the caller supplies
        /// for the native side to write into.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetHangingNodeData
        (
        _sAttachedElement sElement,
        ref int piNumData,
        IntPtr psElements
        );

        /// <summary>
        /// sElement is ref here, unlike GetHangingNodeData, so the native side can write back which
        /// element it reports; the value left in sElement is what a following
        /// GetNextHangingNodeData call receives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetFirstHangingNodeData
        (
        ref _sAttachedElement sElement,
        ref int piNumData,
        IntPtr psElements
        );

        /// <summary>
        /// Takes the element written by the previous First or Next call through ref and overwrites
        /// it, so each call depends on the value the previous one left in sElement.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetNextHangingNodeData
        (
        ref _sAttachedElement sElement,
        ref int piNumData,
        IntPtr psElements
        );

        /// <summary>
        /// Both arguments are passed as bare IUnknown pointers, so their concrete native type is
        /// not checked on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void GetMeshSubRegion
        (
        [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionBoxes,
        [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionIOList
        );

        /// <summary>
        /// Single-argument counterpart of GetMeshSubRegion, also passing an IUnknown pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshSubRegion
        (
        [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionIOList
        );

        /// <summary>
        /// The flag comes back as an int through ref rather than as a bool, so callers must test it
        /// against zero themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void HasSharedNodes
        (
        ref int pbVal
        );

        /// <summary>
        /// Three outputs: two counts through ref and the edge data written through the
        /// caller-supplied address piEdges.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetElementEdges
        (
        int id,
        ref int piNumEdges,
        ref int piNumNodesPerEdge,
        IntPtr piEdges
        );

        /// <summary>
        /// Both ids are written back through ref ints, so the caller must assign them before
        /// calling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void GetElementBody
        (
        int id,
        ref int piPartId,
        ref int piBodyId
        );

        /// <summary>
        /// The matrix struct is passed by reference, so the native side gets its address and may
        /// read or update it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void GetMeshSubRegion2
        (
        [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionInput,
        [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionIOList,
        ref Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d pTransformMatrix
        );

        /// <summary>
        /// Mirror of GetMeshSubRegion2 with the same arguments, including the matrix passed by
        /// reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshSubRegion2
        (
        [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionInput,
        [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionIOList,
        ref Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d pTransformMatrix
        );

        /// <summary>
        /// givenReferences is a ref to a single UInt32 passed with its count, and the shared node
        /// ids are written through the raw sharedNodeIds address while numSharedNodeIds carries the
        /// count in and out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetSharedNodes
        (
        int numGivenReferences,
        ref UInt32 givenReferences,
        ref int numSharedNodeIds,
        IntPtr sharedNodeIds
        );

        /// <summary>
        /// The string is marshaled as a BSTR by reference, so the current value goes in and the
        /// string the native side returns replaces it in the caller's variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void GetNeutralFileName
        (
        [MarshalAs(UnmanagedType.BStr)] ref string dataNeutralFile
        );

        /// <summary>
        /// By-value BSTR: the marshaler allocates a BSTR copy for the call and frees it afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void SetNeutralFileName
        (
        [MarshalAs(UnmanagedType.BStr)] string dataNeutralFile
        );


    }
    #endregion

    #region Public Interface IAttribute

    /// <summary>IAttribute Interface </summary>
    [ComImport, Guid("4D57DE2E-F1F7-4e39-9B9E-802ACD8D9653"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAttribute
    {
        /// <summary>
        /// Getter and setter share DispId 1; IDispatch tells them apart by the property-get or
        /// property-put flag, while in the vtable they take consecutive slots 7 and 8.
        /// </summary>
        [DispId(1)]
        int Id
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            // The setter follows the getter in declaration order, so swapping them would exchange
            // their vtable slots.
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        /// <summary>
        /// Both accessors marshal the text as a BSTR, so the native side receives and returns
        /// COM-allocated strings.
        /// </summary>
        [DispId(2)]
        string Description
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The value is marshaled as a VARIANT, so any type a VARIANT can hold may be read or
        /// written here, while the typed setters below fix the type.
        /// </summary>
        [DispId(3)]
        object Value
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Typed setters numbered 4 to 6 store a string, a 32-bit integer or a double without going
        /// through a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void SetValueBSTR
        (
        [In, MarshalAs(UnmanagedType.BStr)] string szValue
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void SetValueLong
        (
        [In] int lValue
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SetValueDouble
        (
        [In] double dValue
        );

        /// <summary>
        /// Typed getters numbered 7 to 11 each read the stored value as one fixed type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        int GetValueInt
        (
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        UInt32 GetValueUInt
        (
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        double GetValueDouble
        (
        );

        /// <summary>
        /// Returns a single byte, so a managed caller gets a byte rather than a char and must
        /// convert it if text is wanted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        byte GetValueChar
        (
        );

        /// <summary>
        /// The BSTR returned by the native side becomes a managed string, and the marshaler frees
        /// the native copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValueBSTR
        (
        );

    }
    #endregion

    #region Public Interface IAttributeCollection

    /// <summary>IAttributeCollection Interface </summary>
    [ComImport, Guid("7B605A69-85B2-4b1e-9D8F-22A197F7402C"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAttributeCollection
    {
        /// <summary>
        /// As with IAssemblyMeshCollection, Count sits in slot 7 because the dual interface starts
        /// after the seven IUnknown and IDispatch slots.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Position-based lookup; ById and ByDescription below offer lookups by attribute Id and by
        /// Description string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAttribute get_Item
        (
        [In] int lNum
        );

        /// <summary>
        /// Looks up by the attribute's Id value rather than by position, although both take an int,
        /// so callers must pick the right method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAttribute get_ItemById
        (
        [In] int id
        );

        /// <summary>
        /// The description is passed as a BSTR for the native side to match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAttribute get_ItemByDescription
        (
        [In, MarshalAs(UnmanagedType.BStr)] string szDescription
        );

        /// <summary>
        /// The argument is marshaled as a native IAttribute pointer, so an attribute obtained from
        /// Create can be passed straight back here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Add
        (
        [In, MarshalAs(UnmanagedType.Interface)] IAttribute ppiAttribute
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Clear
        (
        );

        /// <summary>
        /// Exposed as a read-only property, so reading Create makes a native call that returns an
        /// IAttribute each time it is evaluated.
        /// </summary>
        [DispId(7)]
        IAttribute Create
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }


    }
    #endregion

    #region Public Interface IBaseMesh

    /// <summary>IBaseMesh Interface </summary>
    [ComImport, Guid("EE5887F5-79F2-4021-BD35-6143106EF0B1"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBaseMesh
    {
        /// <summary>
        /// The EZ lookups take only an id or element type, while GetNode, GetNodes, GetElement and
        /// the counting methods below also take ulAppliedFilter, ulFilter0 and ulFilter1, passed
        /// through unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INode get_NodeEZ
        (
        [In] int id
        );

        [DispId(2)]
        int NumNodesEZ
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        INodeCollection NodesEZ
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IElement get_ElementEZ
        (
        [In] int id
        );

        /// <summary>
        /// The element type is the only selector here, compared with get_NumElements, which also
        /// takes the three filter arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        int get_NumElementsEZ
        (
        [In] int iElementType
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IElementCollection get_ElementsEZ
        (
        [In] int iElementType
        );

        /// <summary>
        /// Filtered node lookup: id plus three unsigned values forwarded as is to the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INode GetNode
        (
        [In] int id,
        [In] UInt32 ulAppliedFilter,
        [In] UInt32 ulFilter0,
        [In] UInt32 ulFilter1
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void AddNode
        (
        [In, MarshalAs(UnmanagedType.Interface)] INode piNode
        );

        /// <summary>
        /// A method rather than a property because it takes arguments; the three filter values go
        /// to the native side unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        int get_NumNodes
        (
        [In] UInt32 ulAppliedFilter,
        [In] UInt32 ulFilter0,
        [In] UInt32 ulFilter1
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INodeCollection GetNodes
        (
        [In] UInt32 ulAppliedFilter,
        [In] UInt32 ulFilter0,
        [In] UInt32 ulFilter1
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void AddNodes
        (
        [In, MarshalAs(UnmanagedType.Interface)] INodeCollection piNodes
        );

        /// <summary>
        /// Like GetNode, but with an iElementType argument appended after the three filter values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IElement GetElement
        (
        [In] int id,
        [In] UInt32 ulAppliedFilter,
        [In] UInt32 ulFilter0,
        [In] UInt32 ulFilter1,
        [In] int iElementType
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void AddElement
        (
        [In, MarshalAs(UnmanagedType.Interface)] IElement piElement
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        int get_NumElements
        (
        [In] UInt32 ulAppliedFilter,
        [In] UInt32 ulFilter0,
        [In] UInt32 ulFilter1,
        [In] int iElementType
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IElementCollection GetElements
        (
        [In] UInt32 ulAppliedFilter,
        [In] UInt32 ulFilter0,
        [In] UInt32 ulFilter1,
        [In] int iElementType
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void AddElements
        (
        [In, MarshalAs(UnmanagedType.Interface)] IElementCollection piElements
        );

        /// <summary>
        /// Looks up an attribute by id; get_AttributeByDescription and the Attributes collection
        /// give the other two routes to the same attributes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAttribute GetAttribute
        (
        [In] int id
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void AddAttribute
        (
        [In, MarshalAs(UnmanagedType.Interface)] IAttribute piAttribute
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAttribute get_AttributeByDescription
        (
        [In, MarshalAs(UnmanagedType.BStr)] string szDescription
        );

        [DispId(20)]
        IAttributeCollection Attributes
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes only ulAppliedFilter, unlike Clear and Copy, which also take a second filter
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void Commit
        (
        UInt32 ulAppliedFilter
        );

        /// <summary>
        /// Two unsigned arguments are forwarded unchanged to the native clear operation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void Clear
        (
        [In] UInt32 ulAppliedFilter,
        [In] UInt32 ulFilter
        );

        /// <summary>
        /// The source mesh is marshaled as an IDispatch pointer, so any object exposing IDispatch
        /// is accepted; a wrapped IBaseMesh qualifies because the interface is dual.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void Copy
        (
        [In, MarshalAs(UnmanagedType.IDispatch)] object piOther,
        [In] UInt32 ulAppliedFilter,
        [In] UInt32 ulFilter
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void DeleteNode
        (
        [In] int id
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void DeleteElement
        (
        [In] int id
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        void RemoveAttribute
        (
        [In] int id
        );

        /// <summary>
        /// writeMode is a C# optional parameter, so omitting it compiles the value 0 into the call
        /// site; the native side always receives an explicit value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void OpenLogFile
        (
        [In, MarshalAs(UnmanagedType.BStr)] string szFileName,
        [In] int writeMode = 0
        );

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void CloseLogFile
        (
        );

        /// <summary>
        /// Here too the default of 0 for ulAppliedFilter is filled in at compile time by the
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        void WriteReport
        (
        [In, MarshalAs(UnmanagedType.BStr)] string szFileName,
        [In] UInt32 ulAppliedFilter = 0
        );

        [DispId(30)]
        int Type
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
        }

        /// <summary>
        /// The graphics stream is passed as a bare IUnknown pointer, and ulFlags is forwarded
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        void Draw
        (
        [In, MarshalAs(UnmanagedType.IUnknown)] object piGfxStream,
        [In] UInt32 ulFlags
        );

        [DispId(32)]
        int NumElementsAll
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
        }

        /// <summary>
        /// Returns a collection wrapper chosen by an unsigned pid and an exterior face type, both
        /// forwarded to the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IExteriorFaceCollection get_ExteriorFacesEZ
        (
        [In] UInt32 pid,
        [In] int iExteriorFaceType
        );

        /// <summary>
        /// Converts a node id into the index the native side reports; the result comes back as the
        /// method's int return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        int get_NodeIndexFromId
        (
        [In] int id
        );


    }
    #endregion



    #endregion
}
