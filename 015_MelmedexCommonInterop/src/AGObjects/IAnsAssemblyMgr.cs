/*
 * Declares a dual COM interface, imported by its GUID, so calls on it go through the runtime's COM
 * interop rather than managed code. Results come back mainly through out parameters. The uint
 * assembly ID that IsInstance writes out has the same type as the input to
 * GetBodyGroupIDsFromAssembly.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("dc15c00d-47d7-4606-bc4f-3dcf7bd8e016"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsAssemblyMgr
    {
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        void IsInstance([In] int numBodies, [In, MarshalAs(UnmanagedType.Interface)] ref IAnsBody piBodies, out int bIsInstance, out uint assemblyID);
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void GetBaseBodyAndTransformationIUO([In] agmTypes.ansGeomTag body, out agmTypes.ansGeomTag baseBody, [Out] IntPtr transf);
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void GetBodyGroupIDsFromAssembly([In] uint assemblyID, out int numBodyGroups, [Out] IntPtr bodyGroups);
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        void GetInstanceCount([In, MarshalAs(UnmanagedType.Interface)] IAnsBody piBody, out int numInstances);
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)]
        void GetIndexedInstance([In, MarshalAs(UnmanagedType.Interface)] IAnsBody piInBody, [In] int instanceIndex, [MarshalAs(UnmanagedType.Interface)] out IAnsBody piOutBody);
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        int IsInstanceBodySelected();
    }
}
