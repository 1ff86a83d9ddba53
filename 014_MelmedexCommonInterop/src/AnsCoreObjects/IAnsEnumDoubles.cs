/*
 * Declares an IUnknown-based COM enumerator over double values with Next, Skip, Reset and Clone.
 * Calls bind by vtable position, so these members must keep their order, and the DispIds have no
 * effect.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The COM interface IAnsEnumDoubles.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("862d0f8f-a430-4ccf-a89f-42f82c33a70f")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumDoubles
    {
        /// <summary>
        /// A double is blittable and needs no conversion, but only one output slot is declared.
        /// Because success codes such as S_FALSE do not throw, the caller should read pcFetched to
        /// learn whether pdVals holds a fetched value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In] UInt32 ulNum, out Double pdVals, out UInt32 pcFetched);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In] UInt32 ulNum);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumDoubles ppEnumDbls);
    }
}
