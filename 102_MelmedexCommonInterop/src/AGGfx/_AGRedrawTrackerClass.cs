/*
 * Exposes a COM-creatable redraw tracker to managed code: the runtime builds the underlying COM
 * object from the class GUID, and each extern member forwards to that object through
 * IAGRedrawTracker.
 */
namespace Melmedex.Common.Interop.AGGfx
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("b152d950-7195-436e-ba3f-9107c1a9067a"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AGRedrawTrackerClass : IAGRedrawTracker
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void ForceRedraw(RedrawType redrawType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Redraw([In] RedrawType redrawType);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();

        [DispId(2)]
        public virtual extern IAGGfxService GraphicsController { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
