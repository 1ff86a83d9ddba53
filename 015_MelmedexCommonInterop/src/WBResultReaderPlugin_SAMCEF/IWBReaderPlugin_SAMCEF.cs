/*
 * Declares a dual COM interface of four reader calls: coordinate-system data, result codes,
 * storage names and a harmonic index per set.
 */
namespace Melmedex.Common.Interop.WBResultReaderPlugin_SAMCEF
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// For a ComImport interface the declaration order fixes the vtable slots, so reordering or
    /// inserting members breaks calls into the native object.
    /// </summary>
    [Guid("9498c698-9e04-490d-b9d5-67d8d8b39ea7"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IWBReaderPlugin_SAMCEF
    {
        /// <summary>
        /// Each out double receives a single value at one address. Any larger matrix written
        /// natively must fit there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCSYS([In] int nSystem, out double matrix, out double center, out int kSing, out int kType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getResultCode([In] int resultType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getResultStorageDB([In] int resultType, [MarshalAs(UnmanagedType.BStr)] out string stepStorage, [MarshalAs(UnmanagedType.BStr)] out string entityStorage);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getHarmonicIndex([In] int setID, out int harmonicIndex);
    }
}
