/*
 * Gives managed code a COM object for a tether section, declared as a class whose members are all
 * extern InternalCall stubs, so every read, write or call goes to the COM object and none runs in
 * managed code. The class implements IAQWATetherSection and IAQWAObjectCommonHelper. The members
 * shared with IAQWAObjectCommonHelper appear twice, once as public virtual members and once as
 * explicit interface members with the same DispIds, so callers reach them through the class or
 * through the helper interface. Tether values follow the common block: density, modulus, diameter,
 * thickness, two coefficients and a StateCheck call.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport makes `new` activate the COM class registered under the GUID below instead of
    /// running a managed constructor, so an unregistered CLSID makes construction throw a
    /// COMException. TypeLibType value 2 is TypeLibTypeFlags.FCanCreate, and ClassInterface value 0
    /// is ClassInterfaceType.None, so no class interface is generated. Callers see only the two
    /// implemented interfaces and the public members.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.GuidAttribute("53719C95-F406-49BF-BE1B-0E7408B1EBD7")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class _AQWATetherSectionClass : IAQWATetherSection, IAQWAObjectCommonHelper
    {

        /// <summary>
        /// Identifier with DispId 51, read-only. It is marshalled as U4, so the 32-bit value keeps
        /// its bits without a sign change: a COM value of 0xFFFFFFFF arrives as 4294967295, not as
        /// -1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern uint ID
        {
            // The accessor repeats DispId 51 from its property, and both name the same COM member.
            // If one is changed without the other, late-bound and early-bound callers could end up
            // on different members.
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U4)]
            get;
        }

        /// <summary>
        /// Read-only class tag with DispId 52. It carries no MarshalAs, so the KAQWAClassID enum
        /// crosses with default enum marshalling as its underlying integer type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern KAQWAClassID Class
        {
            // Getter only, so the class tag can be read but never assigned from managed code.
            [global::System.Runtime.InteropServices.DispIdAttribute(52)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Display name with DispId 1, read and write, carried as a BSTR in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name
        {
            // The getter returns a BSTR that the marshaller turns into a managed string for the
            // caller.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // In marks the new name as going only into the COM object, so no value is read back
            // after the call. A null string reaches COM as a null BSTR, and what that means is
            // left to the COM object.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only flag with DispId 64. A bool with no MarshalAs uses the default bool
        /// marshalling of this interop path.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern bool IsPropagated
        {
            // Getter only; the flag is never set from managed code.
            [global::System.Runtime.InteropServices.DispIdAttribute(64)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only flag with DispId 65, next to LinkedItemName (DispId 63), which is also
        /// read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        public virtual extern bool IsLinked
        {
            // Getter only, like IsPropagated.
            [global::System.Runtime.InteropServices.DispIdAttribute(65)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only BSTR with DispId 63. It is out of numeric order with its neighbours; only the
        /// value matters for dispatch, not the order of declaration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern string LinkedItemName
        {
            // Returns a managed string built from the BSTR the COM getter hands back.
            [global::System.Runtime.InteropServices.DispIdAttribute(63)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Suffix string with DispId 5, read and write as a BSTR, marshalled the same way as Name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string NameSuffix
        {
            // Getter converts the returned BSTR into a managed string.
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Setter passes the suffix in only, with In, so nothing is written back to the
            // argument.
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read and write BSTR with DispId 6. The managed side holds no copy, so each get asks the
        /// COM object again.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string Hash
        {
            // Each read of this getter is a fresh call into COM.
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Setter sends the string in as a BSTR, with In, and has no return value to signal
            // failure; a failing COM call surfaces as an exception.
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Image string with DispId 53. On the class it is read and write, but the
        /// IAQWAObjectCommonHelper version below has only a getter, so setting it needs a reference
        /// typed as this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern string Image
        {
            // Getter returns the BSTR as a managed string.
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Setter reachable only through the class reference, because the helper interface
            // member has no setter.
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only BSTR with DispId 54, next to Image at 53.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern string SelectedImage
        {
            // Getter only; the value is never assigned from managed code.
            [global::System.Runtime.InteropServices.DispIdAttribute(54)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-only child count with DispId 55. The COM object decides which index values
        /// get_Children accepts; this count is the only size the managed side can read.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern int ChildrenCount
        {
            // Here the getter carries no MarshalAs, while the helper interface version adds I4.
            // Both describe a 32-bit signed int, so they marshal alike.
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only count with DispId 56, marshalled as a 32-bit int like ChildrenCount.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern int PropertiesCount
        {
            // Getter only; the count is never assigned from managed code.
            [global::System.Runtime.InteropServices.DispIdAttribute(56)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Method call with DispId 59 that passes an int and an object, both inputs only. The
        /// object is marshalled as IDispatch, so it must expose IDispatch, or the marshalling fails
        /// before the COM method runs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Update mode as a KAQWAUpdateType enum with DispId 4, read and write, using default enum
        /// marshalling.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern KAQWAUpdateType UpdateType
        {
            // Getter returns the enum as read from COM; the managed side does not check it against
            // the declared enum members.
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setter sends the enum value in as its integer; any value, named or not, is passed
            // through.
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read and write flag with DispId 7, passed with the default bool marshalling.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            // Getter asks the COM object for the current flag on every read.
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setter passes the flag in only.
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-only KAQWAIconState enum with DispId 60, using default enum marshalling.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        public virtual extern KAQWAIconState UptoDateState
        {
            // Getter only; the state can be read but not assigned from managed code.
            [global::System.Runtime.InteropServices.DispIdAttribute(60)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only flag with DispId 61.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern bool IsAnalysisSpecific
        {
            // Getter only.
            [global::System.Runtime.InteropServices.DispIdAttribute(61)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only flag with DispId 62, the last of the 60 to 65 read-only block.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern bool IsHiddenFromTree
        {
            // Getter only.
            [global::System.Runtime.InteropServices.DispIdAttribute(62)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Method with DispId 8 that is written as a get_ method, because it takes an argument. It
        /// passes one int in and returns a BSTR as a managed string. Which int values it accepts is
        /// decided by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// Method with DispId 9 that, like get_ParamNameByDispid, takes one int in and returns a
        /// KAQWAType enum instead of a string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern KAQWAType get_UnitType([global::System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// Method with DispId 57 that returns an object marshalled as UnmanagedType.Struct, meaning
        /// a VARIANT. The caller gets whatever the VARIANT holds, such as a COM object wrapper or a
        /// boxed value, and must check or cast it. The index i is passed in unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([global::System.Runtime.InteropServices.InAttribute()] int i);

        /// <summary>
        /// Tether value with DispId 101, the first of the 101 to 107 range used only by this class.
        /// It is read and write, marshalled as R8, a 64-bit double.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern double Density
        {
            // R8 matches the managed double exactly, so the value crosses with no conversion or
            // loss of precision.
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
            // Setter passes the double in only. This class checks no range, so for example a
            // negative value goes straight to COM.
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Value with DispId 102, read and write as R8, marshalled the same way as Density.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern double YoungsModulus
        {
            // Getter returns the 64-bit double unchanged.
            [global::System.Runtime.InteropServices.DispIdAttribute(102)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
            // Setter sends the value in only; no check is made in managed code.
            [global::System.Runtime.InteropServices.DispIdAttribute(102)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Value with DispId 103, read and write as R8.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern double OuterDiameter
        {
            // Getter returns the double unchanged.
            [global::System.Runtime.InteropServices.DispIdAttribute(103)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
            // Setter passes the value straight to COM. This class does not compare it with
            // Thickness.
            [global::System.Runtime.InteropServices.DispIdAttribute(103)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Value with DispId 104, read and write as R8.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern double Thickness
        {
            // Getter returns the double unchanged.
            [global::System.Runtime.InteropServices.DispIdAttribute(104)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
            // Setter sends the value in only; bounds, if any, are set by the COM object.
            [global::System.Runtime.InteropServices.DispIdAttribute(104)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Coefficient with DispId 105, read and write as R8.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern double MassCoefCa
        {
            // Getter returns the coefficient unchanged.
            [global::System.Runtime.InteropServices.DispIdAttribute(105)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
            // Setter passes the coefficient in only.
            [global::System.Runtime.InteropServices.DispIdAttribute(105)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Coefficient with DispId 106, read and write as R8.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern double DragCoefCd
        {
            // Getter returns the coefficient unchanged.
            [global::System.Runtime.InteropServices.DispIdAttribute(106)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
            // Setter passes the coefficient in only.
            [global::System.Runtime.InteropServices.DispIdAttribute(106)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Method with DispId 107 that takes no arguments and returns nothing, so its result can be
        /// seen only through changes on the COM object or an exception if the call fails.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(107)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StateCheck();

        /// <summary>
        /// Explicit IAQWAObjectCommonHelper member that reuses DispId 51 and U4 marshalling from
        /// the public ID. A call through an IAQWAObjectCommonHelper reference binds here, not to
        /// the public property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        extern uint IAQWAObjectCommonHelper.ID
        {
            // The accessor DispId and U4 match the public getter, so both views read the same
            // unsigned identifier.
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U4)]
            get;
        }
        /// <summary>
        /// Helper interface view of Class, DispId 52, read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class
        {
            // Getter only, matching the public member.
            [global::System.Runtime.InteropServices.DispIdAttribute(52)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Helper interface view of Name, DispId 1, read and write as a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        extern string IAQWAObjectCommonHelper.Name
        {
            // Getter returns the BSTR as a managed string.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // InAttribute here is the same attribute as In on the public setter, so both setters
            // marshal the same way.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Helper interface view of IsPropagated, DispId 64, read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        extern bool IAQWAObjectCommonHelper.IsPropagated
        {
            // Getter only.
            [global::System.Runtime.InteropServices.DispIdAttribute(64)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Helper interface view of IsLinked, DispId 65, read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        extern bool IAQWAObjectCommonHelper.IsLinked
        {
            // Getter only.
            [global::System.Runtime.InteropServices.DispIdAttribute(65)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Helper interface view of LinkedItemName, DispId 63, read-only BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        extern string IAQWAObjectCommonHelper.LinkedItemName
        {
            // Getter returns the BSTR as a managed string.
            [global::System.Runtime.InteropServices.DispIdAttribute(63)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Helper interface view of NameSuffix, DispId 5, read and write.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix
        {
            // Getter returns the BSTR as a managed string.
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Setter passes the suffix in only.
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Helper interface view of Hash, DispId 6, read and write.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        extern string IAQWAObjectCommonHelper.Hash
        {
            // Getter returns the BSTR as a managed string.
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Setter passes the string in only.
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Helper interface view of Image, DispId 53, with a getter only, unlike the public read
        /// and write property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        extern string IAQWAObjectCommonHelper.Image
        {
            // Getter returns the BSTR as a managed string.
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Helper interface view of SelectedImage, DispId 54, read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        extern string IAQWAObjectCommonHelper.SelectedImage
        {
            // Getter returns the BSTR as a managed string.
            [global::System.Runtime.InteropServices.DispIdAttribute(54)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Helper interface view of ChildrenCount, DispId 55, with I4 stated on its getter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        extern int IAQWAObjectCommonHelper.ChildrenCount
        {
            // I4 is a 32-bit signed int, the same as the public getter that leaves it implicit.
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        /// <summary>
        /// Helper interface view of PropertiesCount, DispId 56, marshalled as I4.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        extern int IAQWAObjectCommonHelper.PropertiesCount
        {
            // I4 matches the managed int, so the count crosses unchanged.
            [global::System.Runtime.InteropServices.DispIdAttribute(56)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        /// <summary>
        /// Public read and write BSTR property that has no DispIdAttribute and is not an explicit
        /// member of either interface. Its accessors are InternalCall stubs like the rest.
        /// </summary>
        public virtual extern string Visibility
        {
            // Getter marshals the return as a BSTR into a managed string.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Setter passes the value in only. It has no MarshalAs, so it uses default string
            // marshalling for this interop path.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Helper interface view of ButtonPress, DispId 59, with the same int and IDispatch
        /// parameter marshalling as the public method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Helper interface view of UpdateType, DispId 4, read and write.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
        {
            // Getter returns the enum as read from COM.
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setter sends the enum in as its integer.
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        /// <summary>
        /// Helper interface view of ShowIfBetaOnly, DispId 7, read and write.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            // Getter returns the flag from COM.
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setter passes the flag in only.
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        /// <summary>
        /// Helper interface view of UptoDateState, DispId 60, read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
        {
            // Getter only.
            [global::System.Runtime.InteropServices.DispIdAttribute(60)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Helper interface view of IsAnalysisSpecific, DispId 61, read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            // Getter only.
            [global::System.Runtime.InteropServices.DispIdAttribute(61)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Helper interface view of IsHiddenFromTree, DispId 62, read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            // Getter only.
            [global::System.Runtime.InteropServices.DispIdAttribute(62)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Public read-only unsigned identifier with no DispIdAttribute and no explicit interface
        /// member here. It reads like ID but through its own COM member.
        /// </summary>
        public virtual extern uint ParentID
        {
            // U4 keeps all 32 bits unsigned, as with ID, so a value such as 0x80000000 arrives as
            // 2147483648.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U4)]
            get;
        }
    }
}
