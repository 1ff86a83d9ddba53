/*
 * Declares the managed view of a COM dual interface for a single cell. Through it .NET code reads
 * and changes the cell's text, position, colors, flags, text layout, check settings and edit
 * settings. Because the interface is ComImport and its members are InternalCall, no managed code
 * implements it. Calls go through a runtime callable wrapper to the COM object, either by vtable
 * slot or, for late-bound callers, by each member's DispId. Slots are assigned in declaration
 * order, with a getter before its setter, so members must not be reordered, removed or inserted.
 * The cell also hands out IWBRect and IWBStrings interfaces from the same namespace.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID the runtime passes to QueryInterface when a COM object is cast
    /// to this type. It must match the IID the COM component exposes, or the cast throws
    /// InvalidCastException.
    /// </summary>
    [Guid("bf6203d4-78b9-4f21-b957-383efc43798a")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBCell
    {
        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes Text the default member, so a late-bound read or
        /// write of the cell itself resolves to this property.
        /// </summary>
        [DispId(0)]
        string Text
        {
            // Strings cross the boundary as BSTRs, and the marshaller copies the returned BSTR
            // into a managed string.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            set;
        }

        /// <summary>
        /// Row and Column have only getters. Giving either one a setter would add a vtable slot and
        /// shift every later member.
        /// </summary>
        [DispId(1)]
        int Row
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        int Column
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int ImageIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(3)]
            set;
        }

        /// <summary>
        /// BackgroundColor, TextColor and Font are passed as raw pointer-sized values, and
        /// EditorBrowsable(Never) hides them from IntelliSense. Nothing here converts them to a
        /// managed color or font object, so callers get the bare value.
        /// </summary>
        [DispId(4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr BackgroundColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(4)]
            set;
        }

        [DispId(5)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr TextColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(5)]
            set;
        }

        [DispId(6)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr Font
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(6)]
            set;
        }

        /// <summary>
        /// Let_Font carries no DispId, but as a member of a dual interface it still holds a vtable
        /// slot between the Font setter and Tag, so it must stay in this position.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Let_Font();

        /// <summary>
        /// Tag is marshalled as a VARIANT (UnmanagedType.Struct), so it accepts any value the
        /// marshaller can convert to a VARIANT.
        /// </summary>
        [DispId(7)]
        object Tag
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            [DispId(7)]
            set;
        }

        /// <summary>
        /// In COM interfaces a bool marshals as VARIANT_BOOL by default, so the COM side sees -1
        /// for true and 0 for false without any MarshalAs.
        /// </summary>
        [DispId(8)]
        bool Focused
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(9)]
        bool Selected
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(9)]
            set;
        }

        [DispId(10)]
        bool DropHilited
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(11)]
        bool ReadOnly
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Fixed, like Visible below, exposes only a getter, so neither can be changed through this
        /// interface.
        /// </summary>
        [DispId(12)]
        bool Fixed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }

        [DispId(13)]
        bool Modified
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(13)]
            set;
        }

        /// <summary>
        /// Rect and TextRect return the COM interface pointer as-is (UnmanagedType.Interface). The
        /// runtime wraps it as an IWBRect rather than copying the rectangle into managed values.
        /// </summary>
        [DispId(14)]
        IWBRect Rect
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
        }

        [DispId(15)]
        IWBRect TextRect
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(16)]
        bool Visible
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(17)]
        bool Editable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(17)]
            set;
        }

        /// <summary>
        /// EnsureVisible and Refresh are not PreserveSig, so a failing HRESULT from the COM object
        /// is thrown as an exception instead of being returned.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnsureVisible();

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();

        /// <summary>
        /// The text-layout properties take enum values, which marshal as their underlying integer.
        /// An integer cast to one of these enums that matches no named value still reaches the COM
        /// object unchanged.
        /// </summary>
        [DispId(20)]
        DG_HorizontalTextAlignment HorizontalTextAlignment
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(21)]
        DG_VerticalTextAlignment VerticalTextAlignment
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(22)]
        DG_BreakingTextFormat BreakingTextFormat
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(23)]
        DG_TruncatingTextFormat TruncatingTextFormat
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(23)]
            set;
        }

        [DispId(24)]
        DG_BreakingLineFormat BreakingLineFormat
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Format is a plain int with no enum, so nothing on the managed side limits its range.
        /// </summary>
        [DispId(25)]
        int Format
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(26)]
        DGC_CheckKind CheckKind
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(27)]
        DGC_CheckStyle CheckStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(27)]
            set;
        }

        /// <summary>
        /// CheckStateChecked and CheckStateInactive are separate bool properties with their own
        /// DispIds, so each is read and written on its own.
        /// </summary>
        [DispId(28)]
        bool CheckStateChecked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(28)]
            set;
        }

        [DispId(29)]
        bool CheckStateInactive
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(29)]
            set;
        }

        /// <summary>
        /// EditStyle follows the same enum-as-integer marshalling as CheckKind.
        /// </summary>
        [DispId(30)]
        DGC_EditStyle EditStyle
        {
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Strings has only a getter, so callers cannot replace the IWBStrings object. As the last
        /// slot, it is where new members can be appended without shifting existing ones.
        /// </summary>
        [DispId(31)]
        IWBStrings Strings
        {
            [DispId(31)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
