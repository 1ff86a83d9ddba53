/*
 * Declares a dual COM interface that the .NET runtime matches to a native object by its GUID, so a
 * runtime-callable wrapper cast to this type gives early-bound calls through the vtable and
 * late-bound calls through IDispatch. Members are bound to vtable slots in the order they are
 * declared and to the DispIds on their attributes. Each property's accessors carry the same DispId
 * as the property, so get and put resolve to one dispatch member. The On… members return delegate
 * objects through read-only properties rather than declaring .NET events.
 */
namespace Melmedex.Common.Interop.WBControls {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.ComponentModel;
    
    /// <summary>
    /// The runtime uses this IID for QueryInterface when a COM object is cast to this interface. If
    /// it changes, the cast fails even though every member signature still matches.
    /// </summary>
    [Guid("b4d31955-fd6e-4f15-ac82-c7512a6b420d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IWBListView {
        
        /// <summary>
        /// This DispId is negative, which COM reserves for standard dispatch members. The property
        /// is hidden from IntelliSense but still occupies its vtable slot, so it must stay in
        /// place.
        /// </summary>
        [DispId(-509)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr DrawWidth {
            [DispId(-509)]
            get;
            // In-only marshaling passes the new value to the native setter and copies nothing
            // back, which is the same pattern every setter here follows.
            [DispId(-509)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The name is marshaled as a BSTR. The second argument goes by reference as a VARIANT, so
        /// the caller must pass an object variable rather than a literal.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBPropertyGroup AddGroup(
                    [In(), MarshalAs(UnmanagedType.BStr)] string bstrName, 
                    [In(), MarshalAs(UnmanagedType.Struct)] ref object pvntExpand);
        
        [DispId(2)]
        void DrawList();
        
        [DispId(3)]
        void ClearList();
        
        /// <summary>
        /// The lookup key is a by-reference VARIANT, so any value a VARIANT can hold can be passed.
        /// Which kinds the native side accepts is not set by this declaration.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBPropertyGroup FindGroup(
                    [In(), MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);
        
        [DispId(5)]
        IWBPropertyItem SelectedItem {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get; 
            [DispId(5)]
            [param: In(), MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Unlike the lookup and remove methods, this one passes its VARIANT by value, so the
        /// caller can pass a value directly without a ref local.
        /// </summary>
        [DispId(6)]
        void ActivateItem(
                    [In(), MarshalAs(UnmanagedType.Struct)] object vntName);
        
        /// <summary>
        /// A bool in a COM interface marshals as VARIANT_BOOL by default, and every bool member
        /// here relies on that default.
        /// </summary>
        [DispId(7)]
        bool UpperHalfWindow(
                    [In()] int x, 
                    [In()] int y);
        
        /// <summary>
        /// The CoordType enum crosses the boundary as its underlying integer, so its numeric values
        /// must match those the native object expects.
        /// </summary>
        [DispId(8)]
        int GetRightCorner([In()] CoordType coordtype, 
                    [In()] int xcoord, 
                    [In()] int ycoord);
        
        [DispId(9)]
        int ScreenCoord([In()] CoordType coordtype, 
                    [In()] int coord);
        
        [DispId(10)]
        int HitTest(
                    [In()] int x, 
                    [In()] int y);
        
        /// <summary>
        /// The font comes back as a bare IDispatch wrapped in object, so callers reach its members
        /// through late binding or a cast to a known interface.
        /// </summary>
        [DispId(11)]
        object Font {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(12)]
        bool AutoSize {
            [DispId(12)]
            get; 
            [DispId(12)]
            [param: In()]
            set;
        }
        
        [DispId(13)]
        object ItemValue {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(13)]
            [param: In(), MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// IntPtr keeps the full window handle on both 32-bit and 64-bit processes, where an int
        /// would truncate it.
        /// </summary>
        [DispId(14)]
        IntPtr hWnd {
            [DispId(14)]
            get;
        }

        [DispId(15)]
        IWBRect ClientRect {
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(16)]
        IWBRect WindowRect {
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// This is declared as a method taking an int, so C# callers invoke it with parentheses
        /// instead of through an indexer.
        /// </summary>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBRect get_NameValueRect([In()] int i);

        [DispId(18)]
        int NameWidth {
            [DispId(18)]
            get;
        }

        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBPropertyItem SelectItem(
                    [In(), MarshalAs(UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// The item is passed as a pointer to an interface pointer. The caller must pass a ref
        /// variable, and the variable may hold a different wrapper after the call.
        /// </summary>
        [DispId(20)]
        int GetIndex(
                    [In(), MarshalAs(UnmanagedType.Interface)] ref IWBPropertyItem ppSelItem);
        
        /// <summary>
        /// ItemCount and GetItem are separate calls, so each step of an enumeration makes its own
        /// round trip to the native object.
        /// </summary>
        [DispId(21)]
        int ItemCount();
        
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBPropertyItem GetItem([In()] int index);
        
        [DispId(23)]
        void EnsureVisible(
                    [In(), MarshalAs(UnmanagedType.BStr)] string itemName, 
                    [In()] int partialyVisible);
        
        [DispId(24)]
        void RemoveGroup(
                    [In(), MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);
        
        [DispId(25)]
        void Refresh();
        
        /// <summary>
        /// The value is returned as an int, not a bool, so callers must compare it numerically.
        /// </summary>
        [DispId(26)]
        int ReadOnly {
            [DispId(26)]
            get;
        }
        
        /// <summary>
        /// A group count is exposed twice: once here as a property and once as the GetGroupCount
        /// method, each under its own DispId.
        /// </summary>
        [DispId(27)]
        int GroupCount {
            [DispId(27)]
            get;
        }
        
        [DispId(28)]
        void UpdateItemValueFromControls();

        /// <summary>
        /// Like DrawWidth, this is hidden from IntelliSense and typed as IntPtr, so callers must
        /// pass values of that type rather than an int or a Color.
        /// </summary>
        [DispId(29)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr BackgroundColor {
            [DispId(29)]
            get; 
            [DispId(29)]
            [param: In()]
            set;
        }

        [DispId(30)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr TextColor {
            [DispId(30)]
            get; 
            [DispId(30)]
            [param: In()]
            set;
        }
        
        [DispId(31)]
        string CheckedImagePath {
            [DispId(31)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; 
            [DispId(31)]
            [param: In(), MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(32)]
        string UncheckedImagePath {
            [DispId(32)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; 
            [DispId(32)]
            [param: In(), MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(33)]
        bool ManualValidate {
            [DispId(33)]
            get; 
            [DispId(33)]
            [param: In()]
            set;
        }
        
        [DispId(34)]
        AppearanceConstants Appearance {
            [DispId(34)]
            get; 
            [DispId(34)]
            [param: In()]
            set;
        }
        
        [DispId(35)]
        BorderStyleConstants BorderStyle {
            [DispId(35)]
            get; 
            [DispId(35)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The property is write-only. Reading it is a compile-time error, because there is no
        /// getter slot.
        /// </summary>
        [DispId(36)]
        bool ComboboxSearchBehaviorOn {
            [DispId(36)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The global:: prefix makes the delegate type resolve from the root namespace whatever
        /// else is in scope. Like every On… member here, the returned object is produced by the
        /// native side, and the interface exposes no setter to replace it.
        /// </summary>
        [DispId(5242881)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyDown {
            [DispId(5242881)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242882)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyUp {
            [DispId(5242882)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242883)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyPress {
            [DispId(5242883)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242884)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseDown {
            [DispId(5242884)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242885)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseMove {
            [DispId(5242885)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242886)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseUp {
            [DispId(5242886)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242887)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseWheel {
            [DispId(5242887)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242888)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnChange {
            [DispId(5242888)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242901)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnScroll {
            [DispId(5242901)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242902)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDisplayContextMenu {
            [DispId(5242902)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242903)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnActivated {
            [DispId(5242903)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242904)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterGroupExpanded {
            [DispId(5242904)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242905)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterGroupCollapsed {
            [DispId(5242905)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242906)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGroupSelect {
            [DispId(5242906)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242907)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGroupSelected {
            [DispId(5242907)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242908)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDoDialog {
            [DispId(5242908)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242909)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCheck {
            [DispId(5242909)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242910)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDoubleClick {
            [DispId(5242910)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242911)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnButtonClick {
            [DispId(5242911)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The DispIds of these delegate getters are not all consecutive, so a new member needs its
        /// DispId checked against the native type library rather than derived from its neighbour.
        /// </summary>
        [DispId(5242913)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnEdit {
            [DispId(5242913)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242914)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSelectionChange {
            [DispId(5242914)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5242915)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnControlActivated {
            [DispId(5242915)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Like Font, this returns an untyped IDispatch, so its members are reached only through
        /// late binding.
        /// </summary>
        [DispId(6291457)]
        object EqnSolver {
            [DispId(6291457)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(6291458)]
        bool MixedValidate {
            [DispId(6291458)]
            get;
            [DispId(6291458)]
            [param: In()]
            set;
        }
        
        [DispId(6291459)]
        IntPtr ParentHwnd {
            [DispId(6291459)]
            get;
        }
        
        /// <summary>
        /// These two delegate getters sit among the members in the higher DispId block, and their
        /// vtable position follows their place in the declaration.
        /// </summary>
        [DispId(6291460)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnBeforeChange {
            [DispId(6291460)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(6291461)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterChange {
            [DispId(6291461)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The enum value crosses as its underlying integer, in both directions.
        /// </summary>
        [DispId(6291462)]
        enumThousandSeparatorValidation ThousandSeparatorValidation {
            [DispId(6291462)]
            get;
            [DispId(6291462)]
            [param: In()]
            set;
        }
        
        [DispId(6291463)]
        int GetGroupCount();
        
        /// <summary>
        /// The parameter name says the index is zero-based, but this declaration does not enforce a
        /// range. An out-of-range index fails in the native code and surfaces as a COMException.
        /// </summary>
        [DispId(6291464)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBPropertyGroup GetGroup([In()] int nGroupIndexZeroBased);
        
        /// <summary>
        /// This is the last member, so a new member appended after it takes the next vtable slot
        /// and leaves the existing slots unchanged.
        /// </summary>
        [DispId(6291465)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSliderMovement {
            [DispId(6291465)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
