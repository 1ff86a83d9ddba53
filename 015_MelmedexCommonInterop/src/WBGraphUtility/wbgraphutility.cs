/*
 * Declares three dual COM interfaces through which managed code drives an unmanaged graph
 * component: one for markers, steps, selection and undo settings, one for a set of axes, and one
 * for a list of doubles. The interfaces hold no managed state. The runtime forwards each call to
 * the COM object that implements the GUID, either through the vtable or through IDispatch using
 * the DispId. Because these are ComImport interfaces, declaration order fixes the vtable slots, so
 * members must not be reordered, inserted or removed.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGraphUtility
{
    #region InterfaceClasses
    #pragma warning disable 108

    /// <summary>
    /// The GUID must equal the interface ID the unmanaged server answers to in QueryInterface; if
    /// it does not, casting the COM object to this interface throws InvalidCastException.
    /// </summary>
    [ComImport()]
    [GuidAttribute("e4f5783a-fcf6-4a86-8cfc-a557dab6d320")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IWBGMarkers
    {
        /// <summary>
        /// Each DispId must match the server's dispatch ID for late-bound callers. The numbers here
        /// are not contiguous, so a member must use the server's value rather than the next free
        /// number.
        /// </summary>
        [DispId(2)]
        void RemoveValueStyle([In] Double _value, [In] WBMarkerStyle style);
        [DispId(3)]
        void Clear();
        /// <summary>
        /// Only a setter is declared, so the snap value cannot be read back through this interface.
        /// </summary>
        [DispId(4)]
        Double SnapGrid { [DispId(4)]  [param: In] set; }
        [DispId(5)]
        int Count  { [DispId(5)] get; }
        /// <summary>
        /// Paired with Count for walking markers by index; no range check is done on the managed
        /// side.
        /// </summary>
        [DispId(6)]
        Double get_NthValue([In] int idx);
        [DispId(7)]
        WBMarkerStyle get_NthStyle([In] int idx);
        [DispId(8)]
        int CountSelected { [DispId(8)] get; }
        [DispId(9)]
        Double get_NthValueSelected([In] int idx);
        [DispId(10)]
        WBMarkerStyle get_NthStyleSelected([In] int idx);
        [DispId(11)]
        void Parameters([In] Double start, [In] Double min, [In] Double max);
        [DispId(12)]
        void UIMode([In] WBMarkerUIMode mode);
        [DispId(13)]
        void TextStringsRange(
            [In, MarshalAs(UnmanagedType.BStr)]string start, 
            [In, MarshalAs(UnmanagedType.BStr)]string min,
            [In, MarshalAs(UnmanagedType.BStr)]string max, 
            [In, MarshalAs(UnmanagedType.BStr)]string constantTimeStr);
        /// <summary>
        /// By default COM interop marshals bool as VARIANT_BOOL, so true crosses as -1 and false as
        /// 0.
        /// </summary>
        [DispId(14)]
        bool ParameterAdjusterVisible { [DispId(14)] get; [DispId(14)] [param: In] set; }
        [DispId(15)]
        bool CanAddMarker([In] WBMarkerStyle style,  Double _value);
        [DispId(17)]
        bool SilentMode { [DispId(17)] [param: In] set; }
        [DispId(18)]
        void SetExtents([In] Double valMin, [In] Double valMax);
        [DispId(19)]
        bool Validate { [DispId(19)] get; [DispId(19)] [param: In] set; }
        [DispId(20)]
        bool SolutionPointsVisible { [DispId(20)] get; [DispId(20)] [param: In] set; }
        [DispId(21)]
        bool ForbiddenAreasVisible { [DispId(21)] get; [DispId(21)] [param: In] set; }
        [DispId(22)]
        Double GraphicsSelectionMin { [DispId(22)] get; [DispId(22)] [param: In] set; }
        [DispId(23)]
        Double GraphicsSelectionMax { [DispId(23)] get; [DispId(23)] [param: In] set; }
        [DispId(24)]
        void GraphicsSelectionClear();
        [DispId(25)]
        bool SingleLineAdjuster { [DispId(25)] get; [DispId(25)] [param: In] set; }
        [DispId(26)]
        void TextStringsLegend(
            [In, MarshalAs(UnmanagedType.BStr)]string solutionPoints, 
            [In, MarshalAs(UnmanagedType.BStr)]string timeSecondsStr,
            [In, MarshalAs(UnmanagedType.BStr)]string resultSetStr, 
            [In, MarshalAs(UnmanagedType.BStr)]string resultSetConstraintsStr,
            [In, MarshalAs(UnmanagedType.BStr)]string normalizedStr, 
            [In, MarshalAs(UnmanagedType.BStr)]string stepResetConstraintsStr,
            [In, MarshalAs(UnmanagedType.BStr)]string stepResetStr);
        [DispId(27)]
        bool AllowKeysForEdit { [DispId(27)] get; [DispId(27)] [param: In] set; }
        [DispId(28)]
        void DeleteSelection();
        [DispId(29)]
        void Undo();
        [DispId(30)]
        void Redo();
        [DispId(31)]
        bool ResultSetVisible { [DispId(31)] get; [DispId(31)] [param: In] set; }
        [DispId(32)]
        void ResetUndoRedoStacks();
        [DispId(33)]
        bool Lock { [DispId(33)] get; [DispId(33)] [param: In] set; }
        [DispId(34)]
        void ClearAllByStyle([In] WBMarkerStyle style);
        [DispId(35)]
        void DeleteRange([In] WBMarkerStyle style,  [In] Double value1,  [In] Double value2);
        [DispId(36)]
        WBLineMarkersSubType SubType { [DispId(36)] get; [DispId(36)] [param: In] set; }
        [DispId(37)]
        bool GraphicsSelectionEnable { [DispId(37)] get; [DispId(37)] [param: In] set; }
        [DispId(38)]
        Double CrtFramePosition { [DispId(38)] get; [DispId(38)] [param: In] set; }
        [DispId(39)]
        bool FramePositionVisible { [DispId(39)] get; [DispId(39)] [param: In] set; }
        [DispId(40)]
        bool FramePositionEnable { [DispId(40)] get; [DispId(40)] [param: In] set; }
        [DispId(41)]
        bool ScrollBarVisible { [DispId(41)] get; [DispId(41)] [param: In] set; }
        [DispId(42)]
        bool UseUndoRedoStacks { [DispId(42)] get; [DispId(42)] [param: In] set; }
        [DispId(43)]
        int StepsNumber { [DispId(43)] get; [DispId(43)] [param: In] set; }
        /// <summary>
        /// C# cannot declare a named indexed property, so the COM property's put and get appear as
        /// set_ and get_ methods. Both use DispId 44, as the accessors of one COM property must.
        /// </summary>
        [DispId(44)]
        void set_StepEndAt([In] int stepIndex, [In] Double _value);
        [DispId(44)]
        Double get_StepEndAt([In] int stepIndex);
        [DispId(45)]
        void AddSelectedStepBar([In] int stepIndex,  bool vbClearStepSelection,  bool vbInvert);
        [DispId(46)]
        int SteppedVariablesNumber { [DispId(46)] get; [DispId(46)] [param: In] set; }
        /// <summary>
        /// Same accessor pair pattern as StepEndAt, indexed by both curve and step.
        /// </summary>
        [DispId(47)]
        void set_VariableEnableAtStep([In] int curveIndex,  [In] int stepIndex,  [In] bool flag);
        [DispId(47)]
        bool get_VariableEnableAtStep([In] int curveIndex,  [In] int stepIndex);
        [DispId(48)]
        bool StepsVisibility { [DispId(48)] get; [DispId(48)] [param: In] set; }
        [DispId(49)]
        int CountStepBarsSelected { [DispId(49)] get; }
        [DispId(50)]
        int get_NthCountStepBarSelected([In] int idx);
        [DispId(51)]
        void ClearSelectedStepBars();
        [DispId(52)]
        bool UseRegularLegend { [DispId(52)] get; [DispId(52)] [param: In] set; }
        [DispId(53)]
        bool AnimPointsVisible { [DispId(53)] get; [DispId(53)] [param: In] set; }
        /// <summary>
        /// _value and vbSort carry no [In] attribute, but as by-value parameters they are still
        /// passed in only.
        /// </summary>
        [DispId(54)]
        bool get_Add3([In] WBMarkerStyle style,  [In] int styleMisc,  [In] int _fixed, Double _value, bool vbSort);
        /// <summary>
        /// The string crosses as a BSTR. For the getter, the marshaler turns the returned BSTR into
        /// a managed string and frees it.
        /// </summary>
        [DispId(55)]
        void set_StepStringAt([In] int stepIndex, [In, MarshalAs(UnmanagedType.BStr)] string stepString);
        [DispId(55)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_StepStringAt([In] int stepIndex);
        [DispId(56)]
        void Sort();
    }
    #pragma warning restore 108

    [ComImport()]
    [GuidAttribute("4face9c8-2b6c-4624-b86b-c4b67eceaa2e")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IWBGMultiAxis
    {
        /// <summary>
        /// pNumList is marshaled as an IDispatch pointer, so the object passed must expose
        /// IDispatch; the label goes across as a BSTR.
        /// </summary>
        [DispId(1)]
        void AddAxis(
            [In, MarshalAs(UnmanagedType.BStr) ] String str, 
            [In] Double min, 
            [In] Double max, 
            [In, MarshalAs(UnmanagedType.IDispatch) ] Object pNumList, 
            [In] bool bLogarithmic);
        [DispId(2)]
        int AxesCount { [DispId(2)] get; }
        [DispId(3)]
        void AxesClear();
        /// <summary>
        /// Both color members take only an index, return nothing and are hidden from IntelliSense.
        /// They stay declared so that Simplified keeps its vtable slot.
        /// </summary>
        [DispId(4), EditorBrowsable(EditorBrowsableState.Never)]
        void get_AxisColor([In] int idx);
        [DispId(4), EditorBrowsable(EditorBrowsableState.Never)]
        void set_AxisColor([In] int idx);
        [DispId(5)]
        bool Simplified { [DispId(5)] get; [DispId(5)] [param: In] set; }
    }

    [ComImport()]
    [GuidAttribute("dd44704b-384f-4cae-8b4e-c34301737780")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IWBGNumList
    {
        /// <summary>
        /// get_Item, Insert and RemoveAt take a position, whereas Remove takes a Double value.
        /// </summary>
        [DispId(1)]
        Double get_Item([In] int position);
        [DispId(2)]
        int Count { [DispId(2)] get; }
        [DispId(3)]
        void Add([In] Double val);
        [DispId(4)]
        void Clear();
        [DispId(5)]
        void Insert([In] int position, [In] Double val);
        [DispId(6)]
        void Remove([In] Double val);
        [DispId(7)]
        void RemoveAt([In] int position);
    }
    #endregion //InterfaceClasses
}
