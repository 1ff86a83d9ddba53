/*
 * Declares a dual COM interface that gives two string collections, Keys and Values, and a GetValue
 * lookup that takes and returns a string, both as BSTRs.
 */
namespace Melmedex.Common.Interop.SolutionManagerItfs
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Being dual, members are reached both by vtable order and by DispIds 1 to 3, so both must
    /// stay as declared.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("e5b0d62a-b77f-4693-bfe1-09bfeae85776")]
    public interface IAnsMetaAttributes
    {
        [DispId(1)]
        IAnsBSTRColl Keys { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2)]
        IAnsBSTRColl Values { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue([MarshalAs(UnmanagedType.BStr), In] string key);
    }
}
