/*
 * Exposes a collection of IAnsTopoListPair objects, created and run by COM, to managed code. Every
 * member is an extern InternalCall with no managed body, so the runtime forwards each call to the
 * underlying COM object. Pairs are passed in through Add and returned by Create and get_Item, and
 * whole collections are passed to Compare and Copy. Save3 and Resume3 hand the collection an
 * IAnsMultiplatformStream. No state is kept on the managed side, so any required order of calls is
 * set by the COM implementation.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    /// <summary>
    /// With ComImport, a new expression creates the COM class whose CLSID is the Guid below.
    /// TypeLibType 2 is TypeLibTypeFlags.FCanCreate. ClassInterface 0 is ClassInterfaceType.None,
    /// so no class interface is generated and callers reach the members through
    /// IAnsTopoListPairCollection.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)(2))]
    [System.Runtime.InteropServices.ClassInterface((System.Int16)(0))]
    [System.Runtime.InteropServices.Guid("80fa9a77-08dc-44ed-ac9c-47eeb38acd2a")]
    public class _AnsTopoListPairCollectionClass : IAnsTopoListPairCollection
    {
        /// <summary>
        /// The property and its getter both carry DispId 1, so late-bound callers reach Count
        /// through the same dispatch id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
        }

        /// <summary>
        /// The result is marshalled as a COM interface pointer and wrapped in a runtime callable
        /// wrapper; the COM object decides what lNum values it accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAnsTopoListPair get_Item([System.Runtime.InteropServices.In] int lNum);

        /// <summary>
        /// The managed pair is marshalled back to its COM interface pointer before it reaches the
        /// collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAnsTopoListPair piPair);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void Clear();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAnsTopoListPair Create();

        /// <summary>
        /// EditorBrowsable Never hides Save from IntelliSense, but it can still be called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void Save();

        /// <summary>
        /// Both arguments are passed by value as single unsigned bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void Resume([System.Runtime.InteropServices.In] System.Byte cReadLittleEndian, [System.Runtime.InteropServices.In] System.Byte cHostLittleEndian);

        /// <summary>
        /// The int result comes straight from the COM object, which defines what each value means.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern int Compare([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAnsTopoListPairCollection piColl);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern int Contains([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAnsTopoListPair piPair);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern void Copy([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAnsTopoListPairCollection piColl);

        /// <summary>
        /// ulPartId is an unsigned 32-bit value, so a negative int must be cast explicitly before
        /// it is passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern int ContainsPart([System.Runtime.InteropServices.In] uint ulPartId);

        /// <summary>
        /// Resume2 takes no arguments and, like Save and Resume, is hidden from IntelliSense.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void Resume2();

        /// <summary>
        /// The stream is passed as an interface pointer, so a COM-backed IAnsMultiplatformStream
        /// from AnsCoreObjects must be supplied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern void Save3([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);

        /// <summary>
        /// Resume3 receives the same stream interface type that Save3 writes to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern void Resume3([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);
    }
}
