/*
 * Declares an IUnknown-based COM interface (InterfaceType 1) over a native change summary, with
 * emptiness and B-rep level checks, configuration-level change records, and change records for one
 * part chosen by a reference. Declaration order fixes the vtable slots, so reordering or inserting
 * members would misroute calls.
 */
namespace WelsaFen.RollmarkManager.Configuration.COM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("ef6a6597-89cb-4d48-9ff6-dacc50728798"), InterfaceType((short) 1)]
    public interface IAnsConfigurationChangeSummaryCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetHandle(IntPtr DONOTUSE);
        /// <summary>
        /// I1 marshals a one-byte boolean instead of the default four-byte BOOL, so the native
        /// signature must match.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEmpty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasBRepLevelChanges();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        WelsaFen.ChangeRecord.Configuration.COM.IAnsConfigurationChangeRecordCollectionCOM GetConfigurationLevelChanges();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        WelsaFen.ChangeRecord.Part.COM.IAnsPartChangeRecordCollectionCOM GetChangesForPart([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM partReference);
    }
}
