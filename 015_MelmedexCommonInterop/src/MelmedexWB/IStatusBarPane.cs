/*
 * Declares a COM dual interface for a status bar pane with a readable and writable visibility
 * value and two read-only views of its hosted control.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexWB
{
    [ComImport()]
    [Guid("C334666E-6273-4599-BBEA-EE82F5A0B278")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStatusBarPane
    {
        /// <summary>
        /// An int rather than a bool, so the values written must be those the native pane expects.
        /// </summary>
        [DispId(1)]
        int Visible { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In()] set; }
        
        /// <summary>
        /// The same control is exposed as a raw IUnknown here and as an IDispatch in
        /// ControlDispatch, for callers that need either.
        /// </summary>
        [DispId(2)]
        object ControlUnknown { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }
        
        [DispId(3)]
        object ControlDispatch { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }
    }
}
