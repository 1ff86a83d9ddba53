/*
 * Declares COM enumerator interfaces, one per element kind named in each interface, plus two
 * int-backed enums used by a persistence map. Each enumerator has the same four methods. Next
 * hands back elements and the number actually fetched, Skip moves past elements, Reset returns to
 * the start, and Clone yields a second enumerator of the same interface. Calls bind through
 * IUnknown vtables by position, so the declared method order must match the native interface.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceIsIUnknown means there is no IDispatch, so Next, Skip, Reset and Clone occupy the
    /// vtable slots right after IUnknown's three, in declaration order. Reordering these methods
    /// would call the wrong native entry.
    /// </summary>
    [ComImport]
    [Guid("33dbe359-702d-48a8-b228-75b2eeccca28")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumIAGMGE_FPlane
    {
        /// <summary>
        /// Signatures return void without PreserveSig, so a failing HRESULT surfaces as a
        /// COMException, while a success code such as S_FALSE does not throw. rgelt is a single
        /// reference rather than an array, so one element comes back per call. With celt 1, a
        /// pceltFetched of 0 marks the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint celt, [MarshalAs(UnmanagedType.IUnknown)] out Object rgelt, out uint pceltFetched);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint celt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        /// <summary>
        /// ppenum is typed as this same interface, so a clone can be used directly without a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumIAGMGE_FPlane ppenum);
    }

    [ComImport]
    [Guid("a9d8f652-95b3-477b-b9f9-509644eae20c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumIAGMGE_FSketch
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint celt, [MarshalAs(UnmanagedType.IUnknown)] out Object rgelt, out uint pceltFetched);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint celt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumIAGMGE_FSketch ppenum);
    }

    [ComImport]
    [Guid("287808ca-f796-4aa9-9096-8db069cca382")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumIAGMGE_Face
    {
        /// <summary>
        /// Unlike the other enumerators, rgelt here is marshalled as the typed IAGMGE_Face
        /// interface rather than a plain IUnknown object, so callers need no cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint celt, [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Face rgelt, out uint pceltFetched);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint celt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumIAGMGE_Face ppenum);
    }

    [ComImport]
    [Guid("5ae3de5e-f303-4891-aaf4-5e87dbba3e97")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumIAGMGE_Feature
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint celt, [MarshalAs(UnmanagedType.IUnknown)] out Object rgelt, out uint pceltFetched);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint celt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumIAGMGE_Feature ppenum);
    }

    [ComImport]
    [Guid("e8aa64e9-c160-46ab-99aa-2c00ba3fa037")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumIAGMGE_Geometry3d
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint celt, [MarshalAs(UnmanagedType.IUnknown)] out Object rgelt, out uint pceltFetched);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint celt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumIAGMGE_Geometry3d ppenum);
    }

    [ComImport]
    [Guid("901873e0-2367-49ab-9954-129c4a572be4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumIAGMGE_Topo
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint celt, [MarshalAs(UnmanagedType.IUnknown)] out Object rgelt, out uint pceltFetched);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint celt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumIAGMGE_Topo ppenum);
    }

    /// <summary>
    /// The values are explicit ints, so the number, not the declaration order, is what crosses to
    /// native code.
    /// </summary>
    public enum ansPersistenceMapCSType : int
    {
        CS_INTEGER = 0,
        CS_CHARPTR = 1,
    }


    public enum ansPersistenceMapEntityType : int
    {
        /// <summary>
        /// -1 lies outside the 0–3 range of real members and serves as the out-of-range marker;
        /// default(ansPersistenceMapEntityType) is 0, which is B2E, not this value.
        /// </summary>
        INVALID_VALUE = -1,
        B2E = 0,
        B2F = 1,
        F2E = 2,
        E2F = 3,
    }

}
