/*
 * Wraps a COM class, identified by the GUID below, whose members read and edit an ordered
 * collection of ILoadVariationSubOption objects. Creating it with new asks COM to instantiate that
 * class, and each extern member is forwarded to the native object rather than running managed
 * code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{ 
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach these
    /// members only through the two implemented interfaces.
    /// </summary>
    [ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("4d7ef427-ca96-47ab-8c0c-fde243d43dff")]
    public class _LoadVariationSubOptionsClass : ILoadVariationSubOptions, ITemplatedCollection
    {

        [DispId(1)]
        public extern virtual uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get;}

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public extern virtual void Clear();

        /// <summary>
        /// The index is unsigned, so a negative position cannot be passed; the element comes back
        /// as a COM interface pointer wrapped for managed use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ILoadVariationSubOption get_Item(uint Index);

        [DispId(4)]
        public extern virtual ILoadVariationSubOption LastItem { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)]get;}

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public extern virtual void Add([MarshalAs(UnmanagedType.Interface)] ILoadVariationSubOption newVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public extern virtual void Remove([MarshalAs(UnmanagedType.Interface)] ILoadVariationSubOption newVal);

        /// <summary>
        /// Only the index carries an explicit [In]; the element is marshalled as an interface
        /// pointer like in Add and Remove.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public extern virtual void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] ILoadVariationSubOption pVal);
    } 
} 
