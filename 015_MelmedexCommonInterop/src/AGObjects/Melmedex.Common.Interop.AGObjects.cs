/*
 * Declares the managed view of an unmanaged dual COM selection interface. It is imported rather
 * than implemented here, so every member call goes through the runtime-callable wrapper to the
 * native object, and no managed state is kept between calls. The members read and change what is
 * selected and what is transiently highlighted, run hit detection and picking, and control display
 * modes. Most results come back as int flags or counts, through out parameters, or as COM
 * interface pointers typed either as other interfaces in this namespace or as raw IUnknown or
 * IDispatch objects; fixed three-element double arrays carry coordinates. Bulk queries pass a
 * count by reference beside an IntPtr that the caller must read with Marshal itself. Because the
 * interface is imported, declaration order fixes each member's vtable slot and each DispId fixes
 * the number late-bound IDispatch callers use, so neither may change if calls are to reach the
 * right native function.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IAGSelect Interface
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1787eb17-b269-4f6b-bfde-7ca977ff433a")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAGSelect
    {
        
        /// <summary>
        /// SelectSetDirty property
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int SelectSetDirty
        {
            // The getter repeats the property's DispId so that a late-bound call through IDispatch
            // and an early-bound call through the vtable reach the same native member.
            // InternalCall means the accessor has no managed body, and the runtime forwards it
            // through the COM wrapper. With the default HRESULT handling of imported interfaces, a
            // failing native call surfaces here as an exception rather than as a returned code.
            // The int that comes back is whatever the native side reports, and managed code
            // enforces no range on it.
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The [param: In] on the setter marks the incoming value as marshaled only toward the
            // native object, so nothing is copied back into the caller's variable. The type is int
            // rather than bool, so any integer the caller passes reaches the native side
            // unchanged; this declaration does not limit it to zero and one. The getter and setter
            // of one COM property take consecutive vtable slots in the order declared, so dropping
            // an accessor or moving it away from its pair would shift every later member.
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// TransientSetDirty property
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        int TransientSetDirty
        {
            // This accessor reads its flag straight from the native object on each access, because
            // the interface holds no field to cache it. Two reads in a row can therefore return
            // different values if native code changed the transient set between them. Code that
            // needs a stable value for a decision should read it once into a local.
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // This setter shares DispId 2 with its getter. IDispatch tells the two apart by the
            // invoke kind, property get versus property put, not by a separate number. That is why
            // a property pair carries one id, while the get_ and put_ method pairs further down,
            // such as the edge and vertex display modes, need two ids each.
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// TransientSetFrozen property
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        int TransientSetFrozen
        {
            // This int flag is read directly from the native object, like the two dirty flags
            // above. DispIds 1 to 3 follow declaration order here, but that is not a rule the
            // interface keeps throughout, since later ids skip numbers. New members belong at the
            // end with new ids, because renumbering an existing id would send late-bound callers
            // that still use the old number to a different member.
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The new value is a single int passed by value with In only, so the setter has no way
            // to report an outcome except by throwing when the native call returns a failure
            // HRESULT. Whether the native object applies it at once is not visible from this
            // declaration.
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// NumTransientSelections property
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        int NumTransientSelections
        {
            // Only a getter is declared, so the count is read-only from managed code and the
            // property takes a single vtable slot. Adding a setter here would push every later
            // member down one slot and break early-bound calls. The count is fetched from the
            // native object on every read, so a loop that uses it as its bound re-queries it on
            // each evaluation. If the loop body changes the transient set, the bound moves with
            // it.
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// PickMode property
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        Melmedex.Common.Interop.AGGfx.PickMode PickMode
        {
            // The type is an enum from the graphics interop namespace and is marshaled as its
            // underlying integral value. If the native side returns a number that matches no named
            // member, it still arrives as that enum type without error, since C# enums may hold
            // any value of their underlying type. Code that switches on the result therefore needs
            // a default branch.
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Any value of the enum type is passed to the native side unchanged, including an
            // integer cast to it that matches no named member. Managed code does no validation
            // before the native call, so an unsupported value can only be rejected there, by a
            // failure HRESULT surfacing as an exception.
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// HitDetect method
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void HitDetect([System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bsTip, [System.Runtime.InteropServices.In()] int accumulate, out int bRedraw);
        
        /// <summary>
        /// Pick method
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Pick([System.Runtime.InteropServices.In()] int lFlags, out int nSelected);
        
        /// <summary>
        /// ClearTransientSet method
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearTransientSet();
        
        /// <summary>
        /// ClearSelection method
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearSelection();
        
        /// <summary>
        /// GetCursor method
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetCursor(out int pCursor);
        
        /// <summary>
        /// SetGStream3d method
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGStream3d([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pGStream);
        
        /// <summary>
        /// DrawTransientSet method
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void DrawTransientSet();
        
        /// <summary>
        /// DrawSelectSet method
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void DrawSelectSet();
        
        /// <summary>
        /// SetBrowser method
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetBrowser([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pBrowser);

        /// <summary>
        /// Takes no arguments and returns nothing, so its only managed outcomes are a normal return
        /// or an exception from a failing HRESULT. It still needs DispId 16 and its current
        /// position between SetBrowser and SetWindowSize, so that dispatch calls and vtable calls
        /// stay aligned with the native interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResetDrawable();
        
        /// <summary>
        /// SetWindowSize method
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetWindowSize([System.Runtime.InteropServices.In()] int width, [System.Runtime.InteropServices.In()] int height, [System.Runtime.InteropServices.In()] int iHorzRes, [System.Runtime.InteropServices.In()] int iVertRes);
        
        /// <summary>
        /// ViewOrientationChanged method
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ViewOrientationChanged();

        /// <summary>
        /// The screen position goes in as two ints by value, and the result comes back through a
        /// single out float, which interop passes to the native side as a pointer to one four-byte
        /// float. Because the parameter is out, C# needs no initial value before the call. The
        /// value is defined only when the call returns without throwing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HitPoint([System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y, out float pPoint);
        
        /// <summary>
        /// Takes no parameters, so the call acts only on state held inside the native object, and
        /// the managed caller cannot narrow what it applies to. A failure HRESULT from the native
        /// side surfaces as an exception, and it is the only feedback this method gives.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteSelection();
        
        /// <summary>
        /// CurrentTransientType property
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        int CurrentTransientType
        {
            // A read-only property, declared with a getter only like NumTransientSelections, so it
            // occupies one vtable slot. The value comes back directly as the call's result. The
            // similarly named method at DispId 34 instead hands its int back through an out
            // parameter. Each access calls into the native object, and no managed copy is kept.
            [System.Runtime.InteropServices.DispId(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// SetMultiPickSelection method
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMultiPickSelection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object topo, [System.Runtime.InteropServices.In()] int icntrl, [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.agmTypes.ansSelectionInfo selInfo, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] hcoord, [System.Runtime.InteropServices.In()] ref int isel);
        
        /// <summary>
        /// SetMultiPickTransientSelection method
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMultiPickTransientSelection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object topo, [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.agmTypes.ansSelectionInfo selInfo);
        
        /// <summary>
        /// getSelListSize method
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int getSelListSize();
        
        /// <summary>
        /// GetTransientListIndex method
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetTransientListIndex([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object _BIDL_NAME_0000, out Melmedex.Common.Interop.agmTypes.ansSelectionInfo selInfo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] [System.Runtime.InteropServices.Out()] double[] hcoord);
        
        /// <summary>
        /// Is2DSingleFilter method
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Is2DSingleFilter(out int result);
        
        /// <summary>
        /// getBodyListSize method
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getBodyListSize(out int size);
        
        /// <summary>
        /// IsSameBody method
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void IsSameBody([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object item1, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object item2, out int bodytest);
        
        /// <summary>
        /// getBodyColor method
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void getBodyColor([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object item);
        
        /// <summary>
        /// OnKeyUp method
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnKeyUp([System.Runtime.InteropServices.In()] short keyCode, [System.Runtime.InteropServices.In()] short shift);
        
        /// <summary>
        /// OnMouseButtonDown method
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnMouseButtonDown();
        
        /// <summary>
        /// HitDetectBox method
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HitDetectBox(int lFlags, int minx, int miny, int maxx, int maxy);
        
        /// <summary>
        /// getCurrentTransientIndex method
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getCurrentTransientIndex(out int index);
        
        /// <summary>
        /// ansGetCurrentTransientType method
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ansGetCurrentTransientType(out int flag);
        
        /// <summary>
        /// CopyTransientSelections method
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyTransientSelections();
        
        /// <summary>
        /// ClearCopyTransientSet method
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearCopyTransientSet();
        
        /// <summary>
        /// SelectionBoundingBox method
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SelectionBoundingBox(out double minx, out double miny, out double maxx, out double maxy);
        
        /// <summary>
        /// GetSelectListIndex method
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetSelectListIndex([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object item);
        
        /// <summary>
        /// IsSketching method
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void IsSketching(out int flag);
        
        /// <summary>
        /// ansClearSelectionSet method
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ansClearSelectionSet();
        
        /// <summary>
        /// GetMinZoomLevel method
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetMinZoomLevel([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double level);
        
        /// <summary>
        /// removeSelectionRecord method
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeSelectionRecord([System.Runtime.InteropServices.In()] int i);
        
        /// <summary>
        /// removeSelectionRecordsOutsideRange method
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeSelectionRecordsOutsideRange([System.Runtime.InteropServices.In()] Melmedex.Common.Interop.agmTypes.ansTopoType _BIDL_NAME_0000, [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.agmTypes.ansTopoType _BIDL_NAME_0001);
        
        /// <summary>
        /// removeFirst1DSelRecord method
        /// </summary>
        [System.Runtime.InteropServices.DispId(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeFirst1DSelRecord();
        
        /// <summary>
        /// removeFirst2DSelRecord method
        /// </summary>
        [System.Runtime.InteropServices.DispId(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeFirst2DSelRecord();
        
        /// <summary>
        /// removeFirstSketchSelRecord method
        /// </summary>
        [System.Runtime.InteropServices.DispId(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeFirstSketchSelRecord();
        
        /// <summary>
        /// removeFirstFaceSelRecord method
        /// </summary>
        [System.Runtime.InteropServices.DispId(47)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeFirstFaceSelRecord();
        
        /// <summary>
        /// removeAll1DSelRecord method
        /// </summary>
        [System.Runtime.InteropServices.DispId(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeAll1DSelRecord();
        
        /// <summary>
        /// removeAll2DSelRecord method
        /// </summary>
        [System.Runtime.InteropServices.DispId(49)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeAll2DSelRecord();
        
        /// <summary>
        /// removeAllSketchSelRecord method
        /// </summary>
        [System.Runtime.InteropServices.DispId(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeAllSketchSelRecord();
        
        /// <summary>
        /// removeAllFaceSelRecord method
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeAllFaceSelRecord();
        
        /// <summary>
        /// removeAllBodySelRecord method
        /// </summary>
        [System.Runtime.InteropServices.DispId(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeAllBodySelRecord();
        
        /// <summary>
        /// ClearPostSelectionRecord method
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearPostSelectionRecord();
        
        /// <summary>
        /// getPostSelectionRecordListSize method
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getPostSelectionRecordListSize(out int _BIDL_NAME_0000);
        
        /// <summary>
        /// ansExchangeSelectionRecord method
        /// </summary>
        [System.Runtime.InteropServices.DispId(55)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ansExchangeSelectionRecord([System.Runtime.InteropServices.In()] int index1, [System.Runtime.InteropServices.In()] int index2);
        
        /// <summary>
        /// ansReverseSelectionRecordOrder method
        /// </summary>
        [System.Runtime.InteropServices.DispId(56)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ansReverseSelectionRecordOrder();
        
        /// <summary>
        /// getValidSelectionListSize method
        /// </summary>
        [System.Runtime.InteropServices.DispId(57)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getValidSelectionListSize(out int _BIDL_NAME_0000);
        
        /// <summary>
        /// getCurveSelectionListSize method
        /// </summary>
        [System.Runtime.InteropServices.DispId(58)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getCurveSelectionListSize(out int _BIDL_NAME_0000);
        
        /// <summary>
        /// getDimenSelListSize method
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getDimenSelListSize(out int _BIDL_NAME_0000);
        
        /// <summary>
        /// get0DSelListSize method
        /// </summary>
        [System.Runtime.InteropServices.DispId(60)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get0DSelListSize(out int _BIDL_NAME_0000);
        
        /// <summary>
        /// get1DSelListSize method
        /// </summary>
        [System.Runtime.InteropServices.DispId(61)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get1DSelListSize(out int _BIDL_NAME_0000);
        
        /// <summary>
        /// get2DSelListSize method
        /// </summary>
        [System.Runtime.InteropServices.DispId(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get2DSelListSize(out int _BIDL_NAME_0000);
        
        /// <summary>
        /// getSelectionRecordTopo method
        /// </summary>
        [System.Runtime.InteropServices.DispId(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getSelectionRecordTopo([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppRecord);
        
        /// <summary>
        /// getSelectionRecordTopoType method
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getSelectionRecordTopoType([System.Runtime.InteropServices.In()] int index, out Melmedex.Common.Interop.agmTypes.ansTopoType type);
        
        /// <summary>
        /// getSelectionRecordInfo method
        /// </summary>
        [System.Runtime.InteropServices.DispId(65)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getSelectionRecordInfo([System.Runtime.InteropServices.In()] int index, out Melmedex.Common.Interop.agmTypes.ansSelectionInfo selInfo);
        
        /// <summary>
        /// GetSelectionRecordCoordIUO method
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetSelectionRecordCoordIUO([System.Runtime.InteropServices.In()] int index, out double x, out double y, out double z);
        
        /// <summary>
        /// getSelectionRecordSelMode method
        /// </summary>
        [System.Runtime.InteropServices.DispId(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getSelectionRecordSelMode([System.Runtime.InteropServices.In()] int index, out int selMode);
        
        /// <summary>
        /// getSelectionRecordCtrl method
        /// </summary>
        [System.Runtime.InteropServices.DispId(68)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getSelectionRecordCtrl([System.Runtime.InteropServices.In()] int index, out int flag);
        
        /// <summary>
        /// IsLoopSelection method
        /// </summary>
        [System.Runtime.InteropServices.DispId(69)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void IsLoopSelection(out int result);
        
        /// <summary>
        /// CopyBackTransientSelections method
        /// </summary>
        [System.Runtime.InteropServices.DispId(70)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyBackTransientSelections();
        
        /// <summary>
        /// CheckRemoveInactiveSelections method
        /// </summary>
        [System.Runtime.InteropServices.DispId(71)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CheckRemoveInactiveSelections([System.Runtime.InteropServices.In()] int _remove);
        
        /// <summary>
        /// getSelSetListSize method
        /// </summary>
        [System.Runtime.InteropServices.DispId(72)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getSelSetListSize(out int _BIDL_NAME_0000);
        
        /// <summary>
        /// MultiSelectionState method
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int MultiSelectionState();
        
        /// <summary>
        /// IsSelectedEdge method
        /// </summary>
        [System.Runtime.InteropServices.DispId(74)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsSelectedEdge();
        
        /// <summary>
        /// IsSelectedDimension method
        /// </summary>
        [System.Runtime.InteropServices.DispId(75)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsSelectedDimension();
        
        /// <summary>
        /// IsSelectedConstraint method
        /// </summary>
        [System.Runtime.InteropServices.DispId(76)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsSelectedConstraint();
        
        /// <summary>
        /// GetSelectedEdge method
        /// </summary>
        [System.Runtime.InteropServices.DispId(77)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsEdge GetSelectedEdge();
        
        /// <summary>
        /// GetSelectedDimension method
        /// </summary>
        [System.Runtime.InteropServices.DispId(78)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsDimension GetSelectedDimension();
        
        /// <summary>
        /// IsSelectedWireEdge method
        /// </summary>
        [System.Runtime.InteropServices.DispId(79)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsSelectedWireEdge();
        
        /// <summary>
        /// GetSelectedWireEdgebyIndex method
        /// </summary>
        [System.Runtime.InteropServices.DispId(80)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsWireEdge3d GetSelectedWireEdgebyIndex([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// GetNumSelectedWireEdge method
        /// </summary>
        [System.Runtime.InteropServices.DispId(81)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumSelectedWireEdge();
        
        /// <summary>
        /// GetSelectedWireBody method
        /// </summary>
        [System.Runtime.InteropServices.DispId(82)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsBody GetSelectedWireBody();
        
        /// <summary>
        /// GetSelectedWireBodybyIndex method
        /// </summary>
        [System.Runtime.InteropServices.DispId(83)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsBody GetSelectedWireBodybyIndex([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// IsSelectedWireBody method
        /// </summary>
        [System.Runtime.InteropServices.DispId(84)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsSelectedWireBody();
        
        /// <summary>
        /// IsSelected3dEdge method
        /// </summary>
        [System.Runtime.InteropServices.DispId(85)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsSelected3dEdge();
        
        /// <summary>
        /// GetSelectedWireEdge method
        /// </summary>
        [System.Runtime.InteropServices.DispId(86)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsWireEdge3d GetSelectedWireEdge();
        
        /// <summary>
        /// GetSelectedBody method
        /// </summary>
        [System.Runtime.InteropServices.DispId(87)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsBody GetSelectedBody();
        
        /// <summary>
        /// Select2dBySN method
        /// </summary>
        [System.Runtime.InteropServices.DispId(88)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Select2dBySN([System.Runtime.InteropServices.In()] uint sn, [System.Runtime.InteropServices.In()] double xs, [System.Runtime.InteropServices.In()] double ys);
        
        /// <summary>
        /// Select2dPoint method
        /// </summary>
        [System.Runtime.InteropServices.DispId(89)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Select2dPoint([System.Runtime.InteropServices.In()] uint idNum, [System.Runtime.InteropServices.In()] double xs, [System.Runtime.InteropServices.In()] double ys);
        
        /// <summary>
        /// IsSelectedFeature method
        /// </summary>
        [System.Runtime.InteropServices.DispId(90)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsSelectedFeature();
        
        /// <summary>
        /// GetNumSelectedWireBody method
        /// </summary>
        [System.Runtime.InteropServices.DispId(91)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumSelectedWireBody();
        
        /// <summary>
        /// Select2dEdge method
        /// </summary>
        [System.Runtime.InteropServices.DispId(92)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Select2dEdge([System.Runtime.InteropServices.In()] uint idNum, [System.Runtime.InteropServices.In()] double xs, [System.Runtime.InteropServices.In()] double ys);
        
        /// <summary>
        /// getSelFeatureSize method
        /// </summary>
        [System.Runtime.InteropServices.DispId(93)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int getSelFeatureSize();
        
        /// <summary>
        /// SelectSpot method
        /// </summary>
        [System.Runtime.InteropServices.DispId(97)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SelectSpot([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.In()] double xs, [System.Runtime.InteropServices.In()] double ys, [System.Runtime.InteropServices.In()] double zs);
        
        /// <summary>
        /// Selection2dExists method
        /// </summary>
        [System.Runtime.InteropServices.DispId(98)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Selection2dExists();
        
        /// <summary>
        /// BodiesSelected method
        /// </summary>
        [System.Runtime.InteropServices.DispId(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int BodiesSelected();
        
        /// <summary>
        /// MultipleBodiesSelected method
        /// </summary>
        [System.Runtime.InteropServices.DispId(102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int MultipleBodiesSelected();
        
        /// <summary>
        /// isBodyGroupSelected method
        /// </summary>
        [System.Runtime.InteropServices.DispId(103)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int isBodyGroupSelected();
        
        /// <summary>
        /// GetBody method
        /// </summary>
        [System.Runtime.InteropServices.DispId(104)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetBody([System.Runtime.InteropServices.In()] int i);
        
        /// <summary>
        /// OnlyBodiesSelected method
        /// </summary>
        [System.Runtime.InteropServices.DispId(105)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int OnlyBodiesSelected();
        
        /// <summary>
        /// HUDToggle method
        /// </summary>
        [System.Runtime.InteropServices.DispId(106)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HUDToggle(int _BIDL_NAME_0000);
        
        /// <summary>
        /// clearDirectionRef method
        /// </summary>
        [System.Runtime.InteropServices.DispId(107)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void clearDirectionRef();
        
        /// <summary>
        /// GetSelectedBodyGroup method
        /// </summary>
        [System.Runtime.InteropServices.DispId(108)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsBodyGroup GetSelectedBodyGroup();
        
        /// <summary>
        /// removeFirstBodySelRecord method
        /// </summary>
        [System.Runtime.InteropServices.DispId(109)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeFirstBodySelRecord();
        
        /// <summary>
        /// ShowTopologicalConnections method
        /// </summary>
        [System.Runtime.InteropServices.DispId(110)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowTopologicalConnections(Melmedex.Common.Interop.agmTypes.ansTopoRelation relation);
        
        /// <summary>
        /// get_EdgeDisplayMode method
        /// </summary>
        [System.Runtime.InteropServices.DispId(111)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_EdgeDisplayMode([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// put_EdgeDisplayMode method
        /// </summary>
        [System.Runtime.InteropServices.DispId(112)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void put_EdgeDisplayMode([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.In()] int flag, [System.Runtime.InteropServices.In()] int draw);
        
        /// <summary>
        /// IsSelectedFace method
        /// </summary>
        [System.Runtime.InteropServices.DispId(113)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsSelectedFace();
        
        /// <summary>
        /// GetNumSelectedFace method
        /// </summary>
        [System.Runtime.InteropServices.DispId(114)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetNumSelectedFace(out int size);
        
        /// <summary>
        /// GetSelectedFace method
        /// </summary>
        [System.Runtime.InteropServices.DispId(115)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsFace GetSelectedFace();
        
        /// <summary>
        /// GetSelectedFacebyIndex method
        /// </summary>
        [System.Runtime.InteropServices.DispId(116)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsFace GetSelectedFacebyIndex([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// IsSelectedSurfaceBody method
        /// </summary>
        [System.Runtime.InteropServices.DispId(117)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsSelectedSurfaceBody();
        
        /// <summary>
        /// GetNumSelectedSurfaceBody method
        /// </summary>
        [System.Runtime.InteropServices.DispId(118)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumSelectedSurfaceBody();
        
        /// <summary>
        /// GetSelectedSurfaceBody method
        /// </summary>
        [System.Runtime.InteropServices.DispId(119)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsBody GetSelectedSurfaceBody();
        
        /// <summary>
        /// GetSelectedSurfaceBodybyIndex method
        /// </summary>
        [System.Runtime.InteropServices.DispId(120)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsBody GetSelectedSurfaceBodybyIndex([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// DragSpotIfSelected method
        /// </summary>
        [System.Runtime.InteropServices.DispId(121)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DragSpotIfSelected([System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y, out int bRedraw);
        
        /// <summary>
        /// IsSelectedSurfaceFace method
        /// </summary>
        [System.Runtime.InteropServices.DispId(122)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsSelectedSurfaceFace();
        
        /// <summary>
        /// GetNumSelectedSolidBody method
        /// </summary>
        [System.Runtime.InteropServices.DispId(123)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumSelectedSolidBody();
        
        /// <summary>
        /// IsSelectedSolidBody method
        /// </summary>
        [System.Runtime.InteropServices.DispId(124)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsSelectedSolidBody();
        
        /// <summary>
        /// GetSelectedSolidBodybyIndex method
        /// </summary>
        [System.Runtime.InteropServices.DispId(125)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsBody GetSelectedSolidBodybyIndex([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// FaceDisplayMode property
        /// </summary>
        [System.Runtime.InteropServices.DispId(126)]
        int FaceDisplayMode
        {
            // Unlike the edge and vertex display modes, which appear as separate get_ and put_
            // methods with their own DispIds and extra index or draw arguments, the face display
            // mode is a true COM property. Both its accessors share DispId 126 and take no index,
            // so it applies as one value rather than per item.
            [System.Runtime.InteropServices.DispId(126)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter takes only the new int value, with no draw argument like the one
            // put_VertexDisplayMode receives. Whether this change triggers a redraw is therefore
            // left entirely to the native side. The value is In only, and managed code checks no
            // range before passing it on.
            [System.Runtime.InteropServices.DispId(126)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// get_VertexDisplayMode method
        /// </summary>
        [System.Runtime.InteropServices.DispId(127)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_VertexDisplayMode();
        
        /// <summary>
        /// put_VertexDisplayMode method
        /// </summary>
        [System.Runtime.InteropServices.DispId(128)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void put_VertexDisplayMode([System.Runtime.InteropServices.In()] int flag, [System.Runtime.InteropServices.In()] int draw);
        
        /// <summary>
        /// OnToggleSelection method
        /// </summary>
        [System.Runtime.InteropServices.DispId(129)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnToggleSelection();
        
        /// <summary>
        /// GetNumPostSelectedBody method
        /// </summary>
        [System.Runtime.InteropServices.DispId(130)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumPostSelectedBody();
        
        /// <summary>
        /// GetPostSelectedBodybyIndex method
        /// </summary>
        [System.Runtime.InteropServices.DispId(131)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsBody GetPostSelectedBodybyIndex([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// GetSelectionSetAtIndex method
        /// </summary>
        [System.Runtime.InteropServices.DispId(132)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AGObjects.IAnsSelectionSet GetSelectionSetAtIndex([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// GetSelectionSetCount method
        /// </summary>
        [System.Runtime.InteropServices.DispId(133)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetSelectionSetCount();
        
        /// <summary>
        /// IsFaceNormalFilterNeeded method
        /// </summary>
        [System.Runtime.InteropServices.DispId(134)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsFaceNormalFilterNeeded();
        
        /// <summary>
        /// IsSurfaceAxisFilterNeeded method
        /// </summary>
        [System.Runtime.InteropServices.DispId(135)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsSurfaceAxisFilterNeeded();
        
        /// <summary>
        /// SetPreference method
        /// </summary>
        [System.Runtime.InteropServices.DispId(136)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPreference([System.Runtime.InteropServices.In()] Melmedex.Common.Interop.agmTypes.ansPrefsFeatureToSelMgr itemCode, [System.Runtime.InteropServices.In()] int _value);
        
        /// <summary>
        /// IsShareTopologySelected method
        /// </summary>
        [System.Runtime.InteropServices.DispId(137)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsShareTopologySelected();
        
        /// <summary>
        /// GetSelectedSolidBodies method
        /// </summary>
        [System.Runtime.InteropServices.DispId(138)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetSelectedSolidBodies([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref int nBodies, out System.IntPtr selectedSolidBodies);
        
        /// <summary>
        /// GetSelectedSurfaceBodies method
        /// </summary>
        [System.Runtime.InteropServices.DispId(139)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetSelectedSurfaceBodies([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref int nBodies, out System.IntPtr selectedSurfaceBodies);
        
        /// <summary>
        /// GetSelectedWireBodies method
        /// </summary>
        [System.Runtime.InteropServices.DispId(140)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetSelectedWireBodies([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref int nBodies, out System.IntPtr selectedWireBodies);
        
        /// <summary>
        /// GetSelectedFaces method
        /// </summary>
        [System.Runtime.InteropServices.DispId(141)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetSelectedFaces([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref int nFaces, out System.IntPtr selectedFaces);
        
        /// <summary>
        /// GetSelectedWireEdges method
        /// </summary>
        [System.Runtime.InteropServices.DispId(142)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetSelectedWireEdges([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref int nWireEdges, out System.IntPtr selectedWireEdges);
        
        /// <summary>
        /// get_PFPointDisplayMode method
        /// </summary>
        [System.Runtime.InteropServices.DispId(143)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_PFPointDisplayMode();
    }
}
