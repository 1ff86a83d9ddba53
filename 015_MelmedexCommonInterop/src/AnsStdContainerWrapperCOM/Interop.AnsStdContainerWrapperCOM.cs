/*
 * Declares managed views of COM containers that store pairs of strings and unsigned integers in
 * either direction, in single-key and multi-key forms, along with their iterator interfaces and
 * creatable classes. A caller creates one of the classes, adds pairs through Add, and reads them
 * back either from an iterator returned by Find or by walking from Begin with Increment, using
 * IsEqual against End to know when to stop. Every member is an extern or interface slot routed by
 * the runtime to the COM object, so no container logic runs in managed code. Each container also
 * exposes ReverseMapping, a container with the key and value types swapped.
 */
namespace Melmedex.Common.Interop.AnsStdContainerWrapperCOM
{
    using System;
    using System.Runtime.InteropServices;

    
    /// <summary>
    /// Multimap from BSTR keys to uint values. Because the interface is IUnknown-based, calls bind
    /// by vtable slot in declaration order, so members must not be reordered, inserted or removed
    /// unless the server's layout changes the same way. The Guid is the IID the runtime passes to
    /// QueryInterface when an object is cast to this type.
    /// </summary>
    [ComImport()]
    [Guid("89FF3D34-47D2-455E-9C5D-0B6B3EC2A41D")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMultiMapStringToUIntCOM
    {
        
        /// <summary>
        /// The marshaller copies key into a BSTR for the duration of the call and frees it
        /// afterwards, while the uint goes across unchanged as 32 bits. Whether an existing key
        /// gets a second entry is decided by the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([In()] [MarshalAs(UnmanagedType.BStr)] string key, [In()] uint _value);
        
        /// <summary>
        /// Returns an iterator rather than a value, so the entry is read through the iterator's Key
        /// and Value. No found flag is shown, so a lookup test has to go through the iterator, for
        /// instance IsEqual against End.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsStdMultiMapStringToUIntItrCOM Find([In()] [MarshalAs(UnmanagedType.BStr)] string key);

        /// <summary>
        /// Starting position of a walk. A loop reads Key and Value, calls Increment, and checks
        /// IsEqual against End before reading again, because no count or end flag is exposed.
        /// </summary>
        IAnsStdMultiMapStringToUIntItrCOM @Begin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Stop marker for a walk. It is meant to be handed to IsEqual; the shown members never
        /// read it as an entry.
        /// </summary>
        IAnsStdMultiMapStringToUIntItrCOM @End
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Gives the same data keyed the other way, from uint to string. The result's own
        /// ReverseMapping is typed back to this interface, so the two refer to each other. Whether
        /// it reflects Add calls made later is up to the server.
        /// </summary>
        IAnsStdMultiMapUIntToStringCOM ReverseMapping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Cursor over a string-to-uint multimap. It has its own IID, separate from the container's, so
    /// a container reference cannot be cast to it or the other way round.
    /// </summary>
    [ComImport()]
    [Guid("37D33440-A2B2-43CF-819C-51316AD337AA")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMultiMapStringToUIntItrCOM
    {
        /// <summary>
        /// The BSTR the server returns is converted to a managed string, and the native copy is
        /// released by the marshaller.
        /// </summary>
        string Key
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Passed back as a plain 32-bit unsigned number with no conversion.
        /// </summary>
        uint Value
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Moves this iterator in place and returns nothing. To keep an earlier position, the
        /// caller has to obtain a second iterator from Begin or Find.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Increment();

        /// <summary>
        /// Compares against another iterator of the same interface type. The int result is returned
        /// as is, with no Boolean conversion, so callers test the server's numeric result directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] IAnsStdMultiMapStringToUIntItrCOM mapItr);
    }
    
    /// <summary>
    /// Multimap from uint keys to BSTR values. It is the type returned by the string-to-uint
    /// containers' ReverseMapping, and the same vtable-order rule applies.
    /// </summary>
    [ComImport()]
    [Guid("C96A85CE-DAD9-4528-B21F-0F209648A58C")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMultiMapUIntToStringCOM
    {
        
        /// <summary>
        /// The key travels by value. Only _value is marshalled into a temporary BSTR for the
        /// duration of the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([In()] uint key, [In()] [MarshalAs(UnmanagedType.BStr)] string _value);
        
        /// <summary>
        /// Looks up by number, so there is no string conversion on the way in. The entry is read
        /// through the returned iterator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsStdMultiMapUIntToStringItrCOM Find([In()] uint key);

        /// <summary>
        /// Used with Increment and IsEqual against End, just like the string-keyed form.
        /// </summary>
        IAnsStdMultiMapUIntToStringItrCOM @Begin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Stop marker passed to IsEqual by a walk started at Begin.
        /// </summary>
        IAnsStdMultiMapUIntToStringItrCOM @End
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Swaps back to string keys. This makes this interface and IAnsStdMultiMapStringToUIntCOM
        /// mutual reverses.
        /// </summary>
        IAnsStdMultiMapStringToUIntCOM ReverseMapping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Cursor over a uint-to-string multimap. Its Key and Value types are the swap of the
    /// string-to-uint iterator.
    /// </summary>
    [ComImport()]
    [Guid("B0B1836D-C180-4499-BD3E-28B372A3F337")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMultiMapUIntToStringItrCOM
    {
        
        /// <summary>
        /// Read straight from the server with no marshalling conversion.
        /// </summary>
        uint Key
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A BSTR converted to a managed string on return.
        /// </summary>
        string Value
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Moves this iterator in place. Each call is a cross-boundary COM call, so a full walk
        /// costs one call per entry plus the reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Increment();

        /// <summary>
        /// Takes only this iterator type. Iterators from the other containers have different IIDs
        /// and cannot be passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] IAnsStdMultiMapUIntToStringItrCOM mapItr);
    }
    
    /// <summary>
    /// Multimap with uint on both sides, so no string marshalling occurs in any of its members.
    /// </summary>
    [ComImport()]
    [Guid("CDAFD11F-0448-4FE4-A17F-77A68BE8FD99")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMultiMapUIntToUIntCOM
    {
        
        /// <summary>
        /// Both arguments go across as plain 32-bit values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([In()] uint key, [In()] uint _value);
        
        /// <summary>
        /// The entry for key is read through the returned iterator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsStdMultiMapUIntToUIntItrCOM Find([In()] uint key);

        /// <summary>
        /// Start of a walk. Pair it with End of the same container, because iterators from
        /// different containers have nothing to compare.
        /// </summary>
        IAnsStdMultiMapUIntToUIntItrCOM @Begin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Stop marker for IsEqual.
        /// </summary>
        IAnsStdMultiMapUIntToUIntItrCOM @End
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Swapping uint with uint gives the same key and value types, so the reverse is typed as
        /// this same interface.
        /// </summary>
        IAnsStdMultiMapUIntToUIntCOM ReverseMapping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Cursor over a uint-to-uint multimap. Key and Value are both plain numbers.
    /// </summary>
    [ComImport()]
    [Guid("F1CC36F0-9D02-43B5-A8A7-CF434B706344")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMultiMapUIntToUIntItrCOM
    {
        
        /// <summary>
        /// The number at the current position.
        /// </summary>
        uint Key
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The paired number at the current position.
        /// </summary>
        uint Value
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Advances this same iterator object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Increment();

        /// <summary>
        /// The int result comes back unconverted, as in the other iterators.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] IAnsStdMultiMapUIntToUIntItrCOM mapItr);
    }
    
    /// <summary>
    /// Uint-to-WString multimap. Seen from managed code its members have the same shapes as
    /// IAnsStdMultiMapUIntToStringCOM, since both carry strings as BSTR, but it is a distinct type
    /// with its own IID. An object only satisfies a cast to it if the server supports that IID.
    /// </summary>
    [ComImport()]
    [Guid("AD508FE2-741F-46F1-AE08-8C525C51867F")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMultiMapUIntToWStringCOM
    {
        
        /// <summary>
        /// The value is marshalled as a BSTR, like in the String variant.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([In()] uint key, [In()] [MarshalAs(UnmanagedType.BStr)] string _value);

        /// <summary>
        /// The entry is read through the returned WString iterator type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsStdMultiMapUIntToWStringItrCOM Find([In()] uint key);

        /// <summary>
        /// Start of a walk over this container.
        /// </summary>
        IAnsStdMultiMapUIntToWStringItrCOM @Begin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Stop marker compared through IsEqual.
        /// </summary>
        IAnsStdMultiMapUIntToWStringItrCOM @End
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The reverse keeps the W pairing: it returns the WString-to-uint multimap, not the plain
        /// String one.
        /// </summary>
        IAnsStdMultiMapWStringToUIntCOM ReverseMapping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Cursor over a uint-to-WString multimap.
    /// </summary>
    [ComImport()]
    [Guid("101E34C8-35F6-4102-86E1-57EEBC2F18D8")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMultiMapUIntToWStringItrCOM
    {
        /// <summary>
        /// Numeric key at the current position.
        /// </summary>
        uint Key
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returned as a BSTR and converted to a managed string.
        /// </summary>
        string Value
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Moves this iterator in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Increment();

        /// <summary>
        /// Accepts only iterators of this WString type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] IAnsStdMultiMapUIntToWStringItrCOM mapItr);
    }
    
    /// <summary>
    /// WString-to-uint multimap. It is the reverse partner of IAnsStdMultiMapUIntToWStringCOM.
    /// </summary>
    [ComImport()]
    [Guid("86527C9A-8B42-4491-BC51-98BE3108BAF8")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMultiMapWStringToUIntCOM
    {
        
        /// <summary>
        /// The key is copied into a temporary BSTR that lasts for the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([In()] [MarshalAs(UnmanagedType.BStr)] string key, [In()] uint _value);
        
        /// <summary>
        /// Looks up by string key. The result is read through the iterator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsStdMultiMapWStringToUIntItrCOM Find([In()] [MarshalAs(UnmanagedType.BStr)] string key);

        /// <summary>
        /// Start of a walk.
        /// </summary>
        IAnsStdMultiMapWStringToUIntItrCOM @Begin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Stop marker for IsEqual.
        /// </summary>
        IAnsStdMultiMapWStringToUIntItrCOM @End
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the uint-to-WString multimap, whose own ReverseMapping is typed back to this
        /// interface.
        /// </summary>
        IAnsStdMultiMapUIntToWStringCOM ReverseMapping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Cursor over a WString-to-uint multimap.
    /// </summary>
    [ComImport()]
    [Guid("C1A93174-E7F9-4BD2-9472-230F032F222B")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsStdMultiMapWStringToUIntItrCOM
    {
        /// <summary>
        /// The key, converted from BSTR to a managed string on return.
        /// </summary>
        string Key
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Numeric value at the current position.
        /// </summary>
        uint Value
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Advances this iterator object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Increment();

        /// <summary>
        /// Compares only with iterators of this same type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] IAnsStdMultiMapWStringToUIntItrCOM mapItr);
    }

    /// <summary>
    /// Creatable COM class for a string-to-uint map. Its Guid is the CLSID, so new asks the runtime
    /// to create the registered COM object and wrap it; creation throws a COMException if the class
    /// is not registered. ClassInterfaceType.None means no extra class interface is generated, so
    /// members are reached only through the implemented interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("005D8AFC-31FA-4917-AB47-1EBA2AABD6AD")]
    [ComImport()]
    public class _AnsStdMapStringToUIntCOMClass : IAnsStdMapStringToUIntCOM
    {
        
        /// <summary>
        /// An extern method with no managed body. The runtime forwards the call to the matching
        /// slot of the implemented interface on the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.BStr)] string key, [In()] uint _value);
        
        /// <summary>
        /// Returns the map's own iterator type, which differs from the multimap iterators.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsStdMapStringToUIntItrCOM Find([In()] [MarshalAs(UnmanagedType.BStr)] string key);

        /// <summary>
        /// Start of a walk over this map.
        /// </summary>
        public virtual extern IAnsStdMapStringToUIntItrCOM @Begin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Stop marker for IsEqual.
        /// </summary>
        public virtual extern IAnsStdMapStringToUIntItrCOM @End
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Even from a single-key map, the reverse is typed as a multimap. Two keys may share a
        /// value, and swapping them can then give repeated keys, which only the multi form can
        /// hold.
        /// </summary>
        public virtual extern IAnsStdMultiMapUIntToStringCOM ReverseMapping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Creatable COM class for a uint-to-string map. It works the same way: new activates the CLSID
    /// in its Guid.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("53EA3AA2-6A5D-40E3-BD50-BBC13F4611B4")]
    [ComImport()]
    public class _AnsStdMapUIntToStringCOMClass : IAnsStdMapUIntToStringCOM
    {
        
        /// <summary>
        /// Forwarded to the COM object. Only _value is marshalled as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] uint key, [In()] [MarshalAs(UnmanagedType.BStr)] string _value);
        
        /// <summary>
        /// Numeric lookup returning this map's iterator type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsStdMapUIntToStringItrCOM Find([In()] uint key);

        /// <summary>
        /// Start of a walk over this map.
        /// </summary>
        public virtual extern IAnsStdMapUIntToStringItrCOM @Begin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Stop marker for IsEqual.
        /// </summary>
        public virtual extern IAnsStdMapUIntToStringItrCOM @End
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Reverse typed as the string-to-uint multimap, since repeated values in this map become
        /// repeated keys.
        /// </summary>
        public virtual extern IAnsStdMultiMapStringToUIntCOM ReverseMapping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Creatable COM class for a uint-to-uint map. None of its members marshal strings.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("53E80F19-ADA2-49B8-BCB1-81802BBA146D")]
    [ComImport()]
    public class _AnsStdMapUIntToUIntCOMClass : IAnsStdMapUIntToUIntCOM
    {
        
        /// <summary>
        /// Both numbers are passed by value to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] uint key, [In()] uint _value);
        
        /// <summary>
        /// Returns this map's own iterator type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsStdMapUIntToUIntItrCOM Find([In()] uint key);

        /// <summary>
        /// Start of a walk.
        /// </summary>
        public virtual extern IAnsStdMapUIntToUIntItrCOM @Begin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Stop marker for IsEqual.
        /// </summary>
        public virtual extern IAnsStdMapUIntToUIntItrCOM @End
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The reverse is a uint-to-uint multimap, which allows repeated keys after the swap.
        /// </summary>
        public virtual extern IAnsStdMultiMapUIntToUIntCOM ReverseMapping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Creatable COM class for a uint-to-WString map.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("F7735697-A183-4247-9D22-0FF1407B319D")]
    [ComImport()]
    public class _AnsStdMapUIntToWStringCOMClass : IAnsStdMapUIntToWStringCOM
    {
        
        /// <summary>
        /// The value goes across as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] uint key, [In()] [MarshalAs(UnmanagedType.BStr)] string _value);

        /// <summary>
        /// Returns this map's WString iterator type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsStdMapUIntToWStringItrCOM Find([In()] uint key);

        /// <summary>
        /// Start of a walk.
        /// </summary>
        public virtual extern IAnsStdMapUIntToWStringItrCOM @Begin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Stop marker for IsEqual.
        /// </summary>
        public virtual extern IAnsStdMapUIntToWStringItrCOM @End
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The reverse stays on the WString side, returning the WString-to-uint multimap.
        /// </summary>
        public virtual extern IAnsStdMultiMapWStringToUIntCOM ReverseMapping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Creatable COM class for a WString-to-uint map.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("A7860971-2554-40EB-8116-BBE3608BCA6E")]
    [ComImport()]
    public class _AnsStdMapWStringToUIntCOMClass : IAnsStdMapWStringToUIntCOM
    {
        
        /// <summary>
        /// The key is marshalled into a temporary BSTR for the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.BStr)] string key, [In()] uint _value);
        
        /// <summary>
        /// String-keyed lookup returning this map's iterator type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsStdMapWStringToUIntItrCOM Find([In()] [MarshalAs(UnmanagedType.BStr)] string key);

        /// <summary>
        /// Start of a walk.
        /// </summary>
        public virtual extern IAnsStdMapWStringToUIntItrCOM @Begin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Stop marker for IsEqual.
        /// </summary>
        public virtual extern IAnsStdMapWStringToUIntItrCOM @End
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The reverse is typed as the uint-to-WString multimap.
        /// </summary>
        public virtual extern IAnsStdMultiMapUIntToWStringCOM ReverseMapping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Creatable COM class for IAnsStdMultiMapStringToUIntCOM. Its members mirror that interface's
    /// slots one for one, so they must change together with it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("33537887-9898-4468-8505-67F89AE90759")]
    [ComImport()]
    public class _AnsStdMultiMapStringToUIntCOMClass : IAnsStdMultiMapStringToUIntCOM
    {
        
        /// <summary>
        /// Forwarded to the COM object. Whether a repeated key adds an entry is decided by the
        /// server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.BStr)] string key, [In()] uint _value);

        /// <summary>
        /// Returns the multimap iterator for reading the key's entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsStdMultiMapStringToUIntItrCOM Find([In()] [MarshalAs(UnmanagedType.BStr)] string key);

        /// <summary>
        /// Start of a walk.
        /// </summary>
        public virtual extern IAnsStdMultiMapStringToUIntItrCOM @Begin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Stop marker for IsEqual.
        /// </summary>
        public virtual extern IAnsStdMultiMapStringToUIntItrCOM @End
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Same reverse type as the interface declares, the uint-to-string multimap.
        /// </summary>
        public virtual extern IAnsStdMultiMapUIntToStringCOM ReverseMapping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
