/*
 * Exposes a COM list-view control to managed code, and the runtime forwards every member to the
 * underlying COM object. Creating the class with new makes the runtime activate the COM class
 * registered under the Guid attribute and wrap it in a runtime callable wrapper. Each later call
 * marshals its arguments, dispatches to the COM object and converts the result back. The members
 * implement IWBListView, so code holding either the class or the interface reaches the same
 * object. Groups and items come back as IWBPropertyGroup and IWBPropertyItem pointers, geometry as
 * IWBRect, and events as IAnsDelegate objects read from get-only properties.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with ClassInterfaceType.None means the runtime adds no class interface of its own,
    /// so COM sees only IWBListView, and the Guid names the COM class to activate. The value 2
    /// passed to TypeLibType is the TypeLibTypeFlags.FCanCreate bit, which marks the class as
    /// creatable. Every member below is extern with InternalCall and MethodCodeType.Runtime, so it
    /// has no managed body, and a failed HRESULT from the COM object surfaces here as a managed
    /// exception.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [Guid("9d06c34a-8c83-4e2d-bf20-bf0f1c73d058")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _WBListViewClass : IWBListView
    {
        /// <summary>
        /// EditorBrowsable Never only hides this property from IntelliSense, and it stays callable.
        /// DrawWidth is typed IntPtr, so its size follows the process: 4 bytes in a 32-bit process
        /// and 8 in a 64-bit one.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern System.IntPtr DrawWidth
        {
            // The getter and setter share DispId -509, as both accessors of one automation
            // property must.
            [DispId(-509)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(-509)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// bstrName is marshaled as a BSTR and pvntExpand as a VARIANT passed by reference. The ref
        /// parameter carries only [In], so the marshaler converts the value for the callee and
        /// copies nothing back, and the caller's variable keeps its value. A null interface pointer
        /// from the COM object arrives as null.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IWBPropertyGroup AddGroup([In] [ MarshalAs( UnmanagedType.BStr)] string bstrName, [In] [ MarshalAs( UnmanagedType.Struct)] ref object pvntExpand);
        
        /// <summary>
        /// DrawList and ClearList take no arguments and return nothing. Their effect lives entirely
        /// in the COM object, so the only managed sign of failure is an exception from a failed
        /// HRESULT.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DrawList();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearList();
        
        /// <summary>
        /// The key goes as a VARIANT, so the caller may pass a string, a number or anything else
        /// the marshaler can turn into a VARIANT, and the COM object decides which kinds it
        /// accepts. As with AddGroup, [In] on the ref parameter stops any change from being copied
        /// back.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IWBPropertyGroup FindGroup([In] [ MarshalAs( UnmanagedType.Struct)] ref object pvntIndex);
        
        /// <summary>
        /// Both accessors use DispId 5. The getter returns an interface pointer, which arrives as
        /// null when the COM object returns none.
        /// </summary>
        public virtual extern IWBPropertyItem SelectedItem
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Unlike FindGroup, vntName is passed by value as a VARIANT, so the COM object gets no
        /// pointer back to the caller's variable.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ActivateItem([In] [ MarshalAs( UnmanagedType.Struct)] object vntName);
        
        /// <summary>
        /// The bool result uses the default COM marshaling for interface members, a two-byte
        /// VARIANT_BOOL in which true is -1 and false is 0, and the runtime maps it to a managed
        /// bool.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool UpperHalfWindow([In] int x, [In] int y);
        
        /// <summary>
        /// The CoordType enum is marshaled as its underlying integer, and both coordinates go over
        /// as plain 4-byte integers.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetRightCorner([In] CoordType coordtype, [In] int xcoord, [In] int ycoord);
        
        /// <summary>
        /// This takes a single coordinate with its CoordType rather than an x, y pair as
        /// GetRightCorner does, and the int it returns is whatever the COM object produces.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ScreenCoord([In] CoordType coordtype, [In] int coord);
        
        /// <summary>
        /// HitTest returns an int rather than an interface pointer, so no item object comes back
        /// from this call.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int HitTest([In] int x, [In] int y);
        
        /// <summary>
        /// Font is read-only here and comes back as an IDispatch pointer typed object, so callers
        /// use late binding or cast it to a known interface to work with it.
        /// </summary>
        public virtual extern object Font
        {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// AutoSize is marshaled as VARIANT_BOOL when read and when assigned.
        /// </summary>
        public virtual extern bool AutoSize
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// ItemValue travels as a VARIANT both ways. Reading it yields whatever managed type the
        /// marshaler builds from the VARIANT, for example an int, a string, or null for an empty
        /// VARIANT, so callers should test the type before casting.
        /// </summary>
        public virtual extern object ItemValue
        {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// hWnd is get-only and IntPtr-sized, so the handle fits in both 32-bit and 64-bit
        /// processes.
        /// </summary>
        public virtual extern System.IntPtr hWnd
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// ClientRect and WindowRect each return an IWBRect interface pointer. Every read is a new
        /// COM call, so a caller that needs one consistent value should read it once and keep the
        /// result.
        /// </summary>
        public virtual extern IWBRect ClientRect
        {
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern IWBRect WindowRect
        {
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// C# cannot declare a named indexed property, so this indexed property appears as its get_
        /// accessor method. Callers pass the index i and receive an IWBRect.
        /// </summary>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IWBRect get_NameValueRect([In] int i);
        
        /// <summary>
        /// NameWidth, like the other get-only properties below, rejects assignment at compile time.
        /// </summary>
        public virtual extern int NameWidth
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The item name goes as a BSTR, and the IWBPropertyItem result is null when the COM object
        /// returns no pointer.
        /// </summary>
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IWBPropertyItem SelectItem([In] [ MarshalAs( UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// ppSelItem is a ref interface pointer marked only [In]. The COM object receives the
        /// caller's item, but any pointer it writes back is not copied into the caller's variable.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetIndex([In] [ MarshalAs( UnmanagedType.Interface)] ref IWBPropertyItem ppSelItem);
        
        /// <summary>
        /// ItemCount is a method, not a property. Each call goes to the COM object, and nothing in
        /// this class caches the count between calls.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ItemCount();
        
        /// <summary>
        /// GetItem takes a plain int index. The COM object decides the valid range, and a failure
        /// outside it surfaces as an exception from the failed HRESULT.
        /// </summary>
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IWBPropertyItem GetItem([In] int index);
        
        /// <summary>
        /// itemName goes as a BSTR. partialyVisible is an int, not a bool, so it is passed as a
        /// 4-byte integer rather than a VARIANT_BOOL.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnsureVisible([In] [ MarshalAs( UnmanagedType.BStr)] string itemName, [In] int partialyVisible);
        
        /// <summary>
        /// RemoveGroup takes the same by-reference VARIANT key as FindGroup, with [In] blocking
        /// copy-back.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveGroup([In] [ MarshalAs( UnmanagedType.Struct)] ref object pvntIndex);
        
        /// <summary>
        /// Refresh, DrawList and UpdateItemValueFromControls are separate automation calls, and
        /// nothing in this class runs one as part of another.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// ReadOnly is get-only and typed int rather than bool, so callers receive the raw integer
        /// the COM object returns.
        /// </summary>
        public virtual extern int ReadOnly
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// GroupCount (DispId 27) and GetGroupCount (DispId 6291463) are separate automation
        /// members, and this class forwards each to the COM object on its own.
        /// </summary>
        public virtual extern int GroupCount
        {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateItemValueFromControls();
        
        /// <summary>
        /// Like DrawWidth, this property is hidden from IntelliSense and typed IntPtr, so its width
        /// changes with process bitness.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern System.IntPtr BackgroundColor
        {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// TextColor follows the same IntPtr, hidden-from-IntelliSense pattern as BackgroundColor,
        /// under DispId 30.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern System.IntPtr TextColor
        {
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// CheckedImagePath and UncheckedImagePath are strings marshaled as BSTR both ways, and a
        /// null string is sent as a null BSTR.
        /// </summary>
        public virtual extern string CheckedImagePath
        {
            [DispId(31)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        public virtual extern string UncheckedImagePath
        {
            [DispId(32)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ManualValidate and MixedValidate are separate bool properties under DispIds 33 and
        /// 6291458, each marshaled as VARIANT_BOOL.
        /// </summary>
        public virtual extern bool ManualValidate
        {
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Appearance and BorderStyle carry enums, marshaled as their underlying integers. The
        /// managed side does no range check, so any integer cast to the enum is passed through.
        /// </summary>
        public virtual extern AppearanceConstants Appearance
        {
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        public virtual extern BorderStyleConstants BorderStyle
        {
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// ComboboxSearchBehaviorOn has only a setter, so reading it does not compile, and a caller
        /// that needs the current value must track what it last assigned.
        /// </summary>
        public virtual extern bool ComboboxSearchBehaviorOn
        {
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Each event property is get-only and returns an IAnsDelegate interface pointer. Callers
        /// obtain the control's delegate object and work with it through IAnsDelegate rather than
        /// assigning their own. These DispIds start at 5242881, apart from the 1 to 36 range of the
        /// list members.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyDown
        {
            [DispId(5242881)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyUp
        {
            [DispId(5242882)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyPress
        {
            [DispId(5242883)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The mouse events follow the key events in consecutive DispIds, 5242884 through 5242887.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseDown
        {
            [DispId(5242884)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseMove
        {
            [DispId(5242885)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseUp
        {
            [DispId(5242886)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseWheel
        {
            [DispId(5242887)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnChange
        {
            [DispId(5242888)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The event DispIds are not contiguous. After OnChange at 5242888 the next is OnScroll at
        /// 5242901, skipping twelve values, and 5242912 between OnButtonClick and OnEdit is also
        /// absent.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnScroll
        {
            [DispId(5242901)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDisplayContextMenu
        {
            [DispId(5242902)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnActivated
        {
            [DispId(5242903)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Group expand, collapse and selection events take the consecutive DispIds 5242904 through
        /// 5242907.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterGroupExpanded
        {
            [DispId(5242904)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterGroupCollapsed
        {
            [DispId(5242905)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGroupSelect
        {
            [DispId(5242906)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGroupSelected
        {
            [DispId(5242907)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDoDialog
        {
            [DispId(5242908)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCheck
        {
            [DispId(5242909)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDoubleClick
        {
            [DispId(5242910)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnButtonClick
        {
            [DispId(5242911)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnEdit
        {
            [DispId(5242913)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSelectionChange
        {
            [DispId(5242914)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnControlActivated
        {
            [DispId(5242915)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// EqnSolver returns an IDispatch pointer typed object and opens the block of DispIds from
        /// 6291457 used by the remaining members.
        /// </summary>
        public virtual extern object EqnSolver
        {
            [DispId(6291457)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern bool MixedValidate
        {
            [DispId(6291458)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(6291458)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// ParentHwnd is get-only and IntPtr-sized, like hWnd.
        /// </summary>
        public virtual extern System.IntPtr ParentHwnd
        {
            [DispId(6291459)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// OnBeforeChange and OnAfterChange sit in the 6291457 block, apart from OnChange at
        /// 5242888, though they return the same IAnsDelegate type.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnBeforeChange
        {
            [DispId(6291460)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterChange
        {
            [DispId(6291461)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The enumThousandSeparatorValidation value is marshaled as its underlying integer both
        /// ways.
        /// </summary>
        public virtual extern enumThousandSeparatorValidation ThousandSeparatorValidation
        {
            [DispId(6291462)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(6291462)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [DispId(6291463)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetGroupCount();
        
        /// <summary>
        /// GetGroup takes a plain int, and the parameter name states zero-based indexing. The COM
        /// object decides how an index outside the range is handled, and a failed HRESULT surfaces
        /// as an exception.
        /// </summary>
        [DispId(6291464)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IWBPropertyGroup GetGroup([In] int nGroupIndexZeroBased);
        
        /// <summary>
        /// OnSliderMovement is the last event property and, like OnBeforeChange, lives in the
        /// 6291457 block.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSliderMovement
        {
            [DispId(6291465)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

    }
}
