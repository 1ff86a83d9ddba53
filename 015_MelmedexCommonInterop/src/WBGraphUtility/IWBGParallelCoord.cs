/*
 * Declares a dual COM interface that managed code uses to drive a native parallel-coordinates
 * component. It covers per-axis sliders, targets and highlights, data input, highlight-group
 * queries and three scalar properties. Each member is an InternalCall stub, so the runtime
 * forwards the call to the COM object behind the wrapper. Early-bound calls go through vtable
 * slots in declaration order, and late-bound calls go through the DispIds.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Melmedex.Common.Interop.WBGraphUtility
{
    /// <summary>
    /// The GUID is the interface ID, so casting a COM object to this type makes the runtime
    /// QueryInterface for it. An object that lacks the interface throws InvalidCastException. Keep
    /// the members in native vtable order, because reordering or inserting one shifts every later
    /// slot.
    /// </summary>
    [GuidAttribute("155620a0-0446-4bdf-8a91-539a68d81eba")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBGParallelCoord
    {

        /// <summary>
        /// This get_/set_ pair shares DispId 1, so IDispatch callers see one property indexed by
        /// axis, while C# sees two methods. A bool crosses as VARIANT_BOOL, and a failing HRESULT
        /// is thrown as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        bool get_ShowSliders([In] int axis);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void set_ShowSliders([In] int axis, [In] bool val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        double get_SliderMin([In] int axis);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void set_SliderMin([In] int axis, [In] double valMin);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        double get_SliderMax([In] int axis);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void set_SliderMax([In] int axis, [In] double valMax);

        /// <summary>
        /// pNumList is passed as an IDispatch pointer, so the argument must be a COM object that
        /// exposes IDispatch. EditorBrowsable Never only hides the member from IntelliSense.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void AddData([In, MarshalAs(UnmanagedType.IDispatch)] object pNumList, [In] double fittnessDistance);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool get_ShowTargets([In] int axis);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void set_ShowTargets([In] int axis, [In] bool val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        bool get_HighlightAxis([In] int idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void set_HighlightAxis([In] int idx, [In] bool val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetHighlightDataGroupColor([In] int idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        bool GetHighlightDataGroup([In] int idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void SetHighlightDataGroup([In] int idx, [In] bool val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void ClearHighlightDataGroup();

        /// <summary>
        /// The result arrives typed as object, so it has to be cast to a COM interface or used
        /// late-bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetHighlightDataGroupList();

        [DispId(12)]
        string DesignString
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Unlike the indexed pairs above, this is an ordinary property: get and set take separate
        /// vtable slots under one DispId.
        /// </summary>
        [DispId(13)]
        bool UseThresholdValue
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(14)]
        double ThresholdValue
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

    }
}
