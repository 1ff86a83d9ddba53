/*
 * Declares the COM entry point for cross-section libraries, whose CrossSectionLibraries property
 * exposes the library collection. Selections are added or removed by a library name, family name
 * and cross-section name, which follows the library, family and item path of the other interfaces.
 * The selections can also be cleared at once, and CreateStandardSketches takes an int switch.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("62BA539F-E618-430A-9C6F-A3F3696A82FC"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsCrossSectionLibraryMgr
    {
        [DispId(1)]
        IAnsCrossSectionLibraryCollection CrossSectionLibraries { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void AddSelectedItem([In, MarshalAs(UnmanagedType.BStr)] string libraryName, [In, MarshalAs(UnmanagedType.BStr)] string familyName, [In, MarshalAs(UnmanagedType.BStr)] string crossSectionName);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveSelectedItem([In, MarshalAs(UnmanagedType.BStr)] string libraryName, [In, MarshalAs(UnmanagedType.BStr)] string familyName, [In, MarshalAs(UnmanagedType.BStr)] string crossSectionName);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearAllSelections();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void CreateStandardSketches([In] int standardExactSwitch);
    }
}
