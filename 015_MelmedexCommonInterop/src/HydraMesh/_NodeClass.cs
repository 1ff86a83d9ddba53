/*
 * Declares a creatable COM class in the HydraMesh namespace that implements INode from VelmeLia.
 * It exposes a node's coordinates, id, topology entries, attributes and connected elements. Every
 * member is an extern InternalCall forwarded to the COM object, and no data is held on the managed
 * side. Read-write properties share one DispId per accessor pair, and the indexed attribute
 * accessors do the same.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The managed definition of the <c>_NodeClass</c> class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("5ADB75E8-79FE-4008-B377-FC3751B57755"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class _NodeClass : Melmedex.Common.Interop.VelmeLia.INode
    {
        /// <summary>
        /// X, Y and Z are plain doubles that need no marshaling attributes. Each axis is a separate
        /// call, so setting a full position takes three round trips to the COM object.
        /// </summary>
        [DispId(1)]
        public virtual extern double X
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In]
            set;
        }

        [DispId(2)]
        public virtual extern double Y
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            set;
        }

        [DispId(3)]
        public virtual extern double Z
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In]
            set;
        }

        /// <summary>
        /// NumTopos is read-only and pairs with the int iTopoIndex taken by the three topology
        /// members below.
        /// </summary>
        [DispId(4)]
        public virtual extern int NumTopos
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
        }

        /// <summary>
        /// get_TopologyType and get_TopologyId are declared as methods that take an index rather
        /// than as indexed properties, so C# callers invoke them with parentheses.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_TopologyType([In] int iTopoIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern int get_TopologyId([In] int iTopoIndex);
        /// <summary>
        /// GetTopologyId returns two ints for one index in a single call, through the out
        /// parameters peType and piId.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTopologyId([In] int iTopoIndex, out int peType, out int piId);

        [DispId(8)]
        public virtual extern int Id
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [param: In]
            set;
        }

        /// <summary>
        /// Mesh is typed as object and marshaled as IDispatch. The caller gets a late-bound
        /// reference that must be cast or queried for a specific interface before early-bound use.
        /// </summary>
        [DispId(9)]
        public virtual extern object Mesh
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(10)]
        public virtual extern bool Corner
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            [param: In]
            set;
        }

        [DispId(11)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IElementCollection Elements
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// set_Attribute and get_Attribute share DispId 12, forming the put and get halves of one
        /// indexed property keyed by an int id. RemoveAttribute takes the same kind of id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void set_Attribute([In] int id, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAttribute piAttribute);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAttribute get_Attribute([In] int id);
        /// <summary>
        /// This lookup takes a BSTR description instead of the int id used by get_Attribute, and
        /// returns an IAttribute interface.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAttribute get_AttributeByDescription([In, MarshalAs(UnmanagedType.BStr)] string szDescription);

        [DispId(14)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAttributeCollection Attributes
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void RemoveAttribute([In] int id);
        
        /// <summary>
        /// Valency is read-only, like NumTopos, Elements and Attributes.
        /// </summary>
        [DispId(16)]
        public virtual extern int Valency
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
            get;
        }
        
    }
}
