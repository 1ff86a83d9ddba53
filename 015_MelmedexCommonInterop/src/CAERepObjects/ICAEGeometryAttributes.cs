/*
 * Declares an IUnknown-based COM interface for querying geometry. It returns part and body counts,
 * attribute objects looked up by id, assembly attributes and a vector of body references. All
 * results except the counts and the part id come back as interface pointers.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("e7284294-bf3a-4685-81a1-72837d4e7157"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ICAEGeometryAttributes
    {
        /// <summary>
        /// Returns a uint part id, the type that getPartAttributes takes, so the result can be
        /// passed straight through. Body ids, here and in getBodyAttributes, are int.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        uint getPartIdByBodyRefId([In] int Id);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEBodyAttributes getBodyAttributes([In] int Id);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEPartAttributes getPartAttributes([In] uint Id);

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        int numberOfParts();

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        int numberOfBodies();

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEAssemblyAttributes getAssemblyAttributes();

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEVector getBodyRefs();
    }
}
