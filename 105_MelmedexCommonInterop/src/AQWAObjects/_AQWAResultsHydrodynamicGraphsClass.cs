/*
 * Declares a managed proxy for a COM class: every member is extern and every accessor is marked
 * InternalCall, so the runtime supplies each body and forwards each call to the underlying COM
 * object. Creating an instance with new asks COM for the class registered under the Guid on the
 * class. The resulting runtime-callable wrapper holds the COM reference while the proxy lives. The
 * class has no fields, so every value is fetched from the COM object at the moment it is read. The
 * IAQWAObjectCommonHelper members are declared twice, once publicly and once explicitly, with
 * matching dispatch identifiers. Strings cross as BSTRs, and a failing HRESULT surfaces as a .NET
 * exception instead of a return code.
 */
namespace Melmedex.Common.Interop.AQWAObjects {

    /// <summary>
    /// ComImport makes the compiler require each method and accessor to be extern, which is why no
    /// member below can hold managed logic. TypeLibTypeAttribute value 2 is
    /// TypeLibTypeFlags.FCanCreate, marking the class as creatable. ClassInterfaceAttribute value 0
    /// is ClassInterfaceType.None, so no class interface is generated and callers work through the
    /// implemented interfaces. The Guid is the class identifier that new passes to COM, so changing
    /// it makes new create a different class or fail.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.GuidAttribute("84a5db0b-9605-4182-8a41-698e36d8eb2d")]
    public class _AQWAResultsHydrodynamicGraphsClass : IAQWAResultsHydrodynamicGraphs, IAQWAObjectCommonHelper {

        /// <summary>
        /// Read-only uint fetched from the COM object on every access. It carries dispatch
        /// identifier 51, the same identifier as the explicit IAQWAObjectCommonHelper.ID further
        /// down.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern uint ID {
            // With InternalCall the getter has no C# body. Its return type and identifier must
            // agree with the COM side, because no compile-time check compares them.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            get;
        }

