/*
 * Exposes a COM coclass to managed code: constructing it with new asks COM to create the object
 * registered under the Guid below, and the runtime wraps the result in a runtime-callable wrapper.
 * Every member is extern with an InternalCall implementation, so none has a managed body, and each
 * call is routed by the interop layer to the matching member of IDSBodyInteractionAuto on the
 * wrapped object. Values cross the boundary as the marshaling attributes say: strings as BSTR,
 * object references as IDispatch pointers, and one result as a VARIANT. No managed state is kept,
 * so every read and write goes to the COM object itself.
 */
using System;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport tells the runtime the type is defined in COM. The Guid is then used as the class
    /// id when an instance is created, and the class may not carry managed code. ClassInterface
    /// value 0 is ClassInterfaceType.None, so no extra class interface is exposed and callers reach
    /// the members through the implemented interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)(2))]
    [System.Runtime.InteropServices.ClassInterface((System.Int16)(0))]
    [System.Runtime.InteropServices.Guid("6efbf809-e1bc-439e-acf7-de3c2d5b15de")]
    public class _DSBodyInteractionAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSBodyInteractionAuto
    {
        /// <summary>
        /// DispId values are the member ids used for IDispatch late binding. The getter and setter
        /// of one property share an id because COM tells them apart by the get or put invocation
        /// kind, not by the id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern System.String Name
        {
            // The marshaler turns the returned BSTR into a managed string and frees the native
            // copy. No member here is marked PreserveSig, so a failing HRESULT from any of them
            // surfaces as an exception rather than as a return code.
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // In marks the value as passed one way into the COM object, and the string is copied
            // into a new BSTR for the call.
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// ID and Class have no setter, so managed code can only read them, and assigning either
        /// fails at compile time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern System.Int32 ID
        {
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern System.Int32 Class
        {
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Parent and Children come back as IDispatch pointers wrapped in System.Object. Callers
        /// must cast them to a known interface or use late binding to work with them. Each wrapper
        /// keeps a COM reference alive until it is collected or released with
        /// Marshal.ReleaseComObject.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern System.Object Parent
        {
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern System.Object Children
        {
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// State is read-only. The enum value crosses as its underlying integer, so a value the
        /// enum does not name can still arrive and should be handled.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Comments, Figures and Images follow the same read-only IDispatch pattern as Children.
        /// The three Add methods near the end also return their results as IDispatch-backed
        /// objects.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern System.Object Comments
        {
            [System.Runtime.InteropServices.DispId(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern System.Object Figures
        {
            [System.Runtime.InteropServices.DispId(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern System.Object Images
        {
            [System.Runtime.InteropServices.DispId(12)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// GeometryDefineBy can be both read and written, unlike GeometrySelection below.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [System.Runtime.InteropServices.DispId(20)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(20)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// GeometrySelection has only a setter, so a selection can be assigned but never read back
        /// through this type. The object passed in is marshaled as an IDispatch pointer, so it
        /// should be a COM object or a COM-visible managed object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern System.Object GeometrySelection
        {
            [System.Runtime.InteropServices.DispId(21)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// ComponentSelection is a plain Int32 read and written by value, and the shown code puts
        /// no range on it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern System.Int32 ComponentSelection
        {
            [System.Runtime.InteropServices.DispId(22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(22)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// ContactType is read and written as an enum, and as with State, the integer behind it is
        /// what actually crosses.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactType ContactType
        {
            [System.Runtime.InteropServices.DispId(23)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(23)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// The properties from here to ShearStressExponent, with DispIds 24 to 36, are Doubles
        /// except the enum at 28, and each maps a get and a put to one id. No managed check limits
        /// the values, so any validation, including of NaN or negative numbers, happens in the COM
        /// object if at all.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern System.Double StaticFrictionCoefficient
        {
            [System.Runtime.InteropServices.DispId(24)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(24)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern System.Double DynamicFrictionCoefficient
        {
            [System.Runtime.InteropServices.DispId(25)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(25)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern System.Double DecayFrictionConstant
        {
            [System.Runtime.InteropServices.DispId(26)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(26)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern System.Double BondedMaximumOffset
        {
            [System.Runtime.InteropServices.DispId(27)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(27)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// BondedBreakable sits among the Double properties but is an enum, so it crosses as its
        /// underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSBondedBreakable BondedBreakable
        {
            [System.Runtime.InteropServices.DispId(28)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(28)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Limits and exponents come in pairs, here for normal and shear force and below for normal
        /// and shear stress. Each half of a pair is read and written on its own, so setting both
        /// halves takes two separate calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern System.Double NormalForceLimit
        {
            [System.Runtime.InteropServices.DispId(29)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(29)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern System.Double NormalForceExponent
        {
            [System.Runtime.InteropServices.DispId(30)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(30)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern System.Double ShearForceLimit
        {
            [System.Runtime.InteropServices.DispId(31)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(31)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern System.Double ShearForceExponent
        {
            [System.Runtime.InteropServices.DispId(32)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(32)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// The stress pairs at DispIds 33 to 36 follow the same get and put shape as the force
        /// pairs at 29 to 32.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern System.Double NormalStressLimit
        {
            [System.Runtime.InteropServices.DispId(33)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(33)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern System.Double NormalStressExponent
        {
            [System.Runtime.InteropServices.DispId(34)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(34)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern System.Double ShearStressLimit
        {
            [System.Runtime.InteropServices.DispId(35)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(35)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern System.Double ShearStressExponent
        {
            [System.Runtime.InteropServices.DispId(36)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(36)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// UnmanagedType.Struct on an object means a VARIANT, so the result can be any type a
        /// VARIANT carries, such as a number, string, array or interface. Callers must check its
        /// runtime type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern System.Object Prototypes
        {
            [System.Runtime.InteropServices.DispId(37)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The get_ prefix and the argument follow the COM shape of a parameterized property, which
        /// C# can only expose as a method. The argument is an Int32, the same type as the DispId
        /// values on this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Int32 get_UnitTypeByDispid([System.Runtime.InteropServices.In] System.Int32 dispid);
        /// <summary>
        /// This lookup has the same parameterized shape as the unit type lookup above, but it
        /// returns text as a BSTR that is converted to a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.String get_UnitStringByDispid([System.Runtime.InteropServices.In] System.Int32 dispid);
        /// <summary>
        /// This uses the same pattern again, keyed by the same kind of Int32 id and returning a
        /// BSTR converted to a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.String get_ParamNameByDispid([System.Runtime.InteropServices.In] System.Int32 dispid);
        /// <summary>
        /// Suppressed uses DispId 13, out of numeric order with its neighbours, and late binding
        /// goes by the id, not by where the member is declared. In COM interop the Boolean crosses
        /// as a VARIANT_BOOL by default.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern System.Boolean Suppressed
        {
            [System.Runtime.InteropServices.DispId(13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(13)]
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// AddComment, AddFigure and AddImage take no arguments and hand back the created object as
        /// an IDispatch-backed System.Object, which callers cast before use.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId(50)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Object AddComment();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId(51)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Object AddFigure();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId(52)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Object AddImage();
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 as the get and put halves of one indexed COM
        /// property, split into two methods because C# cannot declare a named indexed property. The
        /// index and TagCount are both UInt32, so the count can bound an index loop without a cast.
        /// What an out-of-range index does is decided by the COM object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.String get_Tag([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// set_Tag assigns text at the given index. Both arguments are In, and newVal is copied
        /// into a BSTR for the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String newVal);
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse identify a tag by its text rather than by index, so
        /// the caller need not know positions. Whether AddTag accepts a duplicate, or RemoveTag an
        /// unknown string, is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10003)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String newVal);
        [System.Runtime.InteropServices.DispId(10004)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String tagToRemove);
        /// <summary>
        /// The Boolean result is marshaled as a VARIANT_BOOL by default and converted to true or
        /// false for the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10005)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Boolean get_IsTagInUse([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String tagToCheck);
        /// <summary>
        /// TagCount is read-only, and the shown code keeps no managed copy of it. Re-read it after
        /// AddTag or RemoveTag instead of caching it across those calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        public virtual extern System.UInt32 TagCount
        {
            [System.Runtime.InteropServices.DispId(10002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
