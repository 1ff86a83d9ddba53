/*
 * Exposes a creatable COM class to managed code, forwarding each extern member through IWBButton
 * to the COM object created from this Guid. Type, Name, ID, Font, hWnd, ClientRect and WindowRect
 * are read-only. Visible, Caption, Enabled, Tag, Appearance and BorderStyle can be both read and
 * set. SetFocus and Refresh take no arguments and return nothing. Enum-typed properties cross as
 * their underlying integer values, and no value is cached on the managed side.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("8898ea1a-37c8-4811-8183-15a69025852b")]
    public class _WBButtonClass : IWBButton
    {
        [DispId(1)]
        public virtual extern WindowType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }

        /// <summary>
        /// Name and Caption come back as BSTRs that the marshaler converts to managed strings.
        /// </summary>
        [DispId(2)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(3)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }

        [DispId(4)]
        public virtual extern bool Visible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [param: In] set; }

        /// <summary>
        /// Caption's setter sends the string as a BSTR, so a null value crosses as a null BSTR.
        /// </summary>
        [DispId(5)]
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        public virtual extern void SetFocus();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern void Refresh();

        /// <summary>
        /// Font is returned as an IDispatch wrapper; there is no setter, so the font object itself
        /// cannot be replaced through this class.
        /// </summary>
        [DispId(9)]
        public virtual extern object Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(10)]
        public virtual extern IntPtr hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] get; }

        /// <summary>
        /// UnmanagedType.Struct marshals Tag as a VARIANT, so it accepts any value COM can hold in
        /// one; for example, assigning the int 5 sends a VT_I4 variant.
        /// </summary>
        [DispId(11)]
        public virtual extern object Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(12)]
        public virtual extern AppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)] [param: In] set; }

        /// <summary>
        /// The property shares its name with its enum type, which C# allows; in this declaration,
        /// BorderStyle names the type before it and the property after it.
        /// </summary>
        [DispId(13)]
        public virtual extern BorderStyle BorderStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)] [param: In] set; }

        /// <summary>
        /// Each rectangle get crosses to COM and returns an interface wrapper rather than a managed
        /// copy.
        /// </summary>
        [DispId(14)]
        public virtual extern IWBRect ClientRect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(15)]
        public virtual extern IWBRect WindowRect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
