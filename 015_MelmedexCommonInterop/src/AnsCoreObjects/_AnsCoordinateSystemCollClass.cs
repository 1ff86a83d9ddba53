/*
 * Wraps a native COM collection of coordinate-system objects and forwards every member to the
 * native object. Members can be added, looked up by index or by name, and removed by object, by
 * index or by a uint ID. The collection also reports its own Id and Label. No managed state is
 * kept.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("5dd5b38d-24c0-46cc-abe3-8f390c8dfb54")]
    public class _AnsCoordinateSystemCollClass : IAnsCoordinateSystemColl
    {
        [DispId(1)]
        public virtual extern uint Count
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Items are read through this get_Item method, not a C# indexer, and the index is a uint.
        /// The range of valid indices is set by the native collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsCoordinateSystem get_Item([In] uint lIdx);
        [DispId(3)]
        public virtual extern uint Id
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        public virtual extern string Label
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IAnsCoordinateSystem piCSys);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] IAnsCoordinateSystem piCSys);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAt([In] uint ulItemIdx);
        /// <summary>
        /// The name is marshaled as a BSTR, and the result is a wrapped interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsCoordinateSystem GetCoordinateSystemByName([In, MarshalAs(UnmanagedType.BStr)] string bsFrameName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void RemoveByID([In] uint ulFrameID);
    }
}
