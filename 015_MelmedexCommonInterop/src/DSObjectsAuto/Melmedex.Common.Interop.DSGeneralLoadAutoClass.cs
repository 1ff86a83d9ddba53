/*
 * Wraps a COM object so .NET code can create it and call it like an ordinary class. Constructing
 * the class makes the runtime create the COM class whose CLSID is the Guid attribute. None of the
 * properties and methods has a managed body, so the runtime forwards every call to that COM object
 * through the interface the class implements. Strings, interface pointers, enums and VARIANTs are
 * converted at each call as the MarshalAs attributes direct, and a failing HRESULT from the COM
 * side reaches the caller as an exception.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport makes `new _DSGeneralLoadAutoClass()` create the COM class with this Guid as
    /// CLSID, so the class must be registered on the machine or construction throws a COMException.
    /// ClassInterfaceType.None means no class interface is generated, so members are reached only
    /// through IDSGeneralLoadAuto. Every member is `virtual extern` with InternalCall because a
    /// ComImport class may not contain managed code. The runtime binds each of these declarations
    /// to the COM method it stands for, and any managed logic has to live in callers or in a
    /// separate wrapper.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("19187894-54E4-4C29-81CB-242BE5EDD8F8")]
    public class _DSGeneralLoadAutoClass : IDSGeneralLoadAuto
    {
        /// <summary>
        /// String in both directions as a BSTR, which the marshaler allocates and frees on each
        /// call. Assigning null sends a null BSTR, and what the COM side does with that is up to
        /// it. Each DispId attribute fixes the dispatch number that IDispatch callers use, so here
        /// the getter and the setter both answer to 1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(1)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read-only integer. It has no setter, so C# code that assigns to it does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern int ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(2)] get; }

        /// <summary>
        /// Read-only integer, returned unchanged from the COM getter under DispId 3.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern int Class { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(3)] get; }

        /// <summary>
        /// Returned as IDispatch, which the runtime wraps in a runtime callable wrapper typed as
        /// object. Casting it to a COM interface runs QueryInterface, and the cast throws
        /// InvalidCastException if the object does not support that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern object Parent { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(4)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Same IDispatch-to-object marshaling as Parent: the value arrives as a COM object wrapper
        /// and has to be cast or late-bound before its members can be used.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern object Children { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(5)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Another IDispatch getter. Each read asks the COM object again, and no managed copy is
        /// kept between reads.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern object Parameters { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(6)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The enum travels as its underlying integer. A value the COM side returns that no enum
        /// member names still comes back as a cast integer and does not raise an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(7)] get; }

        /// <summary>
        /// Read-write enum under DispId 39. ChangeGeometryDefineByWithoutNotification takes the
        /// same enum type but is a separate COM entry point (DispId 80), so assigning this property
        /// and calling that method reach different COM code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(39)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(39)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Read-write integer. The value is passed through as is, with no range check on the
        /// managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        public virtual extern int ComponentSelection { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(40)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(40)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Setter only, so C# can assign it but never read it back. The value is marshaled as
        /// IDispatch: a COM object passes its IDispatch pointer, while a managed object is exposed
        /// through a COM callable wrapper, so it should be visible to COM for the receiver to use
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern object GeometrySelection { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(22)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// Read-only count under DispId 21. Nothing in this class links it to Entries or the
        /// Entry0–Entry19 slots, so how they relate is up to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern int NumEntries { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(21)] get; }

        /// <summary>
        /// Read-write bool. In COM interop methods the default bool marshaling is VARIANT_BOOL, so
        /// true and false cross as -1 and 0.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern bool Suppressed { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(23)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(23)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Read-write integer under DispId 41, marshaled with no conversion beyond the plain 32-bit
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        public virtual extern int CoordinateSystemSelection { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(41)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(41)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Read-write string marshaled as BSTR. The COM object receives its own copy, so later
        /// changes to managed strings cannot affect it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        public virtual extern string LinkedFile { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(42)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(42)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// Takes no arguments and returns nothing. Any failure is reported only through its
        /// HRESULT, which the runtime turns into an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern void ClearEntries();

        /// <summary>
        /// The argument crosses as IDispatch, so a managed object passed here goes through a COM
        /// callable wrapper. Passing null sends a null pointer, and the COM method decides whether
        /// that is accepted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern void AddEntry([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object iEntry);

        /// <summary>
        /// Read-only IDispatch getter under DispId 26, returned as an object wrapper that is
        /// usually cast to a known interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern object Entries { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(26)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// UnmanagedType.Struct on an object means a VARIANT: the getter turns the variant's
        /// content into a matching managed type, and the setter packs the assigned value into a
        /// variant. The slots are not numbered in one run: Entry n has DispId 27 + n for n from 0
        /// to 9, and 37 + n from 10 to 19. For example, Entry3 is 30 and Entry12 is 49.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern object Entry0 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(27)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(27)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot with DispId 28, which is 27 + 1 under the first-run rule.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern object Entry1 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(28)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(28)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 29. Assigning a managed type that has no VARIANT form makes the
        /// marshaler throw before the COM call is made.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern object Entry2 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(29)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(29)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 30. Reading it returns whatever the COM object last stored there,
        /// converted afresh on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern object Entry3 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(30)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(30)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 31 (27 + 4).
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern object Entry4 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(31)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(31)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 32.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern object Entry5 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(32)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(32)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 33.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern object Entry6 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(33)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(33)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 34.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern object Entry7 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(34)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(34)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 35.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern object Entry8 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(35)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(35)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// Last slot of the first run, DispId 36 = 27 + 9. The next slot, Entry10, jumps to 47
        /// rather than 37.
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern object Entry9 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(36)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(36)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// Read-only IDispatch getter under DispId 8, marshaled like Parameters but reached by a
        /// different dispatch number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern object ParameterSet { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(8)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Unsigned 32-bit value, so values above int.MaxValue pass through without casting. No bit
        /// layout is imposed on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern uint Color { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(37)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(37)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Read-only integer under DispId 38.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern int GeometryNum { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(38)] get; }

        /// <summary>
        /// Read-write VARIANT_BOOL flag. Setting it is a separate call from setting LinkedFile, and
        /// this class does not keep the two consistent.
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        public virtual extern bool HasLinkedFile { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(43)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(43)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Read-write flag. Like HasLinkedFile, it is set independently of the selection property
        /// it appears alongside.
        /// </summary>
        [System.Runtime.InteropServices.DispId(44)]
        public virtual extern bool HasCoordinateSystem { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(44)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(44)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Read-write IDispatch property, one of the members here that can both read and assign an
        /// IDispatch value. The same wrapper and QueryInterface rules as Parent apply to reads.
        /// </summary>
        [System.Runtime.InteropServices.DispId(45)]
        public virtual extern object ExternalObject { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(45)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(45)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// Unsigned 32-bit and read-write. AddinLoadType below is a separate signed integer
        /// property with its own getter and setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(46)]
        public virtual extern uint LoadType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(46)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(46)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Start of the second run of VARIANT slots. Its DispId is 47 = 37 + 10, not the 37 the
        /// first run would give.
        /// </summary>
        [System.Runtime.InteropServices.DispId(47)]
        public virtual extern object Entry10 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(47)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(47)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 48 (37 + 11).
        /// </summary>
        [System.Runtime.InteropServices.DispId(48)]
        public virtual extern object Entry11 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(48)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(48)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 49.
        /// </summary>
        [System.Runtime.InteropServices.DispId(49)]
        public virtual extern object Entry12 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(49)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(49)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 50.
        /// </summary>
        [System.Runtime.InteropServices.DispId(50)]
        public virtual extern object Entry13 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(50)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(50)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 51.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        public virtual extern object Entry14 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(51)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(51)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 52.
        /// </summary>
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern object Entry15 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(52)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(52)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 53.
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern object Entry16 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(53)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(53)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 54.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern object Entry17 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(54)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(54)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// VARIANT slot, DispId 55.
        /// </summary>
        [System.Runtime.InteropServices.DispId(55)]
        public virtual extern object Entry18 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(55)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(55)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// Last VARIANT slot, DispId 56 = 37 + 19. Twenty Entry slots are declared here in all, and
        /// numbering starts at 0.
        /// </summary>
        [System.Runtime.InteropServices.DispId(56)]
        public virtual extern object Entry19 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(56)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(56)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }

        /// <summary>
        /// Read-only flag. C# code cannot assign it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(57)]
        public virtual extern bool WithWorksheet { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(57)] get; }

        /// <summary>
        /// Read-only string returned as a BSTR and converted to a managed string. A null BSTR from
        /// the COM side arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(58)]
        public virtual extern string WorksheetHTMLPage { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(58)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// Read-write VARIANT_BOOL flag under DispId 59.
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        public virtual extern bool IsSupport { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(59)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(59)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Read-write VARIANT_BOOL flag under DispId 60.
        /// </summary>
        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern bool IsLoad { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(60)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(60)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Members are not declared in DispId order: this one is 81 and sits among numbers in the
        /// 60s. Late-bound callers find a member by its DispId, not by where it appears in this
        /// class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(81)]
        public virtual extern bool AffectsSolution { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(81)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(81)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Takes four inputs, all marked In so nothing flows back. The first is an IDispatch
        /// object, the two enums travel as integers, and the list is passed as its own interface
        /// pointer (UnmanagedType.Interface) rather than as IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern void ResetLoadVariations([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pAnsBC, [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationType LVType, [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType LVVarType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pBCLVTypeList);

        /// <summary>
        /// Takes no arguments. Whatever state it prepares lives inside the COM object, not in this
        /// wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern void InitializeAnsBC();

        /// <summary>
        /// Read-only VARIANT_BOOL under DispId 63.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern bool Is2DModel { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(63)] get; }

        /// <summary>
        /// Read-only integer, unlike the enum-typed State.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern int AnsBCType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(64)] get; }

        /// <summary>
        /// C# cannot declare a named property that takes an argument, so the COM getter that takes
        /// a position appears as a get_-prefixed method and is called as
        /// `get_LoadVariation(position)`. The result comes back as an IDispatch object wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(65)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object get_LoadVariation([System.Runtime.InteropServices.In()] int ComponentPosition);

        /// <summary>
        /// Another COM getter with an argument exposed as a method: it passes one integer in and
        /// returns an integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(66)]
        public virtual extern int get_DataViewType([System.Runtime.InteropServices.In()] int iAnsBCLVType);

        /// <summary>
        /// Read-only IDispatch getter under DispId 67, marshaled like Parent.
        /// </summary>
        [System.Runtime.InteropServices.DispId(67)]
        public virtual extern object AnsBC { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(67)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Read-write signed integer. Unlike its neighbours it has no DispId attribute in this
        /// declaration.
        /// </summary>
        public virtual extern int AddinLoadType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Setter only. C# code can assign an integer, but reading it does not compile.
        /// </summary>
        public virtual extern int TabularDataIndependentVariable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In()] set; }

        /// <summary>
        /// Passes two BSTR inputs and returns a VARIANT_BOOL converted to bool. A failing HRESULT
        /// throws instead of returning false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(68)]
        public virtual extern bool OnButtonClick([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string btnName);

        /// <summary>
        /// One string and one bool go in, and the bool result comes back. Each argument is one-way
        /// because of the In attributes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(69)]
        public virtual extern bool OnActivateProperty([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName, [System.Runtime.InteropServices.In()] bool activate);

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the getter and setter of one
        /// indexed COM property. IDispatch tells them apart by invoke kind (property get or
        /// property put), not by number. C# cannot express that property, so both appear as
        /// methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.In()] uint index);

        /// <summary>
        /// Setter half of the indexed Tag property. The index is an unsigned 32-bit value and the
        /// new text crosses as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The tag members share a separate number range, 10002 to 10006, away from the object's
        /// other DispIds: TagCount is 10002, AddTag 10003, RemoveTag 10004, IsTagInUse 10005 and
        /// Tag 10006.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10003)]
        public virtual extern void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Removes by tag text, not by index. If the text matches no tag, any effect or error comes
        /// from the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10004)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// A COM property getter with a string argument, exposed as a method. It returns a
        /// VARIANT_BOOL converted to bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10005)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Read-only unsigned count under DispId 10002. Nothing in this declaration ties its range
        /// to the index accepted by get_Tag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        public virtual extern uint TagCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(10002)] get; }

        /// <summary>
        /// The progress argument is passed as its own interface pointer. A managed implementation
        /// of IAnsProgress is exposed to the COM object through a COM callable wrapper for the
        /// length of the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(70)]
        public virtual extern void Import([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

        /// <summary>
        /// Takes no arguments and returns nothing. It is reached under DispId 71.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(71)]
        public virtual extern void Clean();

        /// <summary>
        /// Read-only VARIANT_BOOL under DispId 73.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        public virtual extern bool CanGenerateData { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(73)] get; }

        /// <summary>
        /// Read-only VARIANT_BOOL under DispId 74, distinct from CanGenerateData.
        /// </summary>
        [System.Runtime.InteropServices.DispId(74)]
        public virtual extern bool CanOneChildGenerateData { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(74)] get; }

        /// <summary>
        /// Takes an unsigned 32-bit id and the same progress interface type as Import, both one-way
        /// inputs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(75)]
        public virtual extern void ImportAsResult([System.Runtime.InteropServices.In()] uint answerSetId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

        /// <summary>
        /// Returns a new COM object as an IDispatch wrapper typed as object. A caller must cast it
        /// to a known interface, or use late binding, to reach its members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(76)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        /// <summary>
        /// Same return marshaling as AddComment, reached under DispId 77.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(77)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        /// <summary>
        /// Same return marshaling as AddComment, reached under DispId 78.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(78)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// Read-only VARIANT_BOOL. It is separate from the ExternalObject property, and this class
        /// does not link the two.
        /// </summary>
        [System.Runtime.InteropServices.DispId(79)]
        public virtual extern bool IsExternalObjectBased { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(79)] get; }

        /// <summary>
        /// Passes the same enum type that the GeometryDefineBy setter takes, but through its own
        /// entry point (DispId 80) instead of DispId 39.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(80)]
        public virtual extern void ChangeGeometryDefineByWithoutNotification([System.Runtime.InteropServices.In()] Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType pVal);

        /// <summary>
        /// Read-only BSTR string under DispId 82, the highest DispId outside the tag range.
        /// </summary>
        [System.Runtime.InteropServices.DispId(82)]
        public virtual extern string ACTName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(82)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
    }
}
