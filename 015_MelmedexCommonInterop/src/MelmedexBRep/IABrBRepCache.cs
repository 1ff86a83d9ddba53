/*
 * Gives .NET code a native COM store of BRep objects keyed by uint ids, reachable through both its
 * vtable and IDispatch. Callers add, look up (by id or by object), remove, mark and
 * reference-count entries on one shared id space. The Save* and Resume* members write and restore
 * the whole store through plain IUnknown streams, multiplatform streams or DS streams. ComImport
 * makes the runtime forward every call to the native object, and vtable calls pick the method by
 * slot position, so member order here must match the native layout.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("3adc07f8-e061-4f6b-8253-9d9fe20ed677"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrBRepCache
    {
        [DispId(1)]
        IABrBRepColl BReps { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Save([MarshalAs(UnmanagedType.IUnknown), In] object piStream);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Resume([MarshalAs(UnmanagedType.IUnknown), In] object piStream, [In] uint ulIdOffset, [MarshalAs(UnmanagedType.Interface), In] IAnsUINTColl brepOldRefToVerstionToNewRefId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void IncrementRefs([In] uint ulId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void DecrementRefs([In] uint ulId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrBRep Find([In] uint ulId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrBRep Remove([In] uint ulId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void Add([In] uint ulId, [In, MarshalAs(UnmanagedType.Interface)] IABrBRep pBRep);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void Mark([In] uint ulId, [In] int bVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        uint get_RefCount([In] uint ulId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void Save2([MarshalAs(UnmanagedType.IUnknown), In] object piStream, [In] int bUsingCompression);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void Dump();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void Clean([MarshalAs(UnmanagedType.Interface), In] IAnsUINTColl piAnsUINTColl);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        uint FindId([MarshalAs(UnmanagedType.Interface), In] IABrBRep pBRep);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        void Save3([MarshalAs(UnmanagedType.IUnknown), In] object piStream, [MarshalAs(UnmanagedType.Interface), In] IAnsUINTColl piRecordDataColl, [In] int bUsingCompression);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        void SaveToMultiPlatformStream([MarshalAs(UnmanagedType.Interface), In] IAnsMultiplatformStream piStream, [MarshalAs(UnmanagedType.Interface), In] IAnsUINTColl piRecordDataColl);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        void ResumeFromMultiPlatformStream([MarshalAs(UnmanagedType.Interface), In] IAnsMultiplatformStream piStream);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        void SaveToDSStream([MarshalAs(UnmanagedType.Interface), In] IHasDSStream piStream, [MarshalAs(UnmanagedType.Interface), In] IAnsUINTColl piRecordDataColl);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        void ResumeFromDSStream([MarshalAs(UnmanagedType.Interface), In] IHasDSStream piStream);
    }
}
