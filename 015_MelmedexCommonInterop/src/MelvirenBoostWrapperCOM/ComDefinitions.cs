/*
 * Declares managed views of native COM objects that hold keyed collections of uint and string
 * values, so .NET code can add entries, look up a key and walk the contents through separate
 * iterator objects. Each collection interface hands out iterator interfaces from Find, Begin and
 * End. The iterators expose Key and Value, move with Increment and compare positions with IsEqual.
 * A ReverseMapping property on each collection returns another collection interface whose key and
 * value types are swapped. The coclass declarations bind creatable COM classes to these interfaces
 * and to matching ones in the AnsBoostWrapperCOM namespace, so no managed logic runs here and
 * every call crosses into native code.
 */
namespace Melmedex.Common.Interop.MelvirenBoostWrapperCOM 
{ 
    #region Using directives

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    /// <summary>
    /// With ComImport and InterfaceIsIUnknown the runtime calls members through an IUnknown-based
    /// vtable in declaration order, and each property getter takes one slot. Inserting, removing or
    /// reordering members shifts every later slot, so calls would land on the wrong native
    /// function. The Guid must equal the native interface ID, because a cast of a COM object to
    /// this type is resolved through QueryInterface with it.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("294c8cea-60c4-4ff7-93e4-c50401bc6129")]
    public interface IMelvirenBoostUnMultiMapUIntToStringCOM
    {
        /// <summary>
        /// The key is copied by value and the string is marshalled as a BSTR that exists only for
        /// the call, so the native side must copy the text if it keeps it. This declaration does
        /// not say whether a repeated key keeps both entries; that depends on the native
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In()] uint key, [In(), MarshalAs(UnmanagedType.BStr)] string _value);

        /// <summary>
        /// Returns an iterator interface rather than a value, and the caller reads Key and Value
        /// from it. The declaration does not say how a missing key is reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenBoostUnMultiMapUIntToStringItrCOM Find([In()] uint key);

        /// <summary>
        /// Begin and End are getters, but each still occupies a vtable slot after Add and Find, so
        /// their position here is part of the binary contract. Every read makes a separate native
        /// call.
        /// </summary>
        IMelvirenBoostUnMultiMapUIntToStringItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IMelvirenBoostUnMultiMapUIntToStringItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Typed as the string-keyed multimap from AnsBoostWrapperCOM, so this interface compiles
        /// only with that namespace present, and the native object must answer QueryInterface for
        /// that interface's ID.
        /// </summary>
        global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMultiMapStringToUIntCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Iterator for the uint-to-string multimap; its slot order is Key, Value, Increment, IsEqual,
    /// and that order must match the native interface.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("abaaca50-5264-40aa-a2bb-655b67b7e92c")]
    public interface IMelvirenBoostUnMultiMapUIntToStringItrCOM
    {
        uint Key
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The BSTR returned by the getter is copied into a managed string and then freed by the
        /// marshaller, so each read makes a fresh copy of the text.
        /// </summary>
        string Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Moves this iterator object in place and returns nothing, so a caller that still needs
        /// the earlier position must obtain another iterator from Find or Begin first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Increment();

        /// <summary>
        /// Positions are compared through this native call because == on two managed wrapper
        /// references only tests wrapper identity. The result is an int, and these declarations do
        /// not fix which values mean equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] IMelvirenBoostUnMultiMapUIntToStringItrCOM mapItr);
    }

    /// <summary>
    /// Same slot layout as the uint-to-string multimap, but the values are uint, so no call on it
    /// marshals a string.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("72ae97e3-2c32-4887-ac36-724a66b968fc")]
    public interface IMelvirenBoostUnMultiMapUIntToUIntCOM
    {
        /// <summary>
        /// Both arguments are 32-bit unsigned values passed by value; nothing is passed by
        /// reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In()] uint key, [In()] uint _value);

        /// <summary>
        /// Returns the uint-valued iterator type, so Key and Value read from the result never
        /// allocate managed strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenBoostUnMultiMapUIntToUIntItrCOM Find([In()] uint key);

        IMelvirenBoostUnMultiMapUIntToUIntItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IMelvirenBoostUnMultiMapUIntToUIntItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the same interface type as its owner, because swapping uint keys and uint values
        /// gives the same pair of types.
        /// </summary>
        IMelvirenBoostUnMultiMapUIntToUIntCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Iterator whose Key and Value are both plain uint getters; only IsEqual takes an interface
    /// pointer.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("59ad6113-7870-41a2-8100-d7d616ea381f")]
    public interface IMelvirenBoostUnMultiMapUIntToUIntItrCOM
    {
        uint Key
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        uint Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Increment();

        /// <summary>
        /// The argument must be an iterator of this same interface type, passed as a COM interface
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] IMelvirenBoostUnMultiMapUIntToUIntItrCOM mapItr);
    }

    /// <summary>
    /// The WString variant marshals its strings as BSTR exactly like the String variant, so any
    /// difference between the two lies in the native implementation, not in these declarations.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("a369f63a-fe4f-4d9b-a029-f013cba49487")]
    public interface IMelvirenBoostUnMultiMapUIntToWStringCOM
    {
        /// <summary>
        /// A null managed string is marshalled as a null BSTR, which the native Add receives as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In()] uint key, [In(), MarshalAs(UnmanagedType.BStr)] string _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenBoostUnMultiMapUIntToWStringItrCOM Find([In()] uint key);

        IMelvirenBoostUnMultiMapUIntToWStringItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IMelvirenBoostUnMultiMapUIntToWStringItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Uses an interface declared later in this namespace, which C# permits; this getter is the
        /// last vtable slot of this interface.
        /// </summary>
        IMelvirenBoostUnMultiMapWStringToUIntCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Iterator for the uint-to-WString multimap, with a uint Key and a BSTR Value copied out on
    /// each read.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9e909c00-2720-403a-8d2a-fb4d356d9079")]
    public interface IMelvirenBoostUnMultiMapUIntToWStringItrCOM
    {
        uint Key
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        string Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Increment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] IMelvirenBoostUnMultiMapUIntToWStringItrCOM mapItr);
    }

    /// <summary>
    /// String-keyed multimap: the key is marshalled as BSTR in both Add and Find, so every lookup
    /// builds a temporary BSTR from the managed string.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("2d89ac9b-3a82-4254-a452-fc15f11c9be5")]
    public interface IMelvirenBoostUnMultiMapWStringToUIntCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In(), MarshalAs(UnmanagedType.BStr)] string key, [In()] uint _value);

        /// <summary>
        /// The key string is converted for this call only; the returned iterator is a separate COM
        /// object wrapped by the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenBoostUnMultiMapWStringToUIntItrCOM Find([In(), MarshalAs(UnmanagedType.BStr)] string key);

        IMelvirenBoostUnMultiMapWStringToUIntItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IMelvirenBoostUnMultiMapWStringToUIntItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the uint-to-WString interface, and that interface's ReverseMapping returns this
        /// one, so each of the pair can reach the other.
        /// </summary>
        IMelvirenBoostUnMultiMapUIntToWStringCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Iterator with a string Key and a uint Value, the reverse of the uint-to-WString iterator
    /// layout.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("544d40c1-159d-4037-a2f6-d3c12c6feca4")]
    public interface IMelvirenBoostUnMultiMapWStringToUIntItrCOM
    {
        /// <summary>
        /// Reading Key copies the BSTR into a new managed string each time, so a loop that uses the
        /// key repeatedly can read it once and keep it.
        /// </summary>
        string Key
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        uint Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Increment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] IMelvirenBoostUnMultiMapWStringToUIntItrCOM mapItr);
    }

    /// <summary>
    /// ComImport on a class with a Guid makes new on this type create the native object with the
    /// Guid as its class ID. The extern virtual members have no managed body; the runtime sends
    /// each call to the COM interface this class implements. ClassInterface None keeps the runtime
    /// from generating a class interface, so the object is reached only through the listed
    /// interface.
    /// </summary>
    [ComImport()]
    [Guid("30f2efef-dca0-46a5-a621-fcbe91112f53")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MelvirenBoostUnMapStringToUIntCOMClass : global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapStringToUIntCOM
    {
        /// <summary>
        /// The marshalling attributes repeat those of the implemented interface, so a call through
        /// the class and a call through the interface marshal the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In(), MarshalAs(UnmanagedType.BStr)] string key, [In()] uint _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapStringToUIntItrCOM Find([In(), MarshalAs(UnmanagedType.BStr)] string key);

        /// <summary>
        /// Each property read on the class is a native getter call, just as it is through the
        /// interface.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapStringToUIntItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapStringToUIntItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Typed as the uint-to-string multimap from this namespace, so this class links an
        /// AnsBoostWrapperCOM interface to a type declared here.
        /// </summary>
        public virtual extern IMelvirenBoostUnMultiMapUIntToStringCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Creatable class for the AnsBoostWrapperCOM uint-to-string map; creating it and calling
    /// through it follows the same pattern as the string-to-uint class above.
    /// </summary>
    [ComImport()]
    [Guid("c0b9d7c0-0dff-4c03-90ad-3be84ace64ea")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MelvirenBoostUnMapUIntToStringCOMClass : global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapUIntToStringCOM
    {
        /// <summary>
        /// The uint key is passed by value and the string value as a call-scoped BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] uint key, [In(), MarshalAs(UnmanagedType.BStr)] string _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapUIntToStringItrCOM Find([In()] uint key);

        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapUIntToStringItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapUIntToStringItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the string-to-uint multimap interface from AnsBoostWrapperCOM rather than a type
        /// declared here.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMultiMapStringToUIntCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Creatable class for the uint-to-uint map; none of its calls marshal strings.
    /// </summary>
    [ComImport()]
    [Guid("2792acf5-35e0-495e-a922-5ee89d96a3ec")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MelvirenBoostUnMapUIntToUIntCOMClass : global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapUIntToUIntCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] uint key, [In()] uint _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapUIntToUIntItrCOM Find([In()] uint key);

        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapUIntToUIntItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapUIntToUIntItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the uint-to-uint multimap interface declared in this namespace, whose own
        /// ReverseMapping has that same type.
        /// </summary>
        public virtual extern IMelvirenBoostUnMultiMapUIntToUIntCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Creatable class for the uint-to-WString map from AnsBoostWrapperCOM.
    /// </summary>
    [ComImport()]
    [Guid("fbb5364b-0fd8-44ee-beda-c64b4d97f1ba")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MelvirenBoostUnMapUIntToWStringCOMClass : global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapUIntToWStringCOM
    {
        /// <summary>
        /// The value goes across as a BSTR, the same marshalling the non-W string classes use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] uint key, [In(), MarshalAs(UnmanagedType.BStr)] string _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapUIntToWStringItrCOM Find([In()] uint key);

        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapUIntToWStringItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapUIntToWStringItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the WString-to-uint multimap declared in this namespace.
        /// </summary>
        public virtual extern IMelvirenBoostUnMultiMapWStringToUIntCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Creatable class for the WString-to-uint map from AnsBoostWrapperCOM.
    /// </summary>
    [ComImport()]
    [Guid("5b1f3a00-d46b-408d-84b0-dfbe735e3eef")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MelvirenBoostUnMapWStringToUIntCOMClass : global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapWStringToUIntCOM
    {
        /// <summary>
        /// The key is the marshalled BSTR here and the value a plain uint, the reverse of the
        /// uint-to-WString class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In(), MarshalAs(UnmanagedType.BStr)] string key, [In()] uint _value);

        /// <summary>
        /// A lookup converts the key to a temporary BSTR for each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapWStringToUIntItrCOM Find([In(), MarshalAs(UnmanagedType.BStr)] string key);

        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapWStringToUIntItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMapWStringToUIntItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the uint-to-WString multimap declared in this namespace.
        /// </summary>
        public virtual extern IMelvirenBoostUnMultiMapUIntToWStringCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Creatable class for the AnsBoostWrapperCOM string-to-uint multimap.
    /// </summary>
    [ComImport()]
    [Guid("a331de6f-e4e5-4077-a35d-c914a0dc88b1")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MelvirenBoostUnMultiMapStringToUIntCOMClass : global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMultiMapStringToUIntCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In(), MarshalAs(UnmanagedType.BStr)] string key, [In()] uint _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMultiMapStringToUIntItrCOM Find([In(), MarshalAs(UnmanagedType.BStr)] string key);

        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMultiMapStringToUIntItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMultiMapStringToUIntItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the uint-to-string multimap from this namespace, whose own ReverseMapping is
        /// typed as the AnsBoostWrapperCOM interface this class implements.
        /// </summary>
        public virtual extern IMelvirenBoostUnMultiMapUIntToStringCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Creatable class for the uint-to-string multimap interface declared in this namespace rather
    /// than in AnsBoostWrapperCOM.
    /// </summary>
    [ComImport()]
    [Guid("9a01cacd-ce3d-434b-9b1d-84039266e0e8")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MelvirenBoostUnMultiMapUIntToStringCOMClass : IMelvirenBoostUnMultiMapUIntToStringCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] uint key, [In(), MarshalAs(UnmanagedType.BStr)] string _value);

        /// <summary>
        /// Returns the iterator interface declared in this namespace, so Key reads as uint and
        /// Value as a copied string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenBoostUnMultiMapUIntToStringItrCOM Find([In()] uint key);

        public virtual extern IMelvirenBoostUnMultiMapUIntToStringItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        public virtual extern IMelvirenBoostUnMultiMapUIntToStringItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Like the interface it implements, this getter returns the AnsBoostWrapperCOM
        /// string-to-uint multimap.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsBoostWrapperCOM.IAnsBoostUnMultiMapStringToUIntCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Creatable class for the uint-to-uint multimap interface declared in this namespace.
    /// </summary>
    [ComImport()]
    [Guid("da9bae36-6bda-415a-98ad-6f7b5b64bc22")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MelvirenBoostUnMultiMapUIntToUIntCOMClass : IMelvirenBoostUnMultiMapUIntToUIntCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] uint key, [In()] uint _value);

        /// <summary>
        /// The returned iterator reads both Key and Value as uint, so iteration through this class
        /// never allocates managed strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenBoostUnMultiMapUIntToUIntItrCOM Find([In()] uint key);

        public virtual extern IMelvirenBoostUnMultiMapUIntToUIntItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        public virtual extern IMelvirenBoostUnMultiMapUIntToUIntItrCOM End
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the same interface this class implements, matching the uint-to-uint multimap's
        /// own ReverseMapping.
        /// </summary>
        public virtual extern IMelvirenBoostUnMultiMapUIntToUIntCOM ReverseMapping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