        /// <summary>
        /// Enums cross COM as their underlying integer with no range check. A value the COM object
        /// returns that KAQWAClassID does not define still arrives as that number cast to the enum
        /// rather than being rejected.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern KAQWAClassID Class {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(52)]
            get;
        }

        /// <summary>
        /// Read-write string with dispatch identifier 1. The getter turns the returned BSTR into a
        /// managed string and releases the BSTR, so the caller owns only the managed copy.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter sends the value as a temporary BSTR that the marshaller frees after the
            // call. A null string is passed as a null BSTR, not as an empty one.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// COM interop marshals bool as VARIANT_BOOL by default. A returned 0 reads as false, and
        /// any nonzero value, usually -1, reads as true.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern bool IsPropagated {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(64)]
            get;
        }

        /// <summary>
        /// Same VARIANT_BOOL conversion as IsPropagated. There is no setter, so the flag can only
        /// be read through this proxy.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        public virtual extern bool IsLinked {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(65)]
            get;
        }

        /// <summary>
        /// Read-only string with dispatch identifier 63. It is fetched as a BSTR and copied into a
        /// managed string on each access, so two reads make two COM calls and return two distinct
        /// string objects.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern string LinkedItemName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(63)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-write string with dispatch identifier 5, marshalled as BSTR in both directions like
        /// Name. The explicit helper counterpart further down also declares both accessors.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string NameSuffix {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write string with dispatch identifier 6. The proxy passes the text through
        /// unchanged, and any meaning given to its content is decided by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string Hash {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write here, but the explicit IAQWAObjectCommonHelper.Image further down declares
        /// only a getter. Assigning Image therefore needs this public member, not a reference typed
        /// as the helper interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern string Image {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Getter only, dispatch identifier 54. The BSTR result is copied into a managed string on
        /// every access.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern string SelectedImage {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read afresh from the COM object on each access. A loop that tests ChildrenCount on every
        /// pass makes one COM call per pass, so reading it once into a local saves calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern int ChildrenCount {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            get;
        }

        /// <summary>
        /// Read-only int with dispatch identifier 56, fetched on each access. Nothing in this class
        /// ties it to an indexer, so its meaning comes from the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern int PropertiesCount {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(56)]
            get;
        }

        /// <summary>
        /// dispid is passed by value. pDisp is marshalled as an IDispatch pointer, so a managed
        /// object is handed over through a COM-callable wrapper that exposes IDispatch. Nothing is
        /// returned, and an error is only seen as an exception raised from a failing HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        public virtual extern void ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Read-write enum with dispatch identifier 4. As with Class, values travel as plain
        /// integers in both directions, so a setter value outside KAQWAUpdateType's named members
        /// is still sent unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern KAQWAUpdateType UpdateType {
            // The getter's result is cast straight to KAQWAUpdateType without validation.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write bool marshalled as VARIANT_BOOL. Setting true sends -1 and setting false
        /// sends 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern bool ShowIfBetaOnly {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A COM property that takes an argument surfaces in C# as a get_ method. This one maps an
        /// int dispid to a name returned as a BSTR and copied into a managed string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// Also a parameterized COM property shown as a method. For the given dispid it returns a
        /// KAQWAType enum, which is cast from the COM integer without range checks.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern KAQWAType get_UnitType([global::System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// Read-only enum with dispatch identifier 60, fetched on every access. The value is not
        /// cached, so successive reads can differ if the COM object's state changes between them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        public virtual extern KAQWAIconState UptoDateState {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(60)]
            get;
        }

        /// <summary>
        /// Read-only bool marshalled as VARIANT_BOOL, dispatch identifier 61.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern bool IsAnalysisSpecific {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(61)]
            get;
        }

        /// <summary>
        /// Read-only bool marshalled as VARIANT_BOOL, dispatch identifier 62. It has a read-only
        /// explicit helper counterpart further down.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern bool IsHiddenFromTree {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(62)]
            get;
        }

        /// <summary>
        /// UnmanagedType.Struct returns a VARIANT that the marshaller converts by its type tag. A
        /// COM object comes back as a runtime-callable wrapper, VT_EMPTY comes back as null, and a
        /// number comes back boxed. Callers must check for null and cast the result themselves.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([global::System.Runtime.InteropServices.InAttribute()] int i);

        /// <summary>
        /// Void call with no arguments and dispatch identifier 81. Any effect happens inside the
        /// COM object, and a failing HRESULT is raised here as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(81)]
        public virtual extern void ClearResults();

        /// <summary>
        /// The enum type comes from the WBGraphUtility namespace rather than this one. Values set
        /// here are sent as their integer and are not checked against that enum's members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(125)]
        public virtual extern Melmedex.Common.Interop.WBGraphUtility.WBGraphType GraphType {
            // The getter casts the COM integer to WBGraphType without validation.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(125)]
            get;
            // The setter passes the enum value by value as an integer.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(125)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// MinX1 through MaxZ4 are sixteen read-only doubles on consecutive dispatch identifiers
        /// 135 to 150, in groups of four: Min X, Max X, Min Z, Max Z for each suffix 1 to 4.
        /// Reading all sixteen costs sixteen separate COM calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(135)]
        public virtual extern double MinX1 {
            // A double crosses COM unchanged, so NaN or infinity reported by the COM object
            // arrives as is.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(135)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 136, paired with MinX1 at 135.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(136)]
        public virtual extern double MaxX1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(136)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 137, first of the Z pair for suffix 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(137)]
        public virtual extern double MinZ1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(137)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 138, which closes the suffix 1 group of four.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(138)]
        public virtual extern double MaxZ1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(138)]
            get;
        }

        /// <summary>
        /// Suffix 2 group starts at 139 and runs through 142 in the same Min X, Max X, Min Z, Max Z
        /// order as suffix 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(139)]
        public virtual extern double MinX2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(139)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 140.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(140)]
        public virtual extern double MaxX2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(140)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 141.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(141)]
        public virtual extern double MinZ2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(141)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 142, which ends the suffix 2 group.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(142)]
        public virtual extern double MaxZ2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(142)]
            get;
        }

        /// <summary>
        /// Suffix 3 group, identifiers 143 to 146, in the same order as before.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(143)]
        public virtual extern double MinX3 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(143)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 144.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(144)]
        public virtual extern double MaxX3 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(144)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 145.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(145)]
        public virtual extern double MinZ3 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(145)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 146, which ends the suffix 3 group.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(146)]
        public virtual extern double MaxZ3 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(146)]
            get;
        }

        /// <summary>
        /// Suffix 4 group, identifiers 147 to 150, the last of the four groups that have only X and
        /// Z.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(147)]
        public virtual extern double MinX4 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(147)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 148.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(148)]
        public virtual extern double MaxX4 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(148)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 149.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(149)]
        public virtual extern double MinZ4 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(149)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 150, which ends the suffix 4 group.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(150)]
        public virtual extern double MaxZ4 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(150)]
            get;
        }

        /// <summary>
        /// The S group adds a Y pair, so it spans six identifiers, 151 to 156, in the order Min X,
        /// Max X, Min Y, Max Y, Min Z, Max Z.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(151)]
        public virtual extern double MinXS {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(151)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 152.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(152)]
        public virtual extern double MaxXS {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(152)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 153, first of the Y pair, which only the S group has.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(153)]
        public virtual extern double MinYS {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(153)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 154.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(154)]
        public virtual extern double MaxYS {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(154)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 155.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(155)]
        public virtual extern double MinZS {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(155)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 156, last of the S group.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(156)]
        public virtual extern double MaxZS {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(156)]
            get;
        }

        /// <summary>
        /// Initial1 to Initial4 take identifiers 227 to 230, and Final1 to Final4 take 231 to 234.
        /// Each read is its own COM call with no snapshot, so values read one after another come
        /// from separate moments of the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(227)]
        public virtual extern double Initial1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(227)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 228.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(228)]
        public virtual extern double Initial2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(228)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 229.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(229)]
        public virtual extern double Initial3 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(229)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 230, last of the Initial values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(230)]
        public virtual extern double Initial4 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(230)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 231, first of the Final values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(231)]
        public virtual extern double Final1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(231)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 232.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(232)]
        public virtual extern double Final2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(232)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 233.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(233)]
        public virtual extern double Final3 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(233)]
            get;
        }

        /// <summary>
        /// Dispatch identifier 234, last of the Final values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(234)]
        public virtual extern double Final4 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(234)]
            get;
        }

        /// <summary>
        /// Void call with no arguments and dispatch identifier 133. The proxy enforces no call
        /// order between this method and CloseTable, so any order the COM object needs must be kept
        /// by callers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(133)]
        public virtual extern void SetupTable();

        /// <summary>
        /// Void call with no arguments and dispatch identifier 134. It is a plain COM call with no
        /// managed bookkeeping, so calling it twice is passed through twice.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(134)]
        public virtual extern void CloseTable();

        /// <summary>
        /// Read-write string with dispatch identifier 212, marshalled as BSTR. The proxy neither
        /// checks nor normalizes the text it passes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(212)]
        public virtual extern string ExportCSVFileName {
            // The getter copies the returned BSTR into a new managed string on each read.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(212)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter sends a temporary BSTR, and null is passed as a null BSTR.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(212)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Void call with no arguments and dispatch identifier 163. Its only observable results
        /// here are success or an exception from a failing HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(163)]
        public virtual extern void StateCheck();

        /// <summary>
        /// From here on, the explicit implementations can be reached only through a reference typed
        /// as IAQWAObjectCommonHelper. Each one repeats the dispatch identifier of its public twin
        /// above, so a change to one identifier should be made in both places.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        extern uint IAQWAObjectCommonHelper.ID {
            // Same getter shape as the public ID: uint, dispatch identifier 51.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            get;
        }

        /// <summary>
        /// Explicit twin of Class, dispatch identifier 52.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(52)]
            get;
        }

        /// <summary>
        /// Explicit twin of Name with both accessors and the same BSTR marshalling as the public
        /// one.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        extern string IAQWAObjectCommonHelper.Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // As with the public setter, null goes out as a null BSTR.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Explicit twin of IsPropagated, marshalled as VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        extern bool IAQWAObjectCommonHelper.IsPropagated {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(64)]
            get;
        }

        /// <summary>
        /// Explicit twin of IsLinked, dispatch identifier 65.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        extern bool IAQWAObjectCommonHelper.IsLinked {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(65)]
            get;
        }

        /// <summary>
        /// Explicit twin of LinkedItemName, getter only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        extern string IAQWAObjectCommonHelper.LinkedItemName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(63)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Explicit twin of NameSuffix, which keeps both accessors through the helper interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Explicit twin of Hash with both accessors.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        extern string IAQWAObjectCommonHelper.Hash {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Getter only, unlike the public Image above, so the helper interface offers no way to
        /// assign Image.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        extern string IAQWAObjectCommonHelper.Image {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Explicit twin of SelectedImage, getter only on both routes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        extern string IAQWAObjectCommonHelper.SelectedImage {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Explicit twin of ChildrenCount. The helper interface declares no get_Children here, so
        /// indexing children needs the public method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        extern int IAQWAObjectCommonHelper.ChildrenCount {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            get;
        }

        /// <summary>
        /// Explicit twin of PropertiesCount, dispatch identifier 56.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        extern int IAQWAObjectCommonHelper.PropertiesCount {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(56)]
            get;
        }

        /// <summary>
        /// Public and without a DispIdAttribute, unlike almost every other member, so this
        /// declaration fixes no dispatch identifier of its own.
        /// </summary>
        public virtual extern string Visibility {
            // The getter's BSTR result is copied into a managed string.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter has no MarshalAs, but string parameters of COM calls are marshalled as
            // BSTR by default, matching the getter.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Explicit twin of ButtonPress. pDisp is again marshalled as IDispatch and dispid is
        /// passed by value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        extern void IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Explicit twin of UpdateType with both accessors, passing the enum as an integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Explicit twin of ShowIfBetaOnly; setting true sends VARIANT_BOOL -1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Explicit twin of UptoDateState, read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(60)]
            get;
        }

        /// <summary>
        /// Explicit twin of IsAnalysisSpecific, dispatch identifier 61.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(61)]
            get;
        }

        /// <summary>
        /// Explicit twin of IsHiddenFromTree, dispatch identifier 62.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(62)]
            get;
        }

        /// <summary>
        /// Read-only uint with no DispIdAttribute and no explicit helper twin in this class, so it
        /// is reached only through the class or whichever interface it implements.
        /// </summary>
        public virtual extern uint ParentID {
            // Fetched from the COM object on each read, like every other getter here.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
