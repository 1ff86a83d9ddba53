/*
 * Wraps the native paint event argument coclass and forwards each extern member to the COM object.
 * The public members only read Width, Height, HDC, X and Y. The explicit IWBPaintEventArgsIUO
 * members only write those same values under the same DispIds 3 to 7. Code that fills in the
 * arguments must therefore go through an IWBPaintEventArgsIUO reference.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>The Melmedex.Common.Interop.WBControls namespace contains the classes required for WorkBench control COM libraries.</summary>
namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>WorkBench estimator navigator paint event parameters.</summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("33832874-a17e-477e-bc10-71cf72ad161d")]
    public class _WBPaintEventArgsClass : IWBPaintEventArgs, IWBPaintEventArgsIUO
    {
        [DispId(3)]
        public virtual extern int Width
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        public virtual extern int Height
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        /// <summary>
        /// HDC exposes a raw device context handle typed IntPtr and hidden from editor completion.
        /// Nothing here takes ownership of the handle or releases it.
        /// </summary>
        [DispId(5)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr HDC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// X and Y are plain 32-bit ints with no marshaling attributes, so they cross the boundary
        /// unchanged.
        /// </summary>
        [DispId(6)]
        public virtual extern int X
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }

        [DispId(7)]
        public virtual extern int Y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// Each setter takes its value by value as [In], and nothing here checks ranges, so
        /// negative sizes or offsets pass straight to the native object.
        /// </summary>
        [DispId(3)]
        extern int IWBPaintEventArgsIUO.Width
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }

        [DispId(4)]
        extern int IWBPaintEventArgsIUO.Height
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        [DispId(5)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        extern IntPtr IWBPaintEventArgsIUO.HDC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            set;
        }

        [DispId(6)]
        extern int IWBPaintEventArgsIUO.X
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }

        [DispId(7)]
        extern int IWBPaintEventArgsIUO.Y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }
    }
}
