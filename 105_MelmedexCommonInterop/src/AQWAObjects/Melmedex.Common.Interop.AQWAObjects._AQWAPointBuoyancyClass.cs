/*
 * Wraps a COM class so managed code can read and write its state through late-bound dispatch
 * members. Every member is extern with InternalCall, so nothing has a managed body: the runtime
 * forwards each property access or method call to the underlying COM object and picks the member
 * by its DispId. The common members appear twice, once as public virtual members and once as
 * explicit IAQWAObjectCommonHelper implementations, and both copies carry the same DispIds so
 * either path reaches the same COM member. All state lives in the COM object, because the class
 * declares no fields.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport makes this a wrapper over an existing COM class whose CLSID is the Guid below.
    /// Constructing it with new asks COM to create that object, which throws a COMException when no
    /// server is registered for the CLSID. TypeLibType value 2 is the FCanCreate flag.
    /// ClassInterface value 0 is ClassInterfaceType.None, so no extra class interface is exposed
    /// and callers reach members only through the listed interfaces or these extern declarations.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ClassInterface((short)0)]
    [global::System.Runtime.InteropServices.Guid("74C1AD55-29D9-4428-B17B-F4BEE078B3FB")]
    public class _AQWAPointBuoyancyClass : Melmedex.Common.Interop.AQWAObjects.IAQWAPointBuoyancy, Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Getter-only uint read from the COM object under DispId 51 on every access. No value is
        /// cached on the managed side, so two reads can differ if the COM object changes in
        /// between.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        public virtual extern uint ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(51)]
            get ;
        }

        /// <summary>
        /// Getter-only enum under DispId 52 that carries the raw integer the COM side returns. A C#
        /// enum can hold values outside its named members, so code that switches on this needs a
        /// default branch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(52)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(52)]
            get ;
        }

        /// <summary>
        /// Read and written as a BSTR under DispId 1. The getter return and the setter parameter
        /// both use BStr marshaling, so each call converts between a managed string and a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
            // [In] marshals the new value only from the caller to COM. A failing HRESULT from the
            // COM setter surfaces as an exception thrown from the assignment.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set ;
        }

        /// <summary>
        /// Getter-only flag under DispId 64. Neither this copy nor the explicit helper copy has a
        /// setter, so the flag cannot be changed through this wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(64)]
        public virtual extern bool IsPropagated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(64)]
            get ;
        }

        /// <summary>
        /// Getter-only flag under DispId 65, read fresh from the COM object on each access like the
        /// other members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(65)]
        public virtual extern bool IsLinked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(65)]
            get ;
        }

        /// <summary>
        /// Getter-only BSTR under DispId 63. Reading it does not check IsLinked first, and any link
        /// between the two values is left to the COM side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(63)]
        public virtual extern string LinkedItemName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(63)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
        }

        /// <summary>
        /// Readable and writable BSTR under DispId 5, with the same BStr marshaling on both
        /// directions as Name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern string NameSuffix
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(5)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set ;
        }

        /// <summary>
        /// Passed straight through as a BSTR in both directions under DispId 6. The wrapper
        /// computes nothing, so whatever string is assigned is what COM receives.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern string Hash
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(6)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(6)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set ;
        }

        /// <summary>
        /// Image is settable through the class, but its explicit IAQWAObjectCommonHelper copy
        /// declares only a getter. Code that holds the object as that interface can read Image but
        /// cannot assign it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        public virtual extern string Image
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(53)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(53)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set ;
        }

        /// <summary>
        /// Getter-only BSTR under DispId 54, and getter-only in the helper copy too.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        public virtual extern string SelectedImage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(54)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
        }

        /// <summary>
        /// Getter-only int under DispId 55. The wrapper does not use it to check the index passed
        /// to get_Children.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(55)]
        public virtual extern int ChildrenCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(55)]
            get ;
        }

        /// <summary>
        /// Getter-only int under DispId 56, read from the COM object on each access.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(56)]
        public virtual extern int PropertiesCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(56)]
            get ;
        }

        /// <summary>
        /// String property under DispId 2. The getter return is marshaled as BStr explicitly.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern string Visibility
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
            // Unlike the Name, NameSuffix, Hash and Image setters, this setter has no explicit
            // BStr MarshalAs on its parameter, so the runtime's default string marshaling for COM
            // calls applies to it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(2)]
            [param: global::System.Runtime.InteropServices.In]
            set ;
        }

        /// <summary>
        /// Sends an int and an object marshaled as IDispatch to DispId 59. pDisp must be something
        /// the runtime can expose as IDispatch, such as another COM wrapper or a COM-visible
        /// managed object, or the call fails during marshaling. The int is passed as a plain value
        /// and is not checked against the DispIds declared in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(59)]
        public virtual extern void ButtonPress([global::System.Runtime.InteropServices.In] int dispid, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp) ;

        /// <summary>
        /// Enum property under DispId 4 with both getter and setter. The setter forwards the enum's
        /// integer value even if it matches no named member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(4)]
            get ;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(4)]
            [param: global::System.Runtime.InteropServices.In]
            set ;
        }

        /// <summary>
        /// Readable and writable bool under DispId 7, passed [In] on set.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(7)]
            get ;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(7)]
            [param: global::System.Runtime.InteropServices.In]
            set ;
        }

        /// <summary>
        /// Getter-only enum under DispId 60 that has no setter in either copy, so it reflects only
        /// what the COM object reports.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(60)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(60)]
            get ;
        }

        /// <summary>
        /// Getter-only bool under DispId 61.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(61)]
        public virtual extern bool IsAnalysisSpecific
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(61)]
            get ;
        }

        /// <summary>
        /// Getter-only bool under DispId 62, read fresh on each access.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(62)]
        public virtual extern bool IsHiddenFromTree
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(62)]
            get ;
        }

        /// <summary>
        /// Indexed read written as a method: the int goes [In] to DispId 8 and a BSTR comes back.
        /// The lookup happens entirely on the COM side, so an unknown argument yields whatever that
        /// side returns or an exception from its HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(8)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([global::System.Runtime.InteropServices.In] int dispid) ;

        /// <summary>
        /// Same calling pattern as get_ParamNameByDispid but under DispId 9, returning a KAQWAType
        /// enum for the int passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(9)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAType get_UnitType([global::System.Runtime.InteropServices.In] int dispid) ;

        /// <summary>
        /// UnmanagedType.Struct marshals the result as a VARIANT, so the caller gets a boxed value
        /// or a COM wrapper typed as object and must cast it. The index i goes to DispId 57 with no
        /// bounds check here, so out-of-range handling is up to the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(57)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([global::System.Runtime.InteropServices.In] int i) ;

        /// <summary>
        /// Readable and writable double under DispId 101, forwarded unchanged in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        public virtual extern double Volume
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(101)]
            get ;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(101)]
            [param: global::System.Runtime.InteropServices.In]
            set ;
        }

        /// <summary>
        /// X is read through DispId 102, but the property has no setter. Writes go through Put_X
        /// instead.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(102)]
        public virtual extern double X
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(102)]
            get ;
        }

        /// <summary>
        /// A separate COM member under DispId 107, distinct from X at 102, so the two reads are not
        /// guaranteed to return the same number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(107)]
        public virtual extern double SI_X
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(107)]
            get ;
        }

        /// <summary>
        /// Put_X is the only write path for the value read as X. Unlike the properties around it,
        /// it carries no DispId attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_X([global::System.Runtime.InteropServices.In] double newVal) ;

        /// <summary>
        /// Same pattern as X: getter-only under DispId 103, with Put_Y as the write path.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(103)]
        public virtual extern double Y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(103)]
            get ;
        }

        /// <summary>
        /// Separate getter-only member under DispId 108, distinct from Y.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(108)]
        public virtual extern double SI_Y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(108)]
            get ;
        }

        /// <summary>
        /// Write path for the value read as Y. Like Put_X, it carries no DispId attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_Y([global::System.Runtime.InteropServices.In] double newVal) ;

        /// <summary>
        /// Getter-only under DispId 104, written through Put_Z.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(104)]
        public virtual extern double Z
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(104)]
            get ;
        }

        /// <summary>
        /// Separate getter-only member under DispId 109, distinct from Z.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(109)]
        public virtual extern double SI_Z
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(109)]
            get ;
        }

        /// <summary>
        /// Write path for the value read as Z, with no DispId attribute, matching Put_X and Put_Y.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_Z([global::System.Runtime.InteropServices.In] double newVal) ;

        /// <summary>
        /// Getter-only uint under DispId 105. The wrapper does not check this id against ID or
        /// ParentID.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(105)]
        public virtual extern uint AssociatedPartId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(105)]
            get ;
        }

        /// <summary>
        /// Takes no arguments and returns nothing under DispId 106. Its effect can only be seen
        /// through the COM object's other members or an exception from a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(106)]
        public virtual extern void StateCheck() ;

        /// <summary>
        /// The explicit IAQWAObjectCommonHelper implementations start here. Each mirrors a public
        /// member above with the same DispId, so a call made through the interface and one made
        /// through the class land on the same COM member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        extern uint Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(51)]
            get ;
        }

        /// <summary>
        /// Same DispId 52 as the public Class property, reached only when the object is used as
        /// IAQWAObjectCommonHelper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(52)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(52)]
            get ;
        }

        /// <summary>
        /// Mirrors the public Name with identical DispId 1 and BStr marshaling on both the getter
        /// and the setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set ;
        }

        /// <summary>
        /// Getter-only, like the public copy under DispId 64.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(64)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(64)]
            get ;
        }

        [global::System.Runtime.InteropServices.DispId(65)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(65)]
            get ;
        }

        [global::System.Runtime.InteropServices.DispId(63)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(63)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
        }

        /// <summary>
        /// Mirrors the public NameSuffix under DispId 5 with both accessors.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(5)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set ;
        }

        /// <summary>
        /// Mirrors the public Hash under DispId 6 with both accessors.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(6)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(6)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set ;
        }

        /// <summary>
        /// Getter only, unlike the public Image, which also has a setter. Both copies still point
        /// at DispId 53.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(53)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
        }

        [global::System.Runtime.InteropServices.DispId(54)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(54)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
        }

        [global::System.Runtime.InteropServices.DispId(55)]
        extern int Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(55)]
            get ;
        }

        [global::System.Runtime.InteropServices.DispId(56)]
        extern int Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.PropertiesCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(56)]
            get ;
        }

        /// <summary>
        /// Mirrors the public Visibility, including the setter that has no explicit BStr MarshalAs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Visibility
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(2)]
            [param: global::System.Runtime.InteropServices.In]
            set ;
        }

        /// <summary>
        /// Same DispId 59 and IDispatch marshaling for pDisp as the public ButtonPress.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(59)]
        extern void Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.In] int dispid, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp) ;

        /// <summary>
        /// Mirrors the public UpdateType under DispId 4 with both getter and setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(4)]
            get ;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(4)]
            [param: global::System.Runtime.InteropServices.In]
            set ;
        }

        /// <summary>
        /// Mirrors the public ShowIfBetaOnly under DispId 7 with both accessors.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(7)]
            get ;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(7)]
            [param: global::System.Runtime.InteropServices.In]
            set ;
        }

        [global::System.Runtime.InteropServices.DispId(60)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAIconState Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(60)]
            get ;
        }

        [global::System.Runtime.InteropServices.DispId(61)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(61)]
            get ;
        }

        [global::System.Runtime.InteropServices.DispId(62)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(62)]
            get ;
        }

        /// <summary>
        /// ParentID has no DispId attribute and no explicit helper copy. It is a getter-only uint
        /// reached through the class like the other externs.
        /// </summary>
        public virtual extern uint ParentID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }
    }
}
