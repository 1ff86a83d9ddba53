/*
 * Declares COM class wrappers for a set of tab, tabbed-window and split-window objects. Each class
 * is marked ComImport with a CLSID, so constructing it with new asks COM to create that object,
 * and every member is extern with InternalCall, so calls run on the COM object through the
 * interface the member implements rather than as managed code. _WBTabWindowClass reaches IWBTab
 * objects through ActiveTab, and IWBTab reaches IWBTabControl objects through Controls and
 * ActiveControl; _WBTabbedWindowClass instead works with its controls through an IWBTabbedControls
 * collection and tab names. The two collection classes also implement IEnumerable, so foreach
 * walks the COM enumerator. The remaining classes carry integer window values or a device-context
 * handle in read and write properties.
 */
namespace Melmedex.Common.Interop.WBGfxControls
{
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.ComponentModel.Design;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.Win32;
    using Melmedex.Common.Interop;
    /// <summary>
    ///The _WBNewSplitWindowEventArgsClass coclass exposes the following interfaces:
    ///- IWBNewSplitWindowEventArgs
    /// </summary>
    [TypeLibType(((System.Int16)(2)))]
    [Guid("d06eabe7-0f4a-4b9d-abc9-31fff0d984e9")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBNewSplitWindowEventArgsClass : IWBNewSplitWindowEventArgs
    {
        
        /// <summary>
        /// The same dispatch id sits on the property and on each accessor, so late-bound callers
        /// through IDispatch and early-bound callers reach the same COM member.
        /// </summary>
        [DispId(1)]
        public virtual extern int WindowId
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // [param: In] marshals the assigned value into the COM object only; nothing is copied
            // back to the caller.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        public virtual extern int WindowCount
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A plain int with no range check on the managed side, so any value is passed through and
        /// the COM object decides what each direction value means.
        /// </summary>
        [DispId(3)]
        public virtual extern int SplitDirection
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    ///The _WBRemoveSingleSplitEventArgsClass coclass exposes the following interfaces:
    ///- IWBRemoveSingleSplitEventArgs
    ///- IWBRemoveSingleSplitEventArgsIUO
    /// </summary>
    [TypeLibType(((System.Int16)(2)))]
    [Guid("a5750d63-b6e6-4997-8e36-51c427468c6a")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBRemoveSingleSplitEventArgsClass : IWBRemoveSingleSplitEventArgs, IWBRemoveSingleSplitEventArgsIUO
    {
        /// <summary>
        /// Only the getter is public on the class; code holding this type must cast to
        /// IWBRemoveSingleSplitEventArgsIUO to assign the handle. EditorBrowsable Never hides the
        /// member from IntelliSense but does not block its use.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern System.IntPtr HDC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The explicit interface implementation supplies the setter that
        /// IWBRemoveSingleSplitEventArgs lacks. Both accessors talk to the same COM object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        extern System.IntPtr IWBRemoveSingleSplitEventArgsIUO.HDC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    ///The _WBSplitWindowFocusChangedEventArgsClass coclass exposes the following interfaces:
    ///- IWBSplitWindowFocusChangedEventArgs
    /// </summary>
    [TypeLibType(((System.Int16)(2)))]
    [Guid("1268ed7d-b8ab-484f-99cc-dda292805483")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBSplitWindowFocusChangedEventArgsClass : IWBSplitWindowFocusChangedEventArgs
    {
        
        /// <summary>
        /// Dispatch ids are scoped per interface, so reusing id 1 here and on the split-window
        /// class causes no clash.
        /// </summary>
        [DispId(1)]
        public virtual extern int WindowId
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    ///The _WBTabClass coclass exposes the following interfaces:
    ///- IWBTab
    /// </summary>
    [TypeLibType(((System.Int16)(2)))]
    [Guid("1fa61c88-9aaf-4ac1-ae06-ae54d9db78b3")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBTabClass : IWBTab
    {
        
        /// <summary>
        /// BStr marshaling turns the managed string into a BSTR on set and back into a new managed
        /// string on get.
        /// </summary>
        [DispId(1)]
        public virtual extern string Text
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Key is held as a string here, while the collection's Add takes its key as a VARIANT by
        /// reference.
        /// </summary>
        [DispId(2)]
        public virtual extern string Key
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(3)]
        public virtual extern int Index
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, so Tag can hold any value
        /// with a VARIANT form; a value that has none fails at the call.
        /// </summary>
        [DispId(4)]
        public virtual extern object Tag
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Rect comes back as an untyped IDispatch object, unlike the IWBRect typed ClientRect and
        /// WindowRect on the window classes, so callers must cast or use late binding.
        /// </summary>
        [DispId(5)]
        public virtual extern object Rect
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Controls is read-only: the collection object cannot be replaced, only used through its
        /// own members.
        /// </summary>
        [DispId(6)]
        public virtual extern IWBTabControls Controls
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The setter takes an IWBTabControl interface pointer; Let_ActiveControl is the other way
        /// to choose the active control, through a VARIANT.
        /// </summary>
        [DispId(7)]
        public virtual extern IWBTabControl ActiveControl
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// This has no DispId attribute, and because the VARIANT is passed by ref the caller must
        /// supply an object variable, for example object i = 1; tab.Let_ActiveControl(ref i). [In]
        /// keeps marshaling inbound only, so i is not updated.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Let_ActiveControl([In()] [MarshalAs(UnmanagedType.Struct)] ref object pIndex);
        
        /// <summary>
        /// With no MarshalAs attribute, the bool uses the default COM interop mapping of
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(8)]
        public virtual extern bool Disabled
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    ///The _WBTabControlClass coclass exposes the following interfaces:
    ///- IWBTabControl
    /// </summary>
    [TypeLibType(((System.Int16)(2)))]
    [Guid("8c83b359-0f07-43a6-9f4a-c559e0c413cd")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBTabControlClass : IWBTabControl
    {
        
        [DispId(1)]
        public virtual extern string Key
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2)]
        public virtual extern int Index
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(3)]
        public virtual extern string Name
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// HostedControl is returned as a raw IUnknown object; casting it to an interface triggers
        /// QueryInterface and throws InvalidCastException when the object does not support that
        /// interface.
        /// </summary>
        [DispId(4)]
        public virtual extern object HostedControl
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(5)]
        public virtual extern object Tag
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// A parameterless call with no return value; any failure HRESULT from the COM object
        /// surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void SetFocus();
    }
    
    /// <summary>
    ///The _WBTabControlsClass coclass exposes the following interfaces:
    ///- IWBTabControls
    ///- System.Collections.IEnumerable
    /// </summary>
    [TypeLibType(((System.Int16)(2)))]
    [Guid("c172358a-886f-4ada-b437-c5a6ef771b84")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBTabControlsClass : IWBTabControls, System.Collections.IEnumerable
    {
        
        [DispId(1)]
        public virtual extern int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Dispatch id 0 makes Item the default member for late-bound callers. C# sees no indexer,
        /// so code calls Item(ref idx) with an object holding the index or key.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IWBTabControl Item([In()] [MarshalAs(UnmanagedType.Struct)] ref object Index);
        
        /// <summary>
        /// Dispatch id -4 is the standard new-enumerator id. The custom marshaler wraps the
        /// returned COM enumerator as an IEnumerator so foreach works, and each element arrives as
        /// object and must be cast.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// ControlName goes as a BSTR and Key as a VARIANT by ref, so Key must be an object
        /// variable; the new IWBTabControl comes back as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBTabControl Add([In()] [MarshalAs(UnmanagedType.BStr)] string ControlName, [In()] [MarshalAs(UnmanagedType.Struct)] ref object Key);
        
        /// <summary>
        /// Remove takes the same by-ref VARIANT form as Item, so the caller passes an object
        /// variable holding the index or key.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Remove([In()] [MarshalAs(UnmanagedType.Struct)] ref object Index);
    }
    
    /// <summary>
    ///The _WBTabWindowClass coclass exposes the following interfaces:
    ///- IWBTabWindow
    /// </summary>
    [TypeLibType(((System.Int16)(2)))]
    [Guid("51da0a28-8108-4fe2-afa0-96a7b12f1b26")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBTabWindowClass : IWBTabWindow
    {
        
        /// <summary>
        /// Tabs is read-only and typed as the IWBTabs interface.
        /// </summary>
        [DispId(1)]
        public virtual extern IWBTabs Tabs
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Host is read and assigned as an IDispatch pointer, so the value set must be a
        /// COM-visible object that supports IDispatch.
        /// </summary>
        [DispId(2)]
        public virtual extern object Host
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Font has only a getter and comes back as an untyped IDispatch object.
        /// </summary>
        [DispId(3)]
        public virtual extern object Font
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// The handle is returned as IntPtr with no marshaling attribute, so it is pointer-sized in
        /// both 32-bit and 64-bit processes.
        /// </summary>
        [DispId(5)]
        public virtual extern System.IntPtr hWnd
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ClientRect and WindowRect are both typed as IWBRect from the WBControls namespace and
        /// differ only in their dispatch ids, 6 and 7.
        /// </summary>
        [DispId(6)]
        public virtual extern Melmedex.Common.Interop.WBControls.IWBRect ClientRect
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.WBControls.IWBRect WindowRect
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Unlike _WBTabbedWindowClass, whose ActiveTab is a tab name string, this ActiveTab is an
        /// IWBTab interface.
        /// </summary>
        [DispId(8)]
        public virtual extern IWBTab ActiveTab
        {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Like Let_ActiveControl, this sets the active tab through a by-ref VARIANT with no DispId
        /// attribute, so the caller passes an object variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Let_ActiveTab([In()] [MarshalAs(UnmanagedType.Struct)] ref object pTab);
        
        /// <summary>
        /// ManualFocus and AutoActivateTab are plain read and write flags with the default
        /// VARIANT_BOOL mapping.
        /// </summary>
        [DispId(9)]
        public virtual extern bool ManualFocus
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(10)]
        public virtual extern bool AutoActivateTab
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// TabHeight is write-only: there is no getter, so reading it does not compile and callers
        /// must keep their own copy of the value.
        /// </summary>
        [DispId(11)]
        public virtual extern int TabHeight
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// OnTabChanged and OnTabControlChanged expose only getters that return IDispatch objects;
        /// nothing here assigns them.
        /// </summary>
        [DispId(12)]
        public virtual extern object OnTabChanged
        {
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(13)]
        public virtual extern object OnTabControlChanged
        {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    ///The _WBTabbedControlsClass coclass exposes the following interfaces:
    ///- IWBTabbedControls
    ///- System.Collections.IEnumerable
    /// </summary>
    [TypeLibType(((System.Int16)(2)))]
    [Guid("7b50de92-dbb9-4047-9143-f6bac73dd582")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBTabbedControlsClass : IWBTabbedControls, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// This enumerator works like the one on _WBTabControlsClass: the custom marshaler wraps
        /// the COM enumerator and elements arrive as object.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Item here is looked up by a name string, not a VARIANT, and returns a raw IUnknown
        /// object that the caller must cast.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Item([In()] [MarshalAs(UnmanagedType.BStr)] string bsTabName);
        
        /// <summary>
        /// Count is uint here but int on _WBTabControlsClass, so a loop with an int counter must
        /// cast before comparing.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Add takes the control name and display name as BSTRs and returns the new item as an
        /// untyped IUnknown object.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Add([In()] [MarshalAs(UnmanagedType.BStr)] string bsControlName, [In()] [MarshalAs(UnmanagedType.BStr)] string bsDisplayName);
        
        /// <summary>
        /// Remove is keyed by control name, while Item's parameter is named as a tab name; the code
        /// does not show whether the two are the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Remove([In()] [MarshalAs(UnmanagedType.BStr)] string bsControlName);
    }
    
    /// <summary>
    ///The _WBTabbedWindowClass coclass exposes the following interfaces:
    ///- IWBTabbedWindow
    /// </summary>
    [TypeLibType(((System.Int16)(2)))]
    [Guid("08d8399a-0129-4296-9124-941f59f5f2f9")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBTabbedWindowClass : IWBTabbedWindow
    {
        
        /// <summary>
        /// Controls is read-only and typed as IWBTabbedControls, the collection class declared
        /// above.
        /// </summary>
        [DispId(1)]
        public virtual extern IWBTabbedControls Controls
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The tab name parameter has no [In] attribute, but a string parameter is marshaled
        /// inbound by default, so the call behaves like the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Click([MarshalAs(UnmanagedType.BStr)] string bsTabName);
        
        [DispId(3)]
        public virtual extern object Host
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(4)]
        public virtual extern object Font
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// The active tab is read and set by name as a BSTR.
        /// </summary>
        [DispId(6)]
        public virtual extern string ActiveTab
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(7)]
        public virtual extern System.IntPtr hWnd
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(8)]
        public virtual extern Melmedex.Common.Interop.WBControls.IWBRect ClientRect
        {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(9)]
        public virtual extern Melmedex.Common.Interop.WBControls.IWBRect WindowRect
        {
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// get_TabRect is a method rather than a property because it takes a tab index, passed as a
        /// by-ref VARIANT in an object variable; the result is an IWBRect.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.WBControls.IWBRect get_TabRect([In()] [MarshalAs(UnmanagedType.Struct)] ref object pvntTabIndex);
        
        /// <summary>
        /// OnTabClick is get-only and returns an IDispatch object, like the event-named properties
        /// on _WBTabWindowClass.
        /// </summary>
        [DispId(11)]
        public virtual extern object OnTabClick
        {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
