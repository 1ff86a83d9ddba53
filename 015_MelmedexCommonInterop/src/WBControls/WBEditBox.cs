/*
 * Declares COM-imported coclasses for an edit box, an empty container, its event arguments, an
 * event sink and a collection of event sinks. Using new on any of these classes creates the COM
 * object whose class id is that class's Guid. Every member is extern with InternalCall, so no
 * managed body runs. The runtime forwards each call through the COM interface the class
 * implements, and the MarshalAs attributes decide how strings, VARIANTs and interface pointers
 * cross the boundary. _WBEventSinksClass.Add takes the same five values that _WBEventSinkClass
 * exposes, and its DispId -4 GetEnumerator, wrapped by the enumerator custom marshaler, lets
 * foreach walk the collection.
 */
namespace Melmedex.Common.Interop.WBControls {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    #pragma warning disable 108

    /// <summary>
    /// CoClass for WBEditBox.
    /// </summary>
    [ComImport,
    ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FCanCreate),
    Guid("C1835772-C3E5-40B5-9CEC-CDE0A9635CA0")]
    public class _WBEditBoxClass : IWBEditBox, IWBProvideInternalID {
    
        /// <summary>
        /// <para>Function: Type</para>
        /// <para>Property Type: WindowType</para>
        /// </summary>
        [DispId(1)]
        public virtual extern WindowType Type {
            // Read-only, because no setter is declared, so the value comes only from the COM
            // object. The enum crosses the boundary as its underlying integer.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
    
        /// <summary>
        /// <para>Function: Name</para>
        /// <para>Property Type: string</para>
        /// </summary>
        [DispId(2)]
        public virtual extern string Name {
            // The marshaler turns the BSTR returned by the COM getter into a managed string. There
            // is no setter, so the name cannot be changed through this class.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    
        /// <summary>
        /// <para>Function: ID</para>
        /// <para>Property Type: int</para>
        /// </summary>
        [DispId(3)]
        public virtual extern int ID {
            // Read-only integer under DispId 3, a separate member from InternalID, which is
            // settable and belongs to a different interface.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
    
        /// <summary>
        /// <para>Function: Text</para>
        /// <para>Property Type: string</para>
        /// </summary>
        [DispId(4)]
        public virtual extern string Text {
            // The getter and the setter share DispId 4, so they are the property-get and
            // property-put forms of one dispatch member. The returned BSTR becomes a managed
            // string.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The managed string is marshaled in as a BSTR with [In] only, so nothing the COM side
            // does to that buffer is copied back.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    
        /// <summary>
        /// <para>Function: ReadOnly</para>
        /// <para>Property Type: bool</para>
        /// </summary>
        [DispId(5)]
        public virtual extern bool ReadOnly {
            // No MarshalAs is given, so this bool uses the runtime's default COM marshaling for
            // the interface member.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            // The setter is [In]-only: it passes the flag to the COM object and reads nothing
            // back.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            set;
        }
    
        /// <summary>
        /// <para>Function: MaxLength</para>
        /// <para>Property Type: int</para>
        /// </summary>
        [DispId(6)]
        public virtual extern int MaxLength {
            // Plain integer getter. No range is checked on the managed side.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            // Any int, including zero or a negative number, is passed through unchanged. The COM
            // object decides whether the value is acceptable, and a failing HRESULT reaches the
            // caller as an exception.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }
    
        /// <summary>
        /// <para>Function: NumberChar</para>
        /// <para>Property Type: bool</para>
        /// </summary>
        [DispId(7)]
        public virtual extern bool NumberChar {
            // NumberChar, UppercaseChar and LowercaseChar are three independent settable flags,
            // each with its own DispId (7, 8 and 9).
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            // Nothing on the managed side stops this flag from being combined with the other two
            // character flags. The COM object receives each one as it is set.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }
    
        /// <summary>
        /// <para>Function: UppercaseChar</para>
        /// <para>Property Type: bool</para>
        /// </summary>
        [DispId(8)]
        public virtual extern bool UppercaseChar {
            // Getter for the second of the three character flags. It uses default bool marshaling
            // like the others.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            // Setting UppercaseChar does not touch LowercaseChar here; any interaction between the
            // two happens in the COM object.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            set;
        }
    
        /// <summary>
        /// <para>Function: LowercaseChar</para>
        /// <para>Property Type: bool</para>
        /// </summary>
        [DispId(9)]
        public virtual extern bool LowercaseChar {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            // The [In] setter passes the flag by value under DispId 9.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            set;
        }
    
        /// <summary>
        /// <para>Function: Enabled</para>
        /// <para>Property Type: bool</para>
        /// </summary>
        [DispId(10)]
        public virtual extern bool Enabled {
            // Enabled is read and written under the same DispId 10, so both forms target one
            // dispatch member.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }
    
        /// <summary>
        /// <para>Function: SetFocus</para>
        /// </summary>
        [DispId(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetFocus();
    
        /// <summary>
        /// <para>Function: Refresh</para>
        /// </summary>
        [DispId(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
    
        /// <summary>
        /// <para>Function: Font</para>
        /// <para>Property Type: object</para>
        /// </summary>
        [DispId(13)]
        public virtual extern object Font {
            // The font comes back as an IDispatch typed as object, so callers must cast it to an
            // interface or use late binding to reach its members. The property is read-only.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// <para>Function: Visible</para>
        /// <para>Property Type: bool</para>
        /// </summary>
        [DispId(14)]
        public virtual extern bool Visible {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            // Visible has an [In]-only setter like the other flags, with DispId 14.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }
    
        /// <summary>
        /// <para>Function: hWnd</para>
        /// <para>Property Type: IntPtr</para>
        /// </summary>
        [DispId(15)]
        public virtual extern IntPtr hWnd {
            // IntPtr keeps the handle pointer-sized in both 32-bit and 64-bit processes. The
            // property is read-only.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }

        /// <summary>
        /// <para>Function: FireEnter</para>
        /// </summary>
        [DispId(16)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void FireEnter();
    
        /// <summary>
        /// <para>Function: Tag</para>
        /// <para>Property Type: object</para>
        /// </summary>
        [DispId(17)]
        public virtual extern object Tag {
            // UnmanagedType.Struct marshals the value as a VARIANT, so the getter returns whatever
            // value the COM side stored, boxed, or null for an empty VARIANT.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // The setter converts the managed object to a VARIANT. Values of a type with no
            // VARIANT mapping fail during marshaling, before the COM object is called.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    
        /// <summary>
        /// <para>Function: Appearance</para>
        /// <para>Property Type: AppearanceStyle</para>
        /// </summary>
        [DispId(18)]
        public virtual extern AppearanceStyle Appearance {
            // Appearance uses an enum type, marshaled as its underlying integer in both
            // directions.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In]
            set;
        }
    
        /// <summary>
        /// <para>Function: BorderStyle</para>
        /// <para>Property Type: BorderStyle</para>
        /// </summary>
        [DispId(19)]
        public virtual extern BorderStyle BorderStyle {
            // The property and its enum type are both named BorderStyle. C# resolves the type in
            // the declaration and the member inside the class, so both names can stand together.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            // Writes the enum value under DispId 19. The managed side does not check whether the
            // value is a defined member of the enum.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In]
            set;
        }
    
        /// <summary>
        /// <para>Function: Alignment</para>
        /// <para>Property Type: AlignmentType</para>
        /// </summary>
        [DispId(20)]
        public virtual extern AlignmentType Alignment {
            // Alignment is a get/put pair under DispId 20 with enum values passed by value.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In]
            set;
        }
    
        /// <summary>
        /// <para>Function: ClientRect</para>
        /// <para>Property Type: IWBRect*</para>
        /// </summary>
        [DispId(21)]
        public virtual extern IWBRect ClientRect {
            // Returns the COM rectangle as an IWBRect interface wrapper. No setter exists, so the
            // rectangle can only be read through this member.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    
        /// <summary>
        /// <para>Function: WindowRect</para>
        /// <para>Property Type: IWBRect*</para>
        /// </summary>
        [DispId(22)]
        public virtual extern IWBRect WindowRect {
            // Same marshaling as ClientRect but under DispId 22, a distinct dispatch member.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    
        /// <summary>
        /// <para>Function: InternalID</para>
        /// <para>Property Type: int</para>
        /// </summary>
        public virtual extern int InternalID {
            // Unlike every other member in this class, neither the property nor its accessors
            // carry a DispId, so its identity comes from the IWBProvideInternalID declaration.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            // The [In]-only setter passes the integer to the COM object through the
            // IWBProvideInternalID interface.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    #pragma warning restore 108

    #pragma warning disable 108
    /// <summary>
    /// CoClass for WBEmptyContainer.
    /// </summary>
    [ComImport,
    ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FCanCreate),
    Guid("3C6D7DFF-5740-490D-99E0-155023A7D29B")]
    public class _WBEmptyContainerClass : IWBEmptyContainer {

        /// <summary>
        /// <para>Function: GetHWnd</para>
        /// <para>Property Type: IntPtr</para>
        /// </summary>
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern IntPtr GetHWnd();
    
        /// <summary>
        /// <para>Function: OnWMEvent</para>
        /// <para>Property Type: IAnsDelegate*</para>
        /// </summary>
        [DispId(2)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnWMEvent {
            // Returns an IAnsDelegate from the AnsCoreObjects namespace. The global:: prefix makes
            // the name resolve from the root namespace rather than relative to this one. GetHWnd
            // above is a method, not a property, so it is called with parentheses.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    #pragma warning restore 108

    #pragma warning disable 108
    /// <summary>
    /// CoClass for WBEmptyContainerEventArgs.
    /// </summary>
    [ComImport,
    ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FCanCreate),
    Guid("0C0C5CA0-81C2-41F8-BB0C-FA84FE05559E")]
    public class _WBEmptyContainerEventArgsClass : IWBEmptyContainerEventArgs {
    
        /// <summary>
        /// <para>Function: EventId</para>
        /// <para>Property Type: int</para>
        /// </summary>
        [DispId(1)]
        public virtual extern int EventId {
            // The getter and the setter share DispId 1. The id is a plain integer passed by value.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            // The [In]-only setter, so the written id goes to the COM object and nothing is copied
            // back.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }
    }
    #pragma warning restore 108

    #pragma warning disable 108
    /// <summary>
    /// CoClass for WBEventSink.
    /// </summary>
    [ComImport,
    ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FCanCreate),
    Guid("16EF2C47-3D1C-4BB7-8E96-F72FF30E795F")]
    public class _WBEventSinkClass : IWBEventSink {
    
        /// <summary>
        /// <para>Function: Key</para>
        /// <para>Property Type: string</para>
        /// </summary>
        [DispId(1)]
        public virtual extern string Key {
            // Key is the only writable member of the sink. The other four members are read-only
            // here and match the parameters of _WBEventSinksClass.Add.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The key goes in as a BSTR, whereas Add takes its key as a VARIANT passed by
            // reference.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    
        /// <summary>
        /// <para>Function: SourceObject</para>
        /// <para>Property Type: object</para>
        /// </summary>
        [DispId(2)]
        public virtual extern object SourceObject {
            // The source object comes back as an IDispatch typed as object, so callers need a cast
            // or late binding to use it.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    
        /// <summary>
        /// <para>Function: SourceEventName</para>
        /// <para>Property Type: string</para>
        /// </summary>
        [DispId(3)]
        public virtual extern string SourceEventName {
            // Read-only string that pairs with SourceObject to name the event on that object.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    
        /// <summary>
        /// <para>Function: SinkObject</para>
        /// <para>Property Type: object</para>
        /// </summary>
        [DispId(4)]
        public virtual extern object SinkObject {
            // The sink object is returned as IDispatch, the same marshaling as SourceObject.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    
        /// <summary>
        /// <para>Function: CallbackFunctionName</para>
        /// <para>Property Type: string</para>
        /// </summary>
        [DispId(5)]
        public virtual extern string CallbackFunctionName {
            // Read-only string that pairs with SinkObject, matching the last parameter of Add.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
    #pragma warning restore 108

    #pragma warning disable 108
    /// <summary>
    /// CoClass for WBEventSinks.
    /// </summary>
    [ComImport,
    ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FCanCreate),
    Guid("18A81998-84F5-4C76-9573-480BF5FD77C2")]
    public class _WBEventSinksClass : IWBEventSinks, IEnumerable {
    
        /// <summary>
        /// <para>Function: Count</para>
        /// <para>Property Type: int</para>
        /// </summary>
        [DispId(1)]
        public virtual extern int Count {
            // Count has both a getter and an [In] setter under DispId 1.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }
    
        /// <summary>
        /// <para>Function: Item</para>
        /// <para>Property Type: IWBEventSink*</para>
        /// </summary>
        [DispId(0)]
        public virtual extern IWBEventSink this[
                        [In, MarshalAs(UnmanagedType.Struct)] object Index] {
            // DispId 0 is the dispatch default member, so late-bound callers can index the
            // collection directly. The index travels as a VARIANT, so an integer or a key object
            // both fit the signature.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // The sink is passed as an interface pointer, so the value must be an IWBEventSink the
            // COM side can call: a COM object wrapper or a COM-visible managed implementation.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// <para>Function: Add</para>
        /// <para>Property Type: IWBEventSink*</para>
        /// </summary>
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBEventSink Add(
                        [In, MarshalAs(UnmanagedType.Struct)] ref object Key, 
                        [In, MarshalAs(UnmanagedType.IDispatch)] object pSourceObject, 
                        [In, MarshalAs(UnmanagedType.BStr)] string bstrSourceEventName, 
                        [In, MarshalAs(UnmanagedType.IDispatch)] object pSinkObject, 
                        [In, MarshalAs(UnmanagedType.BStr)] string bstrCallbackFunctionName);

        /// <summary>
        /// <para>Function: Clear</para>
        /// </summary>
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// <para>Function: Item</para>
        /// <para>Property Type: IWBEventSink*</para>
        /// </summary>
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBEventSink get_Item(
                        [In, MarshalAs(UnmanagedType.Struct)] ref object Index);

        /// <summary>
        /// <para>Function: Item</para>
        /// <para>Property Type: IWBEventSink*</para>
        /// </summary>
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_Item(
                        [In, MarshalAs(UnmanagedType.Struct)] ref object Index, 
                        [In, MarshalAs(UnmanagedType.Interface)] IWBEventSink ppWBEventSink);

        /// <summary>
        /// <para>Function: Remove</para>
        /// </summary>
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Remove(
                        [In, MarshalAs(UnmanagedType.Struct)] ref object Index);

        /// <summary>
        /// <para>Function: GetEnumerator</para>
        /// <para>Property Type: IEnumerator*</para>
        /// </summary>
        [DispId(-4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, 
                        MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
    #pragma warning restore 108
}
