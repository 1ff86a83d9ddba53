/*
 * Lets managed code create and drive a COM object through the IAQWAStructureMass and
 * IAQWAObjectCommonHelper interfaces. Every member is an extern declaration with no managed body,
 * so each property read, property write or method call crosses into the COM object, and nothing is
 * cached on the managed side. Strings travel as BSTR, booleans as VARIANT_BOOL, enums as their
 * underlying integers, and doubles as plain eight-byte values. The public members serve
 * IAQWAStructureMass, and the explicit members near the end repeat a subset of them for
 * IAQWAObjectCommonHelper under the same DispIds. A COM call that returns a failing HRESULT
 * reaches the caller as an exception, usually a COMException, rather than as a return code.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport together with the Guid makes `new _AQWAStructureMassClass()` ask COM to create the
    /// object registered under that class identifier. Construction throws a COMException when no
    /// class is registered for it on the machine. TypeLibTypeFlags.FCanCreate records that the type
    /// library marks the class as creatable. ClassInterfaceType.None means no class interface is
    /// generated, so COM clients see the object only through the interfaces it implements. Members
    /// are virtual because, without an explicit implementation, a class member satisfies an
    /// interface member only when it is public. Virtual members also carry the interface contract.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("bb1049b2-4531-4631-814f-592de3f58e0c")]
    public class _AQWAStructureMassClass : Melmedex.Common.Interop.AQWAObjects.IAQWAStructureMass, Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Name is read and written under DispId 1. The explicit IAQWAObjectCommonHelper.Name
        /// further down uses the same DispId, so both routes name the same dispatch member. The
        /// value is never stored in managed memory. Reading it twice costs two COM calls, and the
        /// second read can differ if the object changed the name in between.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            // The COM side allocates the returned BSTR. The marshaler copies it into a new managed
            // string and releases the BSTR, so the caller has nothing to free. A null BSTR arrives
            // as null, not as an empty string.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            // The In attribute makes the value travel one way only. The marshaler builds a BSTR
            // for the length of the call and frees it afterwards. Assigning null passes a null
            // BSTR and assigning "" passes a zero-length one. Whether the COM object treats those
            // two alike is decided on its side.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// IsPropagated has only a getter, so assigning to it does not compile. No MarshalAs
        /// attribute is given. COM interop marshals bool as VARIANT_BOOL by default, where false is
        /// zero and true is all bits set.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(24)]
        public virtual extern bool IsPropagated
        {
            // Each read runs a fresh call into the object under DispId 24. Code that tests this
            // value inside a loop pays one COM call per pass and may see it change between passes.
            [global::System.Runtime.InteropServices.DispId(24)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// IsLinked is read-only under DispId 25. The explicit IAQWAObjectCommonHelper.IsLinked
        /// uses the same identifier, so both interfaces reach one value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        public virtual extern bool IsLinked
        {
            // There is no setter, so any change to this value happens inside the COM object. The
            // managed side cannot force it.
            [global::System.Runtime.InteropServices.DispId(25)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// LinkedItemName is a read-only BSTR under DispId 23. A null result comes back as a null
        /// string, so callers that format or compare it should handle null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        public virtual extern string LinkedItemName
        {
            // The returned BSTR is copied into a managed string and released by the marshaler, as
            // for the other string getters in this class.
            [global::System.Runtime.InteropServices.DispId(23)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// ID is an unsigned 32-bit value under DispId 11. Values above int.MaxValue stay positive
        /// here. Casting one to int wraps it in an unchecked context, for example 4294967295
        /// becomes -1, and throws OverflowException in a checked context. Keep it as uint when
        /// storing or comparing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern uint ID
        {
            // Read-only. The same DispId 11 backs the explicit IAQWAObjectCommonHelper.ID, so both
            // return the object's single value.
            [global::System.Runtime.InteropServices.DispId(11)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Class comes back as a KAQWAClassID under DispId 12. Enum values cross COM as their
        /// underlying integer. An integer the enum does not name still arrives unchanged as an
        /// unnamed enum value, so a switch over it needs a default branch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class
        {
            // Only a getter exists, so the class identifier can be read through this wrapper but
            // never assigned.
            [global::System.Runtime.InteropServices.DispId(12)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// NameSuffix is a read/write BSTR under DispId 5, shared with the explicit helper member.
        /// It is a separate dispatch member from Name (DispId 1), so writing one does not go
        /// through the other's accessor.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern string NameSuffix
        {
            // The returned BSTR is copied and freed by the marshaler, and a null BSTR gives null.
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            // One-way BSTR input. Null and "" reach the object as a null BSTR and a zero-length
            // BSTR respectively.
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Hash is a read/write string under DispId 6. This wrapper neither computes nor checks it,
        /// because whatever the getter returns is produced by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern string Hash
        {
            // Each read is a fresh COM call, so two reads can disagree if the object's state
            // changed in between.
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            // The assigned string is passed as a temporary BSTR that the marshaler frees after the
            // call returns.
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Image is read/write here under DispId 13. The explicit IAQWAObjectCommonHelper.Image has
        /// only a getter. C# requires an explicit implementation to match the interface's accessors
        /// exactly, so code holding only the helper interface cannot set it. Cast to
        /// IAQWAStructureMass or to this class to write.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        public virtual extern string Image
        {
            // The returned string is a managed copy. Changing it does not change the object until
            // it is assigned back through the setter.
            [global::System.Runtime.InteropServices.DispId(13)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            // The setter shares DispId 13 with the getter, so COM sees a single property with put
            // and get accessors.
            [global::System.Runtime.InteropServices.DispId(13)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// SelectedImage is a read-only BSTR under DispId 14, and the helper interface exposes it
        /// read-only as well.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(14)]
        public virtual extern string SelectedImage
        {
            // There is no setter on either route, so this value is controlled entirely by the COM
            // object.
            [global::System.Runtime.InteropServices.DispId(14)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// ChildrenCount is a signed int under DispId 15. A loop over get_Children that uses it as
        /// a bound should read it once, since each read is a COM call. The loop should also stop
        /// cleanly if the value is zero or negative.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        public virtual extern int ChildrenCount
        {
            // Read-only on both interfaces, with DispId 15 shared by the explicit helper member.
            [global::System.Runtime.InteropServices.DispId(15)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Visibility is a string under DispId 2, not a bool or enum. Comparisons against it are
        /// string comparisons and depend on the exact text the object returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern string Visibility
        {
            // The BSTR result is copied into a managed string, and a null BSTR gives null.
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            // This setter has no explicit BStr MarshalAs. COM interop marshals string parameters
            // as BSTR by default, so the value still travels the same way as in the other string
            // setters.
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// get_ParamNameByDispid takes an int named dispid and returns a BSTR under DispId 8. The
        /// get_ prefix follows the COM accessor naming for a property that takes an argument. C#
        /// has no named parameterized properties, so it appears as a method. The result for an
        /// identifier the object rejects depends on the object: a null or empty string, or an
        /// exception from a failing HRESULT.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.InteropServices.DispId(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_ParamNameByDispid([global::System.Runtime.InteropServices.In] int dispid);
        /// <summary>
        /// get_UnitType takes the same kind of int argument and returns a KAQWAType under DispId 9.
        /// As with every enum here, the integer arrives unchanged even if KAQWAType has no member
        /// for it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAType get_UnitType([global::System.Runtime.InteropServices.In] int dispid);
        /// <summary>
        /// get_Children takes an int index and returns a VARIANT, which is what
        /// UnmanagedType.Struct means for an object return. A COM interface inside the VARIANT
        /// arrives as a runtime callable wrapper that the caller must cast. A VARIANT holding
        /// nothing arrives as null. The valid index range and the result of an out-of-range index
        /// are set by the COM object.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.InteropServices.DispId(17)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object get_Children([global::System.Runtime.InteropServices.In] int i);
        /// <summary>
        /// ButtonPress passes an int and an object marshaled as IDispatch under DispId 19, and
        /// returns nothing. A managed object passed here is exposed through a COM callable wrapper
        /// so the COM side can call into it. A null argument passes a null interface pointer. Any
        /// failure comes back only as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ButtonPress([global::System.Runtime.InteropServices.In] int dispid, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// UpdateType is a read/write KAQWAUpdateType under DispId 4, shared with the explicit
        /// helper member. Assigning an integer cast to the enum that the enum does not define is
        /// legal C# and reaches the object unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType
        {
            // Each read asks the object, so a value just assigned is read back as the object
            // stored it, not as the caller wrote it.
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The In-only value crosses as the enum's underlying integer.
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// ShowIfBetaOnly is a read/write bool under DispId 7. Like every bool here it crosses as
        /// VARIANT_BOOL by default.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            // The getter returns whatever the object holds now, not the last value set through
            // this wrapper.
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // A C# true is sent as VARIANT_TRUE and false as VARIANT_FALSE.
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// UptoDateState returns a KAQWAIconState under DispId 20 and has no setter on either
        /// interface. Code that needs a different value cannot assign one here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState
        {
            // Each read is a new COM call, so the state can differ from one read to the next.
            [global::System.Runtime.InteropServices.DispId(20)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// IsAnalysisSpecific is a read-only bool under DispId 21, shared with the explicit helper
        /// member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        public virtual extern bool IsAnalysisSpecific
        {
            // No setter exists, so the value is decided by the COM object.
            [global::System.Runtime.InteropServices.DispId(21)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// IsHiddenFromTree is a read-only bool under DispId 22, also reachable through the helper
        /// interface with the same identifier.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        public virtual extern bool IsHiddenFromTree
        {
            // Read-only on both routes. Each access is a COM call.
            [global::System.Runtime.InteropServices.DispId(22)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// OnAfterTableEdit passes two objects marshaled as IUnknown under DispId 132. A runtime
        /// callable wrapper passes its underlying COM pointer. A plain managed object gets a COM
        /// callable wrapper. Null passes a null pointer. The methods at DispIds 132 and 135 through
        /// 140 all share this two-argument shape.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(132)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnAfterTableEdit([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// OnBeforeTablePaste uses DispId 138 with the same sender and arguments pair. It returns
        /// void, so any result the object produces can only come back through the passed objects or
        /// as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(138)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnBeforeTablePaste([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// OnAfterTablePaste uses DispId 135. The argument objects are passed by interface pointer,
        /// so the object sees the caller's instances, not copies.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(135)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnAfterTablePaste([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// OnTableGotFocus uses DispId 136 and takes the same two IUnknown arguments as the other
        /// methods in this group.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(136)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnTableGotFocus([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// OnTableLostFocus uses DispId 137. A failing HRESULT from the object surfaces as an
        /// exception in the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(137)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnTableLostFocus([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// OnBeforeTableDelete uses DispId 139 with the same sender and arguments pair.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(139)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnBeforeTableDelete([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// OnAfterTableDelete uses DispId 140, the highest identifier in this group of methods.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(140)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnAfterTableDelete([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// SetupTable takes no arguments and returns nothing under DispId 133. It reports nothing
        /// back except through exceptions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(133)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetupTable();
        /// <summary>
        /// CloseTable takes no arguments and returns nothing under DispId 134, one above
        /// SetupTable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(134)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CloseTable();
        /// <summary>
        /// Type is a read/write KAQWAMassType under DispId 123. It is a separate member from Class
        /// (DispId 12, KAQWAClassID), and the two enums are distinct C# types, so they cannot be
        /// compared directly without casts.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(123)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAMassType Type
        {
            // Each read returns the object's current enum value as its underlying integer.
            [global::System.Runtime.InteropServices.DispId(123)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The assigned enum crosses In-only as its underlying integer.
            [global::System.Runtime.InteropServices.DispId(123)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Mass is a read/write double under DispId 101. A double crosses COM as the same
        /// eight-byte IEEE value with no conversion, so NaN, infinities and negative values reach
        /// the object unchanged. Whether it accepts them is decided on its side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        public virtual extern double Mass
        {
            // No managed field holds the value. Every read asks the object.
            [global::System.Runtime.InteropServices.DispId(101)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The value is sent by value and In-only, and the object keeps its own copy.
            [global::System.Runtime.InteropServices.DispId(101)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// X is a read/write double under DispId 102. Y and Z follow at 103 and 104.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(102)]
        public virtual extern double X
        {
            // Each read is a COM call returning the object's current double.
            [global::System.Runtime.InteropServices.DispId(102)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The assigned double is passed by value without conversion.
            [global::System.Runtime.InteropServices.DispId(102)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Y is a read/write double under DispId 103.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(103)]
        public virtual extern double Y
        {
            // Read through DispId 103 on every access.
            [global::System.Runtime.InteropServices.DispId(103)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The double goes In-only under the same DispId as the getter.
            [global::System.Runtime.InteropServices.DispId(103)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Z is a read/write double under DispId 104, the last of the run that starts at 101.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(104)]
        public virtual extern double Z
        {
            // Read through DispId 104 on every access.
            [global::System.Runtime.InteropServices.DispId(104)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The double goes In-only under DispId 104.
            [global::System.Runtime.InteropServices.DispId(104)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Ixx is a read/write double under DispId 105. It opens a run of six doubles, Ixx through
        /// Izz, numbered 105 to 110 in declaration order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(105)]
        public virtual extern double Ixx
        {
            // Each read returns the object's current value of DispId 105.
            [global::System.Runtime.InteropServices.DispId(105)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The assigned double is passed unchanged, including NaN or infinity.
            [global::System.Runtime.InteropServices.DispId(105)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Ixy is a read/write double under DispId 106.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(106)]
        public virtual extern double Ixy
        {
            // Read through DispId 106 on every access.
            [global::System.Runtime.InteropServices.DispId(106)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The double goes In-only under DispId 106.
            [global::System.Runtime.InteropServices.DispId(106)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Ixz is a read/write double under DispId 107.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(107)]
        public virtual extern double Ixz
        {
            // Read through DispId 107 on every access.
            [global::System.Runtime.InteropServices.DispId(107)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The double goes In-only under DispId 107.
            [global::System.Runtime.InteropServices.DispId(107)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Iyy is a read/write double under DispId 108.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(108)]
        public virtual extern double Iyy
        {
            // Read through DispId 108 on every access.
            [global::System.Runtime.InteropServices.DispId(108)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The double goes In-only under DispId 108.
            [global::System.Runtime.InteropServices.DispId(108)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Iyz is a read/write double under DispId 109.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(109)]
        public virtual extern double Iyz
        {
            // Read through DispId 109 on every access.
            [global::System.Runtime.InteropServices.DispId(109)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The double goes In-only under DispId 109.
            [global::System.Runtime.InteropServices.DispId(109)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Izz is a read/write double under DispId 110, the last of the run that starts with Ixx at
        /// 105.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(110)]
        public virtual extern double Izz
        {
            // Read through DispId 110 on every access.
            [global::System.Runtime.InteropServices.DispId(110)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The double goes In-only under DispId 110.
            [global::System.Runtime.InteropServices.DispId(110)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// InertiaDefinition is a read/write KAQWAMassInertiaDefinition under DispId 111. It
        /// crosses as the enum's underlying integer, and undefined values pass through unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(111)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAMassInertiaDefinition InertiaDefinition
        {
            // Each read returns the object's current enum value.
            [global::System.Runtime.InteropServices.DispId(111)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The assigned enum crosses In-only.
            [global::System.Runtime.InteropServices.DispId(111)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// MassAuto is a read/write KAQWAAutoOrManual under DispId 114. It is an enum, not a bool,
        /// so callers compare against named members rather than testing it in an if.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(114)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAAutoOrManual MassAuto
        {
            // Each read returns the object's current enum value.
            [global::System.Runtime.InteropServices.DispId(114)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The assigned enum crosses In-only as its underlying integer.
            [global::System.Runtime.InteropServices.DispId(114)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Kxx is a read/write double under DispId 115. Kyy and Kzz follow at 116 and 117.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(115)]
        public virtual extern double Kxx
        {
            // Read through DispId 115 on every access.
            [global::System.Runtime.InteropServices.DispId(115)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The double goes In-only under DispId 115.
            [global::System.Runtime.InteropServices.DispId(115)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Kyy is a read/write double under DispId 116.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(116)]
        public virtual extern double Kyy
        {
            // Read through DispId 116 on every access.
            [global::System.Runtime.InteropServices.DispId(116)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The double goes In-only under DispId 116.
            [global::System.Runtime.InteropServices.DispId(116)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Kzz is a read/write double under DispId 117.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(117)]
        public virtual extern double Kzz
        {
            // Read through DispId 117 on every access.
            [global::System.Runtime.InteropServices.DispId(117)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The double goes In-only under DispId 117.
            [global::System.Runtime.InteropServices.DispId(117)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// StateCheck takes no arguments and returns nothing under DispId 118. Whatever it does
        /// happens inside the COM object, and a failing HRESULT surfaces as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(118)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StateCheck();
        /// <summary>
        /// ImportMSDFileName is a read/write BSTR under DispId 124. Assigning it only passes the
        /// string to the object. No file is opened or checked on the managed side, so any file
        /// access or error belongs to the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(124)]
        public virtual extern string ImportMSDFileName
        {
            // The returned path is a managed copy of the object's BSTR, and a null BSTR gives
            // null.
            [global::System.Runtime.InteropServices.DispId(124)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            // The path crosses as a temporary BSTR freed after the call. Null and "" stay
            // distinguishable as a null BSTR and a zero-length BSTR.
            [global::System.Runtime.InteropServices.DispId(124)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// ImportMSDLengthUnit is a read/write KAQWALengthUnit under DispId 126.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(126)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWALengthUnit ImportMSDLengthUnit
        {
            // Each read returns the object's current enum value.
            [global::System.Runtime.InteropServices.DispId(126)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The assigned enum crosses In-only.
            [global::System.Runtime.InteropServices.DispId(126)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// ImportMSDMassUnit is a read/write KAQWAMassUnit under DispId 127.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(127)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAMassUnit ImportMSDMassUnit
        {
            // Each read returns the object's current enum value.
            [global::System.Runtime.InteropServices.DispId(127)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The assigned enum crosses In-only.
            [global::System.Runtime.InteropServices.DispId(127)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// IsMSDImported is a KAQWAFileImportState, not a bool, despite its prefix, so it cannot be
        /// used directly as an if condition. Its DispId 125 sits between the file name (124) and
        /// the units (126, 127). The SFM and CSV groups below repeat that layout.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(125)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAFileImportState IsMSDImported
        {
            // Each read returns the object's current enum value.
            [global::System.Runtime.InteropServices.DispId(125)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // A setter exists, so the state can be assigned from managed code as well as changed
            // by the object.
            [global::System.Runtime.InteropServices.DispId(125)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// ImportSFMFileName is a read/write BSTR under DispId 141. Its group follows the same
        /// layout as the MSD one: name 141, state 142, length unit 143, mass unit 144.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(141)]
        public virtual extern string ImportSFMFileName
        {
            // The returned BSTR is copied and released by the marshaler.
            [global::System.Runtime.InteropServices.DispId(141)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            // The path crosses as a temporary BSTR. No file is touched on the managed side.
            [global::System.Runtime.InteropServices.DispId(141)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// ImportSFMLengthUnit is a read/write KAQWALengthUnit under DispId 143.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(143)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWALengthUnit ImportSFMLengthUnit
        {
            // Each read returns the object's current enum value.
            [global::System.Runtime.InteropServices.DispId(143)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The assigned enum crosses In-only.
            [global::System.Runtime.InteropServices.DispId(143)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// ImportSFMMassUnit is a read/write KAQWAMassUnit under DispId 144.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(144)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAMassUnit ImportSFMMassUnit
        {
            // Each read returns the object's current enum value.
            [global::System.Runtime.InteropServices.DispId(144)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The assigned enum crosses In-only.
            [global::System.Runtime.InteropServices.DispId(144)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// IsSFMImported is a read/write KAQWAFileImportState under DispId 142, between the SFM
        /// file name and its units.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(142)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAFileImportState IsSFMImported
        {
            // Each read returns the object's current enum value.
            [global::System.Runtime.InteropServices.DispId(142)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The assigned enum crosses In-only.
            [global::System.Runtime.InteropServices.DispId(142)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// ImportCSVFileName is a read/write BSTR under DispId 128. The CSV group uses name 128,
        /// state 129, length unit 130 and mass unit 131.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(128)]
        public virtual extern string ImportCSVFileName
        {
            // The returned BSTR is copied and released by the marshaler.
            [global::System.Runtime.InteropServices.DispId(128)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            // The path crosses as a temporary BSTR. No file is touched on the managed side.
            [global::System.Runtime.InteropServices.DispId(128)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// ImportCSVLengthUnit is a read/write KAQWALengthUnit under DispId 130.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(130)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWALengthUnit ImportCSVLengthUnit
        {
            // Each read returns the object's current enum value.
            [global::System.Runtime.InteropServices.DispId(130)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The assigned enum crosses In-only.
            [global::System.Runtime.InteropServices.DispId(130)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// ImportCSVMassUnit is a read/write KAQWAMassUnit under DispId 131.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(131)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAMassUnit ImportCSVMassUnit
        {
            // Each read returns the object's current enum value.
            [global::System.Runtime.InteropServices.DispId(131)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The assigned enum crosses In-only.
            [global::System.Runtime.InteropServices.DispId(131)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// IsCSVImported is a read/write KAQWAFileImportState under DispId 129.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(129)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAFileImportState IsCSVImported
        {
            // Each read returns the object's current enum value.
            [global::System.Runtime.InteropServices.DispId(129)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The assigned enum crosses In-only.
            [global::System.Runtime.InteropServices.DispId(129)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(11)]
        extern uint global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID
        {
            // This accessor is reached only through an IAQWAObjectCommonHelper reference. It
            // carries DispId 11 like the public ID, so both routes read the same unsigned value.
            [global::System.Runtime.InteropServices.DispId(11)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(12)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class
        {
            // Reached through the helper interface under DispId 12, the same identifier as the
            // public Class.
            [global::System.Runtime.InteropServices.DispId(12)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(1)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name
        {
            // The helper's Name getter uses DispId 1 and BSTR marshaling, matching the public
            // Name.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // Writes through the helper interface go to DispId 1 as a one-way BSTR, like the
            // public setter.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(24)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated
        {
            // The helper's IsPropagated getter uses DispId 24, the same as the public property.
            [global::System.Runtime.InteropServices.DispId(24)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(25)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked
        {
            // The helper's IsLinked getter uses DispId 25, the same as the public property.
            [global::System.Runtime.InteropServices.DispId(25)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(23)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName
        {
            // The helper's LinkedItemName getter uses DispId 23 and returns a copied BSTR.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(23)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(5)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix
        {
            // The helper's NameSuffix getter uses DispId 5, shared with the public property.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The helper's NameSuffix setter sends a one-way BSTR under DispId 5.
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(6)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash
        {
            // The helper's Hash getter uses DispId 6, shared with the public property.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The helper's Hash setter sends a one-way BSTR under DispId 6.
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(13)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image
        {
            // Only a getter is implemented here, so Image is read-only through
            // IAQWAObjectCommonHelper even though the public property can also set it.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(13)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(14)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage
        {
            // The helper's SelectedImage getter uses DispId 14 and is read-only on both routes.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(14)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(15)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount
        {
            // The helper's ChildrenCount getter uses DispId 15. It returns a signed int, so
            // negative values are representable.
            [global::System.Runtime.InteropServices.DispId(15)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(2)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Visibility
        {
            // The helper's Visibility getter uses DispId 2 and returns a copied BSTR.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // As in the public setter, the string parameter relies on the default BSTR marshaling
            // for COM.
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.In] int dispid, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(4)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType
        {
            // The helper's UpdateType getter uses DispId 4, shared with the public property.
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The helper's UpdateType setter sends the enum's integer In-only under DispId 4.
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(7)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            // The helper's ShowIfBetaOnly getter uses DispId 7 and VARIANT_BOOL marshaling.
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The helper's ShowIfBetaOnly setter sends a VARIANT_BOOL under DispId 7.
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(20)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAIconState global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState
        {
            // The helper's UptoDateState getter uses DispId 20 and is read-only on both routes.
            [global::System.Runtime.InteropServices.DispId(20)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(21)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            // The helper's IsAnalysisSpecific getter uses DispId 21, shared with the public
            // property.
            [global::System.Runtime.InteropServices.DispId(21)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        // Explicitly implemented interface member of Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.
        [global::System.Runtime.InteropServices.DispId(22)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            // The helper's IsHiddenFromTree getter uses DispId 22, shared with the public
            // property.
            [global::System.Runtime.InteropServices.DispId(22)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// ParentID is a read-only unsigned 32-bit value, and unlike the other members it has no
        /// DispId attribute. As with ID, casting a value above int.MaxValue to int wraps or throws
        /// depending on the checked context.
        /// </summary>
        public virtual extern uint ParentID
        {
            // Each read is a call into the COM object. There is no setter, so managed code cannot
            // assign it.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// PropertiesCount is a read-only signed int under DispId 56. The accessor's
        /// MethodCodeType.Runtime says the runtime supplies the body, as it does for the other
        /// extern accessors here. A loop bounded by it should read it once, since every access is a
        /// COM call.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    }
}
