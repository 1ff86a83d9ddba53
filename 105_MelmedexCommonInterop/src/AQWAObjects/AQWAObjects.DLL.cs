/*
 * Wraps a COM coclass as an imported managed class. Every member is extern with a runtime-supplied
 * body, so each property read, property write or method call is forwarded by the COM interop layer
 * to the live COM object, and a failing HRESULT comes back as a managed exception. Members are
 * matched to the COM object by dispatch ID. IDs 1–9 and 51–65 cover common tree-item members such
 * as Name, Visibility, the image strings and the child and property counts. IDs 101–129 cover
 * NLDamping, Coeff, the vessel, keel and bilge values and the start and end vertex settings. The
 * common members are declared twice: once as public virtual members and once as explicit
 * IAQWAObjectCommonHelper implementations with the same DispIds, so both call routes reach the
 * same COM member. The class declares no fields, so every value lives in the COM object and each
 * access is a separate round trip.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport together with the Guid attribute ties this class to the COM coclass registered
    /// under that CLSID. Constructing it with new asks COM to create that object, and if the class
    /// is not registered, construction throws a COMException. ClassInterfaceType.None stops the
    /// runtime from generating a class interface, so the class is reached only through the
    /// interfaces it lists.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((global::System.Int16)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("40e3ee45-850e-49f9-9b63-ea381b3e6722")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class _AQWANonLinearRollDampingClass : global::Melmedex.Common.Interop.AQWAObjects.IAQWANonLinearRollDamping, global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper
    {
        /// <summary>
        /// DispId 51 is the dispatch ID by which this member is matched on the COM object. If it is
        /// changed, late-bound calls stop reaching the intended member. ID is an unsigned 32-bit
        /// value, 0 through 4294967295, and has no setter, so managed code can only read it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        public virtual extern System.UInt32 ID
        {
            [global::System.Runtime.InteropServices.DispId(51)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The KAQWAClassID value crosses COM as its underlying integer and is not checked against
        /// the enum's named members. A number the COM object returns that has no matching name
        /// still arrives, cast to the enum type, instead of causing an error.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(52)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class
        {
            [global::System.Runtime.InteropServices.DispId(52)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Name is read and written as a BSTR in both directions. A null managed string is sent as
        /// a null BSTR, and how the COM object treats a null or empty name is decided on its side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern System.String Name
        {
            // The return attribute converts the BSTR that the COM getter hands back into a
            // System.String for the caller.
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // InAttribute marks the value as travelling only from managed code to the COM object.
            // Nothing is copied back into the caller's variable after the call.
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A managed bool in a COM interface call is marshalled by default as VARIANT_BOOL, where
        /// true is -1 and false is 0. IsPropagated has only a getter, so it can be read but not
        /// assigned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(64)]
        public virtual extern global::System.Boolean IsPropagated
        {
            [global::System.Runtime.InteropServices.DispId(64)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IsLinked and LinkedItemName are read by separate COM calls. Code that checks the flag
        /// and then reads the name makes two round trips, and nothing here stops the COM object
        /// from changing between them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(65)]
        public virtual extern global::System.Boolean IsLinked
        {
            [global::System.Runtime.InteropServices.DispId(65)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// LinkedItemName is read-only, and its result is converted from a BSTR. It carries DispId
        /// 63, which sits between IsHiddenFromTree (62) and IsPropagated (64) although it is
        /// declared after both.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(63)]
        public virtual extern System.String LinkedItemName
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(63)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// NameSuffix can be read and written, with BSTR marshalling on both accessors just like
        /// Name. It is a separate COM member (DispId 5), so setting it leaves Name's own stored
        /// value to the COM object's rules.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern System.String NameSuffix
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Hash is a read-write string on this class. The value is passed through as given, and any
        /// format or length rule is enforced by the COM object, which surfaces a rejection as an
        /// exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern System.String Hash
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Image is read-write here, but the IAQWAObjectCommonHelper version declares only a
        /// getter. Assigning Image therefore needs a reference typed as this class, or as an
        /// interface that exposes the setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        public virtual extern System.String Image
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(53)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(53)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// SelectedImage has only a getter, both here and on the helper interface, so managed code
        /// cannot assign it through this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        public virtual extern System.String SelectedImage
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(54)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ChildrenCount and get_Children (DispId 57) are separate calls. A count read first can be
        /// out of step with later get_Children calls if the COM object's children change in
        /// between.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(55)]
        public virtual extern System.Int32 ChildrenCount
        {
            [global::System.Runtime.InteropServices.DispId(55)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// PropertiesCount is a read-only Int32 fetched fresh from the COM object on every access.
        /// Nothing is cached, so reading it inside a loop condition makes one COM call per
        /// iteration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(56)]
        public virtual extern System.Int32 PropertiesCount
        {
            [global::System.Runtime.InteropServices.DispId(56)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The Visibility getter declares explicit BSTR return marshalling, while its setter below
        /// declares only InAttribute on the value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern System.String Visibility
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Without an explicit MarshalAs, the value uses the interop layer's default string
            // conversion for COM interface calls, which is also BSTR.
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ButtonPress sends dispid unchanged as an Int32 and marshals pDisp as an IDispatch
        /// pointer. The object passed must therefore be one the interop layer can expose through
        /// IDispatch, and passing null sends a null pointer. The method returns nothing, so the
        /// only direct signal back is an exception when the COM call fails.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(59)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ButtonPress([global::System.Runtime.InteropServices.InAttribute()] System.Int32 dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] System.Object pDisp);
        
        /// <summary>
        /// UpdateType can be read and written as a KAQWAUpdateType. Values are sent as their
        /// underlying integers, so casting an arbitrary number to the enum and assigning it reaches
        /// the COM object unchecked on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ShowIfBetaOnly is a read-write bool marshalled as VARIANT_BOOL. Assigning true sends -1
        /// and assigning false sends 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern global::System.Boolean ShowIfBetaOnly
        {
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// UptoDateState exposes only a getter returning KAQWAIconState. Like the other enum
        /// members, any integer the COM object returns is passed through as that enum type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(60)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState
        {
            [global::System.Runtime.InteropServices.DispId(60)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IsAnalysisSpecific is read-only and is fetched from the COM object on each access.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(61)]
        public virtual extern global::System.Boolean IsAnalysisSpecific
        {
            [global::System.Runtime.InteropServices.DispId(61)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IsHiddenFromTree is read-only, with DispId 62, and has a matching explicit
        /// helper-interface member further down.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(62)]
        public virtual extern global::System.Boolean IsHiddenFromTree
        {
            [global::System.Runtime.InteropServices.DispId(62)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// C# has no named indexed properties, so a parameterised COM property appears as a
        /// get_-prefixed method taking its index argument. The argument, named dispid like the
        /// DispId numbers on this class's members, is forwarded unchanged, and the result is
        /// converted from a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.String get_ParamNameByDispid([global::System.Runtime.InteropServices.InAttribute()] System.Int32 dispid);
        
        /// <summary>
        /// get_UnitType follows the same parameterised-property pattern as get_ParamNameByDispid
        /// and returns a KAQWAType for the given Int32. No range check is made on the managed side
        /// before the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAType get_UnitType([global::System.Runtime.InteropServices.InAttribute()] System.Int32 dispid);
        
        /// <summary>
        /// UnmanagedType.Struct on an object return means the COM method returns a VARIANT. The
        /// managed type of the result depends on what the variant holds: an interface pointer
        /// arrives as a COM object wrapper, and an empty variant arrives as null. Callers must
        /// therefore check the result before casting. The index i is not range-checked here, so an
        /// out-of-range value is handled only by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(57)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Object get_Children([global::System.Runtime.InteropServices.InAttribute()] System.Int32 i);
        
        /// <summary>
        /// DispId 101 starts the block of members specific to this object. NLDamping is a
        /// read-write KAQWANLDamping sent and received as its underlying integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWANLDamping NLDamping
        {
            [global::System.Runtime.InteropServices.DispId(101)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(101)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Coeff is a double marshalled as an 8-byte floating-point value. NaN, infinities and
        /// negative numbers are forwarded as-is, and any rejection comes back from the COM object
        /// as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(102)]
        public virtual extern System.Double Coeff
        {
            [global::System.Runtime.InteropServices.DispId(102)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(102)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// BilgeType is a read-write KAQWANLBilgeType with DispId 119. It is declared before
        /// DraftOfVessel (127), so source order does not follow DispId order, and each member is
        /// matched by its own number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(119)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWANLBilgeType BilgeType
        {
            [global::System.Runtime.InteropServices.DispId(119)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(119)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// DraftOfVessel is a read-write double with DispId 127, forwarded to the COM object
        /// without managed-side validation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(127)]
        public virtual extern System.Double DraftOfVessel
        {
            [global::System.Runtime.InteropServices.DispId(127)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(127)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// BreadthOfVessel is a read-write double with DispId 128, the highest property DispId in
        /// the class. Only StateCheck, at 129, is higher.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(128)]
        public virtual extern System.Double BreadthOfVessel
        {
            [global::System.Runtime.InteropServices.DispId(128)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(128)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// KeelLength and the keel members after it use DispIds 123 to 126. Each setter forwards
        /// its double or enum unchanged, so checks on the allowed range happen, if at all, in the
        /// COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(123)]
        public virtual extern System.Double KeelLength
        {
            [global::System.Runtime.InteropServices.DispId(123)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(123)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// KeelBreadth is a read-write double with DispId 124, and, like every setter here, its
        /// value travels inbound only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(124)]
        public virtual extern System.Double KeelBreadth
        {
            [global::System.Runtime.InteropServices.DispId(124)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(124)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// KeelMidShipSectionCoeff is a read-write double with DispId 125. Its value is passed
        /// through as an 8-byte floating-point number with no managed rounding.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(125)]
        public virtual extern System.Double KeelMidShipSectionCoeff
        {
            [global::System.Runtime.InteropServices.DispId(125)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(125)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// KeelAdvancedOptions is a KAQWAAutoOrManual enum. Like the other enum properties, an
        /// undefined integer cast to it is sent without complaint from the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(126)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAAutoOrManual KeelAdvancedOptions
        {
            [global::System.Runtime.InteropServices.DispId(126)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(126)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// BilgeRadius, BilgeDepth and BilgeOffset take DispIds 120 to 122, directly after
        /// BilgeType at 119. Each is a read-write double forwarded unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(120)]
        public virtual extern System.Double BilgeRadius
        {
            [global::System.Runtime.InteropServices.DispId(120)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(120)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// BilgeDepth is a read-write double with DispId 121.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(121)]
        public virtual extern System.Double BilgeDepth
        {
            [global::System.Runtime.InteropServices.DispId(121)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(121)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// BilgeOffset is a read-write double with DispId 122. It closes the bilge group before the
        /// vertex members begin at 103.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(122)]
        public virtual extern System.Double BilgeOffset
        {
            [global::System.Runtime.InteropServices.DispId(122)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(122)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// StartVertexDef is a read-write KAQWAPointDefinition with DispId 103. Its start-vertex
        /// group runs from DispId 103 to 110.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(103)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAPointDefinition StartVertexDef
        {
            [global::System.Runtime.InteropServices.DispId(103)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(103)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Reading StartVertex returns a string converted from the BSTR the COM getter supplies.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(104)]
        public virtual extern System.String StartVertex
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(104)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispId(104)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// StartVertex_X is DispId 109, although it is declared right after StartVertex (104). The
        /// start group's declared order is 103, 104, 109, 110, 105, 106, 107, 108, and each member
        /// is reached by its own number, not by its position.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(109)]
        public virtual extern System.Double StartVertex_X
        {
            [global::System.Runtime.InteropServices.DispId(109)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(109)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// StartVertex_Y is a read-write double with DispId 110.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(110)]
        public virtual extern System.Double StartVertex_Y
        {
            [global::System.Runtime.InteropServices.DispId(110)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(110)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// StartVertex_VX and StartVertex_VY expose only getters, while the neighbouring _X, _Y,
        /// _DX and _DY members can also be assigned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(105)]
        public virtual extern System.Double StartVertex_VX
        {
            [global::System.Runtime.InteropServices.DispId(105)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// StartVertex_VY is read-only, with DispId 106.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(106)]
        public virtual extern System.Double StartVertex_VY
        {
            [global::System.Runtime.InteropServices.DispId(106)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// StartVertex_DX and StartVertex_DY are read-write doubles with DispIds 107 and 108.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(107)]
        public virtual extern System.Double StartVertex_DX
        {
            [global::System.Runtime.InteropServices.DispId(107)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(107)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// StartVertex_DY is DispId 108, the last number in the start-vertex group.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(108)]
        public virtual extern System.Double StartVertex_DY
        {
            [global::System.Runtime.InteropServices.DispId(108)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(108)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Each end-vertex member uses its start-vertex counterpart's DispId plus 8. For example,
        /// StartVertexDef 103 becomes EndVertexDef 111, StartVertex_X 109 becomes EndVertex_X 117,
        /// and StartVertex_DY 108 becomes EndVertex_DY 116.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(111)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAPointDefinition EndVertexDef
        {
            [global::System.Runtime.InteropServices.DispId(111)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(111)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Reading EndVertex returns a string converted from a BSTR, matching StartVertex at DispId
        /// 112 (104 + 8).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(112)]
        public virtual extern System.String EndVertex
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(112)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispId(112)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// EndVertex_X is a read-write double with DispId 117, mirroring StartVertex_X at 109.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(117)]
        public virtual extern System.Double EndVertex_X
        {
            [global::System.Runtime.InteropServices.DispId(117)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(117)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// EndVertex_Y is a read-write double with DispId 118, mirroring StartVertex_Y at 110.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(118)]
        public virtual extern System.Double EndVertex_Y
        {
            [global::System.Runtime.InteropServices.DispId(118)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(118)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// EndVertex_VX and EndVertex_VY are read-only, matching the read-only StartVertex_VX and
        /// StartVertex_VY at 105 and 106.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(113)]
        public virtual extern System.Double EndVertex_VX
        {
            [global::System.Runtime.InteropServices.DispId(113)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// EndVertex_VY is read-only, with DispId 114.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(114)]
        public virtual extern System.Double EndVertex_VY
        {
            [global::System.Runtime.InteropServices.DispId(114)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// EndVertex_DX is a read-write double with DispId 115, mirroring StartVertex_DX at 107.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(115)]
        public virtual extern System.Double EndVertex_DX
        {
            [global::System.Runtime.InteropServices.DispId(115)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(115)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// EndVertex_DY is a read-write double with DispId 116, the last member of the end-vertex
        /// group.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(116)]
        public virtual extern System.Double EndVertex_DY
        {
            [global::System.Runtime.InteropServices.DispId(116)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(116)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// StateCheck takes no arguments and returns nothing, so from managed code its only visible
        /// outcome is either a normal return or an exception raised from a failing HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(129)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StateCheck();

        /// <summary>
        /// From here on, members explicitly implement IAQWAObjectCommonHelper. A call made through
        /// a reference of that interface type binds to these declarations instead of the public
        /// virtual members above. Each keeps its public counterpart's DispId, so both routes reach
        /// the same COM member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        extern uint global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID
        {
            [global::System.Runtime.InteropServices.DispId(51)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Class through the helper interface uses DispId 52, the same as the public Class
        /// property, so both reads return the same COM value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(52)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class
        {
            [global::System.Runtime.InteropServices.DispId(52)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Name through the helper interface keeps BSTR marshalling on both accessors, matching the
        /// public Name property at DispId 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// IsPropagated through the helper interface is read-only here as well, with DispId 64.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(64)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated
        {
            [global::System.Runtime.InteropServices.DispId(64)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IsLinked through the helper interface matches the public member's DispId 65 and its
        /// read-only access.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(65)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked
        {
            [global::System.Runtime.InteropServices.DispId(65)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// LinkedItemName through the helper interface is read-only and returns a BSTR-converted
        /// string, as the public member does.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(63)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(63)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// NameSuffix through the helper interface can be read and written, with DispId 5 and BSTR
        /// marshalling as on the public member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Hash through the helper interface can be read and written with DispId 6, so assignments
        /// through either route reach the same COM member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Unlike the public Image property, this helper-interface version has no setter, so
        /// assigning Image through an IAQWAObjectCommonHelper reference does not compile.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(53)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// SelectedImage through the helper interface is read-only with DispId 54, the same as the
        /// public member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(54)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ChildrenCount through the helper interface returns the same Int32 as the public member,
        /// since both use DispId 55.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(55)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount
        {
            [global::System.Runtime.InteropServices.DispId(55)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// PropertiesCount through the helper interface uses DispId 56 and is read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(56)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.PropertiesCount
        {
            [global::System.Runtime.InteropServices.DispId(56)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Visibility through the helper interface has the same mixed marshalling as the public
        /// version. The getter declares BSTR explicitly, and the setter relies on the default
        /// conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Visibility
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ButtonPress through the helper interface uses DispId 59 and the same IDispatch
        /// marshalling for pDisp, so a null or non-exposable object behaves as it does on the
        /// public method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(59)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.InAttribute()] System.Int32 dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] System.Object pDisp);
        
        /// <summary>
        /// UpdateType through the helper interface can be read and written, sharing DispId 4 with
        /// the public member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ShowIfBetaOnly through the helper interface marshals as VARIANT_BOOL, just like the
        /// public property with DispId 7.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// UptoDateState through the helper interface is read-only with DispId 60.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(60)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAIconState global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState
        {
            [global::System.Runtime.InteropServices.DispId(60)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IsAnalysisSpecific through the helper interface shares DispId 61 and is read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(61)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [global::System.Runtime.InteropServices.DispId(61)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IsHiddenFromTree through the helper interface shares DispId 62 and is read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(62)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [global::System.Runtime.InteropServices.DispId(62)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// ParentID is public virtual and extern like the members above, but it carries no DispId
        /// attribute and is not an explicit IAQWAObjectCommonHelper member. It exposes only a
        /// getter, and reading it is forwarded by the runtime like every other access.
        /// </summary>
        public virtual extern uint ParentID
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
