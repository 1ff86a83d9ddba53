/*
 * Returns a classification as an int and two uint collections, senses and entities, through out
 * parameters of a vtable-only COM interface; the two methods' order must match the native slots.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("bf0d6faa-7d4e-459c-98f8-70639a01d00d"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrBRepFrameInfo
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFrameClassification(out int classifications);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetEntityInfo([MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl senses, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl entities);
    }
}
