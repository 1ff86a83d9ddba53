/*
 * Declares managed wrappers for three COM classes: a list of doubles, a marker collection with
 * many display, selection, undo and step settings, and a description of several axes. Each class
 * is a ComImport type whose members are extern and have no managed body. The runtime forwards
 * every call to the registered COM object named by the class Guid, and DispId matches each member.
 * Creating an instance with new asks COM to create that object, so construction throws if the
 * server is not registered. Strings cross as BSTRs, and because no member sets PreserveSig, a
 * failing HRESULT reaches the caller as an exception.
 */
namespace Melmedex.Common.Interop.WBGraphUtility
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FCanCreate marks the class as creatable with new, and ClassInterfaceType.None means no extra
    /// class interface is generated, so members are reached through IWBGNumList or the class
    /// itself. The wrapper declares no fields, so all list contents live inside the COM object.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("018efd4d-4258-4b7f-aad0-277184146f70")]
    public class _WBGNumListClass : IWBGNumList
    {
        /// <summary>
        /// Positional access is read-only, since no setter exists. Replacing a value therefore
        /// takes the removal and insert members. Whether an out-of-range position fails is up to
        /// the COM side, and a failure arrives as an exception.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double get_Item([In] int position);
        /// <summary>
        /// Count is fetched from the COM object on every read, so a copy cached by the caller goes
        /// stale after any Add, Insert, Remove, RemoveAt or Clear.
        /// </summary>
        [DispId(2)]
        public virtual extern int Count { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([In] double val);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Insert([In] int position, [In] double val);
        /// <summary>
        /// Remove takes a value and RemoveAt takes a position. Passing an int to Remove still
        /// compiles through implicit conversion to double, but it then removes by value, not by
        /// position.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In] double val);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveAt([In] int position);
    }

    /// <summary>
    /// Several concerns sit behind one COM object here: marker values tagged with a WBMarkerStyle,
    /// a selected subset, graphics selection bounds, undo and redo, and numbered steps with
    /// per-variable flags and labels. Like the other classes it holds no managed state, so every
    /// property read goes back to COM.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("0926582e-6993-4b05-be36-5a9f94997abb")]
    public class _WBGMarkersClass : IWBGMarkers
    {
        /// <summary>
        /// Takes both a value and a style, so the caller must know the style of the marker it wants
        /// removed.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveValueStyle([In] double _value, [In] WBMarkerStyle style);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();
        /// <summary>
        /// SnapGrid, like SilentMode further down, has only a setter. Managed code cannot read the
        /// current value back and must keep its own copy if it needs one.
        /// </summary>
        [DispId(4)]
        public virtual extern double SnapGrid { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(5)]
        public virtual extern int Count { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// get_NthValue and get_NthStyle take the same idx parameter, so a loop over markers can
        /// read both the value and the style of each marker with one index.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double get_NthValue([In] int idx);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern WBMarkerStyle get_NthStyle([In] int idx);
        /// <summary>
        /// The selected accessors mirror Count, get_NthValue and get_NthStyle but cover the
        /// selected subset. An index that is valid in one family cannot be assumed valid in the
        /// other.
        /// </summary>
        [DispId(8)]
        public virtual extern int CountSelected { [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double get_NthValueSelected([In] int idx);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern WBMarkerStyle get_NthStyleSelected([In] int idx);
        /// <summary>
        /// All three doubles go in a single call, so they reach the COM object together rather than
        /// through separate property sets.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Parameters([In] double start, [In] double min, [In] double max);
        /// <summary>
        /// UIMode is a method, not a property, so the current mode cannot be read back through this
        /// class.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UIMode([In] WBMarkerUIMode mode);
        /// <summary>
        /// Each string is marshaled as a BSTR. A null C# string crosses as a null BSTR, and the COM
        /// side decides how to treat it.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void TextStringsRange([In, MarshalAs(UnmanagedType.BStr)] string start, [In, MarshalAs(UnmanagedType.BStr)] string min, [In, MarshalAs(UnmanagedType.BStr)] string max, [In, MarshalAs(UnmanagedType.BStr)] string constantTimeStr);
        [DispId(14)]
        public virtual extern bool ParameterAdjusterVisible { [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// The double here has no [In] attribute, which changes nothing: a double passed by value
        /// is only marshaled inward.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CanAddMarker([In] WBMarkerStyle style, double _value);
        [DispId(0x11)]
        public virtual extern bool SilentMode { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Both bounds arrive in one call, unlike the graphics selection bounds below, which take
        /// one property set each.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetExtents([In] double valMin, [In] double valMax);
        [DispId(0x13)]
        public virtual extern bool Validate { [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(20)]
        public virtual extern bool SolutionPointsVisible { [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x15)]
        public virtual extern bool ForbiddenAreasVisible { [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// GraphicsSelectionMin and GraphicsSelectionMax are separate properties, so setting a full
        /// range costs two COM calls. GraphicsSelectionClear and GraphicsSelectionEnable are
        /// separate members.
        /// </summary>
        [DispId(0x16)]
        public virtual extern double GraphicsSelectionMin { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x17)]
        public virtual extern double GraphicsSelectionMax { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GraphicsSelectionClear();
        [DispId(0x19)]
        public virtual extern bool SingleLineAdjuster { [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void TextStringsLegend([In, MarshalAs(UnmanagedType.BStr)] string solutionPoints, [In, MarshalAs(UnmanagedType.BStr)] string timeSecondsStr, [In, MarshalAs(UnmanagedType.BStr)] string resultSetStr, [In, MarshalAs(UnmanagedType.BStr)] string resultSetConstraintsStr, [In, MarshalAs(UnmanagedType.BStr)] string normalizedStr, [In, MarshalAs(UnmanagedType.BStr)] string stepResetConstraintsStr, [In, MarshalAs(UnmanagedType.BStr)] string stepResetStr);
        [DispId(0x1b)]
        public virtual extern bool AllowKeysForEdit { [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteSelection();
        /// <summary>
        /// Undo and Redo take no arguments and return nothing, so the call itself does not tell the
        /// caller whether anything changed. UseUndoRedoStacks and ResetUndoRedoStacks are separate
        /// members.
        /// </summary>
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Undo();
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Redo();
        [DispId(0x1f)]
        public virtual extern bool ResultSetVisible { [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResetUndoRedoStacks();
        [DispId(0x21)]
        public virtual extern bool Lock { [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearAllByStyle([In] WBMarkerStyle style);
        /// <summary>
        /// The signature does not fix the order of value1 and value2, so how a reversed pair is
        /// handled is left to the COM side.
        /// </summary>
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteRange([In] WBMarkerStyle style, [In] double value1, [In] double value2);
        /// <summary>
        /// WBLineMarkersSubType is an enum, so it crosses the boundary as its underlying integer.
        /// </summary>
        [DispId(0x24)]
        public virtual extern WBLineMarkersSubType SubType { [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x25)]
        public virtual extern bool GraphicsSelectionEnable { [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x26)]
        public virtual extern double CrtFramePosition { [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x27)]
        public virtual extern bool FramePositionVisible { [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(40)]
        public virtual extern bool FramePositionEnable { [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x29)]
        public virtual extern bool ScrollBarVisible { [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x2a)]
        public virtual extern bool UseUndoRedoStacks { [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x2b)]
        public virtual extern int StepsNumber { [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// set_StepEndAt and get_StepEndAt share DispId 0x2c. This is how an indexed COM property
        /// with a stepIndex argument shows up in C#, which has no named indexed properties. The
        /// setter's last argument is the value being assigned.
        /// </summary>
        [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_StepEndAt([In] int stepIndex, [In] double _value);
        [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double get_StepEndAt([In] int stepIndex);
        /// <summary>
        /// Neither bool has a MarshalAs attribute, so each is marshaled as a VARIANT_BOOL, the
        /// default for COM method parameters.
        /// </summary>
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddSelectedStepBar([In] int stepIndex, bool vbClearStepSelection, bool vbInvert);
        [DispId(0x2e)]
        public virtual extern int SteppedVariablesNumber { [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// This indexed property takes both curveIndex and stepIndex under one DispId, so each flag
        /// is addressed per variable and per step. The setter's third argument is the assigned
        /// value.
        /// </summary>
        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_VariableEnableAtStep([In] int curveIndex, [In] int stepIndex, [In] bool flag);
        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_VariableEnableAtStep([In] int curveIndex, [In] int stepIndex);
        [DispId(0x30)]
        public virtual extern bool StepsVisibility { [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x31)]
        public virtual extern int CountStepBarsSelected { [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Pairs with CountStepBarsSelected the way get_NthValueSelected pairs with CountSelected,
        /// and returns an int for the idx-th selected step bar.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_NthCountStepBarSelected([In] int idx);
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearSelectedStepBars();
        [DispId(0x34)]
        public virtual extern bool UseRegularLegend { [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x35)]
        public virtual extern bool AnimPointsVisible { [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Despite the get_ prefix, this is an ordinary method that takes five arguments and
        /// returns a bool. _value and vbSort have no [In] attribute but are passed by value, so
        /// they still only travel inward.
        /// </summary>
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_Add3([In] WBMarkerStyle style, [In] int styleMisc, [In] int _fixed, double _value, bool vbSort);
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_StepStringAt([In] int stepIndex, [In, MarshalAs(UnmanagedType.BStr)] string stepString);
        /// <summary>
        /// set_StepStringAt and get_StepStringAt form another indexed property, under DispId 0x37.
        /// The getter's BSTR result is converted into a managed string.
        /// </summary>
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_StepStringAt([In] int stepIndex);
        [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Sort();
    }

    /// <summary>
    /// Holds a set of axes inside one COM object. Axes are appended with AddAxis, counted through
    /// AxesCount and removed all at once with AxesClear. The class itself declares no fields.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("b6d617bd-8902-4ab5-ba9d-a45eb0285f29")]
    public class _WBGMultiAxisClass : IWBGMultiAxis
    {
        /// <summary>
        /// Each axis gets a label, a min and max, a list object and a logarithmic flag. The list
        /// argument is typed object and marshaled as an IDispatch pointer rather than a typed
        /// interface, so whatever is passed must be exposable through IDispatch.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddAxis([In, MarshalAs(UnmanagedType.BStr)] string str, [In] double min, [In] double max, [In, MarshalAs(UnmanagedType.IDispatch)] object pNumList, [In] bool bLogarithmic);
        [DispId(2)]
        public virtual extern int AxesCount { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AxesClear();
        /// <summary>
        /// Both accessors share DispId 4. EditorBrowsableState.Never keeps them out of completion
        /// lists, but they remain callable.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void get_AxisColor([In] int idx);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void set_AxisColor([In] int idx);
        /// <summary>
        /// Simplified is a read-write flag stored in the COM object. Reading it makes a COM call
        /// each time.
        /// </summary>
        [DispId(5)]
        public virtual extern bool Simplified { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
