/*
 * Exposes a COM class to managed code: because the class is marked ComImport, creating it with new
 * asks COM for an instance of the class with this Guid. Every member is extern with no managed
 * body, so the runtime forwards each call and property access through IWBAXControlWnd to that COM
 * object. Strings cross as BSTRs, object-typed properties as IDispatch pointers, and the rectangle
 * properties come back as IWBRect interface pointers. The class has no fields, so each read goes
 * back to the COM object rather than to a cached value.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FCanCreate marks the type as creatable, and ClassInterfaceType.None means no class interface
    /// is generated, so members are reached through IWBAXControlWnd; if the class is not
    /// registered, construction throws a COMException.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("844eeb8f-4132-42bb-b517-bed590150fdd")]
    public class _WBAXControlWndClass : IWBAXControlWnd
    {
        /// <summary>
        /// Show takes an int, not a bool, so the flag crosses as a plain 32-bit integer rather than
        /// a VARIANT_BOOL, and any nonzero value is passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern void Show(int bShow);
        /// <summary>
        /// The name is marshaled as a BSTR; a null string crosses as a null BSTR, and nothing on
        /// the managed side checks it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void LoadControl([MarshalAs(UnmanagedType.BStr)] string bsControlName);

        [DispId(3)]
        public virtual extern int DisplayMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In] set; }

        /// <summary>
        /// Control is typed object but marshaled as IDispatch both ways, so an assigned value must
        /// be exposable to COM as IDispatch, and the getter returns a runtime callable wrapper.
        /// </summary>
        [DispId(4)]
        public virtual extern object Control { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern void Move(int x, int y);

        [DispId(6)]
        public virtual extern int DisplayWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [param: In] set; }

        [DispId(7)]
        public virtual extern int DisplayHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [param: In] set; }

        /// <summary>
        /// EditorBrowsable(Never) hides BackColor from IntelliSense, but it stays callable; as an
        /// IntPtr its width follows the process, 4 bytes when 32-bit and 8 when 64-bit.
        /// </summary>
        [DispId(8), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] [param: In] set; }

        [DispId(9)]
        public virtual extern int BorderWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] [param: In] set; }

        /// <summary>
        /// IsVisible has only a getter; with no MarshalAs given, COM interop's default for bool is
        /// VARIANT_BOOL, under which true is -1.
        /// </summary>
        [DispId(10)]
        public virtual extern bool IsVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] get; }

        [DispId(11)]
        public virtual extern IntPtr Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] [param: In] set; }

        [DispId(12)]
        public virtual extern int HandlesVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)] [param: In] set; }

        /// <summary>
        /// hWnd is read-only here, so the value can be read but never assigned through this class.
        /// </summary>
        [DispId(13)]
        public virtual extern IntPtr hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)] get; }

        /// <summary>
        /// ClientRect and WindowRect are read-only, and each get crosses to COM and returns an
        /// interface wrapper rather than a managed copy.
        /// </summary>
        [DispId(14)]
        public virtual extern IWBRect ClientRect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(15)]
        public virtual extern IWBRect WindowRect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// DispId 0x10 is 16, following 15; with the hex forms counted, the dispatch IDs in this
        /// class run unbroken from 1 to 21.
        /// </summary>
        [DispId(0x10)]
        public virtual extern int CalloutWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)] [param: In] set; }

        [DispId(0x11)]
        public virtual extern int CalloutOffset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        public virtual extern void Destroy();
        /// <summary>
        /// The flag is passed In only and, without MarshalAs, defaults to VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        public virtual extern void RestrainResizeToParent([param: In] bool pVal);

        [DispId(20)]
        public virtual extern bool FixedSizeAndPosition { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] [param: In] set; }

        /// <summary>
        /// ExternalDispatch uses the same IDispatch marshaling as Control, under DispId 0x15, which
        /// is 21.
        /// </summary>
        [DispId(0x15)]
        public virtual extern object ExternalDispatch { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
    }
}
