/*
 * Declares a creatable COM class whose members have no managed bodies; the runtime forwards each
 * call to the COM object created from the class GUID.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGGfx
{
    /// <summary>
    /// With ClassInterfaceType.None, no class interface is generated, so clients reach these
    /// members only through IAGRedrawTracker.
    /// </summary>
    [ComImport]
    [Guid("b152d950-7195-436e-ba3f-9107c1a9067a")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AGRedrawTrackerClass : IAGRedrawTracker
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public extern virtual void Redraw([In] RedrawType redrawType);

        /// <summary>
        /// The property is set-only: the graphics service can be passed in as a COM interface
        /// pointer but never read back.
        /// </summary>
        [DispId(2)]
        public extern virtual IAGGfxService GraphicsController
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In]
            [DispId(2)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public extern virtual void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public extern virtual void ForceRedraw(RedrawType redrawType);
    }
}
