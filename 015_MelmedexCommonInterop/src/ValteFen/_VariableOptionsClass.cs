/*
 * Binds a creatable COM collection of variable options to .NET through extern InternalCall stubs,
 * with dispatch IDs 1 to 8. Each call is forwarded to the COM object named by the Guid, and items
 * cross as IVariableOption interface pointers.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface((short) 0), Guid("e5f98049-4acc-467a-b781-df9861093ee5"), ComImport, TypeLibType((short) 2)]
    public class _VariableOptionsClass : IVariableOptions, ITemplatedCollection
    {
        /// <summary>
        /// Count is unsigned, matching the uint index that get_Item takes.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Clear();

        /// <summary>
        /// This is a method because the property is indexed. A uint index cannot express a negative
        /// value from .NET.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IVariableOption get_Item(uint Index);

        [DispId(4)]
        public virtual extern IVariableOption LastItem { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface)] IVariableOption newVal);

        /// <summary>
        /// The parameter named newVal receives the option passed in for removal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Interface)] IVariableOption newVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] IVariableOptions pVal);

        /// <summary>
        /// The comparison result comes back through the ref bool rather than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void Equals([MarshalAs(UnmanagedType.Interface)] IVariableOptions pOtherVarOpts, ref bool pVal);
    }
}
