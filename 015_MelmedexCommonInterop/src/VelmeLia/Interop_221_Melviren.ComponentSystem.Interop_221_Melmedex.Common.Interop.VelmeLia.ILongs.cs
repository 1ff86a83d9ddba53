/*
 * Declares a COM-imported class that the runtime creates from the Guid below. None of its members
 * has a managed body: each extern member marked InternalCall is routed by the runtime to the
 * matching ILongs member of the native object. Members carry dispatch ids 1 through 15, so
 * late-bound callers reach the same entries. Arguments typed ILongs or
 * IMelvirenMultiplatformStream cross the boundary as COM interface pointers.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.MelvirenCoreObjects;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.VelmeLia
{
    /// <summary>
    /// FCanCreate marks the type as creatable, and ClassInterfaceType.None stops the runtime from
    /// generating a class interface for it.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0ced4025-c5cf-4a09-9d08-607ee7566183")]
    public class _LongsClass : ILongs
    {
        [DispId(1)]
        public virtual extern int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Add([In] uint uLVal);

        /// <summary>
        /// EditorBrowsable hides this member from editor completion, but it stays public and
        /// callable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Save();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Resume([In] byte cReadLittleEndian, [In] byte cHostLittleEndian);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern int Compare([In] [MarshalAs(UnmanagedType.Interface)] ILongs piOther);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Copy([In] [MarshalAs(UnmanagedType.Interface)] ILongs piOther);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void Clear();

        /// <summary>
        /// Indexed access is a plain method here rather than a C# indexer, and Index is a signed
        /// int while the values returned are uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern uint get_Item([In] int Index);

        /// <summary>
        /// Unlike Save, which takes no arguments, this overload passes the stream to the native
        /// object as a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void Save2(
            [In] [MarshalAs(UnmanagedType.Interface)] IMelvirenMultiplatformStream piStream);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void Resume2(
            [In] [MarshalAs(UnmanagedType.Interface)] IMelvirenMultiplatformStream piStream);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern int Intersects([In] [MarshalAs(UnmanagedType.Interface)] ILongs piOther);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern int PairwiseIntersects([In] [MarshalAs(UnmanagedType.Interface)] ILongs piOther);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern int Contains([In] uint uLVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void Remove([In] uint uLVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void SortIt();
    }
}
