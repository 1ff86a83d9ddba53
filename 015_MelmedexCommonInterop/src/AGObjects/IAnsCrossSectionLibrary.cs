/*
 * Declares a COM view of a named cross-section library. FamilyNames lists the library's family
 * names as a BSTR collection, and GetCrossSectionItemsByFamilyName turns one of those names into
 * the collection of items for that family. A lookup therefore goes from library to family name to
 * items.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("F219F31B-D6B8-4570-98CF-7DF86F077B00"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsCrossSectionLibrary
    {
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        IAnsBSTRColl FamilyNames { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsCrossSectionItemCollection GetCrossSectionItemsByFamilyName([In, MarshalAs(UnmanagedType.BStr)] string familyName);
    }
}
