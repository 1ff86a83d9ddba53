/*
 * Declares the managed view of a COM dual interface that describes one combo box drop-down ribbon
 * item, so .NET code can read and set its placement, text, style and sizing and obtain the
 * callback collections attached to it. The runtime forwards each call to the unmanaged object,
 * either through the interface's vtable or through IDispatch using the DispIds shown. Plain values
 * are get/set pairs. The filter collection and every callback collection are get-only, so callers
 * can only obtain them and never assign replacements.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBRibbonDriver
{
    /// <summary>
    /// ComImport with this Guid means the object is unmanaged and must answer QueryInterface for
    /// exactly this IID, or the cast throws InvalidCastException. InterfaceIsDual maps members to
    /// vtable slots in declaration order, so inserting, removing or reordering members misroutes
    /// early-bound calls even when the DispIds still match.
    /// </summary>
    [ComImport]
    [Guid("74be03c9-7c5a-4778-86ae-0d29c6b38aa6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBComboBoxDropDownInfo
    {
        /// <summary>
        /// Each accessor repeats its DispId and marshaling: the 32-bit integer crosses as I4, and
        /// In on the setter makes the value travel to the callee only.
        /// </summary>
        [DispId(1)] int TabId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: MarshalAs(UnmanagedType.I4), In] set; }
        [DispId(2)] int GroupId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: MarshalAs(UnmanagedType.I4), In] set; }
        [DispId(3)] int ParentId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: MarshalAs(UnmanagedType.I4), In] set; }
        /// <summary>
        /// The setter passes the string as a BSTR, and the getter converts the returned BSTR back
        /// into a managed string.
        /// </summary>
        [DispId(4)] string ExtensionName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(5)] string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        /// <summary>
        /// The enum crosses as a 32-bit integer, so its numeric values must equal those the COM
        /// side expects.
        /// </summary>
        [DispId(6)] RibbonButtonStyle Style { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [param: MarshalAs(UnmanagedType.I4), In] set; }
        [DispId(7)] string Caption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(8)] string Image { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(9)] string Tooltip { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        /// <summary>
        /// With no MarshalAs, a bool on a COM interface marshals as VARIANT_BOOL (true is -1, false
        /// is 0), not as a four-byte BOOL.
        /// </summary>
        [DispId(10)] bool BeginGroup { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [param: In] set; }
        /// <summary>
        /// MarshalAs Interface returns a typed interface pointer rather than a late-bound IDispatch
        /// object.
        /// </summary>
        [DispId(11)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl VisibilityFilters { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(12)] IWBActionCallbacks ActionCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(13)] IWBVisibilityCallbacks VisibilityCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(14)] IWBCheckStateCallbacks CheckStateCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(15)] IWBIgnoreItemCallbacks IgnoreItemCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(16)] int Width { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [param: MarshalAs(UnmanagedType.I4), In] set; }
        [DispId(17)] int DropDownWidth { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] [param: MarshalAs(UnmanagedType.I4), In] set; }
        [DispId(18)] IWBKillFocusCallbacks KillFocusCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(19)] IWBGetMethodCallbacks GetMethodCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(20)] IWBGetTextMethodCallbacks GetTextMethodCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(21)] IWBSetMethodCallbacks SetMethodCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(22)] IWBSetTextMethodCallbacks SetTextMethodCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// This is the final vtable slot, so any added member keeps the existing slots intact only
        /// if it is appended after it.
        /// </summary>
        [DispId(23)] IWBCustomFillCallbacks CustomFillCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
