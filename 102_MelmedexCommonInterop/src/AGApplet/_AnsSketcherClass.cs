/*
 * Wraps a COM class as a managed class implementing IAGSketcher. None of its methods has a managed
 * body, so the runtime passes every call on to the COM object.
 */
namespace Melmedex.Common.Interop.AGApplet
{
    using System;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AGSketcher;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    
    
    /// <summary>
    /// With ComImport and the Guid, using new on this class creates the COM object from that class
    /// ID; ClassInterface None adds no class interface, so calls go through IAGSketcher.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("10238956-5B00-4D6D-9804-3462F1DB3EFA")]
    [ComImport()]
    public class _AnsSketcherClass : IAGSketcher
    {
        /// <summary>
        /// Each DispId identifies the method for dispatch calls and must match the COM type
        /// library.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartData([In()] int x, [In()] int y);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EndData([In()] int x, [In()] int y);
        
        /// <summary>
        /// Hidden from editor completion lists but still callable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DrawData([In()] int endX, [In()] int endY);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetCursor(out int pCursor);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetGStream3d([In(), MarshalAs(UnmanagedType.IUnknown)] object pGStream);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnContext([In()] int x, [In()] int y);
    }
}
