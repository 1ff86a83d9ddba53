/*
 * Exposes a COM coclass to managed code: constructing it activates the native object registered
 * under the class Guid, and the runtime forwards each extern method to that object through
 * IAGSketcher. With ClassInterfaceType.None, COM sees only that interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Melmedex.Common.Interop.AGSketcher;

namespace Melmedex.Common.Interop.AGObjects
{
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), ClassInterface(ClassInterfaceType.None), Guid("3a88d67f-b567-48f3-9a32-3d6eac1ec2a1")]
    public class _ansSketcherClass : IAGSketcher
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void StartData([In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void EndData([In] int x, [In] int y);
        /// <summary>
        /// EditorBrowsable hides this from IntelliSense, but it can still be called like the other
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never), DispId(4)]
        public virtual extern void DrawData([In] int endX, [In] int endY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void GetCursor(out int pCursor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetGStream3d([In, MarshalAs(UnmanagedType.IUnknown)] object pGStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void OnContext([In] int x, [In] int y);
    }
}
