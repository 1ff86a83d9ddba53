/*
 * Declares an unmanaged COM query interface that holds one bounding box, IGBABBox, and is walked
 * by a visitor through Accept.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("da86984f-2593-47ae-b9cd-b679c1a17d19"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGBAWithinBBoxQuery : IGBAQuery
    {
        /// <summary>
        /// Repeated from IGBAQuery because ComImport interfaces do not inherit their base's slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

        /// <summary>
        /// The box is passed as an interface pointer.
        /// </summary>
        [DispId(1)]
        IGBABBox BBox { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
