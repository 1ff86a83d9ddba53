/*
 * Wraps a creatable COM class so managed code can construct it with new and drive it through
 * IWBGParallelCoord. The runtime supplies every extern body and forwards each call to the COM
 * object. The managed side holds no state and checks no argument, so only the COM object keeps the
 * values set here. Members that share a DispId are the get and put halves of one COM property.
 * Pairs taking an int are indexed properties split into get_ and set_ methods, while DesignString,
 * UseThresholdValue and ThresholdValue are plain properties.
 */
namespace Melmedex.Common.Interop.WBGraphUtility
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this Guid makes new create the registered COM class with this CLSID;
    /// ClassInterfaceType.None means no class interface is generated, so COM sees only the declared
    /// interfaces.
    /// </summary>
    [ComImport()]
    [Guid("865EE4A4-E59B-422C-8F7B-F3CD05B94102")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBGParallelCoordClass : IWBGParallelCoord
    {
        /// <summary>
        /// DispId 1 on both get_ShowSliders and set_ShowSliders marks them as the get and put of
        /// one property indexed by axis; the axis value reaches the COM object unchecked, and a
        /// failing HRESULT surfaces as an exception.
        /// </summary>
        [DispId(0x00000001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_ShowSliders([In()] int axis);
        
        [DispId(0x00000001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_ShowSliders([In()] int axis, [In()] bool val);
        
        [DispId(0x00000002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_SliderMin([In()] int axis);
        
        [DispId(0x00000002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_SliderMin([In()] int axis, [In()] double valMin);
        
        [DispId(0x00000003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_SliderMax([In()] int axis);
        
        [DispId(0x00000003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_SliderMax([In()] int axis, [In()] double valMax);
        
        /// <summary>
        /// pNumList is marshaled as an IDispatch pointer, so any object passed must be exposable
        /// through IDispatch; EditorBrowsable Never only hides this member from IntelliSense and
        /// does not stop calls to it.
        /// </summary>
        [DispId(0x00000004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void AddData([In(), MarshalAs(UnmanagedType.IDispatch)] object pNumList, [In()] double fittnessDistance);
        
        [DispId(0x00000005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_ShowTargets([In()] int axis);
        
        [DispId(0x00000005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_ShowTargets([In()] int axis, [In()] bool val);
        
        [DispId(0x00000006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HighlightAxis([In()] int idx);
        
        [DispId(0x00000006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HighlightAxis([In()] int idx, [In()] bool val);
        
        [DispId(0x00000007)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetHighlightDataGroupColor([In()] int idx);
        
        [DispId(0x00000008)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetHighlightDataGroup([In()] int idx);
        
        [DispId(0x00000009)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void SetHighlightDataGroup([In()] int idx, [In()] bool val);
        
        [DispId(0x0000000A)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearHighlightDataGroup();
        
        /// <summary>
        /// The returned IDispatch pointer arrives wrapped as a managed object, so it has to be cast
        /// or late-bound before its members can be used.
        /// </summary>
        [DispId(0x0000000B)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetHighlightDataGroupList();
        
        /// <summary>
        /// DesignString travels as a BSTR in both directions, and the marshaler converts it to and
        /// from a managed string.
        /// </summary>
        [DispId(0x0000000C)]
        public virtual extern string DesignString
        {
            [DispId(0x0000000C)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x0000000C)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(0x0000000D)]
        public virtual extern bool UseThresholdValue
        {
            [DispId(0x0000000D)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x0000000D)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(0x0000000E)]
        public virtual extern double ThresholdValue
        {
            [DispId(0x0000000E)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x0000000E)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
