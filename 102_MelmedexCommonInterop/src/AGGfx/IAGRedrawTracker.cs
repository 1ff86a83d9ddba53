/*
 * Declares a dual COM interface for asking a native graphics controller to redraw, with bit-flag
 * enums naming what to redraw and how picking behaves; the controller is handed in through the
 * write-only GraphicsController property.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.AGGfx
{
    [ComImport]
    [Guid("8175FAE5-1229-43db-A03A-731C2897AF9A")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAGRedrawTracker
    {
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Redraw([In] RedrawType redrawType);
        
        [DispId(2)]
        IAGGfxService GraphicsController
        {
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            set;
        }
        
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Reset();
        
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ForceRedraw(RedrawType redrawType);
    }

    public enum RedrawType
    {
        REDRAW_NONE = 0,
        REDRAW_SELECTIONS = 1 << 0,
        REDRAW_2dMODEL = 1 << 1,
        REDRAW_SELECTIONS_2dMODEL = REDRAW_SELECTIONS | REDRAW_2dMODEL,
        REDRAW_3dMODEL_QUICK = 1 << 2,
        REDRAW_PLANE_SKETCHES = 1 << 3,
        REDRAW_3dMODEL = 1 << 4,
        REDRAW_FILE_EXPORT = 1 << 5,
        /// <summary>
        /// Quick redraw combines bits 1, 2 and 4 into 7, while REDRAW_ALL swaps in the full 3D bit
        /// for 1|2|16 = 19; neither includes plane sketches or file export.
        /// </summary>
        REDRAW_ALL_QUICK = REDRAW_SELECTIONS | REDRAW_2dMODEL | REDRAW_3dMODEL_QUICK,
        REDRAW_ALL = REDRAW_SELECTIONS | REDRAW_2dMODEL | REDRAW_3dMODEL
    }

    public enum PickMode
    {
        ePickOff = 0,
        ePickOn = (1 << 0),
        ePickNext = (1 << 1),
        ePickVector = (1 << 2),
        ePickAxis = (1 << 3),
        ePickProbe = (1 << 4),
        /// <summary>
        /// Both composite pick modes carry the ePickProbe bit: box pick is 2|16 = 18 and label pick
        /// is 4|16 = 20.
        /// </summary>
        eBoxPick = ePickNext | ePickProbe,
        eLabelPick = ePickVector | ePickProbe,
    }
}
