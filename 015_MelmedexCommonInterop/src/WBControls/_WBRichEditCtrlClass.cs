/*
 * Exposes a native rich edit control to managed code as a COM-imported class, whose GUID names the
 * COM class and whose FCanCreate flag lets callers construct it with new. Each member is an extern
 * with InternalCall and no managed body, so every call and property access goes through COM
 * interop to the native object. ClassInterfaceType.None means no class interface is generated, and
 * the members are reached as the IWBRichEditCtrl interface the class implements. The class holds
 * no fields, so every value read here comes straight from the native control at the time of the
 * call. Because no member uses PreserveSig, a failing HRESULT from the native side surfaces as a
 * managed exception, not as a return value.
 */
namespace Melmedex.Common.Interop.WBControls;

[System.Diagnostics.CodeAnalysis.SuppressMessage("Sonarqube", "S101: Rename this class to match the pascal case naming rule.", Justification = "Needed for interoperability.")]
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("7cca4aab-856a-4fc3-98a8-bd01c33f23f8")]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
public class _WBRichEditCtrlClass : IWBRichEditCtrl {
    /// <summary>
    /// Each accessor repeats the property's DispId 1, so a late-bound caller sees one property with
    /// a get and a put under the same dispatch id, not two separate members.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern string Text {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    [System.Runtime.InteropServices.DispId(2)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual extern nint Font {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(2)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual extern void Let_Font();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(3)]
    public virtual extern void Refresh();

    [System.Runtime.InteropServices.DispId(4)]
    public virtual extern WordWrapType WrapText {
        // WordWrapType values cross as the enum's underlying integer, so each member's number has
        // to equal the value the native control uses.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    [System.Runtime.InteropServices.DispId(5)]
    public virtual extern AppearanceConstants Appearance {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    [System.Runtime.InteropServices.DispId(6)]
    public virtual extern BorderStyleConstants BorderStyle {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern void Copy();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(8)]
    public virtual extern void Cut();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(9)]
    public virtual extern void Paste();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(10)]
    public virtual extern bool CanPaste([System.Runtime.InteropServices.In] int lFormat = 0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(11)]
    public virtual extern bool Undo();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(12)]
    public virtual extern bool CanUndo();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(13)]
    public virtual extern void EmptyUndoBuffer();

    [System.Runtime.InteropServices.DispId(14)]
    public virtual extern nint hWnd {
        // Only a getter is declared, so assigning hWnd does not compile, and nint matches the
        // pointer size of the running process.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        get;
    }

    [System.Runtime.InteropServices.DispId(15)]
    public virtual extern int LineCount {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        get;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(16)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    public virtual extern string GetLine([System.Runtime.InteropServices.In] int lIndexZeroBased);

    [System.Runtime.InteropServices.DispId(17)]
    public virtual extern int FirstVisibleLine {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        get;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(18)]
    public virtual extern int get_CharIndexForLine([System.Runtime.InteropServices.In] int lLineIndexZeroBased = -1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(19)]
    public virtual extern int get_LineIndexForChar([System.Runtime.InteropServices.In] int lCharIndexZeroBased = -1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(20)]
    public virtual extern int get_LineLengthForChar([System.Runtime.InteropServices.In] int lCharIndexZeroBased = -1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(21)]
    public virtual extern void LineScroll([System.Runtime.InteropServices.In] int lLines);

    [System.Runtime.InteropServices.DispId(22)]
    public virtual extern int SelStart {
        // SelStart and SelLength are separate properties, so setting a selection through them
        // takes two separate calls to the native control.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    [System.Runtime.InteropServices.DispId(23)]
    public virtual extern int SelLength {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    [System.Runtime.InteropServices.DispId(24)]
    public virtual extern string SelText {
        // SelText has the same BSTR marshalling in both directions as Text, with In on the put.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(25)]
    public virtual extern void Clear();

    [System.Runtime.InteropServices.DispId(26)]
    public virtual extern bool ReadOnly {
        // ReadOnly crosses as a bool on both get and put.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(26)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(26)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    [System.Runtime.InteropServices.DispId(27)]
    public virtual extern string TextFromFile {
        // Only a setter is declared, so TextFromFile is write-only and reading it does not
        // compile; the value is sent as a BSTR.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(27)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    [System.Runtime.InteropServices.DispId(28)]
    public virtual extern object OnKeyDown {
        // Only a getter is declared, so this property cannot be assigned, and the result is
        // marshalled as IDispatch into a managed object that wraps the returned COM object. The
        // same holds for each event property down to OnDblClick.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(28)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get;
    }

    [System.Runtime.InteropServices.DispId(29)]
    public virtual extern object OnKeyUp {
        // Get-only and IDispatch-marshalled, the same as OnKeyDown.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(29)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get;
    }

    [System.Runtime.InteropServices.DispId(30)]
    public virtual extern object OnKeyPress {
        // Get-only and IDispatch-marshalled, the same as OnKeyDown.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get;
    }

    [System.Runtime.InteropServices.DispId(31)]
    public virtual extern object OnMouseDown {
        // Get-only and IDispatch-marshalled, the same as OnKeyDown.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(31)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get;
    }

    [System.Runtime.InteropServices.DispId(32)]
    public virtual extern object OnMouseMove {
        // Get-only and IDispatch-marshalled, the same as OnKeyDown.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get;
    }

    [System.Runtime.InteropServices.DispId(33)]
    public virtual extern object OnMouseUp {
        // Get-only and IDispatch-marshalled, the same as OnKeyDown.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get;
    }

    [System.Runtime.InteropServices.DispId(34)]
    public virtual extern object OnClick {
        // Get-only and IDispatch-marshalled, the same as OnKeyDown.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(34)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get;
    }

    [System.Runtime.InteropServices.DispId(35)]
    public virtual extern object OnDblClick {
        // Get-only and IDispatch-marshalled, the same as OnKeyDown.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(35)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get;
    }

    [System.Runtime.InteropServices.DispId(36)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGotFocus {
        // Unlike the event members above, OnGotFocus returns the typed IAnsDelegate marshalled as
        // an interface, so callers use that interface directly instead of a plain object.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(36)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    [System.Runtime.InteropServices.DispId(37)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnLostFocus {
        // Typed the same way as OnGotFocus, as IAnsDelegate marshalled as an interface.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(37)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
}
