/*
 * Wraps a creatable COM object that holds twelve settings: seven strings, two enum choices and
 * three on/off switches, each readable and writable. The managed class keeps no data of its own.
 * Constructing it with new makes the runtime create the native object from the CLSID in the Guid
 * attribute, and each property get or set is an extern call that the runtime forwards to that
 * object. The wrapper imposes no call order and links no property to another, so properties can be
 * set in any order; any dependency between them is handled by the native object.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// TypeLibType value 2 is TypeLibTypeFlags.FCanCreate, which marks the coclass as one that
    /// clients may create. With ComImport the class body holds no managed code.
    /// ClassInterfaceType.None means no class interface is exposed, so members are used through
    /// IFECInputMeshImportInfo, and casting to that interface performs a QueryInterface on the
    /// native object. If the CLSID is not registered, new throws a COMException.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.Guid("f3999409-4850-437c-82ff-52c97978e3ac")]
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _FECInputMeshImportInfoClass : IFECInputMeshImportInfo
    {
        /// <summary>
        /// DispId 1 is the member id that late-bound IDispatch callers invoke. The property and
        /// both accessors carry the same id because under IDispatch a property get and put share
        /// one id and differ only by the invoke flag. The ids 1 to 12 in this class must stay
        /// unchanged so that they keep matching the ids the native object answers to.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string ProgID
        {
            // The getter receives a native BSTR, which the marshaler turns into a managed string
            // and then frees. The signature returns the value rather than the HRESULT, so a
            // failing HRESULT from the native call surfaces as a managed exception.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter copies the managed string into a temporary BSTR for the call, and [In]
            // means nothing is copied back to the caller. A null string is passed as a null BSTR,
            // and how that is handled is up to the native object.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Marshaled like ProgID, under DispId 2. The wrapper neither trims nor checks the value,
        /// so an empty or malformed string reaches the native object unchanged. Any rejection there
        /// comes back as an exception from the setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern string FileName
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Typed as free text rather than an enum, so the compiler cannot restrict it to a known
        /// set of values. Whatever check exists runs in the native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern string UnitSystem
        {
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Enum properties carry no MarshalAs, so the value crosses as its underlying integer. A
        /// number cast to _eFECBodyGrouping that names no defined member, such as
        /// (_eFECBodyGrouping)99, still passes through the wrapper unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern _eFECBodyGrouping BodyGrouping
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Marshaled like BodyGrouping, under DispId 5: the integer behind the _eFECIDHandling
        /// value is passed as is, with no range check in this wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern _eFECIDHandling IDHandling
        {
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A bool without MarshalAs in a COM member is marshaled as VARIANT_BOOL, a 16-bit value in
        /// which true is sent as -1 and false as 0. ProcessElementComponents and
        /// ProcessNodalComponents cross the boundary the same way.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern bool ProcessCoordinateSystems
        {
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Typed as a string, not an int, under DispId 7. An id held as a number must be converted
        /// to text by the caller before it is set.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern string ComponentId
        {
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(8)]
        public virtual extern string FieldIdentifier
        {
            [global::System.Runtime.InteropServices.DispId(8)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(8)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Setting ProcessElementComponents does not change ElementComponentKey, and the same holds
        /// for ProcessNodalComponents and NodalComponentKey. Each property is a separate native
        /// call, so a switch and its key string can be set in either order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        public virtual extern bool ProcessElementComponents
        {
            [global::System.Runtime.InteropServices.DispId(9)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(9)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(10)]
        public virtual extern string ElementComponentKey
        {
            [global::System.Runtime.InteropServices.DispId(10)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(10)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern bool ProcessNodalComponents
        {
            [global::System.Runtime.InteropServices.DispId(11)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(11)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(12)]
        public virtual extern string NodalComponentKey
        {
            [global::System.Runtime.InteropServices.DispId(12)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(12)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
