/*
 * Declares the COM dual interface for a check box. It offers read-only identity (Type, Name, ID
 * and hWnd), a settable caption, enabled state, visibility, value and appearance, and the client
 * and window rectangles as IWBRect. The runtime routes each call to the COM object by vtable slot
 * in declaration order, or by DispId when late-bound, so members must keep their order.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [Guid("6b940de3-8d24-42bc-9030-f8cffa1e2b19")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBCheckBox
    {
        /// <summary>
        /// Type, Name and ID have only getters. Name comes back as a BSTR and is copied into a
        /// managed string.
        /// </summary>
        [DispId(1)]
        WindowType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        string Caption
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(5)]
        bool Enabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(5)]
            set;
        }

        /// <summary>
        /// Refresh occupies the vtable slot between the Enabled setter and Font. Because it is not
        /// PreserveSig, a failing HRESULT is thrown as an exception.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();

        /// <summary>
        /// Unlike IWBCell.Font, which is a raw pointer-sized value, this Font comes back as an
        /// IDispatch object. Its members are reached late-bound, for example through dynamic,
        /// unless the caller casts it to a known interface.
        /// </summary>
        [DispId(7)]
        object Font
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(8)]
        bool Visible
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(8)]
            set;
        }

        /// <summary>
        /// hWnd is read-only and typed IntPtr, so its width follows the process: 4 bytes in a
        /// 32-bit process and 8 in a 64-bit one.
        /// </summary>
        [DispId(9)]
        IntPtr hWnd
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(10)]
        AlignmentType Alignment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Value is a plain int rather than a bool, so the managed signature does not limit it to
        /// two states.
        /// </summary>
        [DispId(11)]
        int Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(11)]
            set;
        }

        /// <summary>
        /// Tag marshals as a VARIANT, as it does on IWBCell, so it accepts any value convertible to
        /// one.
        /// </summary>
        [DispId(12)]
        object Tag
        {
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(13)]
        AppearanceStyle Appearance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [param: In]
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// BorderStyle names both the property and its type. In the property declaration the first
        /// BorderStyle resolves as the enum type.
        /// </summary>
        [DispId(14)]
        BorderStyle BorderStyle
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(15)]
        CheckBoxStyle Style
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(15)]
            set;
        }

        [DispId(16)]
        bool LeftText
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// ClientRect and WindowRect are read-only and return IWBRect interface pointers wrapped by
        /// the runtime.
        /// </summary>
        [DispId(17)]
        IWBRect ClientRect
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(18)]
        IWBRect WindowRect
        {
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
