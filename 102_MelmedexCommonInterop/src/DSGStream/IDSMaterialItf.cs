/*
 * Declares a dual COM interface for a material with five read-write properties, each carrying the
 * same DispId on the property and both accessors so late-bound and vtable callers reach the same
 * member.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("66501d2d-6bb3-4fe0-8db3-9efc456c8b8f"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSMaterialItf
    {
        [DispId(1)]
        float Glow { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param:In] set; }

        [DispId(2)]
        float Shininess { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param:In] set; }

        [DispId(3)]
        float Transparency { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param:In] set; }

        /// <summary>
        /// Hidden from editor completion, the color crosses as a raw pointer-sized value with no
        /// marshalling of what it points to.
        /// </summary>
        [DispId(4), EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr Color { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param:In] set; }

        [DispId(5)]
        float Specularity { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param:In] set; }
    }
}
