/*
 * Declares runtime-callable wrappers for three COM classes: two describe a combo-box ribbon
 * control in its drop-down and drop-down-list forms, and one takes name and integer pairs through
 * addCustomData. Each class is a ComImport declaration whose Guid is the CLSID. Creating one with
 * new asks COM for that class, and every member call is forwarded to the COM object rather than
 * run in managed code. The two info classes share the same layout up to DispId 21. After that they
 * differ, so the two lists must be kept in step with the type library separately.
 */
namespace Melmedex.Common.Interop.WBRibbonDriver
{
    using Melmedex.Common.Interop.MelvirenCoreObjects;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    /// <summary>
    /// The Guid is the CLSID that COM looks up when this class is created. With
    /// ClassInterfaceType.None, no class interface is generated, so members are reached through
    /// IWBComboBoxDropDownInfo. FDual marks the interface as callable both through its vtable and
    /// late-bound through IDispatch by DispId.
    /// </summary>
    [Guid("04e6582b-7473-43a5-b29b-cf55f89b60e4")]
    [TypeLibType(TypeLibTypeFlags.FDual)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _WBComboBoxDropDownInfoClass : IWBComboBoxDropDownInfo
    {
        /// <summary>
        /// Each property repeats its DispId on the property and on both accessors. All three
        /// numbers must match the type library's numbering, because late-bound callers dispatch by
        /// number, not by name.
        /// </summary>
        [DispId(1)]
        public virtual extern int TabId { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In()] set; }

        /// <summary>
        /// GroupId and ParentId are plain integers passed straight to the COM object. Nothing here
        /// checks or validates them.
        /// </summary>
        [DispId(2)]
        public virtual extern int GroupId { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In()] set; }

