#pragma warning disable CS1591

namespace Melmedex.Common.Interop.WBRibbonDriver
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>IWBButtonInfo Interface</summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A20B7436-92C4-4576-A964-0DDADDB6B8E9")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IWBButtonInfo {
        
        /// <summary>
        /// The DispId on the property and on both accessors must equal the number the COM object's
        /// type library gives this property. Late-bound IDispatch callers find the member by this
        /// number, so renumbering breaks them even if vtable calls keep working.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int TabId {
            
            // InternalCall means the accessor has no managed body; the runtime forwards the call
            // to the wrapped COM object. Each accessor takes its own vtable slot, so members must
            // stay in the type library's order, or later calls land on the wrong native method.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            
            // [In] marks the new value as flowing to the object only; nothing is copied back to
            // the caller. Without PreserveSig, a failing HRESULT from the object is thrown as an
            // exception rather than returned.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// GroupId crosses as a plain 32-bit int with no conversion, like TabId and ParentId. The
        /// shown code sets no range on it, so any check on the value happens inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int GroupId {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int ParentId {
            
            // The getter returns whatever id the object currently holds. Nothing here ties
            // ParentId to TabId or GroupId, so setting one leaves the others as they were.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The string is marshalled as a BSTR. On get, the runtime builds a managed string from the
        /// returned BSTR and frees it. On set, it allocates a BSTR copy for the call and frees it
        /// afterwards. A null managed string crosses as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        string ExtensionName {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Name sits at DispId 5 and ExtensionName at DispId 4. They are separate strings, and
        /// nothing in this declaration links their values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        string Name {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// RibbonButtonStyle crosses as its underlying integer. A value outside the enum's named
        /// members still passes through unchanged in both directions, so callers cannot rely on the
        /// getter returning a named member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        RibbonButtonStyle Style {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string Caption {
            
            // This MarshalAs applies only to the returned value, and the setter below carries its
            // own. If the string's native type ever changes, both attributes must change together,
            // or reads and writes will disagree.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Image is exchanged as text, not as a picture object. The shown code sets no format for
        /// its content.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        string Image {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Tooltip follows the same BSTR rules as Caption: a copy goes in on set and a fresh
        /// managed string comes back on get.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        string Tooltip {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A bool with no MarshalAs on a COM interface crosses as VARIANT_BOOL, where true is -1
        /// and false is 0. Adding a MarshalAs of another bool type would change the bytes the
        /// object receives.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool BeginGroup {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so callers cannot swap in a different collection. Any change
        /// goes through the members of the returned IAnsBSTRColl.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl VisibilityFilters {
            
            // UnmanagedType.Interface hands back a COM interface pointer wrapped in a runtime
            // callable wrapper. Wrappers are cached per COM identity, so releasing one early with
            // Marshal.ReleaseComObject affects every holder of that same object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }
        
        /// <summary>
        /// The global:: prefix makes the type name resolve from the root namespace, so a nested
        /// name can never shadow it. Like the other three callback properties, this one is
        /// read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        global::Melmedex.Common.Interop.WBRibbonDriver.IWBActionCallbacks ActionCallbacks {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
        }
        
        /// <summary>
        /// VisibilityCallbacks is typed to its own interface and, like ActionCallbacks, exposes no
        /// setter. Its entries can only be managed through the returned object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        global::Melmedex.Common.Interop.WBRibbonDriver.IWBVisibilityCallbacks VisibilityCallbacks {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        global::Melmedex.Common.Interop.WBRibbonDriver.IWBCheckStateCallbacks CheckStateCallbacks {
            
            // The returned object takes entries through AddCallback, drops them with Clear, and
            // carries its own LogicalType. All of this is declared in IWBCheckStateCallbacks
            // below.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        global::Melmedex.Common.Interop.WBRibbonDriver.IWBIgnoreItemCallbacks IgnoreItemCallbacks {
            
            // IgnoreItemCallbacks is the last member, with DispId 15. A new member would go after
            // it, to keep both the DispIds and the vtable order in line with the type library.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
        }
    }
    
    /// <summary>IWBButtonMenuInfo Interface</summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("B87D0860-F4C9-4414-9973-ABE4C2E5011E")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IWBButtonMenuInfo {
        
        /// <summary>
        /// IWBButtonMenuInfo repeats IWBButtonInfo's members and DispIds but has its own GUID.
        /// Casting a button-info reference to it makes the runtime query the COM object for this
        /// GUID, and the cast fails if the object does not answer. Edits to one interface do not
        /// carry over to the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int TabId {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            
            // As on IWBButtonInfo, the setter sends the int in only, and a failed HRESULT surfaces
            // as an exception.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int GroupId {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int ParentId {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExtensionName here uses the same BSTR marshalling as in IWBButtonInfo. A null string
        /// crosses as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        string ExtensionName {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        string Name {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Style again crosses as RibbonButtonStyle's underlying integer, with no check on the
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        RibbonButtonStyle Style {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string Caption {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Image is plain text here too; the interface puts no rule on its content.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        string Image {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        string Tooltip {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// BeginGroup crosses as VARIANT_BOOL, as on IWBButtonInfo, because no MarshalAs overrides
        /// the COM default for bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool BeginGroup {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This getter-only collection behaves like IWBButtonInfo's VisibilityFilters: callers
        /// change entries through the returned object and cannot replace it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl VisibilityFilters {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }
        
        /// <summary>
        /// The four callback properties that follow keep DispIds 12 to 15 and getter-only access,
        /// matching IWBButtonInfo's order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        global::Melmedex.Common.Interop.WBRibbonDriver.IWBActionCallbacks ActionCallbacks {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        global::Melmedex.Common.Interop.WBRibbonDriver.IWBVisibilityCallbacks VisibilityCallbacks {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        global::Melmedex.Common.Interop.WBRibbonDriver.IWBCheckStateCallbacks CheckStateCallbacks {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
        }
        
        /// <summary>
        /// IgnoreItemCallbacks is this interface's final slot; a member added after it extends the
        /// vtable without moving earlier slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        global::Melmedex.Common.Interop.WBRibbonDriver.IWBIgnoreItemCallbacks IgnoreItemCallbacks {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
        }
    }
    
    /// <summary>IWBCheckStateCallbacks Interface</summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2C2723D6-473E-40CB-962D-106DBBACC715")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IWBCheckStateCallbacks {
        
        /// <summary>
        /// All five arguments are [In], so nothing flows back. The three strings cross as BSTRs and
        /// the IAnsVARIANTColl as an interface pointer. With no MarshalAs, vntbInvertResult crosses
        /// as VARIANT_BOOL. The declaration does not say how entries are keyed or whether a
        /// repeated call replaces an entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void AddCallback([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrObjectId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string methodName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl pArgs, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pyModue, [System.Runtime.InteropServices.InAttribute()] bool vntbInvertResult);
        
        /// <summary>
        /// Clear takes no arguments and returns nothing. Which entries it removes is decided by the
        /// COM object. A failing HRESULT is thrown rather than returned, as with AddCallback.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Clear();
        
        /// <summary>
        /// LogicalType is a WBLogicalType stored on the callbacks object itself. It is read and
        /// written apart from AddCallback and Clear, and it crosses as the enum's underlying
        /// integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        WBLogicalType LogicalType {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            
            // The setter passes the enum value in only, so assigning it never changes the caller's
            // variable.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
