/*
 * Declares three COM-import classes whose members have no managed bodies. Each property accessor
 * and method is an extern internal call that the runtime forwards to the COM object through the
 * interface the class implements. Constructing one of these classes makes the runtime create the
 * COM object registered under the GUID on that class, and creation fails with a COMException if no
 * such class is registered. The button and button-menu classes share the same fifteen dispatch
 * identifiers: ten read-write values and five read-only object references. The third class
 * implements the interface type returned by CheckStateCallbacks, with AddCallback, Clear and a
 * LogicalType property.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.WBRibbonDriver
{
    /// <summary>
    /// Wrapper class for COM coclass : _WBButtonInfo
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("7C5844D5-2F1D-4200-A63F-8690123160CC")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WBButtonInfoClass : Melmedex.Common.Interop.WBRibbonDriver.IWBButtonInfo
    {
        /// <summary>
        /// SetProperty : int
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        public virtual extern int TabId
        {
            // The getter repeats dispatch identifier 1 from the property, so the COM get and put
            // of TabId share one identifier. If the two accessors were given different numbers, a
            // late-bound caller would see two unrelated members.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            get;
            // InAttribute marks the int as flowing only into the COM object. The value is passed
            // by copy, so the setter has no way to hand a changed number back to the caller.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// SetProperty : int
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        public virtual extern int GroupId
        {
            // GroupId is read from dispatch identifier 2. The getter and the setter below must
            // keep that number in step with the property's own DispIdAttribute.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            get;
            // The setter passes the int straight through without a managed range check. Any limit
            // on which group numbers are accepted can only come from the COM object, which reports
            // a failure as an exception here.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// SetProperty : int
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        public virtual extern int ParentId
        {
            // ParentId is read as a plain int at dispatch identifier 3, with no conversion. The
            // menu class below uses that same identifier for its own ParentId.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            get;
            // The write goes to the COM object immediately. There is no managed field behind this
            // property, so a later read returns whatever the COM object holds, not a cached copy.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// SetProperty : BSTR
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        public virtual extern string ExtensionName
        {
            // The return is marshalled as BSTR. The runtime copies the native string into a new
            // managed string and frees the BSTR, so the caller owns only the managed copy. A null
            // BSTR comes back as null.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // For the call, the managed string is converted to a BSTR that the runtime releases
            // afterwards. A null managed string goes across as a null BSTR pointer rather than an
            // empty one.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// SetProperty : BSTR
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        public virtual extern string Name
        {
            // Name uses the same BSTR return marshalling as ExtensionName, but at dispatch
            // identifier 5. Each read crosses into COM and produces a fresh managed string.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The string is marshalled in as a BSTR and the COM object keeps its own copy.
            // Changing or dropping the managed string afterwards does not affect the stored value.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// SetProperty : RibbonButtonStyle
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        public virtual extern Melmedex.Common.Interop.WBRibbonDriver.RibbonButtonStyle Style
        {
            // Style is an enum with no MarshalAs, so it travels as its underlying integer. A
            // number the COM object returns that matches no named RibbonButtonStyle member still
            // arrives as that raw enum value.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
            get;
            // The enum is written as its integer value with no managed check that it is a defined
            // member. An out-of-range cast value is passed through unchanged.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// SetProperty : BSTR
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
        public virtual extern string Caption
        {
            // Caption is returned at dispatch identifier 7 and copied out of a BSTR like the other
            // string getters. Two reads give two distinct managed string instances.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter takes a BSTR in, with a null string sent as a null pointer. What the COM
            // object does with that value is decided on its side.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// SetProperty : BSTR
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
        public virtual extern string Image
        {
            // Image is typed as a string, not as image bytes, and is returned through BSTR
            // marshalling at dispatch identifier 8.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The string is written one way into the COM object, under the same identifier that
            // the getter reads.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// SetProperty : BSTR
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(9)))]
        public virtual extern string Tooltip
        {
            // Tooltip comes back at dispatch identifier 9, copied out of a BSTR that the runtime
            // then frees.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(9)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // In parameters are marshalled only toward the COM object. The BSTR made here is
            // released after the call returns.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(9)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// SetProperty : VARIANT_BOOL
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
        public virtual extern bool BeginGroup
        {
            // BeginGroup has no MarshalAs. On a COM interop member, bool is marshalled as
            // VARIANT_BOOL by default, with true as -1 and false as 0, which matches the type
            // named in the summary.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
            get;
            // A managed true is sent as VARIANT_BOOL -1 and false as 0. Any nonzero value the COM
            // side stores reads back as true through the getter.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// VisibilityFilters has only a getter. Callers cannot replace the collection object; they
        /// can only obtain it and change it through its own members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl VisibilityFilters
        {
            // UnmanagedType.Interface returns a COM interface pointer, which the runtime wraps in
            // a runtime callable wrapper typed as IAnsBSTRColl. A null pointer comes back as null.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// ActionCallbacks is read-only at dispatch identifier 12. The object it returns is owned
        /// by the COM side and reached only through IWBActionCallbacks.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
        public virtual extern Melmedex.Common.Interop.WBRibbonDriver.IWBActionCallbacks ActionCallbacks
        {
            // The interface pointer is wrapped for managed use, and calls on the wrapper go back
            // into COM. Keeping the wrapper keeps the COM object referenced.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// VisibilityCallbacks is exposed only through a getter at dispatch identifier 13. The COM
        /// object decides which instance is handed out.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
        public virtual extern Melmedex.Common.Interop.WBRibbonDriver.IWBVisibilityCallbacks VisibilityCallbacks
        {
            // The return is marshalled as an interface pointer and cast to IWBVisibilityCallbacks.
            // If the COM object returns an object that does not support that interface, the cast
            // fails with an exception.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// CheckStateCallbacks returns an IWBCheckStateCallbacks, the interface that
        /// _WBCheckStateCallbacksClass at the end of this file implements. Its AddCallback, Clear
        /// and LogicalType members are then used on the returned object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
        public virtual extern Melmedex.Common.Interop.WBRibbonDriver.IWBCheckStateCallbacks CheckStateCallbacks
        {
            // The returned pointer is wrapped as a runtime callable wrapper. Reading this property
            // does not create a managed _WBCheckStateCallbacksClass instance.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// IgnoreItemCallbacks carries the highest dispatch identifier in this class, 15. It is
        /// read-only like the other object-valued members from 11 upward.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
        public virtual extern Melmedex.Common.Interop.WBRibbonDriver.IWBIgnoreItemCallbacks IgnoreItemCallbacks
        {
            // The interface pointer is marshalled out and wrapped. This getter and the four
            // getters above it are the only members of the class without a setter.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    /// <summary>
    /// Wrapper class for COM coclass : _WBButtonMenuInfo
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("E6AC780A-9B4D-4CA0-BB59-886CB502A182")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WBButtonMenuInfoClass : Melmedex.Common.Interop.WBRibbonDriver.IWBButtonMenuInfo
    {
        /// <summary>
        /// SetProperty : int
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        public virtual extern int TabId
        {
            // The menu class repeats the button class member for member: TabId is again dispatch
            // identifier 1, and both accessors must keep that number.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            get;
            // The int is passed in by value with InAttribute, so nothing flows back to the caller
            // from the write.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// SetProperty : int
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        public virtual extern int GroupId
        {
            // GroupId is read at dispatch identifier 2, the same slot the button class uses.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            get;
            // The value goes straight to the COM object without any managed validation.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// SetProperty : int
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        public virtual extern int ParentId
        {
            // ParentId is read from the COM object on every access, with no managed caching.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            get;
            // Writes go to identifier 3 and are stored by the COM object, not by this wrapper.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// SetProperty : BSTR
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        public virtual extern string ExtensionName
        {
            // The BSTR result is copied into a managed string and freed. A null BSTR reads as
            // null.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The managed string is turned into a temporary BSTR for the call, and a null string
            // is sent as a null pointer.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// SetProperty : BSTR
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        public virtual extern string Name
        {
            // Name is returned at identifier 5 through the same BSTR marshalling as the button
            // class.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The string is passed one way in, and the COM side keeps its own copy.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// SetProperty : RibbonButtonStyle
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        public virtual extern Melmedex.Common.Interop.WBRibbonDriver.RibbonButtonStyle Style
        {
            // Style travels as the integer underneath RibbonButtonStyle, with no check that it
            // matches a defined member.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
            get;
            // Any cast integer is accepted here and forwarded unchanged to the COM object.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// SetProperty : BSTR
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
        public virtual extern string Caption
        {
            // Caption is read as a BSTR at identifier 7, and each read produces a new managed
            // string.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The write marshals the string in as a BSTR that the runtime releases after the call.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// SetProperty : BSTR
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
        public virtual extern string Image
        {
            // Image is returned as a string at identifier 8, the same shape as in the button
            // class.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The string is marshalled one way, toward the COM object.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// SetProperty : BSTR
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(9)))]
        public virtual extern string Tooltip
        {
            // Tooltip is copied out of the returned BSTR, which the runtime then frees.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(9)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // A null managed string is sent as a null BSTR, not as an empty string.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(9)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// SetProperty : VARIANT_BOOL
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
        public virtual extern bool BeginGroup
        {
            // BeginGroup is marshalled as VARIANT_BOOL by COM interop default, so any nonzero
            // stored value reads back as true.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
            get;
            // true is sent as -1 and false as 0.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// VisibilityFilters is read-only here as well. The collection can be changed through its
        /// own members but cannot be swapped for another object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl VisibilityFilters
        {
            // The interface pointer comes back wrapped as IAnsBSTRColl, or as null if the COM side
            // returns no object.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// ActionCallbacks has only a getter, at identifier 12.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
        public virtual extern Melmedex.Common.Interop.WBRibbonDriver.IWBActionCallbacks ActionCallbacks
        {
            // The returned interface pointer is wrapped for managed calls.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// VisibilityCallbacks is read-only at identifier 13.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
        public virtual extern Melmedex.Common.Interop.WBRibbonDriver.IWBVisibilityCallbacks VisibilityCallbacks
        {
            // If the returned object does not support IWBVisibilityCallbacks, the cast raises an
            // exception.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The object returned by CheckStateCallbacks is used through the same interface that the
        /// class below implements.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
        public virtual extern Melmedex.Common.Interop.WBRibbonDriver.IWBCheckStateCallbacks CheckStateCallbacks
        {
            // The pointer is wrapped, and every later call on it goes back into COM.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// IgnoreItemCallbacks closes the range of identifiers 1 to 15 that both item classes
        /// share.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
        public virtual extern Melmedex.Common.Interop.WBRibbonDriver.IWBIgnoreItemCallbacks IgnoreItemCallbacks
        {
            // The interface pointer is marshalled out and typed as IWBIgnoreItemCallbacks.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    /// <summary>
    /// Wrapper class for COM coclass : _WBCheckStateCallbacks
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("EFB668F3-06F6-4F6B-BE8C-E979B9B95F6E")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WBCheckStateCallbacksClass : Melmedex.Common.Interop.WBRibbonDriver.IWBCheckStateCallbacks
    {
        /// <summary>
        /// AddCallback takes five in-parameters: three strings marshalled as BSTR, an
        /// IAnsVARIANTColl passed as an interface pointer, and a bool marshalled as VARIANT_BOOL.
        /// It returns nothing, so a failing HRESULT from the COM object surfaces as an exception
        /// rather than a return code.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        public virtual extern void AddCallback([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrObjectId, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string methodName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl pArgs, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pyModue, [global::System.Runtime.InteropServices.InAttribute()] bool vntbInvertResult);

        /// <summary>
        /// Clear takes no arguments and returns nothing. Its work happens inside the COM object,
        /// and an error HRESULT is turned into an exception by the runtime.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        public virtual extern void Clear();

        /// <summary>
        /// SetProperty : WBLogicalType
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        public virtual extern Melmedex.Common.Interop.WBRibbonDriver.WBLogicalType LogicalType
        {
            // LogicalType is read as the integer under WBLogicalType at dispatch identifier 3,
            // which follows the two method identifiers 1 and 2.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            get;
            // The enum is written as its integer value with no managed check that it is a defined
            // WBLogicalType member.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
