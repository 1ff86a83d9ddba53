/*
 * Declares the managed proxy for a COM slider control. Creating an instance activates the coclass
 * registered under the class GUID. Every member is an extern InternalCall stub, so the runtime
 * forwards each property access or method call to the native object through IWBSliderCtrl, and no
 * managed logic runs. The members carry distinct dispatch IDs from 0 to 0x2c, so late-bound
 * callers reach the same entries by number. Range, selection, ticks and value are held by the
 * native control, and the stubs impose no call order.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FCanCreate marks the coclass as creatable, so `new` activates it by this GUID.
    /// ClassInterfaceType.None means no class interface is generated, so late-bound callers see
    /// only the members of IWBSliderCtrl. Changing the GUID would make creation target a different
    /// registered class.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("E14A17B9-35A4-4E68-BEBE-F26A087B1B03")]
    public class _WBSliderCtrlClass : IWBSliderCtrl
    {
        /// <summary>
        /// DispId 0 is the COM default member, so a late-bound caller that reads or assigns the
        /// object itself without naming a member reaches this property. Value at DispId 12 is a
        /// separate entry, and the shown code does not tie the two together.
        /// </summary>
        [DispId(0)]
        public virtual extern int _Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }

        [DispId(1)]
        public virtual extern int LargeChange { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [DispId(2)]
        public virtual extern int SmallChange { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        /// <summary>
        /// Max and Min each set one bound per call, while SetRange further down passes both bounds
        /// in a single call. Which one to use depends on whether an intermediate state with only
        /// one bound changed matters to the native control.
        /// </summary>
        [DispId(3)]
        public virtual extern int Max { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        [DispId(4)]
        public virtual extern int Min { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

        [DispId(5)]
        public virtual extern SliderOrientation Orientation { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

        /// <summary>
        /// In COM interop methods a bool marshals as VARIANT_BOOL by default. The same applies to
        /// AutoTicks, Enabled, ToolTips, DownIsLeft, FixedLength and NoThumb.
        /// </summary>
        [DispId(6)]
        public virtual extern bool SelectRange { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }

        [DispId(7)]
        public virtual extern int SelStart { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(8)]
        public virtual extern int SelLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }

        [DispId(9)]
        public virtual extern bool AutoTicks { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }

        [DispId(10)]
        public virtual extern SliderTickStyle TickStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }

        [DispId(11)]
        public virtual extern int TickFrequency { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        [DispId(12)]
        public virtual extern int Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        [DispId(13)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; }

        /// <summary>
        /// This property has a getter only. IntPtr is pointer-sized, so the handle value fits on
        /// both 32-bit and 64-bit processes without truncation.
        /// </summary>
        [DispId(14)]
        public virtual extern IntPtr hWnd { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }

        [DispId(15)]
        public virtual extern BorderStyle BorderStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void ClearSel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern int GetNumTicks();

        /// <summary>
        /// Marshalled as a BSTR in both directions. Getting converts the native string to a managed
        /// one, and setting allocates a BSTR copy of the managed string for the call.
        /// </summary>
        [DispId(0x12)]
        public virtual extern string Text { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x13)]
        public virtual extern SliderTextPosition TextPosition { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [param: In] set; }

        [DispId(20)]
        public virtual extern AppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

        /// <summary>
        /// Each rectangle property returns a COM interface pointer wrapped as IWBRect rather than a
        /// value type. Every read makes a native call and gets back an object, so cache the result
        /// if it is used repeatedly.
        /// </summary>
        [DispId(0x15)]
        public virtual extern IWBRect ClientRect { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x16)]
        public virtual extern IWBRect WindowRect { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern void SetFocus();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        public virtual extern void Refresh();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        public virtual extern void ClearTicks();
        [DispId(0x1a)]
        public virtual extern IWBRect ChannelRect { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x1b)]
        public virtual extern int ThumbLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] get; }

        [DispId(0x1c)]
        public virtual extern IWBRect ThumbRect { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Both parameters here are passed In as a plain int. Results from GetNumTicks and GetTick
        /// come straight from the native control with no managed range checking.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        public virtual extern int GetTick([In] int lIndex1Based);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern void SetTick([In] int lPos);
        /// <summary>
        /// SetSel takes two int positions in one call, while SelStart and SelLength above are
        /// separate properties set one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        public virtual extern void SetSel([In] int lSelStart, [In] int lSelEnd);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        public virtual extern void SetRange([In] int lMinPos, [In] int lMaxPos);
        [DispId(0x21)]
        public virtual extern bool ToolTips { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] get; }

        [DispId(0x22)]
        public virtual extern bool DownIsLeft { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] [param: In] set; }

        [DispId(0x23)]
        public virtual extern bool FixedLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] [param: In] set; }

        [DispId(0x24)]
        public virtual extern bool NoThumb { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] [param: In] set; }

        /// <summary>
        /// OnKeyDown and the other On... members are getter-only and return an IAnsDelegate
        /// interface pointer. Callers receive the native delegate object and work through it, and
        /// they cannot assign a replacement.
        /// </summary>
        [DispId(0x25)]
        public virtual extern IAnsDelegate OnKeyDown { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x26)]
        public virtual extern IAnsDelegate OnKeyUp { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x27)]
        public virtual extern IAnsDelegate OnKeyPress { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(40)]
        public virtual extern IAnsDelegate OnMouseUp { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x29)]
        public virtual extern IAnsDelegate OnMouseDown { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x2a)]
        public virtual extern IAnsDelegate OnMouseMove { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x2b)]
        public virtual extern IAnsDelegate OnScroll { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// This is the last dispatch entry, 0x2c. A new member needs an unused DispId that matches
        /// the interface definition.
        /// </summary>
        [DispId(0x2c)]
        public virtual extern IAnsDelegate OnDisplayContextMenu { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
