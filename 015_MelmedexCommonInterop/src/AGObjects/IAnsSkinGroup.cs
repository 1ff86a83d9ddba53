/*
 * Declares the COM dual interface for a single skin group, the type IAnsSkin.GetSkinGroup returns.
 * Read-only counts describe what the group holds, and the Get methods fetch individual items as
 * IDispatch objects. As with any ComImport interface, the order of members fixes the vtable layout
 * and must match the implementing object.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("7B1DE253-D723-4008-B0E5-CC315A6EF2DD")]
    public interface IAnsSkinGroup
    {
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        string SkinProfileAtGroup { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        /// <summary>
        /// Expanded is the only property with a setter, so it alone takes two vtable slots among
        /// the properties.
        /// </summary>
        [DispId(3)]
        int Expanded { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }
        [DispId(4)]
        int NumNamedSelFeatures { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(5)]
        int NumPointFeatures { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
        [DispId(6)]
        int NumSketchFeatures { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }
        [DispId(7)]
        int NumPlaneFeatures { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        [DispId(8)]
        int NumFaces { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
        [DispId(9)]
        int NumEdges { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }
        [DispId(10)]
        int NumVertices { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }
        [DispId(11)]
        int NumPoints { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        /// <summary>
        /// Method DispIds start at 0x65 (101) here as well, reusing values from IAnsSkin, since a
        /// DispId is scoped to one interface. Items come back as IDispatch pointers surfaced as
        /// object, so callers cast them or bind late.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        object GetNamedSelFeatures([In] int index);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
        object GetPointFeatures([In] int index);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        object GetSketchOrPlane([In] int nSkOrPlane);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)]
        int IsGroupSketchAPoint();
        /// <summary>
        /// DispIds jump from 0x68 to 0xc9 (201), the same block split IAnsSkin uses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
        string GetGroupHeaderText();
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall)]
        int getNumBaseBodies();
    }
}
