/*
 * Declares a managed wrapper for a COM class whose CLSID is the Guid below: constructing it with
 * new asks COM to create the object, and every member call is forwarded by the runtime to that
 * object. No member has a managed body. Each one is extern with InternalCall, and the DispId on
 * each accessor names the dispatch member it maps to. Calls through the class use the public
 * members. Calls through an IAQWAObjectCommonHelper reference use the explicit members at the end,
 * which repeat the shared members with the same DispIds, so both routes reach one COM member.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    
    /// <summary>
    /// ComImport tells the runtime that the implementation lives in the COM object named by the
    /// Guid, FCanCreate marks the class as creatable, and ClassInterfaceType.None stops a class
    /// interface from being generated, so only the implemented interfaces are exposed.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("921de469-c415-41e3-8409-9609edb04962")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AQWAPartClass : IAQWAPart, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// The DispId on a property and the one on its accessor must both equal the number the COM
        /// side assigns; if they differ from it, late-bound calls reach another member or fail with
        /// a member-not-found error.
        /// </summary>
        [DispId(11)]
        public virtual extern uint ID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            get;
        }
        
        [DispId(12)]
        public virtual extern KAQWAClassID Class
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            get;
        }
        
        /// <summary>
        /// Both directions marshal as BSTR, and the setter's In marks the value as passed one way
        /// only, so nothing the COM side does to it flows back into the managed string.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// With default COM marshalling a bool crosses as VARIANT_BOOL, so the COM side sees its
        /// own true and false values rather than a one-byte managed bool.
        /// </summary>
        [DispId(24)]
        public virtual extern bool IsPropagated
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
            get;
        }
        
        [DispId(25)]
        public virtual extern bool IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            get;
        }
        
        /// <summary>
        /// Read-only, with no setter declared, so assigning it is a compile error rather than a
        /// runtime failure.
        /// </summary>
        [DispId(23)]
        public virtual extern string LinkedItemName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(5)]
        public virtual extern string NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read and written as a BSTR like Name, with no managed check on the value; whatever
        /// string is assigned is handed to the COM side as is.
        /// </summary>
        [DispId(6)]
        public virtual extern string Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This public Image has a setter, but the IAQWAObjectCommonHelper version below declares
        /// only a getter, so setting Image works through the class but not through a reference
        /// typed as that interface.
        /// </summary>
        [DispId(13)]
        public virtual extern string Image
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(14)]
        public virtual extern string SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Gives the count reported by the COM side; it is a separate call from get_Children, so
        /// the count and the children are read at different moments.
        /// </summary>
        [DispId(15)]
        public virtual extern int ChildrenCount
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            get;
        }
        
        /// <summary>
        /// The setter has no MarshalAs, but a string parameter on a COM member marshals as BSTR by
        /// default, which matches the getter's explicit BSTR return.
        /// </summary>
        [DispId(2)]
        public virtual extern string Visibility
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Same shape as Visibility: a BSTR getter and a setter that relies on default string
        /// marshalling.
        /// </summary>
        [DispId(3)]
        public virtual extern string Activity
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// The second argument crosses as an IDispatch pointer, so a managed object passed here is
        /// exposed to the COM side through a COM callable wrapper, and null passes as a null
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// An enum crosses as its underlying integer, so the COM side sees only the number; the
        /// enum's values must match the ones it expects.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// A read/write bool carried as VARIANT_BOOL like the other flags.
        /// </summary>
        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Read-only enum; as with UpdateType, only the numeric value crosses the boundary.
        /// </summary>
        [DispId(20)]
        public virtual extern KAQWAIconState UptoDateState
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
            get;
        }
        
        [DispId(21)]
        public virtual extern bool IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            get;
        }
        
        [DispId(22)]
        public virtual extern bool IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
            get;
        }
        
        /// <summary>
        /// The get_ prefix is how a parameterized COM property appears when its accessor is exposed
        /// as a plain method, so C# callers invoke it as a method with the dispid argument instead
        /// of using indexer syntax.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        
        /// <summary>
        /// Same parameterized-property shape as get_ParamNameByDispid, returning an enum instead of
        /// a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);
        
        /// <summary>
        /// Struct marshalling on an object return means a VARIANT is unwrapped into object, so
        /// callers must cast the result; the index base is set by the COM side, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);
        
        /// <summary>
        /// None of the members from here to PartColour has an explicit IAQWAObjectCommonHelper
        /// counterpart; they are declared only on the class's own public surface.
        /// </summary>
        [DispId(101)]
        public virtual extern uint AttachedWBPartID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
            [param: In]
            set;
        }
        
        [DispId(103)]
        public virtual extern KAQWAFixity Fixity
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// DispIds need not be contiguous: this one is 104, while the next two are 142 and 143.
        /// Only the exact number matters, not the order in source.
        /// </summary>
        [DispId(104)]
        public virtual extern KAQWAGenILid GenILid
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
            [param: In]
            set;
        }
        
        [DispId(142)]
        public virtual extern KAQWAAutoOrManual ILidSizeDefinition
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(142)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(142)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// A plain double with no managed range check; any value, including NaN or infinity, is
        /// passed straight to the COM side.
        /// </summary>
        [DispId(143)]
        public virtual extern double ILidSize
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(143)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(143)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// FIDDRX and FIDDRY below are read-only doubles, so they can only be observed, never
        /// assigned, through this wrapper.
        /// </summary>
        [DispId(105)]
        public virtual extern double FIDDRX
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
            get;
        }
        
        [DispId(106)]
        public virtual extern double FIDDRY
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(106)]
            get;
        }
        
        /// <summary>
        /// FixedX, FixedY and FixedZ are three separate dispatch calls, so reading or writing all
        /// three takes three round trips, and nothing here groups them into one operation.
        /// </summary>
        [DispId(111)]
        public virtual extern double FixedX
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
            [param: In]
            set;
        }
        
        [DispId(112)]
        public virtual extern double FixedY
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(112)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(112)]
            [param: In]
            set;
        }
        
        [DispId(113)]
        public virtual extern double FixedZ
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
            [param: In]
            set;
        }
        
        [DispId(114)]
        public virtual extern double CurrentCalculationDepth
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(114)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(114)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// DragFactor, MassFactor and SlamFactor are written one call each, and the managed side
        /// checks neither sign nor range before passing the value on.
        /// </summary>
        [DispId(116)]
        public virtual extern double DragFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(116)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(116)]
            [param: In]
            set;
        }
        
        [DispId(117)]
        public virtual extern double MassFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(117)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(117)]
            [param: In]
            set;
        }
        
        [DispId(118)]
        public virtual extern double SlamFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(118)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(118)]
            [param: In]
            set;
        }
        
        [DispId(125)]
        public virtual extern KAQWASubmerged Submerged
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(125)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(125)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// OverrideGMX and GMX are independent properties here; no managed code links setting one
        /// to the other, so any relation between them is kept by the COM side.
        /// </summary>
        [DispId(126)]
        public virtual extern bool OverrideGMX
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(126)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(126)]
            [param: In]
            set;
        }
        
        [DispId(127)]
        public virtual extern double GMX
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(127)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(127)]
            [param: In]
            set;
        }
        
        [DispId(128)]
        public virtual extern bool OverrideGMY
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(128)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(128)]
            [param: In]
            set;
        }
        
        [DispId(129)]
        public virtual extern double GMY
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(129)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(129)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing, so its only visible result is success or an
        /// exception; as with every member here, no PreserveSig is set, so a failing HRESULT is
        /// turned into an exception, typically COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
        public virtual extern void StateCheck();
        
        /// <summary>
        /// StructuralMass, InternalTankMass and TotalMass are read-only. Their DispIds are 187, 188
        /// and then 132, which again shows that source order carries no meaning.
        /// </summary>
        [DispId(187)]
        public virtual extern double StructuralMass
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(187)]
            get;
        }
        
        [DispId(188)]
        public virtual extern double InternalTankMass
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(188)]
            get;
        }
        
        [DispId(132)]
        public virtual extern double TotalMass
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(132)]
            get;
        }
        
        /// <summary>
        /// COG_X, COG_Y and COG_Z are read-only doubles, each fetched by its own call.
        /// </summary>
        [DispId(133)]
        public virtual extern double COG_X
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(133)]
            get;
        }
        
        [DispId(134)]
        public virtual extern double COG_Y
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(134)]
            get;
        }
        
        [DispId(135)]
        public virtual extern double COG_Z
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(135)]
            get;
        }
        
        /// <summary>
        /// Ixx through Izz are six read-only doubles, each a separate dispatch call with its own
        /// DispId from 169 to 174.
        /// </summary>
        [DispId(169)]
        public virtual extern double Ixx
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(169)]
            get;
        }
        
        [DispId(170)]
        public virtual extern double Ixy
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(170)]
            get;
        }
        
        [DispId(171)]
        public virtual extern double Ixz
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(171)]
            get;
        }
        
        [DispId(172)]
        public virtual extern double Iyy
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(172)]
            get;
        }
        
        [DispId(173)]
        public virtual extern double Iyz
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(173)]
            get;
        }
        
        [DispId(174)]
        public virtual extern double Izz
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(174)]
            get;
        }
        
        /// <summary>
        /// NeutralAxis and NeutralAxisPosDef are enums that cross as integers, while NeutralAxisX,
        /// NeutralAxisY and NeutralAxisZ below are plain read/write doubles.
        /// </summary>
        [DispId(152)]
        public virtual extern KAQWANeutralAxis NeutralAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(152)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(152)]
            [param: In]
            set;
        }
        
        [DispId(158)]
        public virtual extern KAQWANeutralAxisPosDef NeutralAxisPosDef
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(158)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(158)]
            [param: In]
            set;
        }
        
        [DispId(153)]
        public virtual extern double NeutralAxisX
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(153)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(153)]
            [param: In]
            set;
        }
        
        [DispId(154)]
        public virtual extern double NeutralAxisY
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(154)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(154)]
            [param: In]
            set;
        }
        
        [DispId(155)]
        public virtual extern double NeutralAxisZ
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(155)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(155)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Another read/write enum; only its numeric value reaches the COM side.
        /// </summary>
        [DispId(156)]
        public virtual extern KAQWADoSFBMCalcs DoSFBMCalcs
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(156)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(156)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// A uint passed as is; how its bits are laid out is decided by the COM side, since no
        /// managed code packs or unpacks it.
        /// </summary>
        [DispId(157)]
        public virtual extern uint PartColour
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(157)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(157)]
            [param: In]
            set;
        }

        #region AQWAPart

        /// <summary>
        /// Explicit implementations can be reached only through an IAQWAObjectCommonHelper
        /// reference. Each repeats the DispId of its public twin, so changing either number without
        /// the other makes the two routes reach different COM members.
        /// </summary>
        [DispId(11)]
        extern uint IAQWAObjectCommonHelper.ID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            get;
        }
        
        [DispId(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            get;
        }
        
        /// <summary>
        /// Mirrors the public Name exactly, with BSTR marshalling on both getter and setter, so
        /// assigning through either route has the same effect.
        /// </summary>
        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(24)]
        extern bool IAQWAObjectCommonHelper.IsPropagated
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
            get;
        }
        
        [DispId(25)]
        extern bool IAQWAObjectCommonHelper.IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            get;
        }
        
        [DispId(23)]
        extern string IAQWAObjectCommonHelper.LinkedItemName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Declares only a getter, unlike the public Image, which is why the interface route cannot
        /// change the image.
        /// </summary>
        [DispId(13)]
        extern string IAQWAObjectCommonHelper.Image
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Mirrors the public ChildrenCount. There is no explicit get_Children here, so children
        /// are fetched through the class.
        /// </summary>
        [DispId(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            get;
        }
        
        [DispId(2)]
        extern string IAQWAObjectCommonHelper.Visibility
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Same signature and DispId as the public ButtonPress, including IDispatch marshalling of
        /// the second argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In]
            set;
        }
        
        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [param: In]
            set;
        }
        
        [DispId(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
            get;
        }
        
        [DispId(21)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            get;
        }
        
        [DispId(22)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
            get;
        }

        /// <summary>
        /// Unlike every other member, it carries no DispId attribute. Because it is public and
        /// virtual, it belongs to the class's own surface even though it sits inside this region.
        /// </summary>
        public virtual extern uint ParentID
        {

            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        #endregion
    }
}
