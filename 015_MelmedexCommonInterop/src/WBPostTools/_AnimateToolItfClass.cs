/*
 * Wraps a COM animation component so managed code can create and drive it as an ordinary class.
 * Every member is an extern stub whose call the runtime forwards to the underlying COM object
 * through IAnimateToolItf, so no logic runs on the managed side. Strings, interface pointers and
 * the window-like handle are marshaled at each call boundary. Each member's DispId keeps the
 * ordinal that dispatch callers of the same object use.
 */
namespace Melmedex.Common.Interop.WBPostTools
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because of ComImport and the Guid, `new _AnimateToolItfClass()` makes the runtime create the
    /// COM object registered under that CLSID. ClassInterfaceType.None means no class interface is
    /// generated, so callers reach the object only through IAnimateToolItf.
    /// </summary>
    [ComImport, Guid("0BD99D51-AB3B-4974-AC00-C22E2A20D5B8"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _AnimateToolItfClass : IAnimateToolItf
    {
        /// <summary>
        /// InternalCall with extern means there is no managed body; the runtime routes the call
        /// into the COM object. The argument is marshaled as IDispatch, so it must be an object
        /// that can be exposed through that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void SetResult([MarshalAs(UnmanagedType.IDispatch)] object pPostAssyResult);
        /// <summary>
        /// The getter and setter share DispId 2, and dispatch tells them apart by property-get
        /// versus property-put.
        /// </summary>
        [DispId(2)]
        public virtual extern double Delay { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        [DispId(3)]
        public virtual extern int NumberOfFrames { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Start();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Stop();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Next();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void Previous();
        [DispId(8)]
        public virtual extern int FrameNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] set; }
        [DispId(9)]
        public virtual extern int ForwardBackwardMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] set; }
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetGfxStream([MarshalAs(UnmanagedType.IUnknown)] object gfxStream, IntPtr hwn);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr)] string filename, int format);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RestoreFromFile([MarshalAs(UnmanagedType.BStr)] string filename);
        [DispId(13)]
        public virtual extern short AnimationStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }
        [DispId(14)]
        public virtual extern int Animating { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPostData([MarshalAs(UnmanagedType.IUnknown)] object pIPostData);
        [DispId(0x11)]
        public virtual extern double PlayLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] set; }
        [DispId(0x12)]
        public virtual extern double FramesPerSec { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] set; }
        [DispId(0x13)]
        public virtual extern int AnimationPause { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void resetNumberOfFrames();
        [DispId(0x15)]
        public virtual extern int KeepTemporaryAnimationFrameImages { [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] set; }
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetExportStreamWidthHeight([In] int width, [In] int height);
        [DispId(0x17)]
        public virtual extern int NumberOfBMPFrames { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; }
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTempAnimBMPFilesPath([In, MarshalAs(UnmanagedType.BStr)] string path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        public virtual extern void SetFrameExportType([In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void OnTerm();
        /// <summary>
        /// Like DispId 0x15, this property is write-only here.
        /// </summary>
        [DispId(0x1b)]
        public virtual extern int DrawDuringCreation { [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] set; }
    }
}
