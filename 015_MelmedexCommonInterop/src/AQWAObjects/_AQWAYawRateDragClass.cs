/*
 * Declares a managed wrapper class for a COM object, so .NET code can create that object and read
 * or set its properties through COM interop. Every member is extern and has no body; the runtime
 * supplies each one and forwards the call to the COM object, marshalling strings as BSTR and
 * objects as IDispatch pointers or VARIANTs. The DispId on each member fixes which dispatch member
 * of the COM object the call reaches. The class implements two interfaces: the public members
 * carry the full surface, and a second block of explicit members repeats the shared ones for the
 * helper interface with the same DispIds, so both views reach the same COM members. No state is
 * kept on the managed side; every value lives in the COM object, and each get or set is a separate
 * call across the COM boundary.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport makes the runtime create instances through COM, using the CLSID in the Guid
    /// attribute below, instead of running a managed constructor, so creation fails if that GUID is
    /// not registered. TypeLibType 2 is the FCanCreate flag. ClassInterface 0 is
    /// ClassInterfaceType.None, so no class interface is generated, and callers reach the object
    /// through the interfaces it lists.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    [System.Runtime.InteropServices.Guid("c92bf647-bbdc-4d7d-928c-1ce30e4078a8")]
    public class _AQWAYawRateDragClass : IAQWAYawRateDrag, IAQWAObjectCommonHelper
    {

        /// <summary>
        /// Read-only identifier fetched from the COM object on each access; nothing is cached, so
        /// two reads can differ if the object changes in between. The explicit helper-interface
        /// copy further down also carries DispId 11, so both reach the same dispatch member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern uint ID
        {
            // InternalCall with no body means the runtime supplies this accessor: it turns the
            // call into a COM invocation and turns a failing HRESULT into a managed exception
            // instead of returning a value.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            get;
        }

        /// <summary>
        /// Read-only and typed as KAQWAClassID; the value is read fresh from the COM object at each
        /// access rather than fixed when the wrapper is created.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern KAQWAClassID Class
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            get;
        }

        /// <summary>
        /// Read-write string. The getter receives a BSTR, which the marshaler copies into a managed
        /// string and frees. The setter sends a new BSTR built from the managed string, and a null
        /// string goes across as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // [In] makes the argument travel one way only, so nothing the COM side does to the
            // BSTR flows back into the caller's string.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// IsPropagated, IsLinked and LinkedItemName are separate dispatch members (24, 25 and 23);
        /// the wrapper does not tie them together, so any relation between these values is kept by
        /// the COM object alone.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern bool IsPropagated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(24)]
            get;
        }

        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern bool IsLinked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(25)]
            get;
        }

        /// <summary>
        /// Getter only, so the name reported here cannot be assigned through this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern string LinkedItemName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-write string marshalled the same way as Name, with an explicit BSTR on both the
        /// getter and the setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern string NameSuffix
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write string with the same BSTR marshalling in both directions; the wrapper
        /// forwards it unchanged and computes nothing from it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern string Hash
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write on the class, but the helper-interface copy below has only a getter, so code
        /// holding the object through that interface can read Image but cannot assign it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern string Image
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only string, unlike Image, which has a setter on the class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern string SelectedImage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Returned as an int straight from the COM object. The wrapper does not relate it to the
        /// index passed to get_Children; any range check on that index happens inside the COM
        /// object, and a failure there surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern int ChildrenCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            get;
        }

        /// <summary>
        /// The getter declares BSTR explicitly, while the setter has no MarshalAs and so uses the
        /// default string marshalling for COM interop, which is also BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern string Visibility
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Passes an int and an object. The object is marshalled as an IDispatch pointer, and null
        /// is sent as a null pointer; both arguments are [In] only, and the method returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern void ButtonPress([System.Runtime.InteropServices.In()] int dispid, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Read-write, typed as KAQWAUpdateType. Both accessors share DispId 4, as every get and
        /// set pair in this class shares one DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write bool; under the default COM interop marshalling it crosses as a VARIANT_BOOL
        /// and is converted back to a managed bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-only, typed as KAQWAIconState, and read from the COM object at each access.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        public virtual extern KAQWAIconState UptoDateState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20)]
            get;
        }

        /// <summary>
        /// Read-only flag with no setter on either the class or the helper interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern bool IsAnalysisSpecific
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            get;
        }

        /// <summary>
        /// Read-only flag, like IsAnalysisSpecific; the wrapper only forwards the value the COM
        /// object returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern bool IsHiddenFromTree
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(22)]
            get;
        }

        /// <summary>
        /// The get_ prefix is the form a parameterized COM property takes in C#, which has no named
        /// indexed properties. Each call sends the int in and copies the returned BSTR into a
        /// managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.In()] int dispid);

        /// <summary>
        /// Also a parameterized getter: it takes an int and returns a KAQWAType value computed by
        /// the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern KAQWAType get_UnitType([System.Runtime.InteropServices.In()] int dispid);

        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT, so the result arrives as
        /// whatever the VARIANT converts to: a COM object wrapper, a boxed value, or null for an
        /// empty variant. Callers must check or cast it before use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([System.Runtime.InteropServices.In()] int i);

        /// <summary>
        /// Coeff and the vertex members after it use DispIds 101 to 118, a range separate from 1 to
        /// 25, which holds the members shared with the helper interface. Coeff is a read-write
        /// double sent by value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(101)]
        public virtual extern double Coeff
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(101)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(101)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write, typed as KAQWAPointDefinition. The wrapper forwards it and the start-vertex
        /// coordinates as independent calls; whether setting one changes the others is decided by
        /// the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(102)]
        public virtual extern KAQWAPointDefinition StartVertexDef
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(102)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(102)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// StartVertex is one of eight start-vertex members with DispIds 102 to 109, and each is
        /// its own dispatch member, so reading this string does not fetch the numeric start-vertex
        /// values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(103)]
        public virtual extern string StartVertex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(103)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter marshals its argument with IDispatch, while the getter above returns a
            // BSTR.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(103)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// StartVertex_X and StartVertex_Y are read-write doubles passed by value, with no
        /// conversion on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(108)]
        public virtual extern double StartVertex_X
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(108)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(108)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispId(109)]
        public virtual extern double StartVertex_Y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(109)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(109)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// StartVertex_VX and StartVertex_VY have getters only, unlike _X, _Y, _DX and _DY, so
        /// assigning them fails at compile time rather than as a COM error.
        /// </summary>
        [System.Runtime.InteropServices.DispId(104)]
        public virtual extern double StartVertex_VX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(104)]
            get;
        }

        [System.Runtime.InteropServices.DispId(105)]
        public virtual extern double StartVertex_VY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(105)]
            get;
        }

        /// <summary>
        /// StartVertex_DX and StartVertex_DY are read-write like _X and _Y. Their DispIds 106 and
        /// 107 sit between the read-only pair and the X/Y pair.
        /// </summary>
        [System.Runtime.InteropServices.DispId(106)]
        public virtual extern double StartVertex_DX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(106)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(106)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispId(107)]
        public virtual extern double StartVertex_DY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(107)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(107)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The end-vertex group mirrors the start-vertex group member for member, in the same
        /// DispId order (Def, name, VX, VY, DX, DY, X, Y), so each end DispId is the start one plus
        /// 8. For example, StartVertex_DX is 106 and EndVertex_DX is 114.
        /// </summary>
        [System.Runtime.InteropServices.DispId(110)]
        public virtual extern KAQWAPointDefinition EndVertexDef
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(110)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(110)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// EndVertex has a BSTR getter and an IDispatch-marshalled setter, as StartVertex does.
        /// </summary>
        [System.Runtime.InteropServices.DispId(111)]
        public virtual extern string EndVertex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(111)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // IDispatch marshalling on the set argument, matching StartVertex at DispId 103.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(111)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// EndVertex_X and EndVertex_Y are read-write doubles, 116 and 117, which is 108 and 109
        /// plus 8.
        /// </summary>
        [System.Runtime.InteropServices.DispId(116)]
        public virtual extern double EndVertex_X
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(116)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(116)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispId(117)]
        public virtual extern double EndVertex_Y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(117)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(117)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// EndVertex_VX and EndVertex_VY are read-only, matching their start-vertex counterparts at
        /// 104 and 105.
        /// </summary>
        [System.Runtime.InteropServices.DispId(112)]
        public virtual extern double EndVertex_VX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(112)]
            get;
        }

        [System.Runtime.InteropServices.DispId(113)]
        public virtual extern double EndVertex_VY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(113)]
            get;
        }

        /// <summary>
        /// EndVertex_DX and EndVertex_DY are read-write, at DispIds 114 and 115.
        /// </summary>
        [System.Runtime.InteropServices.DispId(114)]
        public virtual extern double EndVertex_DX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(114)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(114)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispId(115)]
        public virtual extern double EndVertex_DY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(115)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(115)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so its only observable effects are whatever the
        /// COM object does during the call and an exception if the call returns a failing HRESULT.
        /// DispId 118 closes the class-specific range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(118)]
        public virtual extern void StateCheck();

        /// <summary>
        /// From here on, the members implement the helper interface explicitly. Each carries the
        /// same DispId as its public twin above (Name is 1 in both, ID is 11 in both), so a call
        /// through the interface reaches the same COM member as a call through the class. These
        /// members are reachable only through a reference typed as that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        extern uint Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            get;
        }

        [System.Runtime.InteropServices.DispId(12)]
        extern KAQWAClassID Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            get;
        }

        /// <summary>
        /// Same BSTR marshalling as the public Name, so a value set through either view is read
        /// back through the other by the same dispatch member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// IsPropagated, IsLinked and LinkedItemName stay getter-only in this interface view as
        /// well.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(24)]
            get;
        }

        [System.Runtime.InteropServices.DispId(25)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(25)]
            get;
        }

        [System.Runtime.InteropServices.DispId(23)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [System.Runtime.InteropServices.DispId(5)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [System.Runtime.InteropServices.DispId(6)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Getter only here, although the public Image above also has a setter; through the helper
        /// interface, Image is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [System.Runtime.InteropServices.DispId(14)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The same DispId 15 as the public ChildrenCount, so both views report the count from one
        /// COM member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        extern int Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            get;
        }

        /// <summary>
        /// As on the public Visibility, the setter relies on default BSTR marshalling while the
        /// getter declares it explicitly.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Visibility
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Same signature and marshalling as the public ButtonPress: an int and an
        /// IDispatch-marshalled object, both [In], with no result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        extern void Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([System.Runtime.InteropServices.In()] int dispid, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Read-write through this interface as well, so UpdateType and ShowIfBetaOnly can be
        /// assigned from either view.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        extern KAQWAUpdateType Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispId(7)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// UptoDateState, IsAnalysisSpecific and IsHiddenFromTree stay read-only in this view,
        /// matching the public members with DispIds 20 to 22.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        extern KAQWAIconState Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20)]
            get;
        }

        [System.Runtime.InteropServices.DispId(21)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            get;
        }

        [System.Runtime.InteropServices.DispId(22)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(22)]
            get;
        }

        /// <summary>
        /// Read-only uint supplied by the runtime like ID. Unlike the other public members, it
        /// carries no DispId attribute.
        /// </summary>
        public virtual extern uint ParentID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// MethodCodeType.Runtime marks this getter as runtime-supplied, like the InternalCall
        /// accessors above. DispId 56 lies outside both ranges used earlier (1 to 25 and 101 to
        /// 118).
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    }
}
