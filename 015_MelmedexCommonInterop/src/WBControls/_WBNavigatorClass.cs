/*
 * Declares a runtime-callable wrapper class for a COM navigator control. Creating an instance with
 * new asks COM for the coclass registered under the class Guid. Every member is an extern
 * InternalCall stub, so the runtime forwards each call straight to the native object and no
 * managed code runs in between. Each DispId must match the native type library so that late-bound
 * callers reach the same member. ClassInterfaceType.None stops the runtime from generating a class
 * interface, so the members are reached through IWBNavigator, and all state lives in the native
 * object.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>The Melmedex.Common.Interop.WBControls namespace contains the classes required for WorkBench control COM libraries.</summary>
namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>WorkBench estimator navigator object.</summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("b319cdd5-456c-477b-8b41-8fcca05cd881")]
    public class _WBNavigatorClass : IWBNavigator
    {
        /// <summary>
        /// Insert returns a non-dispatch interface pointer, which the runtime wraps as
        /// IWBParameterControl; a failing HRESULT from any of these stubs surfaces as a
        /// COMException, because none of them uses PreserveSig.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBParameterControl Insert();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Resize();

        /// <summary>
        /// The index is passed by value as a 32-bit int, and only the native object decides which
        /// indexes are valid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBParameterControl Get([In] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern int Count();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Clear();

        /// <summary>
        /// Appearance and BorderStyle each put their get and set under one DispId, as the get and
        /// put sides of a COM property; the enum values cross the boundary as their underlying
        /// integers.
        /// </summary>
        [DispId(6)]
        public virtual extern AppearanceConstants Appearance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }

        [DispId(7)]
        public virtual extern BorderStyleConstants BorderStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        /// <summary>
        /// hWnd hands out a raw native window handle that managed code does not own. It stays valid
        /// only while the native window exists.
        /// </summary>
        [DispId(8)]
        public virtual extern IntPtr hWnd
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }

        /// <summary>
        /// ClientRect, WindowRect and ScrollRect are read-only, and each one returns a fresh
        /// runtime wrapper around the IWBRect pointer that the native object gives back.
        /// </summary>
        [DispId(9)]
        public virtual extern IWBRect ClientRect
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(10)]
        public virtual extern IWBRect WindowRect
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(11)]
        public virtual extern IWBRect ScrollRect
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// BackgroundColor is typed IntPtr and hidden from editor completion by
        /// EditorBrowsable(Never), but callers can still use it.
        /// </summary>
        [DispId(12)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr BackgroundColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
        }

        /// <summary>
        /// The On* members are get-only and return IDispatch pointers typed as plain object, so
        /// using them takes late binding or a cast to a known interface.
        /// </summary>
        [DispId(13)]
        public virtual extern object OnDragStart
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(14)]
        public virtual extern object OnDragEnd
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(15)]
        public virtual extern object OnValueChange
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(16)]
        public virtual extern object OnAxisClick
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(17)]
        public virtual extern object OnLinkClick
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
