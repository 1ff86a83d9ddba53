/*
 * Declares a creatable COM class for a collection of nodes that implements INodeCollection from
 * VelmeLia. Every member is an extern call forwarded to the COM object, which holds the items
 * because the class has no fields.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The managed definition of the <c>_NodeCollectionClass</c> class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("D5DE1CE6-2D89-4910-A058-77BF202D1A82"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class _NodeCollectionClass : Melmedex.Common.Interop.VelmeLia.INodeCollection
    {
        [DispId(1)]
        public virtual extern int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        /// <summary>
        /// get_Item takes an int position and is declared as a method, so C# callers write
        /// get_Item(n) rather than using an indexer.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.INode get_Item([In] int lNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.INode piNode);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// New takes no arguments and returns an INode interface. Add is the member that takes an
        /// existing node in.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.INode New();
    }
}
