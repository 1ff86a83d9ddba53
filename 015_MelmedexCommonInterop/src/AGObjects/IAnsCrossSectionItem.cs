/*
 * Declares a read-only COM view of one cross-section entry, which exposes its name as a BSTR
 * string and its kind as an eCrossSectionType value.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5556162B-E38D-4A20-9944-5A765C529921"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsCrossSectionItem
    {
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        eCrossSectionType Type { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
