/*
 * Describes one spot weld held by a native COM object: an identifier and name, a weld radius, and
 * source and target component identifiers. It also offers two read-only counts and per-identifier
 * lookups of geometric entity values on the source and target sides. Every property but the two
 * counts can be written, and each getter and setter pair shares one DispId.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, Guid("78ef88ce-9a74-446a-b0fb-f31ca118f244"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFESpotWeldProperties
    {
        [DispId(1)]
        int NumberOfSourceIds { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        int NumberOfTargetIds { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// These lookups take an int and return an int, not an interface, so the caller gets a
        /// plain entity value rather than a COM object.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        int get_GeomEntityBySourceId([In] int lId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        int get_GeomEntityByTargetId([In] int lId);
        [DispId(5)]
        int Id { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(6)]
        string Name { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(7)]
        double WeldRadius { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(8)]
        int SourceComponentId { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(9)]
        int TargetComponentId { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
