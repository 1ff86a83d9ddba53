/*
 * Lets managed code drive a COM object whose own members include ramping settings and a count of
 * child waves, as well as a set of common object members. Creating the class asks COM for the
 * object by the class GUID. Every member is an extern call with no managed body, so each read,
 * write or call crosses into that object and nothing is validated or cached on the managed side.
 * The common members appear twice: once as public members, and again as explicit
 * IAQWAObjectCommonHelper implementations. Both copies use matching dispatch ids, so calls through
 * the class and through the helper interface reach the same COM member and see the same state.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    
    
    /// <summary>
    /// ComImport marks this as a wrapper for an existing COM class whose CLSID is the Guid below.
    /// Constructing it with new goes through COM activation and throws a COMException when that
    /// class is not registered. ClassInterfaceType.None means no class interface is generated, so
    /// callers see the object only through the interfaces it implements.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("5e185616-f862-431b-8d5a-b91cffccb4e4")]
    public class _AQWAIrregularWaveGroupClass : IAQWAIrregularWaveGroup, IAQWAObjectCommonHelper {
        
        /// <summary>
        /// ID has only a getter, so its value comes from the COM object. It is unsigned: assigning
        /// it to an int needs a cast, and in the default unchecked context a value above
        /// int.MaxValue wraps to a negative number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern uint ID {
            // The InternalCall accessor has no managed body. The runtime routes the read to the
            // COM member with dispatch id 51, the same id the explicit helper version of ID uses
            // further down.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(51)]
            get;
        }
        
        /// <summary>
        /// Class reports the object's kind as a KAQWAClassID value. With no setter, that kind
        /// cannot be changed through this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern KAQWAClassID Class {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(52)]
            get;
        }
        
        /// <summary>
        /// Name is readable and writable and is marshaled as a BSTR in both directions. A null
        /// string assigned here crosses as a null BSTR, and the COM object decides what that means.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The In attribute on the setter's parameter copies the string into COM only. Nothing
            // the COM side does to the buffer is copied back into the managed string.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// IsPropagated is read-only. Like the other bool members here, it uses the default COM
        /// bool marshaling, a VARIANT_BOOL, where true travels as -1 and false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern bool IsPropagated {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(64)]
            get;
        }
        
        /// <summary>
        /// IsLinked and LinkedItemName below are both read-only, so this wrapper can report a link
        /// but offers no member to change it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        public virtual extern bool IsLinked {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(65)]
            get;
        }
        
        /// <summary>
        /// The returned BSTR is copied into a managed string and then freed by the marshaler. The
        /// caller holds only the managed copy and has nothing to release.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern string LinkedItemName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(63)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Image has a setter here, but the helper interface's Image is get-only. Code that holds
        /// only an IAQWAObjectCommonHelper reference must cast to this class before it can assign
        /// Image.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern string Image {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(53)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(53)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// NameSuffix follows the same BSTR pattern as Name. With no managed field behind it, each
        /// assignment reaches the COM object at once rather than waiting for a later commit.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string NameSuffix {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Hash is both readable and settable. The wrapper does not compute it; it only passes the
        /// string to and from COM.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string Hash {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// SelectedImage is read-only here and in the helper interface, unlike Image.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern string SelectedImage {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// ChildrenCount is a signed int, while NumberOfChildWaves is unsigned. Comparing the two
        /// promotes both to long, so for example 3 compared with 3u is done as long and gives equal
        /// without any cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern int ChildrenCount {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            get;
        }
        
        /// <summary>
        /// PropertiesCount is fetched from COM on every read because the wrapper keeps no copy. A
        /// loop that reads it each pass makes one cross-boundary call per pass; reading it once
        /// into a local avoids that.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern int PropertiesCount {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            get;
        }
        
        /// <summary>
        /// Visibility is a string rather than a bool or enum, so the set of accepted values comes
        /// from the COM object, not from any type in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string Visibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Unlike the other string setters, this parameter has no MarshalAs. A string parameter
            // on a COM-imported member defaults to BSTR marshaling, so the value crosses in the
            // same form.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ButtonPress sends a dispatch id together with an object marshaled as IDispatch. The
        /// argument must be exposable through IDispatch; a managed object passed here reaches COM
        /// through a COM-callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        public virtual extern void ButtonPress([System.Runtime.InteropServices.InAttribute()] int dispid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// UpdateType is passed as its enum's underlying integer. A value outside the declared
        /// KAQWAUpdateType members is still sent unchanged, because the wrapper checks nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern KAQWAUpdateType UpdateType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ShowIfBetaOnly is a bool with both a getter and a setter. Both cross as a VARIANT_BOOL,
        /// -1 for true and 0 for false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern bool ShowIfBetaOnly {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// UptoDateState is read-only. As with the other enums, the returned value is not checked
        /// against the declared KAQWAIconState members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        public virtual extern KAQWAIconState UptoDateState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            get;
        }
        
        /// <summary>
        /// IsAnalysisSpecific and IsHiddenFromTree are read-only flags. Neither has a setter in
        /// this class or in the helper interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern bool IsAnalysisSpecific {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(61)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern bool IsHiddenFromTree {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(62)]
            get;
        }
        
        /// <summary>
        /// get_ParamNameByDispid takes a dispatch id, such as one of the DispId values in this
        /// class, and returns a BSTR from COM. Despite its prefix it is a plain method in C#,
        /// called as get_ParamNameByDispid(1).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// get_UnitType takes the same kind of dispatch id as get_ParamNameByDispid, so one id can
        /// be passed to both. It returns a KAQWAType without any managed check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern KAQWAType get_UnitType([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// get_Children returns a VARIANT, since UnmanagedType.Struct on an object return means
        /// VARIANT. The result arrives as whatever managed type that variant converts to and needs
        /// a type test or cast before use. The index i goes to COM without any check against
        /// ChildrenCount.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([System.Runtime.InteropServices.InAttribute()] int i);
        
        /// <summary>
        /// StateCheck takes no arguments and returns nothing. Any effect lands in the COM object
        /// and shows only through later reads of its members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern void StateCheck();
        
        /// <summary>
        /// StateCheckOnce has its own dispatch id, 102, so it is a separate COM member from
        /// StateCheck rather than an overload of it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern void StateCheckOnce();
        
        /// <summary>
        /// Ramping is a double passed by value in both directions. The wrapper checks no range, NaN
        /// or infinity, so any double reaches the COM object as given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern double Ramping {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// RampingMethod sends and receives the integer behind KAQWAIWGRampingMethod without
        /// checking it against the declared members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern KAQWAIWGRampingMethod RampingMethod {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// NumberOfChildWaves is read-only and unsigned. With no setter, the count changes only
        /// through the COM object itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern uint NumberOfChildWaves {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            get;
        }
        
        /// <summary>
        /// From here down, the IAQWAObjectCommonHelper members are implemented explicitly and are
        /// reachable only through a reference of that interface type. Each carries the same
        /// dispatch id as its public twin above, so both paths reach one COM member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        extern uint IAQWAObjectCommonHelper.ID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(51)]
            get;
        }
        
        /// <summary>
        /// Class through the helper interface uses dispatch id 52, matching the public Class, so
        /// both return the same value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(52)]
            get;
        }
        
        /// <summary>
        /// The helper's Name keeps BSTR marshaling in both directions. Setting it here or through
        /// the public Name has the same effect.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        extern string IAQWAObjectCommonHelper.Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The helper's IsPropagated and IsLinked remain get-only, matching the public versions
        /// with ids 64 and 65.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        extern bool IAQWAObjectCommonHelper.IsPropagated {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(64)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        extern bool IAQWAObjectCommonHelper.IsLinked {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(65)]
            get;
        }
        
        /// <summary>
        /// LinkedItemName through the helper is also read-only and uses the same returned-BSTR
        /// handling as the public getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        extern string IAQWAObjectCommonHelper.LinkedItemName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(63)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The helper's NameSuffix and Hash keep both accessors and the BSTR marshaling of their
        /// public twins.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        extern string IAQWAObjectCommonHelper.Hash {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Here Image has a getter only, while the public Image with the same id 53 also has a
        /// setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        extern string IAQWAObjectCommonHelper.Image {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(53)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        extern string IAQWAObjectCommonHelper.SelectedImage {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The helper's ChildrenCount and PropertiesCount are get-only and, like the public ones,
        /// query COM on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        extern int IAQWAObjectCommonHelper.ChildrenCount {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        extern int IAQWAObjectCommonHelper.PropertiesCount {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            get;
        }
        
        /// <summary>
        /// This Visibility setter also has no MarshalAs on its parameter and so uses the same
        /// default string marshaling as the public setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        extern string IAQWAObjectCommonHelper.Visibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The explicit ButtonPress repeats the IDispatch marshaling of pDisp, so the argument
        /// rules match the public method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        extern void IAQWAObjectCommonHelper.ButtonPress([System.Runtime.InteropServices.InAttribute()] int dispid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// The helper's UpdateType and ShowIfBetaOnly keep both accessors, with ids 4 and 7 as on
        /// the class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The helper's UptoDateState, IsAnalysisSpecific and IsHiddenFromTree are get-only, as in
        /// the public block.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(61)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(62)]
            get;
        }
        
        /// <summary>
        /// ParentID is the only member without a DispId attribute and has no explicit helper
        /// counterpart below. Its getter is an InternalCall with no managed body, like every other
        /// accessor here.
        /// </summary>
        public virtual extern uint ParentID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
