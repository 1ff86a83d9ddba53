/*
 * Declares a managed view of a native COM interface, identified by the GUID below, so managed code
 * can call the native object through its vtable. Its methods cover attaching a container through
 * SetSink, drawing and hit testing against a stream object, visibility, position, style, view,
 * transformation, cursors and text labels. SetSink is the only member that takes an
 * IWBGfxTriadContainer, which ties this interface to the container interface. Every method returns
 * void without PreserveSig, so a failing HRESULT reaches managed code as an exception instead of a
 * return value.
 */
using System;

namespace Melmedex.Common.Interop.WBGfxControls
{
    /// <summary>
    /// Because the interface derives from IUnknown only, the runtime binds each method to a vtable
    /// slot by its position in this declaration, not by its DispId; reordering, inserting or
    /// removing members would send calls to the wrong native function.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("41EA5E22-96F2-40A7-A02F-CAFA003070DB")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBGfxTriad
    {
        /// <summary>
        /// The container is marshaled as a typed interface pointer, so the object passed must
        /// implement IWBGfxTriadContainer, either as a wrapped COM object or as a managed class
        /// exposed through a COM callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void SetSink([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IWBGfxTriadContainer pContainer);

        /// <summary>
        /// pStream3d is marshaled as a bare IUnknown, so the managed signature accepts any object,
        /// and a wrong object type can only be detected by the native code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Draw([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pStream3d);

        /// <summary>
        /// The value crosses as a 32-bit int unchanged, so a C# bool must be converted by the
        /// caller before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void SetVisibility([System.Runtime.InteropServices.In()] int bVis);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void GetVisibility(out int pbVis);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void Regen([System.Runtime.InteropServices.In()] int bDataOnly);

        /// <summary>
        /// A null pointer returned by the native side arrives as null, so callers should check
        /// ppDrawable before using it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void GetDrawable([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppDrawable);

        /// <summary>
        /// xyz crosses as a pointer to a single double with no length, so the native code alone
        /// decides how many doubles it reads; a caller passing several values passes ref to the
        /// first element of a contiguous double array, and nothing on the managed side checks that
        /// the array is long enough.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void SetPosition([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pStream3d, [System.Runtime.InteropServices.In()] int ipos, [System.Runtime.InteropServices.In()] ref double xyz);

        /// <summary>
        /// istyle, like iview and iSmooth, is a plain int that the managed side does not range
        /// check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void SetStyle([System.Runtime.InteropServices.In()] int istyle);

        /// <summary>
        /// strm is an untyped IUnknown as in Draw, and hit is written only when the call succeeds,
        /// since a failing HRESULT throws first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void HitDetect([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object strm, [System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y, out int hit);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void SetView([System.Runtime.InteropServices.In()] int iview);

        /// <summary>
        /// mtrx4x4 follows the same single-pointer rule as xyz in SetPosition: the native side
        /// receives an address and no count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void TransformBy([System.Runtime.InteropServices.In()] ref double mtrx4x4);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void ChangeCursor();

        /// <summary>
        /// CURSOR_TYPE is marshaled as its underlying integer type and handle as a pointer-sized
        /// value; the signature says nothing about who releases the handle afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void AddCursor([System.Runtime.InteropServices.In()] CURSOR_TYPE cur, [System.Runtime.InteropServices.In()] System.IntPtr handle);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void DestroyDrawable();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void ShowTextLabel();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void HideTextLabel();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void SetDynamicViewing([System.Runtime.InteropServices.In()] int bDynamicViewing);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void ResetUpForAqwa();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void SetRotationSmoothMode([System.Runtime.InteropServices.In()] int iSmooth);
    }
}
