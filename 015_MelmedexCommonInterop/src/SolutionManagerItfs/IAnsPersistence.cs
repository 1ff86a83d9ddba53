/*
 * Declares a dual COM interface with Save, which returns a BSTR, and Resume, which takes one.
 */
namespace Melmedex.Common.Interop.SolutionManagerItfs
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("fb6cfb52-b17d-43ff-ade2-9fbce6db9c8f")]
    public interface IAnsPersistence
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        string Save();
        /// <summary>
        /// An error HRESULT from Resume surfaces as an exception, since the signature does not
        /// preserve HRESULTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Resume([MarshalAs(UnmanagedType.BStr), In] string str);
    }
}
