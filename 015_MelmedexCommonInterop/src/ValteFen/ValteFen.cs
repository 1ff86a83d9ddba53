/*
 * Declares managed views of three COM interfaces that the runtime binds to objects created outside
 * .NET. The first exposes beam-type enum constants and name/value lookups. The second describes
 * one option with a name, a type, a value and a sub-option collection. The third is an ordered
 * collection of such options. Every member is InternalCall inside a ComImport interface, so no
 * managed code runs: each call goes through the runtime-callable wrapper to the COM object's
 * vtable slot. Because the interfaces are dual, the DispId numbers give late-bound callers the
 * same members by dispatch ID.
 */
namespace Melmedex.Common.Interop.ValteFen {

    
    
    /// <summary>
    /// The Interface corresponding to the Enums object which is accessed from VBScript.
    ///     </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("d9a8b794-94fd-40f0-8a74-c361de0a4cee")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IBeamEnums {
        
        /// <summary>
        /// Each getter in this group returns one eBeamType member, so an IDispatch caller can read
        /// the constant through its DispId without needing the enum type. Declaration order fixes
        /// the vtable slot each accessor takes after the IDispatch methods. Reordering, removing or
        /// inserting members here would send early-bound calls to the wrong native method even
        /// though the DispIds stay correct.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeUndefined {
            // The accessor repeats its property's DispId because, on a dual interface, the getter
            // is the propget entry for that ID.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeRECT {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeQUAD {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeCSOL {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeCTUB {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeCHAN {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeZ {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeL {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeI {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeT {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeHATS {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeHREC {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeASEC {
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeEnd {
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Passes the IWBStringTable as an interface pointer. A managed object passed here reaches
        /// the COM side through a COM-callable wrapper, while a wrapped COM object hands over its
        /// own IWBStringTable pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void InitializeLocaleStrings(
                        [System.Runtime.InteropServices.In()]
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBUtils.IWBStringTable pStringTable);
        
