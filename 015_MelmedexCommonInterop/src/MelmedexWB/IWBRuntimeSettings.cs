/*
 * Imports a native COM settings interface that answers feature-flag queries by name, returns all
 * active flags as an IAnsBSTRColl collection, and reads preference values by id.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexWB
{
    [ComImport]
    [Guid("bec88f29-8a33-4110-a9a0-4e47a7e835a3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBRuntimeSettings
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        new bool IsFeatureFlagEnabled([In][MarshalAs(UnmanagedType.BStr)] string bsFeature);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        new void GetAllActiveFeatureFlags([MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pFlagsColl);

        /// <summary>
        /// vValue crosses as a VARIANT by reference, so its incoming value reaches the native side
        /// and whatever the native side stores replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        new void GetPreferenceValue([MarshalAs(UnmanagedType.BStr)] string bsPreferenceId, [MarshalAs(UnmanagedType.Struct)] ref object vValue);
    }
}
