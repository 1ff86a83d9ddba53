/*
 * Declares a dual COM interface through which managed code reads and writes the settings of a COM
 * object, and calls its methods. The settings fall into groups named for geometry scoping, sizing,
 * inflation, slicing, defeaturing, tags, and the weld and connect worksheets. No member has a
 * managed body. Early-bound calls go through the runtime callable wrapper by vtable slot, in
 * declaration order, while the DispId numbers serve late-bound IDispatch callers. Strings cross as
 * BSTRs and object arguments as IDispatch pointers, and a failing HRESULT comes back as a thrown
 * exception. The order of the members is the binary layout, so it has to stay as it is.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID is the interface's IID. A cast of a COM object to this type makes the runtime call
    /// QueryInterface with it, so it must equal the IID the COM server implements, or the cast
    /// throws InvalidCastException. ComImport marks the type as defined outside the runtime.
    /// InterfaceIsDual makes managed calls go through the vtable, while the object stays reachable
    /// through IDispatch by the DispId numbers below.
    /// </summary>
    [Guid("b87eb752-1e5a-4579-affc-4885e3078117")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSMeshControlAuto
    {
        /// <summary>
        /// In a dual interface the vtable begins with IUnknown's three methods and IDispatch's
        /// four, so this getter takes slot 7 (zero-based), the setter slot 8 and the ID getter slot
        /// 9. Every later accessor or method is counted the same way. The returned BSTR is copied
        /// into a managed string and released by the marshaller, and an assigned string is turned
        /// into a BSTR only for the duration of the call.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// There is no setter, so assigning ID doesn't compile. The value comes from the COM object
        /// on each read, and a failing HRESULT is thrown as an exception rather than returning a
        /// default such as 0.
        /// </summary>
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        /// <summary>
        /// Exposed as a plain int with no enum type attached, so callers receive the raw number the
        /// COM object returns.
        /// </summary>
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        /// <summary>
        /// The IDispatch pointer comes back as a runtime callable wrapper typed object. To use it,
        /// a caller must cast it to another imported interface, which performs QueryInterface, or
        /// use late binding through dynamic. The wrapper holds a COM reference until it is
        /// collected or released with Marshal.ReleaseComObject.
        /// </summary>
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Returned as an IDispatch-backed object in the same way as Parent. Its own members are
        /// not declared in this interface, so they are reached only through another import or
        /// through late binding.
        /// </summary>
        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// DispId 327 sits between 5 and 10 in declaration order. DispIds therefore do not follow
        /// slot order, and it is the position of this line, not its number, that fixes where an
        /// early-bound call lands.
        /// </summary>
        [DispId(327)]
        int GeometryNum { [MethodImpl(MethodImplOptions.InternalCall), DispId(327)] get; }
        /// <summary>
        /// The enum crosses the boundary as its underlying integer. The marshaller does no range
        /// check, so an integer cast to the enum type outside its named values reaches the COM
        /// object unchanged.
        /// </summary>
        [DispId(10)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }
        /// <summary>
        /// An int with a getter and setter. The interface gives no enum for its values, so whatever
        /// set of numbers is valid is decided on the COM side, and a rejected value returns as an
        /// exception.
        /// </summary>
        [DispId(11)]
        int ComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; }
        /// <summary>
        /// Set-only, so a selection assigned here can't be read back through this property. The
        /// argument is marshalled as an IDispatch pointer, which means it has to be a COM object or
        /// a managed object that can be exposed through IDispatch.
        /// </summary>
        [DispId(12)]
        object GeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Also set-only with an IDispatch argument. GeometrySelection, SlaveGeometry and
        /// LowGeometrySelection are all write-only in this interface.
        /// </summary>
        [DispId(13)]
        object SlaveGeometry { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(14)]
        object LowGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Part of the 327–377 identifier range, which is spread through the interface. It includes
        /// AddComment at 335, AddFigure at 336, the isOn flags at 337–339 and the sector geometry
        /// doubles at 340–357.
        /// </summary>
        [DispId(333)]
        object Prototypes { [MethodImpl(MethodImplOptions.InternalCall), DispId(333)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Both accessors carry DispId 334. A property's get and put always share one identifier,
        /// and late-bound callers tell them apart by the invoke flag (property get or property
        /// put), not by the number.
        /// </summary>
        [DispId(334)]
        Melmedex.Common.Interop.DSObjectTypes.DSMeshControls ControlType { [MethodImpl(MethodImplOptions.InternalCall), DispId(334)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(334)] [param: In] set; }
        /// <summary>
        /// An int here. The read-only ContactRegionName string at DispId 363 is declared further
        /// down and is fetched by its own separate call.
        /// </summary>
        [DispId(15)]
        int ContactRegion { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In] set; }
        /// <summary>
        /// In COM interface methods a bool defaults to VARIANT_BOOL, a 16-bit value in which true
        /// is -1 and false is 0. The marshaller converts in both directions, so managed code sees
        /// ordinary true and false.
        /// </summary>
        [DispId(16)]
        bool SubValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] [param: In] set; }
        /// <summary>
        /// Read-only and typed int rather than bool. The marshaller does no conversion to true or
        /// false, so callers compare the raw number themselves.
        /// </summary>
        [DispId(17)]
        int Active { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; }
        /// <summary>
        /// SubType, SubMethod, SubMultizoneMapped and SubMultizoneFree are plain ints with both
        /// accessors. Their allowed values are not expressed by any type here.
        /// </summary>
        [DispId(18)]
        int SubType { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [param: In] set; }
        /// <summary>
        /// SphereCenter is writable. The SphereCenterX, Y and Z doubles declared right after it
        /// have getters only, so no coordinate can be assigned through this interface.
        /// </summary>
        [DispId(19)]
        int SphereCenter { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] [param: In] set; }
        /// <summary>
        /// Each coordinate is a separate COM call. Reading X, Y and Z takes three round trips, and
        /// the three values are not fetched as one atomic snapshot.
        /// </summary>
        [DispId(20)]
        double SphereCenterX { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        [DispId(21)]
        double SphereCenterY { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; }
        [DispId(22)]
        double SphereCenterZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; }
        /// <summary>
        /// A double crosses unchanged as an 8-byte IEEE value, so NaN or infinity assigned here
        /// reaches the COM object as is. Any range check, for example against a negative radius,
        /// happens there.
        /// </summary>
        [DispId(23)]
        double InnerRadius { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [param: In] set; }
        /// <summary>
        /// Value is an int with both accessors. Despite its general name, it carries no type
        /// information beyond int.
        /// </summary>
        [DispId(24)]
        int Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [param: In] set; }
        [DispId(25)]
        int SubMethod { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [param: In] set; }
        [DispId(26)]
        int SubMultizoneMapped { [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] [param: In] set; }
        [DispId(27)]
        int SubMultizoneFree { [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] [param: In] set; }
        /// <summary>
        /// An int rather than a bool or an enum. Callers pass whatever numeric code the COM object
        /// expects, and the interface doesn't constrain it.
        /// </summary>
        [DispId(28)]
        int ElementMidsideNodes { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [param: In] set; }
        [DispId(29)]
        int SourceTargetSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] [param: In] set; }
        /// <summary>
        /// Set-only IDispatch, so the influence geometry assigned here cannot be read back through
        /// this interface.
        /// </summary>
        [DispId(30)]
        object InfluenceGeometry { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Unlike the write-only selections above, SourceGeometry and TargetGeometry have both
        /// accessors at DispIds 31 and 32, so a caller can read back the IDispatch object after
        /// assigning it.
        /// </summary>
        [DispId(31)]
        object SourceGeometry { [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(32)]
        object TargetGeometry { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// DispIds 33 and 39 are not used between here and SweepBiasValue. They appear later as
        /// SweepShape and SizingTransition, which shows again that slot position and DispId are
        /// independent.
        /// </summary>
        [DispId(34)]
        int SweepESizeType { [MethodImpl(MethodImplOptions.InternalCall), DispId(34)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(34)] [param: In] set; }
        /// <summary>
        /// A double. NDiv, declared next, is an int, so the two sizing inputs have different types
        /// and each needs its own call.
        /// </summary>
        [DispId(35)]
        double ESize { [MethodImpl(MethodImplOptions.InternalCall), DispId(35)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(35)] [param: In] set; }
        [DispId(36)]
        int NDiv { [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] [param: In] set; }
        /// <summary>
        /// SizingType is a plain int. SizingCurvatureAngle, declared next, is a double whose unit
        /// is not stated here, although get_UnitStringByDispid further down returns a string for a
        /// given int.
        /// </summary>
        [DispId(37)]
        int SizingType { [MethodImpl(MethodImplOptions.InternalCall), DispId(37)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(37)] [param: In] set; }
        [DispId(38)]
        double SizingCurvatureAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(38)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(38)] [param: In] set; }
        [DispId(40)]
        int SweepBiasType { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [param: In] set; }
        [DispId(41)]
        double SweepBiasValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(41)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(41)] [param: In] set; }
        /// <summary>
        /// Returns an IDispatch for whatever the COM object creates. A failing HRESULT throws, so a
        /// returned value always comes from a successful call, although a null pointer from the
        /// server would still marshal to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(335)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        /// <summary>
        /// A read-only IDispatch getter. Paired with AddComment above, it follows the shape shared
        /// by Figures with AddFigure and by Images with AddImage.
        /// </summary>
        [DispId(242)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(242)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(243)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(243)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Parameters at DispId 6 and ParameterSet at DispId 8 are separate read-only IDispatch
        /// getters, declared far apart in the layout.
        /// </summary>
        [DispId(6)]
        object Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// eObjectState comes from the DSObjectTypes namespace and crosses as its underlying
        /// integer. The property is read-only here, so state is observed but not set through this
        /// interface.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        /// <summary>
        /// Returns an IDispatch for the new object. Its slot comes after State and before
        /// ConstrainBoundary, even though its DispId (336) lies near AddComment's 335.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(336)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        /// <summary>
        /// ConstrainBoundary and PinchSnapBoundary are ints with both accessors at DispIds 86 and
        /// 87. The numbers used are interpreted by the COM object.
        /// </summary>
        [DispId(86)]
        int ConstrainBoundary { [MethodImpl(MethodImplOptions.InternalCall), DispId(86)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(86)] [param: In] set; }
        [DispId(87)]
        int PinchSnapBoundary { [MethodImpl(MethodImplOptions.InternalCall), DispId(87)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(87)] [param: In] set; }
        /// <summary>
        /// PinchSnapDefinedBy (101) is an int, and the two doubles after it hold the tolerance and
        /// the ESize factor. The interface ties none of the three together.
        /// </summary>
        [DispId(101)]
        int PinchSnapDefinedBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] [param: In] set; }
        [DispId(102)]
        double PinchSnapTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] [param: In] set; }
        [DispId(103)]
        double PinchSnapESizeFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] [param: In] set; }
        /// <summary>
        /// isOnWire, isOnSheet and isOnSolid are read-only ints at 337, 338 and 339 rather than
        /// bools. They come back as raw numbers, one call each.
        /// </summary>
        [DispId(337)]
        int isOnWire { [MethodImpl(MethodImplOptions.InternalCall), DispId(337)] get; }
        [DispId(338)]
        int isOnSheet { [MethodImpl(MethodImplOptions.InternalCall), DispId(338)] get; }
        [DispId(339)]
        int isOnSolid { [MethodImpl(MethodImplOptions.InternalCall), DispId(339)] get; }
        /// <summary>
        /// MatchDefinedBy is a writable int. Like the other DefinedBy ints in this interface, it is
        /// not typed with the DSGeometryDefineByType enum used by the GeometryDefineBy properties.
        /// </summary>
        [DispId(42)]
        int MatchDefinedBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] [param: In] set; }
        /// <summary>
        /// SectorZAxis, SectorZAxis_1 and SectorZAxis_2 are three writable ints at consecutive
        /// DispIds 43, 44 and 45.
        /// </summary>
        [DispId(43)]
        int SectorZAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(43)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(43)] [param: In] set; }
        [DispId(44)]
        int SectorZAxis_1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(44)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(44)] [param: In] set; }
        [DispId(45)]
        int SectorZAxis_2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(45)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(45)] [param: In] set; }
        /// <summary>
        /// The read-only sector doubles come in two sets of nine: the unsuffixed center, VX and VZ
        /// triples at 340–348, and the _2 set at 349–357. Reading one full set takes nine separate
        /// calls.
        /// </summary>
        [DispId(340)]
        double SectorZCenterX { [MethodImpl(MethodImplOptions.InternalCall), DispId(340)] get; }
        [DispId(341)]
        double SectorZCenterY { [MethodImpl(MethodImplOptions.InternalCall), DispId(341)] get; }
        [DispId(342)]
        double SectorZCenterZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(342)] get; }
        /// <summary>
        /// VXX, VXY and VXZ form one triple of doubles, and VZX, VZY and VZZ another. Both are
        /// read-only, so they can't be written back through this interface.
        /// </summary>
        [DispId(343)]
        double SectorZVXX { [MethodImpl(MethodImplOptions.InternalCall), DispId(343)] get; }
        [DispId(344)]
        double SectorZVXY { [MethodImpl(MethodImplOptions.InternalCall), DispId(344)] get; }
        [DispId(345)]
        double SectorZVXZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(345)] get; }
        [DispId(346)]
        double SectorZVZX { [MethodImpl(MethodImplOptions.InternalCall), DispId(346)] get; }
        [DispId(347)]
        double SectorZVZY { [MethodImpl(MethodImplOptions.InternalCall), DispId(347)] get; }
        [DispId(348)]
        double SectorZVZZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(348)] get; }
        /// <summary>
        /// The _2 center and direction doubles mirror the unsuffixed set exactly, with DispIds nine
        /// higher. For example, SectorZCenterX is 340 and SectorZCenterX_2 is 349.
        /// </summary>
        [DispId(349)]
        double SectorZCenterX_2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(349)] get; }
        [DispId(350)]
        double SectorZCenterY_2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(350)] get; }
        [DispId(351)]
        double SectorZCenterZ_2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(351)] get; }
        [DispId(352)]
        double SectorZVXX_2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(352)] get; }
        [DispId(353)]
        double SectorZVXY_2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(353)] get; }
        [DispId(354)]
        double SectorZVXZ_2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(354)] get; }
        [DispId(355)]
        double SectorZVZX_2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(355)] get; }
        [DispId(356)]
        double SectorZVZY_2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(356)] get; }
        [DispId(357)]
        double SectorZVZZ_2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(357)] get; }
        /// <summary>
        /// ExplicitDefineType is an int, and ExplicitMaxElementSize and ExplicitMinElementSize (57)
        /// are doubles. The min value's DispId is declared further down, after BackupMethod.
        /// </summary>
        [DispId(46)]
        int ExplicitDefineType { [MethodImpl(MethodImplOptions.InternalCall), DispId(46)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(46)] [param: In] set; }
        [DispId(47)]
        double ExplicitMaxElementSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(47)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(47)] [param: In] set; }
        /// <summary>
        /// A uint ranges from 0 to 4294967295. Code holding an int must cast, and an unchecked cast
        /// of -1 arrives here as 4294967295.
        /// </summary>
        [DispId(48)]
        uint MaxNumElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(48)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(48)] [param: In] set; }
        /// <summary>
        /// DefineDefTol and RelativeContactSize are ints with both accessors. AbsoluteContactSize,
        /// declared next, is the only double of this group.
        /// </summary>
        [DispId(49)]
        int DefineDefTol { [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] [param: In] set; }
        [DispId(50)]
        int RelativeContactSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] [param: In] set; }
        [DispId(51)]
        double AbsoluteContactSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] [param: In] set; }
        /// <summary>
        /// No relation between MinElementSize and MaxElementSize is enforced in the interface. Any
        /// ordering check is left to the COM object, and a rejection returns as an exception.
        /// </summary>
        [DispId(52)]
        double MinElementSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] [param: In] set; }
        [DispId(53)]
        double MaxElementSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [param: In] set; }
        /// <summary>
        /// FillSmallHoles, BackupMethod and DefineMinESize are ints that act as options or flags.
        /// They are typed int, not bool, so any nonzero code passes through unchanged.
        /// </summary>
        [DispId(54)]
        int FillSmallHoles { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [param: In] set; }
        [DispId(55)]
        int BackupMethod { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] [param: In] set; }
        [DispId(56)]
        int DefineMinESize { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] [param: In] set; }
        [DispId(57)]
        double ExplicitMinElementSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(57)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(57)] [param: In] set; }
        /// <summary>
        /// An int count. A negative value passes through the marshaller unchanged, and only the COM
        /// object can reject it.
        /// </summary>
        [DispId(58)]
        int NumCellsAcrossGap { [MethodImpl(MethodImplOptions.InternalCall), DispId(58)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(58)] [param: In] set; }
        /// <summary>
        /// A read-only bool marshalled as VARIANT_BOOL. DisplayMeshControlMessages (358) and the
        /// MeshControlMessage string (365) are separate members, and the interface doesn't order
        /// calls between them.
        /// </summary>
        [DispId(60)]
        bool ControlMessages { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }
        /// <summary>
        /// Takes nothing and returns nothing. Its only visible effect on the caller is an exception
        /// if the HRESULT reports failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(358)]
        void DisplayMeshControlMessages();
        /// <summary>
        /// A read-only IDispatch getter at DispId 359. The object it returns is typed only as
        /// object here.
        /// </summary>
        [DispId(359)]
        object AnsMeshControl { [MethodImpl(MethodImplOptions.InternalCall), DispId(359)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(360)]
        int TopologyType { [MethodImpl(MethodImplOptions.InternalCall), DispId(360)] get; }
        /// <summary>
        /// A read-only BSTR, distinct from the write-only GeometrySelection at DispId 12. This
        /// member returns text, while the other takes an IDispatch object.
        /// </summary>
        [DispId(361)]
        string GeometrySelectionString { [MethodImpl(MethodImplOptions.InternalCall), DispId(361)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// A read-only BSTR at 362. It is used under its declared name, AttatchedSourceName, which
        /// late-bound callers reaching it by name must spell exactly as written.
        /// </summary>
        [DispId(362)]
        string AttatchedSourceName { [MethodImpl(MethodImplOptions.InternalCall), DispId(362)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(363)]
        string ContactRegionName { [MethodImpl(MethodImplOptions.InternalCall), DispId(363)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(8)]
        object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// InflationOption and InflationAlgorithm are ints, and FirstLayerHeight, ExpansionFactor
        /// and MaximumThickness are doubles. NumLayers (64) sits between them, and TransitionRatio
        /// (63) is declared much later.
        /// </summary>
        [DispId(61)]
        int InflationOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] [param: In] set; }
        [DispId(62)]
        double FirstLayerHeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] [param: In] set; }
        [DispId(64)]
        int NumLayers { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] [param: In] set; }
        [DispId(65)]
        double ExpansionFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] [param: In] set; }
        [DispId(66)]
        double MaximumThickness { [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] [param: In] set; }
        /// <summary>
        /// Read-only double, so MinEdgeSize cannot be assigned even though the sizes around it can.
        /// </summary>
        [DispId(67)]
        double MinEdgeSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(67)] get; }
        [DispId(68)]
        int InflationAlgorithm { [MethodImpl(MethodImplOptions.InternalCall), DispId(68)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(68)] [param: In] set; }
        /// <summary>
        /// Images and AddImage (364) follow the same pattern as Comments with AddComment and
        /// Figures with AddFigure: a read-only IDispatch getter plus a method that returns an
        /// IDispatch.
        /// </summary>
        [DispId(244)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(244)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(364)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        /// <summary>
        /// MethodElementOption and AutoManualMode are ints, and MergeTolerance between them is a
        /// double. Each is a separate get/put pair.
        /// </summary>
        [DispId(69)]
        int MethodElementOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(69)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(69)] [param: In] set; }
        [DispId(70)]
        double MergeTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] [param: In] set; }
        [DispId(71)]
        int AutoManualMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(71)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(71)] [param: In] set; }
        /// <summary>
        /// No DispId attribute, so this interface declares no fixed identifier for late-bound
        /// callers, while early-bound calls still use its slot. It takes an int labelled dispid and
        /// returns a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayString([In] int dispid);
        /// <summary>
        /// A read-only BSTR. The marshaller frees the BSTR after copying it into a managed string,
        /// so the caller owns only that string.
        /// </summary>
        [DispId(365)]
        string MeshControlMessage { [MethodImpl(MethodImplOptions.InternalCall), DispId(365)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The int parameter has no [In] attribute, but a by-value int only travels into the call
        /// either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(366)]
        void SetDataAfterResume(int iDatabaseVersion);
        /// <summary>
        /// MatchMeshWherePossible is an int. The three IDispatch properties after it,
        /// SpecifiedSides, SpecifiedCorners and SpecifiedEnds, have both accessors.
        /// </summary>
        [DispId(72)]
        int MatchMeshWherePossible { [MethodImpl(MethodImplOptions.InternalCall), DispId(72)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(72)] [param: In] set; }
        [DispId(73)]
        object SpecifiedSides { [MethodImpl(MethodImplOptions.InternalCall), DispId(73)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(73)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(74)]
        object SpecifiedCorners { [MethodImpl(MethodImplOptions.InternalCall), DispId(74)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(74)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(75)]
        object SpecifiedEnds { [MethodImpl(MethodImplOptions.InternalCall), DispId(75)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(75)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// DispId 33 is declared here, long after 34 and 35. Its slot follows its position in this
        /// list, not its number.
        /// </summary>
        [DispId(33)]
        int SweepShape { [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] [param: In] set; }
        /// <summary>
        /// SizingTransition (39), TransitionRatio (63) and CurvatureNormalAngle (59) each fill gaps
        /// in the DispId numbering left earlier in the list.
        /// </summary>
        [DispId(39)]
        double SizingTransition { [MethodImpl(MethodImplOptions.InternalCall), DispId(39)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(39)] [param: In] set; }
        [DispId(63)]
        double TransitionRatio { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [param: In] set; }
        [DispId(59)]
        double CurvatureNormalAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(59)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(59)] [param: In] set; }
        /// <summary>
        /// BFCartSpacingOption (77) is declared before BFCartSubType (76). The vtable follows the
        /// written order, so swapping the lines to sort the numbers would break early-bound calls.
        /// </summary>
        [DispId(77)]
        int BFCartSpacingOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(77)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(77)] [param: In] set; }
        [DispId(76)]
        int BFCartSubType { [MethodImpl(MethodImplOptions.InternalCall), DispId(76)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(76)] [param: In] set; }
        [DispId(78)]
        int BFCartKeyPoints { [MethodImpl(MethodImplOptions.InternalCall), DispId(78)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(78)] [param: In] set; }
        [DispId(79)]
        double BFCartTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(79)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(79)] [param: In] set; }
        /// <summary>
        /// The X, Y and Z vertex data are three independent IDispatch properties, each read and
        /// written by its own call.
        /// </summary>
        [DispId(80)]
        object BFCartVerticesX { [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(81)]
        object BFCartVerticesY { [MethodImpl(MethodImplOptions.InternalCall), DispId(81)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(81)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(82)]
        object BFCartVerticesZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(82)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(82)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// BFCartProjFactor is a double and BFCartCoordSys an int. BFCartProjZPlane then jumps to
        /// DispId 134, with the three size scale factors at 135–137.
        /// </summary>
        [DispId(83)]
        double BFCartProjFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(83)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(83)] [param: In] set; }
        [DispId(84)]
        int BFCartCoordSys { [MethodImpl(MethodImplOptions.InternalCall), DispId(84)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(84)] [param: In] set; }
        [DispId(134)]
        int BFCartProjZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(134)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(134)] [param: In] set; }
        [DispId(135)]
        double BFCartSizeScaleFactorX { [MethodImpl(MethodImplOptions.InternalCall), DispId(135)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(135)] [param: In] set; }
        [DispId(136)]
        double BFCartSizeScaleFactorY { [MethodImpl(MethodImplOptions.InternalCall), DispId(136)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(136)] [param: In] set; }
        [DispId(137)]
        double BFCartSizeScaleFactorZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(137)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(137)] [param: In] set; }
        /// <summary>
        /// The get_ prefix follows the propget naming for a property that takes an argument, which
        /// C# can only express as a method. The argument is an int labelled dispid, the kind of
        /// integer given in this interface's DispId attributes, such as 35 on ESize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(367)]
        int get_UnitTypeByDispid([In] int dispid);
        /// <summary>
        /// Same int-dispid argument as get_UnitTypeByDispid, but it returns a BSTR. The marshaller
        /// copies and frees the returned BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(368)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);
        /// <summary>
        /// Returns a BSTR for an int dispid, as get_UnitStringByDispid does. The two are separate
        /// calls at DispIds 368 and 369.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(369)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// FirstAspectRatio (89) and LastAspectRatio (97) are doubles with both accessors.
        /// BoundaryDefineBy and the other members between them are declared in this order.
        /// </summary>
        [DispId(89)]
        double FirstAspectRatio { [MethodImpl(MethodImplOptions.InternalCall), DispId(89)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(89)] [param: In] set; }
        [DispId(94)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType BoundaryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(94)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(94)] [param: In] set; }
        /// <summary>
        /// A BSTR, whereas every other ComponentSelection property in this interface is an int.
        /// Values can't be copied between them without converting.
        /// </summary>
        [DispId(95)]
        string BoundaryComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(95)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(95)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(96)]
        double PITetraFeatureAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(96)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(96)] [param: In] set; }
        [DispId(97)]
        double LastAspectRatio { [MethodImpl(MethodImplOptions.InternalCall), DispId(97)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(97)] [param: In] set; }
        [DispId(98)]
        double MeshControlHoleTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(98)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(98)] [param: In] set; }
        /// <summary>
        /// MaximumLayers is declared after MeshControlHoleTolerance with DispId 85, one below
        /// ConstrainBoundary's 86 declared much earlier.
        /// </summary>
        [DispId(85)]
        int MaximumLayers { [MethodImpl(MethodImplOptions.InternalCall), DispId(85)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(85)] [param: In] set; }
        /// <summary>
        /// BiasOption is an int, and BiasGrowthRate, declared next, is a double.
        /// </summary>
        [DispId(104)]
        int BiasOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] [param: In] set; }
        [DispId(105)]
        double BiasGrowthRate { [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] [param: In] set; }
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the get and put halves of one
        /// indexed property, which C# exposes as two methods. The index is a uint, like TagCount. A
        /// loop should test i &lt; TagCount: with no tags, TagCount - 1 in uint wraps to
        /// 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        /// <summary>
        /// The new value is marshalled as a BSTR for the call. The COM object decides what an
        /// out-of-range index does, and a failing HRESULT throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        void set_Tag([In] uint index, [MarshalAs(UnmanagedType.BStr), In] string newVal);
        /// <summary>
        /// The tag members use a separate 10002–10006 block: TagCount 10002, AddTag 10003,
        /// RemoveTag 10004, IsTagInUse 10005 and Tag 10006. They are not declared in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10003)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// MZSurfaceMeshMethod (106) sits between AddTag and RemoveTag in the layout. Its slot
        /// depends on that placement, so the tag members can't be grouped together without shifting
        /// it.
        /// </summary>
        [DispId(106)]
        int MZSurfaceMeshMethod { [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] [param: In] set; }
        /// <summary>
        /// Removes by string value, not by index. What happens for a tag that isn't present is
        /// decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10004)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// Its parameter attributes are listed as MarshalAs then In, the reverse of AddTag, which
        /// changes nothing. The bool result is read from a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10005)]
        bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);
        /// <summary>
        /// A uint count, read-only. Tags change only through AddTag, RemoveTag and set_Tag.
        /// </summary>
        [DispId(10002)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(10002)] get; }
        /// <summary>
        /// SizeBiasReverseGeometry is an IDispatch with both accessors. PreserveBoundaries and
        /// LocalMinSize follow as an int and a double.
        /// </summary>
        [DispId(107)]
        object SizeBiasReverseGeometry { [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(108)]
        int PreserveBoundaries { [MethodImpl(MethodImplOptions.InternalCall), DispId(108)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(108)] [param: In] set; }
        [DispId(109)]
        double LocalMinSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] [param: In] set; }
        /// <summary>
        /// Takes an int labelled dispid, as the unit and name lookups do, and returns a bool
        /// marshalled from VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(371)]
        bool get_IsDispidParameterizeable([In] int dispid);
        [DispId(110)]
        int MappedMeshOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] [param: In] set; }
        /// <summary>
        /// SourceScopingMethod uses the DSGeometryDefineByType enum. SourceNamedSelection, declared
        /// next, is a BSTR with both accessors.
        /// </summary>
        [DispId(111)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType SourceScopingMethod { [MethodImpl(MethodImplOptions.InternalCall), DispId(111)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(111)] [param: In] set; }
        [DispId(112)]
        string SourceNamedSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(112)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(112)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(113)]
        int SweepSizeBehavior { [MethodImpl(MethodImplOptions.InternalCall), DispId(113)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(113)] [param: In] set; }
        /// <summary>
        /// SweepSizeBehavior (113) is an int, and SweepEdges is an IDispatch with both accessors.
        /// They are unrelated to the earlier Sweep members at 33–41, apart from their names.
        /// </summary>
        [DispId(114)]
        object SweepEdges { [MethodImpl(MethodImplOptions.InternalCall), DispId(114)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(114)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(115)]
        int ReuseBlocking { [MethodImpl(MethodImplOptions.InternalCall), DispId(115)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(115)] [param: In] set; }
        /// <summary>
        /// PITetraTransition (92) and PITetraGrowthRate (93) are declared after DispIds in the
        /// hundreds. PITetraFeatureAngle (96) appeared earlier in the list.
        /// </summary>
        [DispId(92)]
        int PITetraTransition { [MethodImpl(MethodImplOptions.InternalCall), DispId(92)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(92)] [param: In] set; }
        [DispId(93)]
        double PITetraGrowthRate { [MethodImpl(MethodImplOptions.InternalCall), DispId(93)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(93)] [param: In] set; }
        /// <summary>
        /// An int with both accessors at DispId 88. The name is kept exactly as written for
        /// late-bound lookups.
        /// </summary>
        [DispId(88)]
        int WriteICEMCFDFiles { [MethodImpl(MethodImplOptions.InternalCall), DispId(88)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(88)] [param: In] set; }
        [DispId(116)]
        int UpdateSizes { [MethodImpl(MethodImplOptions.InternalCall), DispId(116)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(116)] [param: In] set; }
        [DispId(117)]
        int NamedSelectionTreatment { [MethodImpl(MethodImplOptions.InternalCall), DispId(117)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(117)] [param: In] set; }
        /// <summary>
        /// A method that returns a bool, not a property, so it is called with parentheses even
        /// though it takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(372)]
        bool isActivePostPinch();
        /// <summary>
        /// No DispId attribute. It takes nothing and returns a BSTR, which the marshaller copies
        /// and frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MeshControlStringIDForType();
        /// <summary>
        /// Neither the property nor its accessors carry a DispId. Through this interface it is
        /// reached by its vtable slot, between MeshControlStringIDForType and TargetQuality.
        /// </summary>
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// TargetQuality, TargetSkewness and TargetNLQuality are doubles at 118–120.
        /// TargetMinLength follows later at 127.
        /// </summary>
        [DispId(118)]
        double TargetQuality { [MethodImpl(MethodImplOptions.InternalCall), DispId(118)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(118)] [param: In] set; }
        [DispId(119)]
        double TargetSkewness { [MethodImpl(MethodImplOptions.InternalCall), DispId(119)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(119)] [param: In] set; }
        [DispId(120)]
        double TargetNLQuality { [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] [param: In] set; }
        /// <summary>
        /// LowComponentSelection (121) is an int. The related-looking LowGeometrySelection at
        /// DispId 14 is set-only and was declared near the top.
        /// </summary>
        [DispId(121)]
        int LowComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(121)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(121)] [param: In] set; }
        /// <summary>
        /// The Local group mixes types: LocalAdvancedSizeFunction, LocalProximitySources and
        /// LocalNumCellGap are ints, while LocalDefeaturingTolerance and LocalProximityMinSize are
        /// doubles.
        /// </summary>
        [DispId(122)]
        int LocalAdvancedSizeFunction { [MethodImpl(MethodImplOptions.InternalCall), DispId(122)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(122)] [param: In] set; }
        [DispId(123)]
        int LocalProximitySources { [MethodImpl(MethodImplOptions.InternalCall), DispId(123)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(123)] [param: In] set; }
        [DispId(124)]
        int LocalNumCellGap { [MethodImpl(MethodImplOptions.InternalCall), DispId(124)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(124)] [param: In] set; }
        [DispId(125)]
        double LocalDefeaturingTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(125)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(125)] [param: In] set; }
        [DispId(126)]
        double LocalProximityMinSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(126)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(126)] [param: In] set; }
        [DispId(127)]
        double TargetMinLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(127)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(127)] [param: In] set; }
        /// <summary>
        /// The four scale factors at 128–131 are doubles with both accessors. The interface puts no
        /// bounds on them, so zero or negative values pass through to the COM object.
        /// </summary>
        [DispId(128)]
        double ElementSizeScale { [MethodImpl(MethodImplOptions.InternalCall), DispId(128)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(128)] [param: In] set; }
        [DispId(129)]
        double DefeatureSizeScale { [MethodImpl(MethodImplOptions.InternalCall), DispId(129)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(129)] [param: In] set; }
        [DispId(130)]
        double MinSizeScale { [MethodImpl(MethodImplOptions.InternalCall), DispId(130)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(130)] [param: In] set; }
        [DispId(131)]
        double ProximityMinSizeScale { [MethodImpl(MethodImplOptions.InternalCall), DispId(131)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(131)] [param: In] set; }
        /// <summary>
        /// UseCurvatureSize and UseProximitySize are real bools marshalled as VARIANT_BOOL, unlike
        /// the many int flags elsewhere in this interface.
        /// </summary>
        [DispId(132)]
        bool UseCurvatureSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(132)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(132)] [param: In] set; }
        [DispId(133)]
        bool UseProximitySize { [MethodImpl(MethodImplOptions.InternalCall), DispId(133)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(133)] [param: In] set; }
        /// <summary>
        /// CopyTargetDefineBy uses DSGeometryDefineByType. Its geometry at 139 is set-only, and its
        /// component at 140 is an int with both accessors.
        /// </summary>
        [DispId(138)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType CopyTargetDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(138)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(138)] [param: In] set; }
        [DispId(139)]
        object CopyTargetGeometry { [MethodImpl(MethodImplOptions.InternalCall), DispId(139)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(140)]
        int CopyTargetComponent { [MethodImpl(MethodImplOptions.InternalCall), DispId(140)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(140)] [param: In] set; }
        /// <summary>
        /// CopySourceGeometry is set-only like CopyTargetGeometry, so neither copy selection can be
        /// read back through this interface.
        /// </summary>
        [DispId(141)]
        object CopySourceGeometry { [MethodImpl(MethodImplOptions.InternalCall), DispId(141)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(142)]
        int CopySourceComponent { [MethodImpl(MethodImplOptions.InternalCall), DispId(142)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(142)] [param: In] set; }
        /// <summary>
        /// SlicerStart, SlicerGap and SlicerTolerance at 143–145 are doubles. The PostSlicer set
        /// repeats the pattern at 146–148 and adds an overlapping angle at 149.
        /// </summary>
        [DispId(143)]
        double SlicerStart { [MethodImpl(MethodImplOptions.InternalCall), DispId(143)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(143)] [param: In] set; }
        [DispId(144)]
        double SlicerGap { [MethodImpl(MethodImplOptions.InternalCall), DispId(144)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(144)] [param: In] set; }
        [DispId(145)]
        double SlicerTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(145)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(145)] [param: In] set; }
        [DispId(146)]
        double PostSlicerStart { [MethodImpl(MethodImplOptions.InternalCall), DispId(146)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(146)] [param: In] set; }
        [DispId(147)]
        double PostSlicerGap { [MethodImpl(MethodImplOptions.InternalCall), DispId(147)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(147)] [param: In] set; }
        [DispId(148)]
        double PostSlicerTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(148)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(148)] [param: In] set; }
        [DispId(149)]
        double PostSlicerOverlappingAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(149)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(149)] [param: In] set; }
        /// <summary>
        /// PostSlicerAggressiveNodeMove (151) is declared before PostSlicerMinSliceVolume (150).
        /// The written order, not the numbers, sets their slots.
        /// </summary>
        [DispId(151)]
        bool PostSlicerAggressiveNodeMove { [MethodImpl(MethodImplOptions.InternalCall), DispId(151)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(151)] [param: In] set; }
        [DispId(150)]
        double PostSlicerMinSliceVolume { [MethodImpl(MethodImplOptions.InternalCall), DispId(150)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(150)] [param: In] set; }
        /// <summary>
        /// The PreSlicer bool and doubles are at 152–156, but EnablePreSlicer is at 163 and
        /// declared after AggressiveTetImproveNewOp (171).
        /// </summary>
        [DispId(152)]
        bool PreSlicerFixAdjacentFaces { [MethodImpl(MethodImplOptions.InternalCall), DispId(152)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(152)] [param: In] set; }
        [DispId(153)]
        double PreSlicerSliverFaceHeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(153)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(153)] [param: In] set; }
        [DispId(154)]
        double PreSlicerSliverHeightBaseRatio { [MethodImpl(MethodImplOptions.InternalCall), DispId(154)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(154)] [param: In] set; }
        [DispId(155)]
        double PreSlicerFeatureAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(155)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(155)] [param: In] set; }
        [DispId(156)]
        double PreSlicerCornerAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(156)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(156)] [param: In] set; }
        /// <summary>
        /// The ImproveSlicer doubles at 157–159 mirror three of the PreSlicer settings by name.
        /// Each is stored and read independently.
        /// </summary>
        [DispId(157)]
        double ImproveSlicerSliverFaceHeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(157)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(157)] [param: In] set; }
        [DispId(158)]
        double ImproveSlicerFeatureAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(158)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(158)] [param: In] set; }
        [DispId(159)]
        double ImproveSlicerCornerAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(159)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(159)] [param: In] set; }
        [DispId(160)]
        bool GenerateSlicerOnFacets { [MethodImpl(MethodImplOptions.InternalCall), DispId(160)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(160)] [param: In] set; }
        [DispId(171)]
        bool AggressiveTetImproveNewOp { [MethodImpl(MethodImplOptions.InternalCall), DispId(171)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(171)] [param: In] set; }
        [DispId(163)]
        bool EnablePreSlicer { [MethodImpl(MethodImplOptions.InternalCall), DispId(163)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(163)] [param: In] set; }
        /// <summary>
        /// An int at DispId 91, declared after members numbered in the 160s and 170s.
        /// </summary>
        [DispId(91)]
        int SkipMeshing { [MethodImpl(MethodImplOptions.InternalCall), DispId(91)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(91)] [param: In] set; }
        /// <summary>
        /// No DispId attribute. It takes an int named iSubset and returns an IDispatch-backed
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetAnchorFaces([In] int iSubset);
        /// <summary>
        /// InfluenceVolume is an int, and AffectedDistance, declared next, is a double.
        /// </summary>
        [DispId(161)]
        int InfluenceVolume { [MethodImpl(MethodImplOptions.InternalCall), DispId(161)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(161)] [param: In] set; }
        [DispId(162)]
        double AffectedDistance { [MethodImpl(MethodImplOptions.InternalCall), DispId(162)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(162)] [param: In] set; }
        /// <summary>
        /// WeldSurfaceNamedSelection0 and 1 are ints with both accessors. The
        /// WeldSurfaceGeometrySelection0 and 1 declared later at 215 and 216 are set-only
        /// IDispatch.
        /// </summary>
        [DispId(164)]
        int WeldSurfaceNamedSelection0 { [MethodImpl(MethodImplOptions.InternalCall), DispId(164)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(164)] [param: In] set; }
        [DispId(165)]
        int WeldSurfaceNamedSelection1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(165)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(165)] [param: In] set; }
        [DispId(166)]
        double EdgeMeshSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(166)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(166)] [param: In] set; }
        [DispId(167)]
        int GenerateEndCaps { [MethodImpl(MethodImplOptions.InternalCall), DispId(167)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(167)] [param: In] set; }
        [DispId(168)]
        int WriteWeldDefinitionFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(168)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(168)] [param: In] set; }
        /// <summary>
        /// A BSTR directory path. The string is handed to the COM object as is, and any check that
        /// the path exists happens there.
        /// </summary>
        [DispId(169)]
        string WeldDefFileDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(169)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(169)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(170)]
        int MeshInCenter { [MethodImpl(MethodImplOptions.InternalCall), DispId(170)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(170)] [param: In] set; }
        /// <summary>
        /// MergeFaces starts a pattern repeated for SuppressEdges, RemoveThinFaces with ThinFace,
        /// SharpAngle, PinchFaces, FillHole and ShortEdge. Each has a bool switch, a
        /// DSGeometryDefineByType, an int component selection and an IDispatch geometry selection
        /// with both accessors.
        /// </summary>
        [DispId(172)]
        bool MergeFaces { [MethodImpl(MethodImplOptions.InternalCall), DispId(172)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(172)] [param: In] set; }
        [DispId(173)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType MergeFacesGeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(173)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(173)] [param: In] set; }
        [DispId(174)]
        int MergeFacesComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(174)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(174)] [param: In] set; }
        [DispId(175)]
        object MergeFacesGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(175)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(175)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Same four-member shape as MergeFaces, at DispIds 176–179.
        /// </summary>
        [DispId(176)]
        bool SuppressEdges { [MethodImpl(MethodImplOptions.InternalCall), DispId(176)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(176)] [param: In] set; }
        [DispId(177)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType SuppressEdgesGeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(177)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(177)] [param: In] set; }
        [DispId(178)]
        int SuppressEdgesComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(178)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(178)] [param: In] set; }
        [DispId(179)]
        object SuppressEdgesGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(179)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(179)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// RemoveThinFaces, RemoveSharpAngleFaces and PinchFaces are consecutive bools at 180–182.
        /// ThinFaceWidth, SharpAngle and PinchTolerance, declared right after, are doubles at
        /// 183–185.
        /// </summary>
        [DispId(180)]
        bool RemoveThinFaces { [MethodImpl(MethodImplOptions.InternalCall), DispId(180)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(180)] [param: In] set; }
        [DispId(181)]
        bool RemoveSharpAngleFaces { [MethodImpl(MethodImplOptions.InternalCall), DispId(181)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(181)] [param: In] set; }
        [DispId(182)]
        bool PinchFaces { [MethodImpl(MethodImplOptions.InternalCall), DispId(182)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(182)] [param: In] set; }
        [DispId(183)]
        double ThinFaceWidth { [MethodImpl(MethodImplOptions.InternalCall), DispId(183)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(183)] [param: In] set; }
        [DispId(184)]
        double SharpAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(184)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(184)] [param: In] set; }
        [DispId(185)]
        double PinchTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(185)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(185)] [param: In] set; }
        /// <summary>
        /// ProjectCornersToTop is a bool and ParticleDiameter a double. They sit between the
        /// defeaturing values and the scoping groups.
        /// </summary>
        [DispId(186)]
        bool ProjectCornersToTop { [MethodImpl(MethodImplOptions.InternalCall), DispId(186)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(186)] [param: In] set; }
        [DispId(187)]
        double ParticleDiameter { [MethodImpl(MethodImplOptions.InternalCall), DispId(187)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(187)] [param: In] set; }
        /// <summary>
        /// ThinFaceUseScoping starts the 188–191 scoping group. SharpAngle and PinchFaces repeat it
        /// at 192–195 and 196–199.
        /// </summary>
        [DispId(188)]
        bool ThinFaceUseScoping { [MethodImpl(MethodImplOptions.InternalCall), DispId(188)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(188)] [param: In] set; }
        [DispId(189)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType ThinFaceGeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(189)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(189)] [param: In] set; }
        [DispId(190)]
        int ThinFaceComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(190)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(190)] [param: In] set; }
        [DispId(191)]
        object ThinFaceGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(191)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(191)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(192)]
        bool SharpAngleUseScoping { [MethodImpl(MethodImplOptions.InternalCall), DispId(192)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(192)] [param: In] set; }
        [DispId(193)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType SharpAngleGeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(193)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(193)] [param: In] set; }
        [DispId(194)]
        int SharpAngleComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(194)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(194)] [param: In] set; }
        [DispId(195)]
        object SharpAngleGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(195)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(195)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(196)]
        bool PinchFacesUseScoping { [MethodImpl(MethodImplOptions.InternalCall), DispId(196)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(196)] [param: In] set; }
        [DispId(197)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType PinchFacesGeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(197)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(197)] [param: In] set; }
        [DispId(198)]
        int PinchFacesComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(198)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(198)] [param: In] set; }
        [DispId(199)]
        object PinchFacesGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(199)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(199)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// WeldControlSource and WeldControlModeledAs are ints. WeldControlUseWorksheet is a bool,
        /// so these three have different types.
        /// </summary>
        [DispId(200)]
        int WeldControlSource { [MethodImpl(MethodImplOptions.InternalCall), DispId(200)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(200)] [param: In] set; }
        [DispId(201)]
        int WeldControlModeledAs { [MethodImpl(MethodImplOptions.InternalCall), DispId(201)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(201)] [param: In] set; }
        [DispId(202)]
        bool WeldControlUseWorksheet { [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] [param: In] set; }
        /// <summary>
        /// The count is a uint, but the worksheet index parameters below are int. A loop therefore
        /// needs a cast, as in i &lt; (int)WeldWorksheetNumEntries, and a count above 2147483647
        /// would turn negative under that cast.
        /// </summary>
        [DispId(203)]
        uint WeldWorksheetNumEntries { [MethodImpl(MethodImplOptions.InternalCall), DispId(203)] get; }
        /// <summary>
        /// Each worksheet column is an indexed property whose get and set share one DispId, 204 for
        /// Surf0. Each call reads or writes one cell, so copying a row of n columns takes n calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(204)]
        uint get_WeldWorksheetSurf0([In] int index);
        /// <summary>
        /// The value is a uint, while the index is an int. Both are passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(204)]
        void set_WeldWorksheetSurf0([In] int index, [In] uint val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(205)]
        uint get_WeldWorksheetSurf1([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(205)]
        void set_WeldWorksheetSurf1([In] int index, [In] uint val);
        /// <summary>
        /// WeldCurve is the third uint column after Surf0 and Surf1, at DispId 206.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(206)]
        uint get_WeldWorksheetWeldCurve([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(206)]
        void set_WeldWorksheetWeldCurve([In] int index, [In] uint val);
        /// <summary>
        /// EdgeMeshSize (207), WeldAngle (208) and OffsetLayerHeight (209) are double columns.
        /// NumLayers (210) is int and Active (211) is bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(207)]
        double get_WeldWorksheetEdgeMeshSize([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(207)]
        void set_WeldWorksheetEdgeMeshSize([In] int index, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(208)]
        double get_WeldWorksheetWeldAngle([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(208)]
        void set_WeldWorksheetWeldAngle([In] int index, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(209)]
        double get_WeldWorksheetOffsetLayerHeight([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(209)]
        void set_WeldWorksheetOffsetLayerHeight([In] int index, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
        int get_WeldWorksheetNumLayers([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
        void set_WeldWorksheetNumLayers([In] int index, [In] int val);
        /// <summary>
        /// The per-row Active flag crosses as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(211)]
        bool get_WeldWorksheetActive([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(211)]
        void set_WeldWorksheetActive([In] int index, [In] bool val);
        /// <summary>
        /// Takes no arguments and returns no index. After it, the only count available is
        /// WeldWorksheetNumEntries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(212)]
        void WeldWorksheetAddEntry();
        /// <summary>
        /// Takes the row index as an int. The COM object handles an invalid index, and a failing
        /// HRESULT throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(213)]
        void WeldWorksheetDeleteEntry([In] int index);
        /// <summary>
        /// Set-only IDispatch, like WeldSurfaceGeometrySelection1 at 216. Neither surface selection
        /// can be read back here.
        /// </summary>
        [DispId(215)]
        object WeldSurfaceGeometrySelection0 { [MethodImpl(MethodImplOptions.InternalCall), DispId(215)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(216)]
        object WeldSurfaceGeometrySelection1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(216)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// WeldCurveComponentSelection is an int with both accessors, but
        /// WeldCurveGeometrySelection at 218 is set-only.
        /// </summary>
        [DispId(217)]
        int WeldCurveComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(217)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(217)] [param: In] set; }
        [DispId(218)]
        object WeldCurveGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(218)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// The WeldControl doubles and ints at 219–224 have both accessors. WeldControlMaterial is
        /// an int.
        /// </summary>
        [DispId(219)]
        double WeldControlWeldAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(219)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(219)] [param: In] set; }
        [DispId(220)]
        double WeldControlOffsetLayerHeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(220)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(220)] [param: In] set; }
        [DispId(221)]
        int WeldControlNumLayers { [MethodImpl(MethodImplOptions.InternalCall), DispId(221)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(221)] [param: In] set; }
        [DispId(222)]
        int WeldControlMaterial { [MethodImpl(MethodImplOptions.InternalCall), DispId(222)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(222)] [param: In] set; }
        [DispId(223)]
        double WeldControlThickness { [MethodImpl(MethodImplOptions.InternalCall), DispId(223)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(223)] [param: In] set; }
        [DispId(224)]
        double WeldControlSharpAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(224)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(224)] [param: In] set; }
        [DispId(225)]
        bool WeldControlCurveScoping { [MethodImpl(MethodImplOptions.InternalCall), DispId(225)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(225)] [param: In] set; }
        /// <summary>
        /// A bool named Criteria at DispId 226. It is separate from WeldControlCreationCriteria, an
        /// int declared later at 251.
        /// </summary>
        [DispId(226)]
        bool Criteria { [MethodImpl(MethodImplOptions.InternalCall), DispId(226)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(226)] [param: In] set; }
        /// <summary>
        /// Returns an int, unlike WeldWorksheetAddEntry, which returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(227)]
        int WeldWorksheetAddEntriesForWeldCurves();
        /// <summary>
        /// Marshalled with MarshalAs Interface as the IAnsUINTColl type from AnsCoreObjects. The
        /// result arrives already typed, because the runtime queries for that interface's IID, so
        /// no cast is needed as it is for the IDispatch getters.
        /// </summary>
        [DispId(228)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ListCurveProtosNotOnWeld { [MethodImpl(MethodImplOptions.InternalCall), DispId(228)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Takes an int named prototype and returns a BSTR. The marshaller copies and frees the
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(229)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameOfPrototype([In] int prototype);
        /// <summary>
        /// Takes two ints, a row index and a subset, and returns a bool from VARIANT_BOOL. The
        /// connect variant at DispId 301 takes only the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(230)]
        bool AddWeldWorksheetScopeToSelection([In] int index, [In] int subset);
        /// <summary>
        /// The sharp-angle column jumps to DispId 231. The worksheet numbering continues in
        /// separate blocks at 254–260, 267–275 and 281.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(231)]
        double get_WeldWorksheetSharpAngle([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(231)]
        void set_WeldWorksheetSharpAngle([In] int index, [In] double val);
        /// <summary>
        /// XLocation, YLocation and ZLocation are three independent doubles at 232–234, each set by
        /// its own call. Axis, declared next, is an int.
        /// </summary>
        [DispId(232)]
        double XLocation { [MethodImpl(MethodImplOptions.InternalCall), DispId(232)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(232)] [param: In] set; }
        [DispId(233)]
        double YLocation { [MethodImpl(MethodImplOptions.InternalCall), DispId(233)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(233)] [param: In] set; }
        [DispId(234)]
        double ZLocation { [MethodImpl(MethodImplOptions.InternalCall), DispId(234)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(234)] [param: In] set; }
        [DispId(235)]
        int Axis { [MethodImpl(MethodImplOptions.InternalCall), DispId(235)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(235)] [param: In] set; }
        /// <summary>
        /// BFCartUseVoxelization is an int flag. The Stl voxel size and wall thickness are doubles,
        /// and the subsample rate is an int.
        /// </summary>
        [DispId(237)]
        int BFCartUseVoxelization { [MethodImpl(MethodImplOptions.InternalCall), DispId(237)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(237)] [param: In] set; }
        [DispId(238)]
        double BFCartStlVoxelSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(238)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(238)] [param: In] set; }
        [DispId(239)]
        double BFCartStlWallThickness { [MethodImpl(MethodImplOptions.InternalCall), DispId(239)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(239)] [param: In] set; }
        [DispId(240)]
        int BFCartStlSubsampleRate { [MethodImpl(MethodImplOptions.InternalCall), DispId(240)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(240)] [param: In] set; }
        /// <summary>
        /// WeldControlGenerateNamedSelection (241) and WeldControlCreateUsing (245) are ints.
        /// DispIds 242–244 belong to Comments, Figures and Images, declared much earlier.
        /// </summary>
        [DispId(241)]
        int WeldControlGenerateNamedSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(241)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(241)] [param: In] set; }
        [DispId(245)]
        int WeldControlCreateUsing { [MethodImpl(MethodImplOptions.InternalCall), DispId(245)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(245)] [param: In] set; }
        [DispId(246)]
        int WeldEdgesComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(246)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(246)] [param: In] set; }
        /// <summary>
        /// Set-only IDispatch. WeldEdgesComponentSelection before it has both accessors.
        /// </summary>
        [DispId(247)]
        object WeldEdgesGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(247)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Height, Length, Pitch and Width are doubles at 248, 249, 250 and 252.
        /// WeldControlCreationCriteria at 251 is an int between them.
        /// </summary>
        [DispId(248)]
        double WeldControlHeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(248)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(248)] [param: In] set; }
        [DispId(249)]
        double WeldControlLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(249)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(249)] [param: In] set; }
        [DispId(250)]
        double WeldControlPitch { [MethodImpl(MethodImplOptions.InternalCall), DispId(250)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(250)] [param: In] set; }
        [DispId(251)]
        int WeldControlCreationCriteria { [MethodImpl(MethodImplOptions.InternalCall), DispId(251)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(251)] [param: In] set; }
        [DispId(252)]
        double WeldControlWidth { [MethodImpl(MethodImplOptions.InternalCall), DispId(252)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(252)] [param: In] set; }
        [DispId(253)]
        int WeldControlType { [MethodImpl(MethodImplOptions.InternalCall), DispId(253)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(253)] [param: In] set; }
        /// <summary>
        /// The Edges column is a uint, like Surf0, Surf1 and WeldCurve.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(254)]
        uint get_WeldWorksheetEdges([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(254)]
        void set_WeldWorksheetEdges([In] int index, [In] uint val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(255)]
        double get_WeldWorksheetHeight([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(255)]
        void set_WeldWorksheetHeight([In] int index, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(256)]
        double get_WeldWorksheetLength([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(256)]
        void set_WeldWorksheetLength([In] int index, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(257)]
        double get_WeldWorksheetWidth([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(257)]
        void set_WeldWorksheetWidth([In] int index, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(258)]
        double get_WeldWorksheetPitch([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(258)]
        void set_WeldWorksheetPitch([In] int index, [In] double val);
        /// <summary>
        /// The MaterialId column is an int per row. The MaterialIds collection at 261 is returned
        /// as IAnsUINTColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(259)]
        int get_WeldWorksheetMaterialId([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(259)]
        void set_WeldWorksheetMaterialId([In] int index, [In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(260)]
        double get_WeldWorksheetThickness([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(260)]
        void set_WeldWorksheetThickness([In] int index, [In] double val);
        [DispId(261)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl MaterialIds { [MethodImpl(MethodImplOptions.InternalCall), DispId(261)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(262)]
        bool WeldControlAdjustHeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(262)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(262)] [param: In] set; }
        /// <summary>
        /// WeldAbsoluteTolerance, WeldNumWelds and the two offsets at 263–266 have per-row
        /// worksheet counterparts at 267–270.
        /// </summary>
        [DispId(263)]
        double WeldAbsoluteTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(263)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(263)] [param: In] set; }
        [DispId(264)]
        int WeldNumWelds { [MethodImpl(MethodImplOptions.InternalCall), DispId(264)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(264)] [param: In] set; }
        [DispId(265)]
        double WeldOffset1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(265)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(265)] [param: In] set; }
        [DispId(266)]
        double WeldOffset2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(266)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(266)] [param: In] set; }
        /// <summary>
        /// Each of these per-row methods takes the row index as its first int argument and shares
        /// its DispId with its setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(267)]
        double get_WeldWorksheetAbsTol([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(267)]
        void set_WeldWorksheetAbsTol([In] int index, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(268)]
        int get_WeldWorksheetNumWelds([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(268)]
        void set_WeldWorksheetNumWelds([In] int index, [In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(269)]
        double get_WeldWorksheetOffset1([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(269)]
        void set_WeldWorksheetOffset1([In] int index, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(270)]
        double get_WeldWorksheetOffset2([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(270)]
        void set_WeldWorksheetOffset2([In] int index, [In] double val);
        /// <summary>
        /// WeldControlSmoothing is a bool at 271, and the per-row smoothing column is another bool
        /// at 272.
        /// </summary>
        [DispId(271)]
        bool WeldControlSmoothing { [MethodImpl(MethodImplOptions.InternalCall), DispId(271)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(271)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(272)]
        bool get_WeldWorksheetSmoothing([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(272)]
        void set_WeldWorksheetSmoothing([In] int index, [In] bool val);
        /// <summary>
        /// WeldLapAngleTol is a double at 273, and its per-row column is at 274.
        /// </summary>
        [DispId(273)]
        double WeldLapAngleTol { [MethodImpl(MethodImplOptions.InternalCall), DispId(273)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(273)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(274)]
        double get_WeldWorksheetLapAngleTol([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(274)]
        void set_WeldWorksheetLapAngleTol([In] int index, [In] double val);
        /// <summary>
        /// The per-row GenerateEndCaps column is a bool at 275. The control-level GenerateEndCaps
        /// at 167 is an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(275)]
        bool get_WeldWorksheetGenerateEndCaps([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(275)]
        void set_WeldWorksheetGenerateEndCaps([In] int index, [In] bool val);
        [DispId(276)]
        bool FillHole { [MethodImpl(MethodImplOptions.InternalCall), DispId(276)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(276)] [param: In] set; }
        /// <summary>
        /// FillHoleGeometryDefineBy (278) is declared before FillHoleComponentSelection (277).
        /// Their slots follow this written order.
        /// </summary>
        [DispId(278)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType FillHoleGeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(278)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(278)] [param: In] set; }
        [DispId(277)]
        int FillHoleComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(277)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(277)] [param: In] set; }
        [DispId(279)]
        object FillHoleGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(279)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(279)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// The per-row OffsetLayerGrowthRate (281) is declared before the control-level value (280)
        /// that follows it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(281)]
        double get_WeldWorksheetOffsetLayerGrowthRate([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(281)]
        void set_WeldWorksheetOffsetLayerGrowthRate([In] int index, [In] double val);
        [DispId(280)]
        double WeldControlOffsetLayerGrowthRate { [MethodImpl(MethodImplOptions.InternalCall), DispId(280)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(280)] [param: In] set; }
        /// <summary>
        /// The connect settings at 282–288 mix a bool switch, double tolerances, a BSTR tolerance
        /// list and two bools. Each is a separate get/put pair.
        /// </summary>
        [DispId(282)]
        bool ConnectControlUseToleranceList { [MethodImpl(MethodImplOptions.InternalCall), DispId(282)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(282)] [param: In] set; }
        [DispId(283)]
        double ConnectControlTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(283)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(283)] [param: In] set; }
        /// <summary>
        /// The tolerance list is a BSTR. The interface doesn't define how entries are separated
        /// inside it, so parsing rules sit with the COM object.
        /// </summary>
        [DispId(284)]
        string ConnectControlToleranceList { [MethodImpl(MethodImplOptions.InternalCall), DispId(284)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(284)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(285)]
        double ConnectControlConnectionSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(285)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(285)] [param: In] set; }
        [DispId(286)]
        double ConnectControlCoplanarAngleTol { [MethodImpl(MethodImplOptions.InternalCall), DispId(286)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(286)] [param: In] set; }
        [DispId(287)]
        bool ConnectControlPerformIntersections { [MethodImpl(MethodImplOptions.InternalCall), DispId(287)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(287)] [param: In] set; }
        [DispId(288)]
        bool ConnectControlSplitFacesOnConnection { [MethodImpl(MethodImplOptions.InternalCall), DispId(288)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(288)] [param: In] set; }
        [DispId(289)]
        int WeldControlTentDirection { [MethodImpl(MethodImplOptions.InternalCall), DispId(289)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(289)] [param: In] set; }
        [DispId(290)]
        int ConnectControlEdgeMergeOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(290)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(290)] [param: In] set; }
        /// <summary>
        /// A bool that selects the worksheet. The connect worksheet rows are read and written by
        /// index through the methods below.
        /// </summary>
        [DispId(291)]
        bool ConnectControlUseWorksheet { [MethodImpl(MethodImplOptions.InternalCall), DispId(291)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(291)] [param: In] set; }
        /// <summary>
        /// Each connect worksheet column shares a DispId between its get and set, from 292 to 295.
        /// The index is an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(292)]
        bool get_ConnectWorksheetEntryActive([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(292)]
        void set_ConnectWorksheetEntryActive([In] int index, [In] bool val);
        /// <summary>
        /// NSId is a uint per row, so an int holding -1 would arrive as 4294967295 after an
        /// unchecked cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(293)]
        uint get_ConnectWorksheetNSId([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(293)]
        void set_ConnectWorksheetNSId([In] int index, [In] uint val);
        /// <summary>
        /// The per-row tolerance list crosses as a BSTR in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(294)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ConnectWorksheetTolList([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(294)]
        void set_ConnectWorksheetTolList([In] int index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(295)]
        int get_ConnectWorksheetEdgeMergeOption([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(295)]
        void set_ConnectWorksheetEdgeMergeOption([In] int index, [In] int val);
        /// <summary>
        /// Unlike WeldWorksheetNumEntries, this count is an int, matching the int index parameters.
        /// The test i &lt; ConnectWorksheetNumEntries compiles without a cast.
        /// </summary>
        [DispId(296)]
        int ConnectWorksheetNumEntries { [MethodImpl(MethodImplOptions.InternalCall), DispId(296)] get; }
        /// <summary>
        /// Deletes one row by int index. ConnectWorksheetClearEntries at 299 is a separate call
        /// with no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(297)]
        void ConnectWorksheetDeleteEntry([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(298)]
        void ConnectWorksheetAddEntry();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(299)]
        void ConnectWorksheetClearEntries();
        /// <summary>
        /// A bool marshalled as VARIANT_BOOL at DispId 300.
        /// </summary>
        [DispId(300)]
        bool ConnectControlRecording { [MethodImpl(MethodImplOptions.InternalCall), DispId(300)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(300)] [param: In] set; }
        /// <summary>
        /// Takes only a row index, unlike the weld version, which also takes a subset. It returns a
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(301)]
        bool AddConnectWorksheetScopeToSelection([In] int index);
        /// <summary>
        /// The Deviation group has two doubles and two ints at 302–305.
        /// </summary>
        [DispId(302)]
        double DeviationControlTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(302)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(302)] [param: In] set; }
        [DispId(303)]
        double DeviationMinSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(303)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(303)] [param: In] set; }
        [DispId(304)]
        int DeviationNumDivisions { [MethodImpl(MethodImplOptions.InternalCall), DispId(304)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(304)] [param: In] set; }
        [DispId(305)]
        int DeviationControlType { [MethodImpl(MethodImplOptions.InternalCall), DispId(305)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(305)] [param: In] set; }
        /// <summary>
        /// The Washer group at 306–310 pairs an int layer count with double height and growth rate.
        /// It also has an int option and its double tolerance.
        /// </summary>
        [DispId(306)]
        int WasherNumLayers { [MethodImpl(MethodImplOptions.InternalCall), DispId(306)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(306)] [param: In] set; }
        [DispId(307)]
        double WasherLayerHeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(307)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(307)] [param: In] set; }
        [DispId(308)]
        double WasherGrowthRate { [MethodImpl(MethodImplOptions.InternalCall), DispId(308)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(308)] [param: In] set; }
        [DispId(309)]
        int WasherShrinkMove { [MethodImpl(MethodImplOptions.InternalCall), DispId(309)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(309)] [param: In] set; }
        [DispId(310)]
        double WasherShrinkMoveTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(310)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(310)] [param: In] set; }
        /// <summary>
        /// The file name travels as a BSTR and is interpreted by the COM object. Path resolution
        /// and any I/O failure happen there and return as exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(373)]
        void ImportWeldWorksheet([In, MarshalAs(UnmanagedType.BStr)] string filename);
        /// <summary>
        /// The same BSTR file name marshalling as ImportWeldWorksheet, at DispId 374.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(374)]
        void ExportWeldWorksheet([In, MarshalAs(UnmanagedType.BStr)] string filename);
        /// <summary>
        /// WeldControlThicknessType is an int, and the max and min thickness factors at 313 and 314
        /// are doubles.
        /// </summary>
        [DispId(312)]
        int WeldControlThicknessType { [MethodImpl(MethodImplOptions.InternalCall), DispId(312)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(312)] [param: In] set; }
        [DispId(313)]
        double WeldControlMaxThicknessFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(313)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(313)] [param: In] set; }
        [DispId(314)]
        double WeldControlMinThicknessFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(314)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(314)] [param: In] set; }
        /// <summary>
        /// The per-row min thickness factor shares DispId 316 between get and set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(316)]
        double get_WeldWorksheetMinThicknessFactor([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(316)]
        void set_WeldWorksheetMinThicknessFactor([In] int index, [In] double val);
        /// <summary>
        /// This get and set pair has no DispId and is marked EditorBrowsable(Never), which hides it
        /// from IntelliSense but leaves it callable. It still holds its vtable slot, so removing it
        /// would shift the slots of every member after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        double get_WeldWorksheetMaxThicknessFactor([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void set_WeldWorksheetMaxThicknessFactor([In] int index, [In] double val);
        /// <summary>
        /// A bool at 311, declared after members numbered up to 377.
        /// </summary>
        [DispId(311)]
        bool WeldControlCreateOffsetLayer { [MethodImpl(MethodImplOptions.InternalCall), DispId(311)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(311)] [param: In] set; }
        /// <summary>
        /// CollapseShortEdges and ShortEdgeLength precede the usual scoping group at 319–322.
        /// </summary>
        [DispId(317)]
        bool CollapseShortEdges { [MethodImpl(MethodImplOptions.InternalCall), DispId(317)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(317)] [param: In] set; }
        [DispId(318)]
        double ShortEdgeLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(318)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(318)] [param: In] set; }
        [DispId(319)]
        bool ShortEdgeUseScoping { [MethodImpl(MethodImplOptions.InternalCall), DispId(319)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(319)] [param: In] set; }
        [DispId(320)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType ShortEdgeGeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(320)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(320)] [param: In] set; }
        [DispId(321)]
        int ShortEdgeComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(321)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(321)] [param: In] set; }
        [DispId(322)]
        object ShortEdgeGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(322)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(322)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Read-only int at 375. It can't be assigned through this interface.
        /// </summary>
        [DispId(375)]
        int CreatedWeldProto { [MethodImpl(MethodImplOptions.InternalCall), DispId(375)] get; }
        /// <summary>
        /// Takes nothing and returns nothing. A failing HRESULT is its only visible outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(376)]
        void DeactivateWeldWorksheetEntries();
        /// <summary>
        /// A getter with no matching setter, at DispId 377. The parameter is named idx here, not
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(377)]
        int get_WeldWorksheetStatus([In] int idx);
        /// <summary>
        /// WeldControlCrossSection is an int at 323. The per-row CrossSectionId column shares
        /// DispId 324 between get and set.
        /// </summary>
        [DispId(323)]
        int WeldControlCrossSection { [MethodImpl(MethodImplOptions.InternalCall), DispId(323)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(323)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(324)]
        int get_WeldWorksheetCrossSectionId([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(324)]
        void set_WeldWorksheetCrossSectionId([In] int index, [In] int val);
        /// <summary>
        /// The last slot in the layout, returned already typed as IAnsUINTColl. Members inserted
        /// anywhere above it would shift the slots of everything that follows.
        /// </summary>
        [DispId(325)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl CrossSectionIds { [MethodImpl(MethodImplOptions.InternalCall), DispId(325)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
