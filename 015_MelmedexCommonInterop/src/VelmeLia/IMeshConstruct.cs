/*
 * Declares the managed view of a native COM interface for building and editing a set of nodes and
 * elements. Nodes are added singly or in batches along with topology lists, and a node's
 * coordinates can be changed one axis at a time. Elements are added per element type with
 * DSRefData topology, and attributes can be attached, updated and removed at the general, node or
 * element level. Every method returns void, so no value comes back to the caller and any failing
 * HRESULT is raised as a managed exception. The interface is IUnknown-based, so calls reach native
 * code only through vtable slot order.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    /// <summary>
    /// With InterfaceIsIUnknown, the slots begin right after QueryInterface, AddRef and Release and
    /// follow declaration order. No DispIds exist to fall back on, so reordering, inserting or
    /// removing a member silently sends every later call to the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("967d6269-ba7d-41dc-a00c-b83ac1cc0361")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMeshConstruct
    {

        #region Methods and Properties

        /// <summary>
        /// The node and topology structs are passed by value. The id, filter and bReserved ints are
        /// marshaled inward only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddNode([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] _sNode sNode, [System.Runtime.InteropServices.InAttribute()] _sTopologyList sTopology, [System.Runtime.InteropServices.InAttribute()] int bReserved);
        /// <summary>
        /// The three ref parameters hand the native side the address of the caller's _sNode,
        /// _sTopologyList and int rather than copies. Because In is set, nothing is marshaled back
        /// for non-blittable data. iNumNodes travels as a separate argument, and the signature
        /// carries no length for the referenced data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddNodes([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] int iNumNodes, [System.Runtime.InteropServices.InAttribute()] ref _sNode psNode, [System.Runtime.InteropServices.InAttribute()] ref _sTopologyList psTopology, [System.Runtime.InteropServices.InAttribute()] ref int pIds, [System.Runtime.InteropServices.InAttribute()] int bReserved);
        /// <summary>
        /// This call takes both the node struct and its topology list, whereas UpdateNodeTopology
        /// takes only the topology.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateNode([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] _sNode sNode, [System.Runtime.InteropServices.InAttribute()] _sTopologyList sTopology);
        /// <summary>
        /// UpdateNodeX, UpdateNodeY and UpdateNodeZ each take one double for one axis. Changing all
        /// three coordinates therefore takes three calls, or a single UpdateNode call with a full
        /// _sNode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateNodeX([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] double x);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateNodeY([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] double y);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateNodeZ([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] double z);
        /// <summary>
        /// Unlike nodes, elements take an int element type, and their topology comes as a DSRefData
        /// from the idlDSLibrary interop rather than as an _sTopologyList.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddElement([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] int iElementType, [System.Runtime.InteropServices.InAttribute()] _sElement sElement, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.idlDSLibrary.DSRefData sTopology);
        /// <summary>
        /// One element type and one filter cover the whole batch of iNumElements. The element,
        /// topology and id arguments are passed by address, as in AddNodes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddElements([System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] int iElementType, [System.Runtime.InteropServices.InAttribute()] int iNumElements, [System.Runtime.InteropServices.InAttribute()] ref _sElement psElements, [System.Runtime.InteropServices.InAttribute()] ref Melmedex.Common.Interop.idlDSLibrary.DSRefData psTopology, [System.Runtime.InteropServices.InAttribute()] ref int pIds);
        /// <summary>
        /// This method takes only an _sAttribute, with no id or filter, unlike the node and element
        /// variants below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddAttribute([System.Runtime.InteropServices.InAttribute()] _sAttribute sAttribute);
        /// <summary>
        /// The node id and applied filter are given alongside the attribute struct, which is passed
        /// by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddNodeAttribute([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] _sAttribute sAttribute);
        /// <summary>
        /// The arguments match AddNodeAttribute, plus an int bMetaAttr passed by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddElementAttribute([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] _sAttribute sAttribute, [System.Runtime.InteropServices.InAttribute()] int bMetaAttr);
        /// <summary>
        /// UnmanagedType.Struct marshals vData as a COM VARIANT, so the value is passed boxed as
        /// object and must be convertible to a VARIANT. The node and element update methods pass
        /// their data the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateAttribute([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vData);
        /// <summary>
        /// Beyond id and the applied filter, this method takes ulFilter0, ulFilter1, an attribute
        /// id and an attribute filter. UpdateElementAttribute takes the same arguments plus the
        /// element type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateNodeAttribute([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iAttributeId, [System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vData);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateElementAttribute([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, [System.Runtime.InteropServices.InAttribute()] int iAttributeId, [System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vData);
        /// <summary>
        /// The matrix is passed by value as an idlDSGeMatrix3d, and no id or filter is taken.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TransformNodes([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d Transform);
        /// <summary>
        /// Deletion takes the applied filter plus ulFilter0 and ulFilter1, and DeleteElement adds
        /// the element type after them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteNode([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteElement([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType);
        /// <summary>
        /// This mirrors UpdateAttribute without a value argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveAttribute([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter);
        /// <summary>
        /// The arguments match UpdateNodeAttribute without vData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveNodeAttribute([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iAttributeId, [System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter);
        /// <summary>
        /// The arguments match UpdateElementAttribute without vData, including the element type
        /// before the attribute id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveElementAttribute([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] uint ulAppliedFilter, [System.Runtime.InteropServices.InAttribute()] uint ulFilter0, [System.Runtime.InteropServices.InAttribute()] uint ulFilter1, [System.Runtime.InteropServices.InAttribute()] int iElementType, [System.Runtime.InteropServices.InAttribute()] int iAttributeId, [System.Runtime.InteropServices.InAttribute()] uint ulAttributeFilter);
        /// <summary>
        /// Node topology uses _sTopologyList, while UpdateElementTopology takes a DSRefData,
        /// matching the types used by AddNode and AddElement.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateNodeTopology([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] _sTopologyList sTopology);
        /// <summary>
        /// Unlike the element attribute methods, this call takes no filter or element type, only
        /// the id and the topology.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateElementTopology([System.Runtime.InteropServices.InAttribute()] int id, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.idlDSLibrary.DSRefData sTopology);

        #endregion

    }
}