        [DispId(3)]
        public virtual extern int ParentId { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In()] set; }

        /// <summary>
        /// String properties are marshalled as BSTR in both directions. The getter hands back a
        /// managed copy of the COM string, and the setter converts the managed string into a BSTR
        /// for the call.
        /// </summary>
        [DispId(4)]
        public virtual extern string ExtensionName { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// RibbonButtonStyle crosses the boundary as its underlying enum value. Numbers outside the
        /// declared members are passed through unchanged.
        /// </summary>
        [DispId(6)]
        public virtual extern RibbonButtonStyle Style { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In()] set; }

        [DispId(7)]
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(8)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(9)]
        public virtual extern string Tooltip { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The bool is marshalled with the runtime's default bool handling, since no MarshalAs
        /// override is given here.
        /// </summary>
        [DispId(10)]
        public virtual extern bool BeginGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In()] set; }

        /// <summary>
        /// VisibilityFilters and all the callback properties below are getter-only. The COM object
        /// supplies these instances, and callers cannot assign a different one. They work on the
        /// returned interface instead.
        /// </summary>
        [DispId(11)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl VisibilityFilters { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// With UnmanagedType.Interface, the runtime wraps the returned COM interface pointer in a
        /// managed wrapper typed as IWBActionCallbacks.
        /// </summary>
        [DispId(12)]
        public virtual extern IWBActionCallbacks ActionCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(13)]
        public virtual extern IWBVisibilityCallbacks VisibilityCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(14)]
        public virtual extern IWBCheckStateCallbacks CheckStateCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(15)]
        public virtual extern IWBIgnoreItemCallbacks IgnoreItemCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Width and DropDownWidth are separate settings: one for the control itself and one for
        /// its opened list. No units or ranges are enforced on the managed side.
        /// </summary>
        [DispId(16)]
        public virtual extern int Width { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] [param: In()] set; }

        [DispId(17)]
        public virtual extern int DropDownWidth { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [param: In()] set; }

        /// <summary>
        /// DispIds 18 to 23 carry on the numbering after the width properties. Inserting or
        /// reordering members without matching the type library would send calls to the wrong
        /// dispatch member.
        /// </summary>
        [DispId(18)]
        public virtual extern IWBKillFocusCallbacks KillFocusCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(19)]
        public virtual extern IWBGetMethodCallbacks GetMethodCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The text-specific getter here, DispId 20, has a setter counterpart at DispId 22 only in
        /// this drop-down class.
        /// </summary>
        [DispId(20)]
        public virtual extern IWBGetTextMethodCallbacks GetTextMethodCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(21)]
        public virtual extern IWBSetMethodCallbacks SetMethodCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(22)]
        public virtual extern IWBSetTextMethodCallbacks SetTextMethodCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// In this class, CustomFillCallbacks is DispId 23, because SetTextMethodCallbacks occupies
        /// 22.
        /// </summary>
        [DispId(23)]
        public virtual extern IWBCustomFillCallbacks CustomFillCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// This is a separate CLSID for the drop-down-list form, exposed through
    /// IWBComboBoxDropDownListInfo. Its members mirror the drop-down class up to DispId 21, with
    /// the same marshalling.
    /// </summary>
    [Guid("834269b2-1323-4865-9e91-48341c0b5ec3")]
    [TypeLibType(TypeLibTypeFlags.FDual)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _WBComboBoxDropDownListInfoClass : IWBComboBoxDropDownListInfo
    {
        /// <summary>
        /// Ids and text properties behave as in the drop-down class. They are still distinct extern
        /// members bound to this class's own interface.
        /// </summary>
        [DispId(1)]
        public virtual extern int TabId { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In()] set; }

        [DispId(2)]
        public virtual extern int GroupId { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In()] set; }

        [DispId(3)]
        public virtual extern int ParentId { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In()] set; }

        [DispId(4)]
        public virtual extern string ExtensionName { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        public virtual extern RibbonButtonStyle Style { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In()] set; }

        [DispId(7)]
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(8)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(9)]
        public virtual extern string Tooltip { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(10)]
        public virtual extern bool BeginGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In()] set; }

        [DispId(11)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl VisibilityFilters { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(12)]
        public virtual extern IWBActionCallbacks ActionCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(13)]
        public virtual extern IWBVisibilityCallbacks VisibilityCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(14)]
        public virtual extern IWBCheckStateCallbacks CheckStateCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(15)]
        public virtual extern IWBIgnoreItemCallbacks IgnoreItemCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(16)]
        public virtual extern int Width { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] [param: In()] set; }

        [DispId(17)]
        public virtual extern int DropDownWidth { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [param: In()] set; }

        [DispId(18)]
        public virtual extern IWBKillFocusCallbacks KillFocusCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(19)]
        public virtual extern IWBGetMethodCallbacks GetMethodCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The list form keeps GetTextMethodCallbacks at DispId 20 but declares no
        /// SetTextMethodCallbacks.
        /// </summary>
        [DispId(20)]
        public virtual extern IWBGetTextMethodCallbacks GetTextMethodCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// SetMethodCallbacks stays at DispId 21, the same number as in the drop-down class.
        /// </summary>
        [DispId(21)]
        public virtual extern IWBSetMethodCallbacks SetMethodCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Here CustomFillCallbacks is DispId 22, not 23 as in the drop-down class. Any code that
        /// addresses it by DispId has to use the number for the right class.
        /// </summary>
        [DispId(22)]
        public virtual extern IWBCustomFillCallbacks CustomFillCallbacks { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// A third CLSID, with ClassInterfaceType.None and FDual again. Its single member is reached
    /// through IWBComboCustomData.
    /// </summary>
    [Guid("f4560001-f71c-44de-ad57-e69f9ad1bd86")]
    [TypeLibType(TypeLibTypeFlags.FDual)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _WBComboCustomDataClass : IWBComboCustomData
    {
        /// <summary>
        /// bstrName is marshalled as a BSTR, and nValue as a 32-bit integer, into the COM method.
        /// Both are In-only, so nothing is copied back to the caller. The declaration returns void,
        /// so the runtime raises any failing HRESULT from the call as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void addCustomData([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In()] int nValue);
    }
}
