/*
 * Exposes a COM class to .NET code as a runtime-callable wrapper: every member is an extern
 * declaration with no managed body, so each property access or method call is forwarded by the
 * runtime to the native object that implements IDSCrackAuto. Creating an instance with new makes
 * the runtime activate the COM class identified by the Guid below. Each member carries a dispatch
 * ID, and a getter and setter sharing an ID form one property. Members typed object carry
 * IDispatch pointers to further COM objects, strings cross as BSTRs, and the tag members use a
 * separate ID range in the 10000s.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using global::Melmedex.Common.Interop.DSObjectTypes;
    using global::Melmedex.Common.Interop.idlDSLibrary;

    /// <summary>
    /// FCanCreate marks the type-library class as creatable, and ClassInterfaceType.None stops the
    /// runtime from generating a class interface, so members are reached through IDSCrackAuto.
    /// ComImport with this Guid sends construction through COM activation of that class ID, which
    /// throws a COMException if the class is not registered.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("EB96C4A9-E89B-416F-AAF2-9982797CAC35")]
    [ComImport]
    public class _DSCrackAutoClass : IDSCrackAuto
    {
        /// <summary>
        /// Both accessors carry DispId 1, which makes them the get and put halves of one dispatch
        /// property. The string is converted to and from a BSTR at the boundary.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        /// <summary>
        /// Read-only: only a getter is declared, so assigning to ID does not compile and the value
        /// can only come from the native object.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }


        /// <summary>
        /// Also read-only, and returned as a plain int with no enum type attached by this
        /// declaration.
        /// </summary>
        [DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }


        /// <summary>
        /// The result is an IDispatch pointer wrapped by the runtime; callers must cast it to a
        /// known interface or use late binding to do anything with it.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        /// <summary>
        /// Same IDispatch shape as Parent; which object comes back is decided by the native side,
        /// not by this declaration.
        /// </summary>
        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        /// <summary>
        /// Read-only enum value; it crosses the boundary as the enum's underlying integer, so a
        /// number outside the declared members is not rejected here.
        /// </summary>
        [DispId(7)]
        public virtual extern eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }


        /// <summary>
        /// Settable enum, marshaled as its underlying integer in both directions like the other
        /// enum-typed properties below.
        /// </summary>
        [DispId(10)]
        public virtual extern DSGeometryDefineByType GeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }


        /// <summary>
        /// Write-only: only a setter is declared, so a selection can be handed to the native object
        /// but not read back through this class. The value must be marshalable as IDispatch.
        /// </summary>
        [DispId(11)]
        public virtual extern object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// Held as an unsigned int. getCrackCoordinateSystemForGraphics, DispId 98, returns a value
        /// of the same type, but nothing in this declaration links the two.
        /// </summary>
        [DispId(12)]
        public virtual extern uint CrackCoordinateSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
        }


        /// <summary>
        /// Enum-typed setting; the accepted values come from DSCrackShapeType.
        /// </summary>
        [DispId(13)]
        public virtual extern DSCrackShapeType CrackShapeType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            set;
        }


        /// <summary>
        /// The major and minor axis values are independent dispatch properties; nothing here checks
        /// how they relate or their sign, so any range rule is enforced, if at all, by the native
        /// object.
        /// </summary>
        [DispId(14)]
        public virtual extern double CrackShapeMajorAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }


        [DispId(15)]
        public virtual extern double CrackShapeMinorAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }


        /// <summary>
        /// Plain double passed straight through; no conversion or validation happens on the managed
        /// side.
        /// </summary>
        [DispId(16)]
        public virtual extern double CrackIntegrationRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            set;
        }


        /// <summary>
        /// Integer setting. This and the next two count-like properties are signed ints, so a
        /// negative value can be sent and only the native object decides what happens with it.
        /// </summary>
        [DispId(17)]
        public virtual extern int CrackDivAlongRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            set;
        }


        [DispId(18)]
        public virtual extern int CrackNumContours
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In]
            set;
        }


        [DispId(19)]
        public virtual extern int CrackDivCrackFront
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In]
            set;
        }


        /// <summary>
        /// Enum selector paired with the radius and height doubles at DispIds 21 and 22.
        /// </summary>
        [DispId(20)]
        public virtual extern DSCrackFAZType CrackFAZType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In]
            set;
        }


        /// <summary>
        /// Double passed by value in both directions, with no managed-side checks.
        /// </summary>
        [DispId(21)]
        public virtual extern double CrackFAZRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In]
            set;
        }


        [DispId(22)]
        public virtual extern double CrackFAZHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [param: In]
            set;
        }


        /// <summary>
        /// C# cannot declare a named indexed property, so the indexed Tag property appears as a
        /// get_/set_ method pair sharing DispId 10006: get_Tag(0) reads the entry at index 0. The
        /// index is unsigned, so a negative managed int needs a cast, and what happens for an index
        /// at or beyond TagCount is left to the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);


        /// <summary>
        /// Put half of the same DispId 10006 indexed property that get_Tag reads, taking the index
        /// first and the new string second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);


        /// <summary>
        /// Takes only the string; no index is passed, so where the tag ends up is decided by the
        /// native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);


        /// <summary>
        /// Returns nothing and takes a caller-supplied IDSListWrapper passed as a COM interface
        /// pointer, so any result has to come back through that object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void getCrackShapeNodeRefs([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pVal);


        /// <summary>
        /// Same calling pattern as getCrackShapeNodeRefs: the caller creates the IDSListWrapper and
        /// passes it in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void getCrackMPCConstNodeRefs([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pVal);


        /// <summary>
        /// Takes the dispatch ID of another member of this class: passing 14 asks about the member
        /// declared with DispId 14, CrackShapeMajorAxis. The answer is a plain int from the native
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);


        /// <summary>
        /// Same dispatch-ID lookup as get_UnitTypeByDispid, answered as a BSTR converted to a
        /// managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);


        /// <summary>
        /// Third lookup keyed by dispatch ID; for example, passing 16 asks about
        /// CrackIntegrationRadius.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);


        /// <summary>
        /// Enum selector for the front bias, paired with the double at DispId 32.
        /// </summary>
        [DispId(31)]
        public virtual extern DSCrackFrontBiasType CrackFrontBiasType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [param: In]
            set;
        }


        [DispId(32)]
        public virtual extern double CrackFrontBiasFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            [param: In]
            set;
        }


        /// <summary>
        /// bool in a COM interface maps to VARIANT_BOOL by default, so true and false are converted
        /// at the boundary rather than passed as a one-byte value.
        /// </summary>
        [DispId(33)]
        public virtual extern bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [param: In]
            set;
        }


        /// <summary>
        /// Read-only IDispatch result; AddImage, DispId 35, is the separate member for creating
        /// entries.
        /// </summary>
        [DispId(34)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        /// <summary>
        /// Each Add method here takes no arguments and returns the new object as IDispatch, so
        /// anything it needs has to be set on the returned object afterward.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();


        /// <summary>
        /// Same no-argument, IDispatch-returning pattern as AddImage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();


        /// <summary>
        /// Carries DispId 38 though declared between 36 and 37; calls bind by interface member, not
        /// by this order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();


        /// <summary>
        /// Source order in this class does not affect calls: the runtime maps each member to the
        /// IDSCrackAuto member it implements.
        /// </summary>
        [DispId(37)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        [DispId(39)]
        public virtual extern object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        /// <summary>
        /// Removal is keyed by the tag string itself, unlike get_Tag and set_Tag, which take an
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);


        /// <summary>
        /// A method rather than a property because it takes an argument; the bool result crosses as
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);


        /// <summary>
        /// Unsigned count, matching the unsigned index taken by get_Tag and set_Tag.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }


        /// <summary>
        /// Enum setting with DispId 40, numbered next to ComponentSelection, DispId 41, which is
        /// declared at the end of the class.
        /// </summary>
        [DispId(40)]
        public virtual extern DSCrackSourceType CrackSourceType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: In]
            set;
        }


        /// <summary>
        /// A separate integer from CrackNumContours at DispId 18; setting one does not change the
        /// other on the managed side.
        /// </summary>
        [DispId(42)]
        public virtual extern int CrackNumSolutionContours
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            [param: In]
            set;
        }


        /// <summary>
        /// Read-only IDispatch result, a different route to the native object than
        /// getCrackShapeNodeRefs, which fills a caller-supplied list.
        /// </summary>
        [DispId(43)]
        public virtual extern object CrackShapeRefColl
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        [DispId(44)]
        public virtual extern object CrackMPCRefColl
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }


        /// <summary>
        /// The NS members from DispId 80 to 88 mix types: most are strings, converted to and from
        /// BSTRs.
        /// </summary>
        [DispId(80)]
        public virtual extern string NSCrackFrontNodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        /// <summary>
        /// Unlike its string neighbours at DispIds 80 and 82, this one is a bool and crosses as
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(81)]
        public virtual extern bool NSCrackFacesNodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            [param: In]
            set;
        }


        [DispId(82)]
        public virtual extern string NSFaceTopNodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        [DispId(83)]
        public virtual extern string NSFaceBottomNodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        /// <summary>
        /// Another bool among the string-valued NS members; the strings follow at DispIds 85 to 88.
        /// </summary>
        [DispId(84)]
        public virtual extern bool NSContactPairsNodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(84)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(84)]
            [param: In]
            set;
        }


        [DispId(85)]
        public virtual extern string NSContact1Nodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        [DispId(86)]
        public virtual extern string NSTarget1Nodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(86)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(86)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        [DispId(87)]
        public virtual extern string NSContact2Nodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        [DispId(88)]
        public virtual extern string NSTarget2Nodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(88)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(88)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        /// <summary>
        /// No arguments; the new object comes back as IDispatch for further calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCommandEditor();


        /// <summary>
        /// The three buffer-zone extents are independent doubles, each read and written with its
        /// own dispatch call.
        /// </summary>
        [DispId(91)]
        public virtual extern double BufferZoneXext
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(91)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(91)]
            [param: In]
            set;
        }


        [DispId(92)]
        public virtual extern double BufferZoneYnorm
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(92)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(92)]
            [param: In]
            set;
        }


        [DispId(93)]
        public virtual extern double BufferZoneZtang
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(93)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(93)]
            [param: In]
            set;
        }


        /// <summary>
        /// Enum setting of its own type, DSCrackFAZModifiedType, apart from CrackFAZType at DispId
        /// 20.
        /// </summary>
        [DispId(94)]
        public virtual extern DSCrackFAZModifiedType CrackFAZModifiedType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(94)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(94)]
            [param: In]
            set;
        }


        /// <summary>
        /// Two bool flags, this and DispId 96, each crossing as VARIANT_BOOL.
        /// </summary>
        [DispId(95)]
        public virtual extern bool CrackCoordinateSystemAlign
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(95)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(95)]
            [param: In]
            set;
        }


        [DispId(96)]
        public virtual extern bool CrackCoordinateSystemProject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(96)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(96)]
            [param: In]
            set;
        }


        /// <summary>
        /// Signed int, unlike CrackCoordinateSystem, which is unsigned.
        /// </summary>
        [DispId(97)]
        public virtual extern int CrackChildCoordinateSystemSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(97)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(97)]
            [param: In]
            set;
        }


        /// <summary>
        /// A method rather than a property, so it is read with a call and has no setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        public virtual extern uint getCrackCoordinateSystemForGraphics();


        /// <summary>
        /// Write-only like GeometrySelection: the value is handed over as IDispatch and cannot be
        /// read back through this class.
        /// </summary>
        [DispId(99)]
        public virtual extern object CrackSurface
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(99)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }


        /// <summary>
        /// Enum selector, alongside the element-size and growth-rate doubles at DispIds 101 and
        /// 102.
        /// </summary>
        [DispId(100)]
        public virtual extern DSCrackFrontMeshMethod CrackFrontMeshMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [param: In]
            set;
        }


        [DispId(101)]
        public virtual extern double CrackFrontElementSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [param: In]
            set;
        }


        [DispId(102)]
        public virtual extern double CrackGrowthRate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            [param: In]
            set;
        }


        [DispId(103)]
        public virtual extern bool CrackSymmetry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [param: In]
            set;
        }


        /// <summary>
        /// Bool switch, while the two PreMeshed members that follow it are unsigned ints rather
        /// than the strings used by NSFaceTopNodes and NSFaceBottomNodes.
        /// </summary>
        [DispId(104)]
        public virtual extern bool PreMeshedCrackNSFacesNodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [param: In]
            set;
        }


        [DispId(105)]
        public virtual extern uint PreMeshedNSTopFaceNodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            [param: In]
            set;
        }


        [DispId(106)]
        public virtual extern uint PreMeshedNSBottomFaceNodes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            [param: In]
            set;
        }


        /// <summary>
        /// Int setting declared last in the class while its DispId, 41, falls among the middle
        /// members; binding is unaffected by that placement.
        /// </summary>
        [DispId(41)]
        public virtual extern int ComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [param: In]
            set;
        }


    }
}
