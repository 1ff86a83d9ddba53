/*
 * Declares the managed view of a native COM interface whose calls the runtime forwards to an
 * unmanaged object holding 32-bit unsigned values. Callers can add, remove, look up and read
 * values by index, sort them, and compare, copy or intersect them with another ILongs. Values are
 * persisted through Save and Resume, or through the stream-taking Save2 and Resume2. No logic runs
 * in managed code, so each member's position, its DispId and the GUID must match the native
 * definition for a call to reach the right method.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    /// <summary>
    /// ComImport with this GUID binds the interface to the native IID. Because the interface is
    /// dual, early-bound calls use vtable slots that follow IDispatch's seven methods in
    /// declaration order, while late-bound calls use the DispIds. Moving or inserting a member
    /// therefore breaks one path or the other.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("084b8d7e-1979-477f-a7e6-c8b43c71404a")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ILongs
    {

        #region Methods and Properties

        /// <summary>
        /// Only a getter is declared, so the property is read-only. Its int is the native out
        /// value, and a failing HRESULT arrives as a managed exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(1)] get; }

        /// <summary>
        /// The parameter is a uint, so any value from 0 to 4294967295 can be passed. Remove and
        /// Contains take the same type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Add([System.Runtime.InteropServices.InAttribute()] uint uLVal);

        /// <summary>
        /// This method is hidden from IntelliSense but can still be called; Save2 and Resume2 are
        /// the visible stream-taking pair.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Save();

        /// <summary>
        /// Both arguments are single bytes, passed by value and marshaled inward only.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Resume([System.Runtime.InteropServices.InAttribute()] byte cReadLittleEndian, [System.Runtime.InteropServices.InAttribute()] byte cHostLittleEndian);

        /// <summary>
        /// The other collection crosses as an ILongs interface pointer. The int result is the
        /// native return value, not an HRESULT, and Copy, Intersects and PairwiseIntersects pass
        /// their argument the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        int Compare([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piOther);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void Copy([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piOther);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void Clear();

        /// <summary>
        /// This is a plain method rather than a C# indexer, so callers write get_Item(i). The index
        /// is an int, while the values come back as uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        uint get_Item([System.Runtime.InteropServices.InAttribute()] int Index);

        /// <summary>
        /// The stream crosses as an IAnsMultiplatformStream interface pointer, and Resume2 takes
        /// the same type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        void Save2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        void Resume2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        int Intersects([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piOther);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        int PairwiseIntersects([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piOther);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        int Contains([System.Runtime.InteropServices.InAttribute()] uint uLVal);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        void Remove([System.Runtime.InteropServices.InAttribute()] uint uLVal);

        /// <summary>
        /// The method has no arguments and no result, so a failure shows up only as an exception
        /// raised from the HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        void SortIt();

        #endregion

    }
}