        /// <summary>
        /// Maps a name to an eBeamType, with the managed string marshaled as a BSTR for the call.
        /// The signature is not PreserveSig, so any failing HRESULT, such as one the COM object
        /// might give for an unknown name, is thrown by the runtime as an exception rather than
        /// returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        Melmedex.Common.Interop.BeamEnums.eBeamType getValue(
                        [System.Runtime.InteropServices.In()]
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName);
        
        /// <summary>
        /// Works in the opposite direction to getValue, taking an eBeamType and returning a BSTR.
        /// The marshaler copies the BSTR into a managed string and frees it, so callers never
        /// release it themselves.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        string getString(
                        [System.Runtime.InteropServices.In()]
                        Melmedex.Common.Interop.BeamEnums.eBeamType eVal);
        
        /// <summary>
        /// getLocaleValue and getLocaleString repeat the signatures of getValue and getString under
        /// DispIds 18 and 19. Which strings they accept or return is decided by the COM object, not
        /// by anything declared here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        Melmedex.Common.Interop.BeamEnums.eBeamType getLocaleValue(
                        [System.Runtime.InteropServices.In()]
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        string getLocaleString(
                        [System.Runtime.InteropServices.In()]
                        Melmedex.Common.Interop.BeamEnums.eBeamType eVal);
        
        /// <summary>
        /// kBeamTypeMESH comes after the lookup methods and takes DispId 20, out of sequence with
        /// the other constants. Its place at the end leaves the vtable slots of members 1 to 19
        /// where they are, so declaration order here must keep matching the native layout slot for
        /// slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        Melmedex.Common.Interop.BeamEnums.eBeamType kBeamTypeMESH {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Describes one beam option and derives from IIOption. The Guid is the IID the runtime asks
    /// for in QueryInterface when an RCW is cast to this interface, and the cast throws
    /// InvalidCastException if the COM object does not support it.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("f745867b-dd33-436a-aa6d-8beee5df2a5b")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IBeamOption : IIOption {
        
        /// <summary>
        /// Name has both accessors under DispId 1, as the propget and propput entries. The setter
        /// sends the string as a BSTR, and the getter's returned BSTR is freed after it is copied.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// SubOptions has no setter, so the collection object itself cannot be replaced through
        /// this interface. AddSubOption takes an eBeamSubOption type and returns an IBeamSubOption.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        IBeamSubOptions SubOptions {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Value carries an eBeamSubOption while Type carries an eBeamOption. Both are enums passed
        /// by value, which is why neither needs a MarshalAs attribute.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        Melmedex.Common.Interop.BeamEnums.eBeamSubOption Value {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        Melmedex.Common.Interop.BeamEnums.eBeamOption Type {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// AddSubOption takes only the eBeamSubOption type and returns an IBeamSubOption interface
        /// pointer, so the instance handed back comes from the COM object. The returned wrapper
        /// follows normal RCW release rules.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        IBeamSubOption AddSubOption(
                        [System.Runtime.InteropServices.In()]
                        Melmedex.Common.Interop.BeamEnums.eBeamSubOption eSubOptType);
        
        /// <summary>
        /// InitializeEnumLocaleStrings and the four getEnum methods repeat the IBeamEnums pattern
        /// for eBeamOption values. A string table goes in, and the name and value lookups come in
        /// plain and locale pairs under DispIds 7 to 10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void InitializeEnumLocaleStrings(
                        [System.Runtime.InteropServices.In()]
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBUtils.IWBStringTable pVal);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string getEnumString(
                        [System.Runtime.InteropServices.In()]
                        Melmedex.Common.Interop.BeamEnums.eBeamOption eVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        Melmedex.Common.Interop.BeamEnums.eBeamOption getEnumValue(
                        [System.Runtime.InteropServices.In()]
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        string getEnumLocaleString(
                        [System.Runtime.InteropServices.In()]
                        Melmedex.Common.Interop.BeamEnums.eBeamOption eVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        Melmedex.Common.Interop.BeamEnums.eBeamOption getEnumLocaleValue(
                        [System.Runtime.InteropServices.In()]
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);
        
        /// <summary>
        /// An argument typed as IBeamOption selects this overload over object.Equals(object), so
        /// the comparison is made by the COM object. With no MarshalAs on the result, the runtime
        /// reads the bool as a VARIANT_BOOL, as it does for COM interface methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        bool Equals(
                        [System.Runtime.InteropServices.In()]
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IBeamOption pOtherInterface);
    }
    
    /// <summary>
    /// Ordered collection of IBeamOption items, derived from ITemplatedCollection, that uses uint
    /// for Count and indexes instead of int. A negative position cannot be passed at all. Whatever
    /// the COM object does with an index at or past Count surfaces as an exception if it returns a
    /// failing HRESULT.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("2adc689d-4fed-4624-91b4-eac2fcd1c5f3")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IBeamOptions : ITemplatedCollection {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Clear();
        
        /// <summary>
        /// get_Item is declared as a method, not a C# indexer, so callers write get_Item(i) rather
        /// than options[i]. Index lacks an In attribute, which changes nothing for a uint passed by
        /// value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        IBeamOption get_Item(uint Index);
        
        /// <summary>
        /// LastItem is read-only and returns an IBeamOption. This declaration does not say what
        /// comes back when Count is 0, so callers relying on it for an empty collection depend on
        /// the COM object's behaviour.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        IBeamOption LastItem {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Add and Remove both take the option as an interface pointer. A managed IBeamOption
        /// implementation passed here reaches the COM side through a COM-callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void Add([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IBeamOption newVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void Remove([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IBeamOption newVal);
        
        /// <summary>
        /// Clone takes an IBeamOptions argument and returns nothing. Any copying it does can only
        /// show through the collection passed in, not through a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IBeamOptions pVal);
        
        /// <summary>
        /// Like IBeamOption.Equals, this compares through the COM object and returns a bool read as
        /// a VARIANT_BOOL. An argument typed as IBeamOptions picks this overload rather than
        /// object.Equals.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        bool Equals(
                        [System.Runtime.InteropServices.In()]
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IBeamOptions pOtherInterface);
        
        /// <summary>
        /// Insert takes a uint position and the option to place there. index carries In but pVal
        /// does not, which makes no difference because a parameter passed by value is already
        /// in-only by default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void Insert(
                        [System.Runtime.InteropServices.In()] uint index, 
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IBeamOption pVal);
    }
}
