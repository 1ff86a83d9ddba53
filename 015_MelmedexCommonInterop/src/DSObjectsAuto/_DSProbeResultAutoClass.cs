/*
 * Declares a COM-created probe-result object whose members are all extern and carry no managed
 * body; the runtime forwards every call to the COM object behind the class's Guid. The object
 * exposes its place in a tree (Parent, Children, Parameters), settings that a caller writes,
 * single values, Max/Min pairs and index-based getters for result series. It also has helpers that
 * map a dispatch identifier to a unit or a name, plus tag and snap-to-mesh calls. The class holds
 * no fields, so state lives in the COM object and a call can see settings written by an earlier
 * one.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("5eeaf703-5f51-4277-8886-b3b7c659006b")]
    public class _DSProbeResultAutoClass : IDSProbeResultAuto
    {
        /// <summary>
        /// Read/write string marshaled as a BSTR both ways: the getter turns the returned BSTR into
        /// a .NET string, and the setter turns the .NET string into a BSTR for the call. The
        /// property and both accessors repeat DispId 1, and these numbers are what late-bound
        /// callers use to find the member, so they must not be renumbered.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Read-only int with no setter, so C# rejects any assignment; the value comes from the COM
        /// object on every read and nothing is cached on the managed side.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        /// <summary>
        /// Another read-only int. Its name matches a C# keyword only in spelling, not in case, so
        /// it compiles as a plain identifier and needs no @ prefix.
        /// </summary>
        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        /// <summary>
        /// Returned as IDispatch, so the caller receives a plain object wrapping a COM pointer and
        /// must cast it to a known interface or use late binding to call it. A fresh read performs
        /// a new COM call, so holding the result in a local avoids repeated crossings.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Like Parent, it comes back as an untyped IDispatch object; the collection type behind it
        /// is decided by the COM object and is not visible from this declaration.
        /// </summary>
        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Parameters (DispId 6) and ParameterSet (DispId 8, declared further down) are separate
        /// members with separate dispatch identifiers, so a caller picks between them by name and
        /// must not treat them as aliases.
        /// </summary>
        [DispId(6)]
        public virtual extern object Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The enum from DSObjectTypes crosses the boundary as its underlying integer, so a value
        /// the COM object returns that is not named in the enum still arrives as a number and can
        /// appear in switch statements as an unnamed case.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        /// <summary>
        /// Comments and Figures use DispIds 10 and 11, and they pair with AddComment (12) and
        /// AddFigure (13) below; the getters hand back IDispatch objects rather than typed
        /// collections.
        /// </summary>
        [DispId(10)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(11)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Takes no arguments and returns the new item as an IDispatch object. Whether the item
        /// also shows up in Comments is decided by the COM object, and this declaration does not
        /// establish it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        /// <summary>
        /// Same shape as AddComment but with DispId 13, so the two must not be swapped when editing
        /// even though their signatures are identical.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        /// <summary>
        /// Read-only here, while JointResultOutputType (DispId 292) and ProbeResultSubType (DispId
        /// 458) have the same enum type and both can be set; a caller wanting to change the kind of
        /// result must use one of those members.
        /// </summary>
        [DispId(14)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSProbeResultType ProbeResultType { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }
        /// <summary>
        /// Read/write enum with DispId 47. LocationGeometry (48) and LocationX/Y/Z (49–51) follow
        /// it in numbering, and LocationCoordinateSystem is 52.
        /// </summary>
        [DispId(47)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSLocationDefinitionMethod LocationMethod { [MethodImpl(MethodImplOptions.InternalCall), DispId(47)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(47)] [param: In] set; }
        /// <summary>
        /// Read/write int at DispId 181, well outside the low range of its neighbors; the dispatch
        /// numbers in this class do not follow declaration order, so a new member cannot infer its
        /// number from position.
        /// </summary>
        [DispId(181)]
        public virtual extern int BoundaryConditionSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(181)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(181)] [param: In] set; }
        /// <summary>
        /// Read/write bool; in COM interop this is marshaled as the automation boolean type, so the
        /// managed value arrives as true or false rather than as a raw integer.
        /// </summary>
        [DispId(293)]
        public virtual extern bool UseJointCoordinateSystem { [MethodImpl(MethodImplOptions.InternalCall), DispId(293)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(293)] [param: In] set; }
        /// <summary>
        /// Read/write int at DispId 15, which sits between ProbeResultType (14) and
        /// DeformationXAxis (16) in number even though it is declared far from them.
        /// </summary>
        [DispId(15)]
        public virtual extern int OrientationCoordinateSystem { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In] set; }
        /// <summary>
        /// Read/write bool with DispId 272, a number that falls inside the energy block further
        /// down rather than beside the other settings.
        /// </summary>
        [DispId(272)]
        public virtual extern bool MomentsAtSummationPoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(272)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(272)] [param: In] set; }
        /// <summary>
        /// Write-only: there is no getter, so reading LocationGeometry from C# is a compile error.
        /// The value is marshaled as IDispatch, so the caller must pass a COM object that supports
        /// dispatch and not an arbitrary managed object.
        /// </summary>
        [DispId(48)]
        public virtual extern object LocationGeometry { [MethodImpl(MethodImplOptions.InternalCall), DispId(48)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Read/write and of the same enum type as ProbeResultType, which cannot be set; a caller
        /// chooses output through this member or ProbeResultSubType.
        /// </summary>
        [DispId(292)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSProbeResultType JointResultOutputType { [MethodImpl(MethodImplOptions.InternalCall), DispId(292)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(292)] [param: In] set; }
        /// <summary>
        /// Read/write enum; like the other enums here it crosses as its integer value, so unnamed
        /// values pass through without a check on the managed side.
        /// </summary>
        [DispId(185)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSProbeDisplayFilter DisplayFilter { [MethodImpl(MethodImplOptions.InternalCall), DispId(185)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(185)] [param: In] set; }
        /// <summary>
        /// SelFreqRangeType, SelFreqRangeMin and SelFreqRangeMax (DispIds 189–191) are three
        /// independent settings; nothing here checks that Min is below Max, so setting Min to 500.0
        /// and Max to 100.0 reaches the COM object unchanged.
        /// </summary>
        [DispId(189)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSProbeSelFreqRangeType SelFreqRangeType { [MethodImpl(MethodImplOptions.InternalCall), DispId(189)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(189)] [param: In] set; }
        /// <summary>
        /// Settable double; its value is stored by the COM object, and a read after a write returns
        /// whatever that object reports, which this class does not check.
        /// </summary>
        [DispId(190)]
        public virtual extern double SelFreqRangeMin { [MethodImpl(MethodImplOptions.InternalCall), DispId(190)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(190)] [param: In] set; }
        /// <summary>
        /// Settable double and the upper partner of SelFreqRangeMin; the two are written in
        /// separate calls, so another call can see one already changed and the other not.
        /// </summary>
        [DispId(191)]
        public virtual extern double SelFreqRangeMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(191)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(191)] [param: In] set; }
        /// <summary>
        /// TimeDisplayType (183) and DisplayTime (182) are set separately, and their DispIds run in
        /// the reverse of their declaration order.
        /// </summary>
        [DispId(183)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTimeDisplayType TimeDisplayType { [MethodImpl(MethodImplOptions.InternalCall), DispId(183)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(183)] [param: In] set; }
        /// <summary>
        /// Settable double with DispId 182; the COM object decides how it relates to
        /// TimeDisplayType, which this declaration does not show.
        /// </summary>
        [DispId(182)]
        public virtual extern double DisplayTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(182)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(182)] [param: In] set; }
        /// <summary>
        /// Read/write uint, so a negative int cannot be assigned without an explicit cast; a cast
        /// of -1 becomes 4294967295.
        /// </summary>
        [DispId(184)]
        public virtual extern uint SequenceNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(184)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(184)] [param: In] set; }
        /// <summary>
        /// DeformationXAxis through TotalDeformation take DispIds 16–19 and are read-only doubles;
        /// each read is a separate COM call, so reading all four costs four calls.
        /// </summary>
        [DispId(16)]
        public virtual extern double DeformationXAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; }
        /// <summary>
        /// Read-only double at DispId 17, in step with its X and Z neighbors.
        /// </summary>
        [DispId(17)]
        public virtual extern double DeformationYAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; }
        /// <summary>
        /// Read-only double at DispId 18.
        /// </summary>
        [DispId(18)]
        public virtual extern double DeformationZAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; }
        /// <summary>
        /// Read-only double at DispId 19; it is a separate value from the COM object and is not
        /// computed here from the three axis values.
        /// </summary>
        [DispId(19)]
        public virtual extern double TotalDeformation { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] get; }
        /// <summary>
        /// The stress values run from DispId 20 (NormalStressXAxis) to 30 (StressIntensity) in
        /// declaration order, and all are read-only doubles.
        /// </summary>
        [DispId(20)]
        public virtual extern double NormalStressXAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        /// <summary>
        /// Read-only double at DispId 21.
        /// </summary>
        [DispId(21)]
        public virtual extern double NormalStressYAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; }
        /// <summary>
        /// Read-only double at DispId 22.
        /// </summary>
        [DispId(22)]
        public virtual extern double NormalStressZAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; }
        /// <summary>
        /// The shear-stress values for the XY, YZ and XZ planes take DispIds 23–25 in that order.
        /// </summary>
        [DispId(23)]
        public virtual extern double ShearStressXYPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; }
        /// <summary>
        /// Read-only double at DispId 24.
        /// </summary>
        [DispId(24)]
        public virtual extern double ShearStressYZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }
        /// <summary>
        /// Read-only double at DispId 25.
        /// </summary>
        [DispId(25)]
        public virtual extern double ShearStressXZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }
        /// <summary>
        /// Read-only double at DispId 26. As a worked number for the lookup helpers below, 26 is
        /// the value a caller would pass to get_UnitStringByDispid to ask about this property.
        /// </summary>
        [DispId(26)]
        public virtual extern double EquivalentStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] get; }
        /// <summary>
        /// The three principal-stress values are DispIds 27–29, read-only doubles returned as the
        /// COM object computes them.
        /// </summary>
        [DispId(27)]
        public virtual extern double MaxPrincipalStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] get; }
        /// <summary>
        /// Read-only double at DispId 28.
        /// </summary>
        [DispId(28)]
        public virtual extern double MiddlePrincipalStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] get; }
        /// <summary>
        /// Read-only double at DispId 29.
        /// </summary>
        [DispId(29)]
        public virtual extern double MinPrincipalStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] get; }
        /// <summary>
        /// Read-only double at DispId 30, closing the stress block.
        /// </summary>
        [DispId(30)]
        public virtual extern double StressIntensity { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; }
        /// <summary>
        /// The strain values mirror the stress layout one for one, from DispId 31
        /// (NormalStrainXAxis) to 41 (StrainIntensity); the offset from each stress DispId is 11,
        /// e.g. 20 → 31.
        /// </summary>
        [DispId(31)]
        public virtual extern double NormalStrainXAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] get; }
        /// <summary>
        /// Read-only double at DispId 32.
        /// </summary>
        [DispId(32)]
        public virtual extern double NormalStrainYAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] get; }
        /// <summary>
        /// Read-only double at DispId 33.
        /// </summary>
        [DispId(33)]
        public virtual extern double NormalStrainZAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] get; }
        /// <summary>
        /// Shear strain for the XY, YZ and XZ planes uses DispIds 34–36.
        /// </summary>
        [DispId(34)]
        public virtual extern double ShearStrainXYPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(34)] get; }
        /// <summary>
        /// Read-only double at DispId 35.
        /// </summary>
        [DispId(35)]
        public virtual extern double ShearStrainYZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(35)] get; }
        /// <summary>
        /// Read-only double at DispId 36.
        /// </summary>
        [DispId(36)]
        public virtual extern double ShearStrainXZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] get; }
        /// <summary>
        /// Read-only double at DispId 37, the strain counterpart of DispId 26.
        /// </summary>
        [DispId(37)]
        public virtual extern double EquivalentStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(37)] get; }
        /// <summary>
        /// The principal-strain values are DispIds 38–40.
        /// </summary>
        [DispId(38)]
        public virtual extern double MaxPrincipalStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(38)] get; }
        /// <summary>
        /// Read-only double at DispId 39.
        /// </summary>
        [DispId(39)]
        public virtual extern double MiddlePrincipalStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(39)] get; }
        /// <summary>
        /// Read-only double at DispId 40.
        /// </summary>
        [DispId(40)]
        public virtual extern double MinPrincipalStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] get; }
        /// <summary>
        /// Read-only double at DispId 41, closing the strain block.
        /// </summary>
        [DispId(41)]
        public virtual extern double StrainIntensity { [MethodImpl(MethodImplOptions.InternalCall), DispId(41)] get; }
        /// <summary>
        /// Temperature (42) and HeatFlux X/Y/Z/Total (43–46) finish the first block of single
        /// values; DispId 47 is LocationMethod, declared near the top.
        /// </summary>
        [DispId(42)]
        public virtual extern double Temperature { [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] get; }
        /// <summary>
        /// Read-only double at DispId 43.
        /// </summary>
        [DispId(43)]
        public virtual extern double HeatFluxX { [MethodImpl(MethodImplOptions.InternalCall), DispId(43)] get; }
        /// <summary>
        /// Read-only double at DispId 44.
        /// </summary>
        [DispId(44)]
        public virtual extern double HeatFluxY { [MethodImpl(MethodImplOptions.InternalCall), DispId(44)] get; }
        /// <summary>
        /// Read-only double at DispId 45.
        /// </summary>
        [DispId(45)]
        public virtual extern double HeatFluxZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(45)] get; }
        /// <summary>
        /// Read-only double at DispId 46.
        /// </summary>
        [DispId(46)]
        public virtual extern double HeatFluxTotal { [MethodImpl(MethodImplOptions.InternalCall), DispId(46)] get; }
        /// <summary>
        /// Settable int at DispId 52, while the location values it sits beside (LocationX/Y/Z,
        /// 49–51) are read-only; a caller can choose the coordinate system but cannot write a
        /// location through these members.
        /// </summary>
        [DispId(52)]
        public virtual extern int LocationCoordinateSystem { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] [param: In] set; }
        /// <summary>
        /// Read-only double at DispId 49; HasLocation (DispId 156) is a separate bool that a caller
        /// can read before relying on these values.
        /// </summary>
        [DispId(49)]
        public virtual extern double LocationX { [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] get; }
        /// <summary>
        /// Read-only double at DispId 50.
        /// </summary>
        [DispId(50)]
        public virtual extern double LocationY { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] get; }
        /// <summary>
        /// Read-only double at DispId 51.
        /// </summary>
        [DispId(51)]
        public virtual extern double LocationZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }
        /// <summary>
        /// Read/write enum at DispId 239; it is set apart from the Max/Min properties that follow,
        /// which are all read-only.
        /// </summary>
        [DispId(239)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSMinMax MinMaxOutputType { [MethodImpl(MethodImplOptions.InternalCall), DispId(239)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(239)] [param: In] set; }
        /// <summary>
        /// The Max/Min pairs from DispId 53 to 114 alternate Max then Min for every quantity, in
        /// the same quantity order as the single values 16–46; for example MaxXDeformation is 53
        /// and MinXDeformation is 54, and the pair for quantity k in that list takes 53+2k and
        /// 54+2k.
        /// </summary>
        [DispId(53)]
        public virtual extern double MaxXDeformation { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] get; }
        /// <summary>
        /// Read-only double at DispId 54, the Min half of the first pair.
        /// </summary>
        [DispId(54)]
        public virtual extern double MinXDeformation { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] get; }
        /// <summary>
        /// Read-only double at DispId 55.
        /// </summary>
        [DispId(55)]
        public virtual extern double MaxYDeformation { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }
        /// <summary>
        /// Read-only double at DispId 56.
        /// </summary>
        [DispId(56)]
        public virtual extern double MinYDeformation { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; }
        /// <summary>
        /// Read-only double at DispId 57.
        /// </summary>
        [DispId(57)]
        public virtual extern double MaxZDeformation { [MethodImpl(MethodImplOptions.InternalCall), DispId(57)] get; }
        /// <summary>
        /// Read-only double at DispId 58.
        /// </summary>
        [DispId(58)]
        public virtual extern double MinZDeformation { [MethodImpl(MethodImplOptions.InternalCall), DispId(58)] get; }
        /// <summary>
        /// Read-only double at DispId 59.
        /// </summary>
        [DispId(59)]
        public virtual extern double MaxTotalDeformation { [MethodImpl(MethodImplOptions.InternalCall), DispId(59)] get; }
        /// <summary>
        /// Read-only double at DispId 60.
        /// </summary>
        [DispId(60)]
        public virtual extern double MinTotalDeformation { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }
        /// <summary>
        /// The stress Max/Min pairs start at DispId 61; by the 53+2k rule NormalStressXAxis, the
        /// fifth quantity (k=4), lands on 61 and 62.
        /// </summary>
        [DispId(61)]
        public virtual extern double MaxNormalStressXAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] get; }
        /// <summary>
        /// Read-only double at DispId 62.
        /// </summary>
        [DispId(62)]
        public virtual extern double MinNormalStressXAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; }
        /// <summary>
        /// Read-only double at DispId 63.
        /// </summary>
        [DispId(63)]
        public virtual extern double MaxNormalStressYAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] get; }
        /// <summary>
        /// Read-only double at DispId 64.
        /// </summary>
        [DispId(64)]
        public virtual extern double MinNormalStressYAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; }
        /// <summary>
        /// Read-only double at DispId 65.
        /// </summary>
        [DispId(65)]
        public virtual extern double MaxNormalStressZAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }
        /// <summary>
        /// Read-only double at DispId 66.
        /// </summary>
        [DispId(66)]
        public virtual extern double MinNormalStressZAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] get; }
        /// <summary>
        /// Read-only double at DispId 67.
        /// </summary>
        [DispId(67)]
        public virtual extern double MaxShearStressXYPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(67)] get; }
        /// <summary>
        /// Read-only double at DispId 68.
        /// </summary>
        [DispId(68)]
        public virtual extern double MinShearStressXYPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(68)] get; }
        /// <summary>
        /// Read-only double at DispId 69.
        /// </summary>
        [DispId(69)]
        public virtual extern double MaxShearStressYZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(69)] get; }
        /// <summary>
        /// Read-only double at DispId 70.
        /// </summary>
        [DispId(70)]
        public virtual extern double MinShearStressYZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] get; }
        /// <summary>
        /// Read-only double at DispId 71.
        /// </summary>
        [DispId(71)]
        public virtual extern double MaxShearStressXZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(71)] get; }
        /// <summary>
        /// Read-only double at DispId 72.
        /// </summary>
        [DispId(72)]
        public virtual extern double MinShearStressXZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(72)] get; }
        /// <summary>
        /// Read-only double at DispId 73; EquivalentStress is the eleventh quantity (k=10), giving
        /// 53+20 = 73.
        /// </summary>
        [DispId(73)]
        public virtual extern double MaxEquivalentStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(73)] get; }
        /// <summary>
        /// Read-only double at DispId 74.
        /// </summary>
        [DispId(74)]
        public virtual extern double MinEquivalentStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(74)] get; }
        /// <summary>
        /// The doubled prefix in MaxMaxPrincipalStress and MinMaxPrincipalStress comes from putting
        /// Max/Min in front of MaxPrincipalStress; the names are kept as they stand, DispIds 75 and
        /// 76.
        /// </summary>
        [DispId(75)]
        public virtual extern double MaxMaxPrincipalStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(75)] get; }
        /// <summary>
        /// Read-only double at DispId 76.
        /// </summary>
        [DispId(76)]
        public virtual extern double MinMaxPrincipalStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(76)] get; }
        /// <summary>
        /// Read-only double at DispId 77.
        /// </summary>
        [DispId(77)]
        public virtual extern double MaxMiddlePrincipalStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(77)] get; }
        /// <summary>
        /// Read-only double at DispId 78.
        /// </summary>
        [DispId(78)]
        public virtual extern double MinMiddlePrincipalStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(78)] get; }
        /// <summary>
        /// Read-only double at DispId 79.
        /// </summary>
        [DispId(79)]
        public virtual extern double MaxMinPrincipalStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(79)] get; }
        /// <summary>
        /// Read-only double at DispId 80.
        /// </summary>
        [DispId(80)]
        public virtual extern double MinMinPrincipalStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] get; }
        /// <summary>
        /// Read-only double at DispId 81.
        /// </summary>
        [DispId(81)]
        public virtual extern double MaxStressIntensity { [MethodImpl(MethodImplOptions.InternalCall), DispId(81)] get; }
        /// <summary>
        /// Read-only double at DispId 82, closing the stress pairs.
        /// </summary>
        [DispId(82)]
        public virtual extern double MinStressIntensity { [MethodImpl(MethodImplOptions.InternalCall), DispId(82)] get; }
        /// <summary>
        /// The strain pairs run from DispId 83 to 104 in the same order as the strain single values
        /// 31–41.
        /// </summary>
        [DispId(83)]
        public virtual extern double MaxNormalStrainXAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(83)] get; }
        /// <summary>
        /// Read-only double at DispId 84.
        /// </summary>
        [DispId(84)]
        public virtual extern double MinNormalStrainXAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(84)] get; }
        /// <summary>
        /// Read-only double at DispId 85.
        /// </summary>
        [DispId(85)]
        public virtual extern double MaxNormalStrainYAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(85)] get; }
        /// <summary>
        /// Read-only double at DispId 86.
        /// </summary>
        [DispId(86)]
        public virtual extern double MinNormalStrainYAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(86)] get; }
        /// <summary>
        /// Read-only double at DispId 87.
        /// </summary>
        [DispId(87)]
        public virtual extern double MaxNormalStrainZAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(87)] get; }
        /// <summary>
        /// Read-only double at DispId 88.
        /// </summary>
        [DispId(88)]
        public virtual extern double MinNormalStrainZAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(88)] get; }
        /// <summary>
        /// Read-only double at DispId 89.
        /// </summary>
        [DispId(89)]
        public virtual extern double MaxShearStrainXYPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(89)] get; }
        /// <summary>
        /// Read-only double at DispId 90.
        /// </summary>
        [DispId(90)]
        public virtual extern double MinShearStrainXYPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(90)] get; }
        /// <summary>
        /// Read-only double at DispId 91.
        /// </summary>
        [DispId(91)]
        public virtual extern double MaxShearStrainYZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(91)] get; }
        /// <summary>
        /// Read-only double at DispId 92.
        /// </summary>
        [DispId(92)]
        public virtual extern double MinShearStrainYZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(92)] get; }
        /// <summary>
        /// Read-only double at DispId 93.
        /// </summary>
        [DispId(93)]
        public virtual extern double MaxShearStrainXZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(93)] get; }
        /// <summary>
        /// Read-only double at DispId 94.
        /// </summary>
        [DispId(94)]
        public virtual extern double MinShearStrainXZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(94)] get; }
        /// <summary>
        /// Read-only double at DispId 95.
        /// </summary>
        [DispId(95)]
        public virtual extern double MaxEquivalentStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(95)] get; }
        /// <summary>
        /// Read-only double at DispId 96.
        /// </summary>
        [DispId(96)]
        public virtual extern double MinEquivalentStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(96)] get; }
        /// <summary>
        /// Read-only double at DispId 97.
        /// </summary>
        [DispId(97)]
        public virtual extern double MaxMaxPrincipalStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(97)] get; }
        /// <summary>
        /// Read-only double at DispId 98.
        /// </summary>
        [DispId(98)]
        public virtual extern double MinMaxPrincipalStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(98)] get; }
        /// <summary>
        /// Read-only double at DispId 99.
        /// </summary>
        [DispId(99)]
        public virtual extern double MaxMiddlePrincipalStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(99)] get; }
        /// <summary>
        /// Read-only double at DispId 100.
        /// </summary>
        [DispId(100)]
        public virtual extern double MinMiddlePrincipalStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] get; }
        /// <summary>
        /// Read-only double at DispId 101.
        /// </summary>
        [DispId(101)]
        public virtual extern double MaxMinPrincipalStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; }
        /// <summary>
        /// Read-only double at DispId 102.
        /// </summary>
        [DispId(102)]
        public virtual extern double MinMinPrincipalStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] get; }
        /// <summary>
        /// Read-only double at DispId 103.
        /// </summary>
        [DispId(103)]
        public virtual extern double MaxStrainIntensity { [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] get; }
        /// <summary>
        /// Read-only double at DispId 104.
        /// </summary>
        [DispId(104)]
        public virtual extern double MinStrainIntensity { [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] get; }
        /// <summary>
        /// Temperature and heat-flux pairs take DispIds 105–114; the last, MinHeatFluxTotal, is
        /// 114, which is 53+2·30+1 for the thirty-first quantity.
        /// </summary>
        [DispId(105)]
        public virtual extern double MaxTemperature { [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] get; }
        /// <summary>
        /// Read-only double at DispId 106.
        /// </summary>
        [DispId(106)]
        public virtual extern double MinTemperature { [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] get; }
        /// <summary>
        /// Read-only double at DispId 107.
        /// </summary>
        [DispId(107)]
        public virtual extern double MaxHeatFluxX { [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] get; }
        /// <summary>
        /// Read-only double at DispId 108.
        /// </summary>
        [DispId(108)]
        public virtual extern double MinHeatFluxX { [MethodImpl(MethodImplOptions.InternalCall), DispId(108)] get; }
        /// <summary>
        /// Read-only double at DispId 109.
        /// </summary>
        [DispId(109)]
        public virtual extern double MaxHeatFluxY { [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] get; }
        /// <summary>
        /// Read-only double at DispId 110.
        /// </summary>
        [DispId(110)]
        public virtual extern double MinHeatFluxY { [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] get; }
        /// <summary>
        /// Read-only double at DispId 111.
        /// </summary>
        [DispId(111)]
        public virtual extern double MaxHeatFluxZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(111)] get; }
        /// <summary>
        /// Read-only double at DispId 112.
        /// </summary>
        [DispId(112)]
        public virtual extern double MinHeatFluxZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(112)] get; }
        /// <summary>
        /// Read-only double at DispId 113.
        /// </summary>
        [DispId(113)]
        public virtual extern double MaxHeatFluxTotal { [MethodImpl(MethodImplOptions.InternalCall), DispId(113)] get; }
        /// <summary>
        /// Read-only double at DispId 114.
        /// </summary>
        [DispId(114)]
        public virtual extern double MinHeatFluxTotal { [MethodImpl(MethodImplOptions.InternalCall), DispId(114)] get; }
        /// <summary>
        /// Returned as uint, while the index-based getters below take a signed int, so a loop
        /// bounded by NumPoints needs a cast; a count above int.MaxValue would not fit that index
        /// type.
        /// </summary>
        [DispId(115)]
        public virtual extern uint NumPoints { [MethodImpl(MethodImplOptions.InternalCall), DispId(115)] get; }
        /// <summary>
        /// Takes one int by value and returns a double from the COM object; the valid range of
        /// index is decided by that object, and this declaration does not check it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(116)]
        public virtual extern double get_XAxisData([In] int index);
        /// <summary>
        /// The get_Sequence getters from DispId 117 to 147 follow the same quantity order as the
        /// single values 16–46, shifted by 101, so get_SequenceXDeformation (117) pairs with
        /// DeformationXAxis (16).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(117)]
        public virtual extern double get_SequenceXDeformation([In] int index);
        /// <summary>
        /// Index-based double getter at DispId 118; it has the same int-in, double-out shape as its
        /// neighbors, which makes swapping two of them a silent error the compiler cannot catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(118)]
        public virtual extern double get_SequenceYDeformation([In] int index);
        /// <summary>
        /// Index-based getter at DispId 119.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(119)]
        public virtual extern double get_SequenceZDeformation([In] int index);
        /// <summary>
        /// Index-based getter at DispId 120, the series counterpart of TotalDeformation (19).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
        public virtual extern double get_SequenceTotalDeformation([In] int index);
        /// <summary>
        /// The stress series getters occupy DispIds 121–131, the single-value DispIds 20–30 plus
        /// 101.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(121)]
        public virtual extern double get_SequenceNormalStressXAxis([In] int index);
        /// <summary>
        /// Index-based getter at DispId 122.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(122)]
        public virtual extern double get_SequenceNormalStressYAxis([In] int index);
        /// <summary>
        /// Index-based getter at DispId 123.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(123)]
        public virtual extern double get_SequenceNormalStressZAxis([In] int index);
        /// <summary>
        /// Index-based getter at DispId 124.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(124)]
        public virtual extern double get_SequenceShearStressXYPlane([In] int index);
        /// <summary>
        /// Index-based getter at DispId 125.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(125)]
        public virtual extern double get_SequenceShearStressYZPlane([In] int index);
        /// <summary>
        /// Index-based getter at DispId 126.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(126)]
        public virtual extern double get_SequenceShearStressXZPlane([In] int index);
        /// <summary>
        /// Index-based getter at DispId 127; 26 + 101 = 127, in step with EquivalentStress.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(127)]
        public virtual extern double get_SequenceEquivalentStress([In] int index);
        /// <summary>
        /// Index-based getter at DispId 128.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(128)]
        public virtual extern double get_SequenceMaxPrincipalStress([In] int index);
        /// <summary>
        /// Index-based getter at DispId 129.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(129)]
        public virtual extern double get_SequenceMiddlePrincipalStress([In] int index);
        /// <summary>
        /// Index-based getter at DispId 130.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
        public virtual extern double get_SequenceMinPrincipalStress([In] int index);
        /// <summary>
        /// Index-based getter at DispId 131.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(131)]
        public virtual extern double get_SequenceStressIntensity([In] int index);
        /// <summary>
        /// The strain series getters occupy DispIds 132–142, again the single values 31–41 plus
        /// 101.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(132)]
        public virtual extern double get_SequenceNormalStrainXAxis([In] int index);
        /// <summary>
        /// Index-based getter at DispId 133.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(133)]
        public virtual extern double get_SequenceNormalStrainYAxis([In] int index);
        /// <summary>
        /// Index-based getter at DispId 134.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(134)]
        public virtual extern double get_SequenceNormalStrainZAxis([In] int index);
        /// <summary>
        /// Index-based getter at DispId 135.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(135)]
        public virtual extern double get_SequenceShearStrainXYPlane([In] int index);
        /// <summary>
        /// Index-based getter at DispId 136.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(136)]
        public virtual extern double get_SequenceShearStrainYZPlane([In] int index);
        /// <summary>
        /// Index-based getter at DispId 137.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(137)]
        public virtual extern double get_SequenceShearStrainXZPlane([In] int index);
        /// <summary>
        /// Index-based getter at DispId 138.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(138)]
        public virtual extern double get_SequenceEquivalentStrain([In] int index);
        /// <summary>
        /// Index-based getter at DispId 139.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(139)]
        public virtual extern double get_SequenceMaxPrincipalStrain([In] int index);
        /// <summary>
        /// Index-based getter at DispId 140.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(140)]
        public virtual extern double get_SequenceMiddlePrincipalStrain([In] int index);
        /// <summary>
        /// Index-based getter at DispId 141.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(141)]
        public virtual extern double get_SequenceMinPrincipalStrain([In] int index);
        /// <summary>
        /// Index-based getter at DispId 142.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(142)]
        public virtual extern double get_SequenceStrainIntensity([In] int index);
        /// <summary>
        /// Temperature and heat-flux series use DispIds 143–147, the last of the +101 run.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(143)]
        public virtual extern double get_SequenceTemperature([In] int index);
        /// <summary>
        /// Index-based getter at DispId 144.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(144)]
        public virtual extern double get_SequenceHeatFluxX([In] int index);
        /// <summary>
        /// Index-based getter at DispId 145.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(145)]
        public virtual extern double get_SequenceHeatFluxY([In] int index);
        /// <summary>
        /// Index-based getter at DispId 146.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(146)]
        public virtual extern double get_SequenceHeatFluxZ([In] int index);
        /// <summary>
        /// Index-based getter at DispId 147.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(147)]
        public virtual extern double get_SequenceHeatFluxTotal([In] int index);
        /// <summary>
        /// FluxDensity X/Y/Z/Total (148–151) and FieldIntensity X/Y/Z/Total (152–155) have single
        /// values here, while their index-based getters come much later at 349–356.
        /// </summary>
        [DispId(148)]
        public virtual extern double FluxDensityX { [MethodImpl(MethodImplOptions.InternalCall), DispId(148)] get; }
        /// <summary>
        /// Read-only double at DispId 149.
        /// </summary>
        [DispId(149)]
        public virtual extern double FluxDensityY { [MethodImpl(MethodImplOptions.InternalCall), DispId(149)] get; }
        /// <summary>
        /// Read-only double at DispId 150.
        /// </summary>
        [DispId(150)]
        public virtual extern double FluxDensityZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(150)] get; }
        /// <summary>
        /// Read-only double at DispId 151.
        /// </summary>
        [DispId(151)]
        public virtual extern double FluxDensityTotal { [MethodImpl(MethodImplOptions.InternalCall), DispId(151)] get; }
        /// <summary>
        /// Read-only double at DispId 152.
        /// </summary>
        [DispId(152)]
        public virtual extern double FieldIntensityX { [MethodImpl(MethodImplOptions.InternalCall), DispId(152)] get; }
        /// <summary>
        /// Read-only double at DispId 153.
        /// </summary>
        [DispId(153)]
        public virtual extern double FieldIntensityY { [MethodImpl(MethodImplOptions.InternalCall), DispId(153)] get; }
        /// <summary>
        /// Read-only double at DispId 154.
        /// </summary>
        [DispId(154)]
        public virtual extern double FieldIntensityZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(154)] get; }
        /// <summary>
        /// Read-only double at DispId 155.
        /// </summary>
        [DispId(155)]
        public virtual extern double FieldIntensityTotal { [MethodImpl(MethodImplOptions.InternalCall), DispId(155)] get; }
        /// <summary>
        /// Read-only bool; it is a separate call from LocationX/Y/Z, and the COM object decides
        /// what those report when it is false.
        /// </summary>
        [DispId(156)]
        public virtual extern bool HasLocation { [MethodImpl(MethodImplOptions.InternalCall), DispId(156)] get; }
        /// <summary>
        /// DispId 8 puts this next to Parameters (6) in number even though it is declared far below
        /// it; it returns an IDispatch object like Parameters.
        /// </summary>
        [DispId(8)]
        public virtual extern object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Write-only like LocationGeometry: it has a setter and no getter, and the value must be a
        /// dispatch-capable COM object. The readable text form is GeometrySelectionString at DispId
        /// 172.
        /// </summary>
        [DispId(157)]
        public virtual extern object GeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(157)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Read-only bool that a caller can check after writing GeometrySelection; the link between
        /// the two is kept by the COM object, not by this class.
        /// </summary>
        [DispId(158)]
        public virtual extern bool HasValidGeometryData { [MethodImpl(MethodImplOptions.InternalCall), DispId(158)] get; }
        /// <summary>
        /// Read-only enum with DispId 159; StringIDForProbeType (DispId 450) returns a string form
        /// of the same notion.
        /// </summary>
        [DispId(159)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSProbeType ProbeType { [MethodImpl(MethodImplOptions.InternalCall), DispId(159)] get; }
        /// <summary>
        /// RotationX/Y/Z single values are DispIds 160–162.
        /// </summary>
        [DispId(160)]
        public virtual extern double RotationX { [MethodImpl(MethodImplOptions.InternalCall), DispId(160)] get; }
        /// <summary>
        /// Read-only double at DispId 161.
        /// </summary>
        [DispId(161)]
        public virtual extern double RotationY { [MethodImpl(MethodImplOptions.InternalCall), DispId(161)] get; }
        /// <summary>
        /// Read-only double at DispId 162.
        /// </summary>
        [DispId(162)]
        public virtual extern double RotationZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(162)] get; }
        /// <summary>
        /// The rotation series getters take DispIds 169–171, higher than the Max/Min rotation
        /// values declared after them, so declaration order here is not DispId order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(169)]
        public virtual extern double get_SequenceRotationX([In] int index);
        /// <summary>
        /// Index-based getter at DispId 170.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(170)]
        public virtual extern double get_SequenceRotationY([In] int index);
        /// <summary>
        /// Index-based getter at DispId 171.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(171)]
        public virtual extern double get_SequenceRotationZ([In] int index);
        /// <summary>
        /// Rotation Max values are 163–165 and Min values are 166–168, grouped by kind rather than
        /// alternating as in the earlier pairs; MaxRotationX is 163 and MinRotationX is 166.
        /// </summary>
        [DispId(163)]
        public virtual extern double MaxRotationX { [MethodImpl(MethodImplOptions.InternalCall), DispId(163)] get; }
        /// <summary>
        /// Read-only double at DispId 166, three above its Max partner.
        /// </summary>
        [DispId(166)]
        public virtual extern double MinRotationX { [MethodImpl(MethodImplOptions.InternalCall), DispId(166)] get; }
        /// <summary>
        /// Read-only double at DispId 164.
        /// </summary>
        [DispId(164)]
        public virtual extern double MaxRotationY { [MethodImpl(MethodImplOptions.InternalCall), DispId(164)] get; }
        /// <summary>
        /// Read-only double at DispId 167.
        /// </summary>
        [DispId(167)]
        public virtual extern double MinRotationY { [MethodImpl(MethodImplOptions.InternalCall), DispId(167)] get; }
        /// <summary>
        /// Read-only double at DispId 165.
        /// </summary>
        [DispId(165)]
        public virtual extern double MaxRotationZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(165)] get; }
        /// <summary>
        /// Read-only double at DispId 168.
        /// </summary>
        [DispId(168)]
        public virtual extern double MinRotationZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(168)] get; }
        /// <summary>
        /// Read-only BSTR turned into a .NET string; it gives the text side of the selection, which
        /// cannot be read back as an object because GeometrySelection has no getter.
        /// </summary>
        [DispId(172)]
        public virtual extern string GeometrySelectionString { [MethodImpl(MethodImplOptions.InternalCall), DispId(172)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Images (173) and AddImage (174) follow the Comments/AddComment shape: a getter for an
        /// IDispatch collection and an adder that returns the new item as IDispatch.
        /// </summary>
        [DispId(173)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(173)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Takes no arguments and returns an IDispatch object; it sits at DispId 174, apart from
        /// AddComment (12) and AddFigure (13).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(174)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        /// <summary>
        /// ReactionHeat has its single value (175), Max (176), Min (177) and series getter (178) in
        /// one run, the layout most later quantities follow.
        /// </summary>
        [DispId(175)]
        public virtual extern double ReactionHeat { [MethodImpl(MethodImplOptions.InternalCall), DispId(175)] get; }
        /// <summary>
        /// Read-only double at DispId 176.
        /// </summary>
        [DispId(176)]
        public virtual extern double MaxReactionHeat { [MethodImpl(MethodImplOptions.InternalCall), DispId(176)] get; }
        /// <summary>
        /// Read-only double at DispId 177.
        /// </summary>
        [DispId(177)]
        public virtual extern double MinReactionHeat { [MethodImpl(MethodImplOptions.InternalCall), DispId(177)] get; }
        /// <summary>
        /// Index-based getter at DispId 178.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(178)]
        public virtual extern double get_SequenceReactionHeat([In] int index);
        /// <summary>
        /// JouleHeat uses the same four-member run at DispIds 192–195.
        /// </summary>
        [DispId(192)]
        public virtual extern double JouleHeat { [MethodImpl(MethodImplOptions.InternalCall), DispId(192)] get; }
        /// <summary>
        /// Read-only double at DispId 193.
        /// </summary>
        [DispId(193)]
        public virtual extern double MaxJouleHeat { [MethodImpl(MethodImplOptions.InternalCall), DispId(193)] get; }
        /// <summary>
        /// Read-only double at DispId 194.
        /// </summary>
        [DispId(194)]
        public virtual extern double MinJouleHeat { [MethodImpl(MethodImplOptions.InternalCall), DispId(194)] get; }
        /// <summary>
        /// Index-based getter at DispId 195.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(195)]
        public virtual extern double get_SequenceJouleHeat([In] int index);
        /// <summary>
        /// Takes an int named dispid and returns an int from the COM object. The DispId numbers on
        /// this class's members are ints of that kind, for example 19 on TotalDeformation; the
        /// mapping from a number to a result lives in the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(179)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);
        /// <summary>
        /// Same input as get_UnitTypeByDispid but returns a BSTR turned into a .NET string, so a
        /// caller can pass 26, the DispId on EquivalentStress, and get back whatever text the COM
        /// object holds for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(180)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);
        /// <summary>
        /// Vector values use DispIds 240–243 for the single values, 244–251 for Max/Min pairs
        /// alternating Max then Min, and 252–255 for series getters.
        /// </summary>
        [DispId(240)]
        public virtual extern double VectorXAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(240)] get; }
        /// <summary>
        /// Read-only double at DispId 241.
        /// </summary>
        [DispId(241)]
        public virtual extern double VectorYAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(241)] get; }
        /// <summary>
        /// Read-only double at DispId 242.
        /// </summary>
        [DispId(242)]
        public virtual extern double VectorZAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(242)] get; }
        /// <summary>
        /// Read-only double at DispId 243.
        /// </summary>
        [DispId(243)]
        public virtual extern double TotalVector { [MethodImpl(MethodImplOptions.InternalCall), DispId(243)] get; }
        /// <summary>
        /// Read-only double at DispId 244, the first of the vector Max/Min pairs.
        /// </summary>
        [DispId(244)]
        public virtual extern double MaxXVector { [MethodImpl(MethodImplOptions.InternalCall), DispId(244)] get; }
        /// <summary>
        /// Read-only double at DispId 245.
        /// </summary>
        [DispId(245)]
        public virtual extern double MinXVector { [MethodImpl(MethodImplOptions.InternalCall), DispId(245)] get; }
        /// <summary>
        /// Read-only double at DispId 246.
        /// </summary>
        [DispId(246)]
        public virtual extern double MaxYVector { [MethodImpl(MethodImplOptions.InternalCall), DispId(246)] get; }
        /// <summary>
        /// Read-only double at DispId 247.
        /// </summary>
        [DispId(247)]
        public virtual extern double MinYVector { [MethodImpl(MethodImplOptions.InternalCall), DispId(247)] get; }
        /// <summary>
        /// Read-only double at DispId 248.
        /// </summary>
        [DispId(248)]
        public virtual extern double MaxZVector { [MethodImpl(MethodImplOptions.InternalCall), DispId(248)] get; }
        /// <summary>
        /// Read-only double at DispId 249.
        /// </summary>
        [DispId(249)]
        public virtual extern double MinZVector { [MethodImpl(MethodImplOptions.InternalCall), DispId(249)] get; }
        /// <summary>
        /// Read-only double at DispId 250.
        /// </summary>
        [DispId(250)]
        public virtual extern double MaxTotalVector { [MethodImpl(MethodImplOptions.InternalCall), DispId(250)] get; }
        /// <summary>
        /// Read-only double at DispId 251.
        /// </summary>
        [DispId(251)]
        public virtual extern double MinTotalVector { [MethodImpl(MethodImplOptions.InternalCall), DispId(251)] get; }
        /// <summary>
        /// Index-based getter at DispId 252.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(252)]
        public virtual extern double get_SequenceXVector([In] int index);
        /// <summary>
        /// Index-based getter at DispId 253.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(253)]
        public virtual extern double get_SequenceYVector([In] int index);
        /// <summary>
        /// Index-based getter at DispId 254.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(254)]
        public virtual extern double get_SequenceZVector([In] int index);
        /// <summary>
        /// Index-based getter at DispId 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(255)]
        public virtual extern double get_SequenceTotalVector([In] int index);
        /// <summary>
        /// Potential, Kinetic, Dissipative and Total energy follow the vector layout: single values
        /// 256–259, alternating Max/Min pairs 260–267 and series getters 268–271.
        /// </summary>
        [DispId(256)]
        public virtual extern double PotentialEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(256)] get; }
        /// <summary>
        /// Read-only double at DispId 257.
        /// </summary>
        [DispId(257)]
        public virtual extern double KineticEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(257)] get; }
        /// <summary>
        /// Read-only double at DispId 258.
        /// </summary>
        [DispId(258)]
        public virtual extern double DissipativeEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(258)] get; }
        /// <summary>
        /// Read-only double at DispId 259; it is read from the COM object and not summed here from
        /// the other three.
        /// </summary>
        [DispId(259)]
        public virtual extern double TotalEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(259)] get; }
        /// <summary>
        /// Read-only double at DispId 260.
        /// </summary>
        [DispId(260)]
        public virtual extern double MaxPotentialEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(260)] get; }
        /// <summary>
        /// Read-only double at DispId 261.
        /// </summary>
        [DispId(261)]
        public virtual extern double MinPotentialEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(261)] get; }
        /// <summary>
        /// Read-only double at DispId 262.
        /// </summary>
        [DispId(262)]
        public virtual extern double MaxKineticEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(262)] get; }
        /// <summary>
        /// Read-only double at DispId 263.
        /// </summary>
        [DispId(263)]
        public virtual extern double MinKineticEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(263)] get; }
        /// <summary>
        /// Read-only double at DispId 264.
        /// </summary>
        [DispId(264)]
        public virtual extern double MaxDissipativeEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(264)] get; }
        /// <summary>
        /// Read-only double at DispId 265.
        /// </summary>
        [DispId(265)]
        public virtual extern double MinDissipativeEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(265)] get; }
        /// <summary>
        /// Read-only double at DispId 266.
        /// </summary>
        [DispId(266)]
        public virtual extern double MaxTotalEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(266)] get; }
        /// <summary>
        /// Read-only double at DispId 267.
        /// </summary>
        [DispId(267)]
        public virtual extern double MinTotalEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(267)] get; }
        /// <summary>
        /// Index-based getter at DispId 268.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(268)]
        public virtual extern double get_SequencePotentialEnergy([In] int index);
        /// <summary>
        /// Index-based getter at DispId 269.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(269)]
        public virtual extern double get_SequenceKineticEnergy([In] int index);
        /// <summary>
        /// Index-based getter at DispId 270.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(270)]
        public virtual extern double get_SequenceDissipativeEnergy([In] int index);
        /// <summary>
        /// Index-based getter at DispId 271; DispId 272 is MomentsAtSummationPoint, declared near
        /// the top.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(271)]
        public virtual extern double get_SequenceTotalEnergy([In] int index);
        /// <summary>
        /// The four spring quantities take single values 273–276, alternating Max/Min pairs 277–284
        /// and series getters 285–288.
        /// </summary>
        [DispId(273)]
        public virtual extern double SpringForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(273)] get; }
        /// <summary>
        /// Read-only double at DispId 274.
        /// </summary>
        [DispId(274)]
        public virtual extern double SpringElongation { [MethodImpl(MethodImplOptions.InternalCall), DispId(274)] get; }
        /// <summary>
        /// Read-only double at DispId 275.
        /// </summary>
        [DispId(275)]
        public virtual extern double SpringVelocity { [MethodImpl(MethodImplOptions.InternalCall), DispId(275)] get; }
        /// <summary>
        /// Read-only double at DispId 276.
        /// </summary>
        [DispId(276)]
        public virtual extern double SpringDampingForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(276)] get; }
        /// <summary>
        /// Read-only double at DispId 277.
        /// </summary>
        [DispId(277)]
        public virtual extern double MaxSpringForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(277)] get; }
        /// <summary>
        /// Read-only double at DispId 278.
        /// </summary>
        [DispId(278)]
        public virtual extern double MinSpringForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(278)] get; }
        /// <summary>
        /// Read-only double at DispId 279.
        /// </summary>
        [DispId(279)]
        public virtual extern double MaxSpringElongation { [MethodImpl(MethodImplOptions.InternalCall), DispId(279)] get; }
        /// <summary>
        /// Read-only double at DispId 280.
        /// </summary>
        [DispId(280)]
        public virtual extern double MinSpringElongation { [MethodImpl(MethodImplOptions.InternalCall), DispId(280)] get; }
        /// <summary>
        /// Read-only double at DispId 281.
        /// </summary>
        [DispId(281)]
        public virtual extern double MaxSpringVelocity { [MethodImpl(MethodImplOptions.InternalCall), DispId(281)] get; }
        /// <summary>
        /// Read-only double at DispId 282.
        /// </summary>
        [DispId(282)]
        public virtual extern double MinSpringVelocity { [MethodImpl(MethodImplOptions.InternalCall), DispId(282)] get; }
        /// <summary>
        /// Read-only double at DispId 283.
        /// </summary>
        [DispId(283)]
        public virtual extern double MaxSpringDampingForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(283)] get; }
        /// <summary>
        /// Read-only double at DispId 284.
        /// </summary>
        [DispId(284)]
        public virtual extern double MinSpringDampingForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(284)] get; }
        /// <summary>
        /// Index-based getter at DispId 285.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(285)]
        public virtual extern double get_SequenceSpringForce([In] int index);
        /// <summary>
        /// Index-based getter at DispId 286.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(286)]
        public virtual extern double get_SequenceSpringElongation([In] int index);
        /// <summary>
        /// Index-based getter at DispId 287.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(287)]
        public virtual extern double get_SequenceSpringVelocity([In] int index);
        /// <summary>
        /// Index-based getter at DispId 288.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(288)]
        public virtual extern double get_SequenceSpringDampingForce([In] int index);
        /// <summary>
        /// ReactionVoltage has its single value and Max/Min at 289–291, while its index-based
        /// getter is declared later as get_SequenceReactionVoltage at DispId 335.
        /// </summary>
        [DispId(289)]
        public virtual extern double ReactionVoltage { [MethodImpl(MethodImplOptions.InternalCall), DispId(289)] get; }
        /// <summary>
        /// Read-only double at DispId 290.
        /// </summary>
        [DispId(290)]
        public virtual extern double MaxReactionVoltage { [MethodImpl(MethodImplOptions.InternalCall), DispId(290)] get; }
        /// <summary>
        /// Read-only double at DispId 291; 292 and 293 belong to JointResultOutputType and
        /// UseJointCoordinateSystem above.
        /// </summary>
        [DispId(291)]
        public virtual extern double MinReactionVoltage { [MethodImpl(MethodImplOptions.InternalCall), DispId(291)] get; }
        /// <summary>
        /// Unlike its neighbors, this read-only int has no DispId attribute on the property or its
        /// getter, so no dispatch number is fixed for it in this class and late-bound callers
        /// cannot rely on one from here.
        /// </summary>
        public virtual extern int NumComponents { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Also declared without a DispId. It takes an int named lComponent and returns a BSTR
        /// turned into a .NET string; NumComponents is an int, so the two share an index type with
        /// no cast needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ComponentStr([In] int lComponent);
        /// <summary>
        /// AdjustmentReaction (294) and PreloadReaction (295) are followed by series getters
        /// 296–297, then Min values 298–299 and Max values 300–301, so this block puts Min before
        /// Max.
        /// </summary>
        [DispId(294)]
        public virtual extern double AdjustmentReaction { [MethodImpl(MethodImplOptions.InternalCall), DispId(294)] get; }
        /// <summary>
        /// Read-only double at DispId 295.
        /// </summary>
        [DispId(295)]
        public virtual extern double PreloadReaction { [MethodImpl(MethodImplOptions.InternalCall), DispId(295)] get; }
        /// <summary>
        /// Index-based getter at DispId 296.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(296)]
        public virtual extern double get_SequenceAdjustmentReaction([In] int index);
        /// <summary>
        /// Index-based getter at DispId 297.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(297)]
        public virtual extern double get_SequencePreloadReaction([In] int index);
        /// <summary>
        /// Read-only double at DispId 298, two below MaxAdjustmentReaction (300).
        /// </summary>
        [DispId(298)]
        public virtual extern double MinAdjustmentReaction { [MethodImpl(MethodImplOptions.InternalCall), DispId(298)] get; }
        /// <summary>
        /// Read-only double at DispId 299.
        /// </summary>
        [DispId(299)]
        public virtual extern double MinPreloadReaction { [MethodImpl(MethodImplOptions.InternalCall), DispId(299)] get; }
        /// <summary>
        /// Read-only double at DispId 300.
        /// </summary>
        [DispId(300)]
        public virtual extern double MaxAdjustmentReaction { [MethodImpl(MethodImplOptions.InternalCall), DispId(300)] get; }
        /// <summary>
        /// Read-only double at DispId 301.
        /// </summary>
        [DispId(301)]
        public virtual extern double MaxPreloadReaction { [MethodImpl(MethodImplOptions.InternalCall), DispId(301)] get; }
        /// <summary>
        /// The GenPlaneStrain block runs 302–317 in four groups of four: single values, Max, Min,
        /// then series; within each group the order is FiberLengthChange, MomentX, MomentY, Force,
        /// so MaxMomentY is 302+4+2 = 308.
        /// </summary>
        [DispId(302)]
        public virtual extern double GenPlaneStrainFiberLengthChange { [MethodImpl(MethodImplOptions.InternalCall), DispId(302)] get; }
        /// <summary>
        /// Read-only double at DispId 303.
        /// </summary>
        [DispId(303)]
        public virtual extern double GenPlaneStrainMomentX { [MethodImpl(MethodImplOptions.InternalCall), DispId(303)] get; }
        /// <summary>
        /// Read-only double at DispId 304.
        /// </summary>
        [DispId(304)]
        public virtual extern double GenPlaneStrainMomentY { [MethodImpl(MethodImplOptions.InternalCall), DispId(304)] get; }
        /// <summary>
        /// Read-only double at DispId 305.
        /// </summary>
        [DispId(305)]
        public virtual extern double GenPlaneStrainForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(305)] get; }
        /// <summary>
        /// Read-only double at DispId 306.
        /// </summary>
        [DispId(306)]
        public virtual extern double GenPlaneStrainMaxFiberLengthChange { [MethodImpl(MethodImplOptions.InternalCall), DispId(306)] get; }
        /// <summary>
        /// Read-only double at DispId 307.
        /// </summary>
        [DispId(307)]
        public virtual extern double GenPlaneStrainMaxMomentX { [MethodImpl(MethodImplOptions.InternalCall), DispId(307)] get; }
        /// <summary>
        /// Read-only double at DispId 308.
        /// </summary>
        [DispId(308)]
        public virtual extern double GenPlaneStrainMaxMomentY { [MethodImpl(MethodImplOptions.InternalCall), DispId(308)] get; }
        /// <summary>
        /// Read-only double at DispId 309.
        /// </summary>
        [DispId(309)]
        public virtual extern double GenPlaneStrainMaxForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(309)] get; }
        /// <summary>
        /// Read-only double at DispId 310.
        /// </summary>
        [DispId(310)]
        public virtual extern double GenPlaneStrainMinFiberLengthChange { [MethodImpl(MethodImplOptions.InternalCall), DispId(310)] get; }
        /// <summary>
        /// Read-only double at DispId 311.
        /// </summary>
        [DispId(311)]
        public virtual extern double GenPlaneStrainMinMomentX { [MethodImpl(MethodImplOptions.InternalCall), DispId(311)] get; }
        /// <summary>
        /// Read-only double at DispId 312.
        /// </summary>
        [DispId(312)]
        public virtual extern double GenPlaneStrainMinMomentY { [MethodImpl(MethodImplOptions.InternalCall), DispId(312)] get; }
        /// <summary>
        /// Read-only double at DispId 313.
        /// </summary>
        [DispId(313)]
        public virtual extern double GenPlaneStrainMinForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(313)] get; }
        /// <summary>
        /// The series getters in this block put Sequence after the GenPlaneStrain prefix
        /// (get_GenPlaneStrainSequence…), unlike the get_Sequence… names elsewhere, so a search for
        /// get_Sequence will not find them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(314)]
        public virtual extern double get_GenPlaneStrainSequenceFiberLengthChange([In] int index);
        /// <summary>
        /// Index-based getter at DispId 315.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(315)]
        public virtual extern double get_GenPlaneStrainSequenceMomentX([In] int index);
        /// <summary>
        /// Index-based getter at DispId 316.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(316)]
        public virtual extern double get_GenPlaneStrainSequenceMomentY([In] int index);
        /// <summary>
        /// Index-based getter at DispId 317.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(317)]
        public virtual extern double get_GenPlaneStrainSequenceForce([In] int index);
        /// <summary>
        /// Read/write enum with DispId 318; it crosses as its integer value like the other enums.
        /// </summary>
        [DispId(318)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactSideScoping ContactSide { [MethodImpl(MethodImplOptions.InternalCall), DispId(318)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(318)] [param: In] set; }
        /// <summary>
        /// Takes a dispid int like the unit lookups, sits at DispId 186 and returns a BSTR turned
        /// into a .NET string; for example a caller can pass 273, the DispId on SpringForce.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(186)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// StrainEnergy (319) and ExternalEnergy (320) have Max/Min pairs at 321–324, but their
        /// series getters are numbered External first (325) and Strain second (326).
        /// </summary>
        [DispId(319)]
        public virtual extern double StrainEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(319)] get; }
        /// <summary>
        /// Read-only double at DispId 320.
        /// </summary>
        [DispId(320)]
        public virtual extern double ExternalEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(320)] get; }
        /// <summary>
        /// Read-only double at DispId 321.
        /// </summary>
        [DispId(321)]
        public virtual extern double MaxStrainEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(321)] get; }
        /// <summary>
        /// Read-only double at DispId 322.
        /// </summary>
        [DispId(322)]
        public virtual extern double MinStrainEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(322)] get; }
        /// <summary>
        /// Read-only double at DispId 323.
        /// </summary>
        [DispId(323)]
        public virtual extern double MaxExternalEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(323)] get; }
        /// <summary>
        /// Read-only double at DispId 324.
        /// </summary>
        [DispId(324)]
        public virtual extern double MinExternalEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(324)] get; }
        /// <summary>
        /// Index-based getter at DispId 325, declared before its StrainEnergy neighbor to match the
        /// numbering.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(325)]
        public virtual extern double get_SequenceExternalEnergy([In] int index);
        /// <summary>
        /// Index-based getter at DispId 326.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(326)]
        public virtual extern double get_SequenceStrainEnergy([In] int index);
        /// <summary>
        /// Read/write enum at DispId 327.
        /// </summary>
        [DispId(327)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.ResultRelativityType ResultRelativity { [MethodImpl(MethodImplOptions.InternalCall), DispId(327)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(327)] [param: In] set; }
        /// <summary>
        /// Read-only int at DispId 328; like ID, it is a plain integer with no link to the other
        /// members that this class enforces.
        /// </summary>
        [DispId(328)]
        public virtual extern int NodeID { [MethodImpl(MethodImplOptions.InternalCall), DispId(328)] get; }
        /// <summary>
        /// RMSValue is 329, while RMSPercentage (453) and ExpFreqValue (452) come from much later
        /// in the numbering and appear here in the reverse of their DispId order.
        /// </summary>
        [DispId(329)]
        public virtual extern double RMSValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(329)] get; }
        /// <summary>
        /// Read-only double at DispId 453.
        /// </summary>
        [DispId(453)]
        public virtual extern double RMSPercentage { [MethodImpl(MethodImplOptions.InternalCall), DispId(453)] get; }
        /// <summary>
        /// Read-only double at DispId 452.
        /// </summary>
        [DispId(452)]
        public virtual extern double ExpFreqValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(452)] get; }
        /// <summary>
        /// Read-only double at DispId 330.
        /// </summary>
        [DispId(330)]
        public virtual extern double ResultDistance { [MethodImpl(MethodImplOptions.InternalCall), DispId(330)] get; }
        /// <summary>
        /// ElectricPotential is 331, but its Max partner takes 333 and Min takes 332, the reverse
        /// of the Max-then-Min numbering used in most pairs; these numbers must stay attached to
        /// the names as they are.
        /// </summary>
        [DispId(331)]
        public virtual extern double ElectricPotential { [MethodImpl(MethodImplOptions.InternalCall), DispId(331)] get; }
        /// <summary>
        /// Read-only double at DispId 333.
        /// </summary>
        [DispId(333)]
        public virtual extern double MaxElectricPotential { [MethodImpl(MethodImplOptions.InternalCall), DispId(333)] get; }
        /// <summary>
        /// Read-only double at DispId 332.
        /// </summary>
        [DispId(332)]
        public virtual extern double MinElectricPotential { [MethodImpl(MethodImplOptions.InternalCall), DispId(332)] get; }
        /// <summary>
        /// Index-based getter at DispId 334.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(334)]
        public virtual extern double get_SequenceElectricPotential([In] int index);
        /// <summary>
        /// Index-based getter at DispId 335 for the quantity whose single value and Max/Min sit at
        /// 289–291.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(335)]
        public virtual extern double get_SequenceReactionVoltage([In] int index);
        /// <summary>
        /// The electric-field values are reached here through index-based getters 336–339; no
        /// single-value or Max/Min property for them is declared in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(336)]
        public virtual extern double get_SequenceElectricFieldX([In] int index);
        /// <summary>
        /// Index-based getter at DispId 337.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(337)]
        public virtual extern double get_SequenceElectricFieldY([In] int index);
        /// <summary>
        /// Index-based getter at DispId 338.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(338)]
        public virtual extern double get_SequenceElectricFieldZ([In] int index);
        /// <summary>
        /// Index-based getter at DispId 339.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(339)]
        public virtual extern double get_SequenceElectricFieldTotal([In] int index);
        /// <summary>
        /// Current density, like electric field, has index-based getters only in this class, at
        /// DispIds 340–343.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(340)]
        public virtual extern double get_SequenceCurrentDensityX([In] int index);
        /// <summary>
        /// Index-based getter at DispId 341.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(341)]
        public virtual extern double get_SequenceCurrentDensityY([In] int index);
        /// <summary>
        /// Index-based getter at DispId 342.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(342)]
        public virtual extern double get_SequenceCurrentDensityZ([In] int index);
        /// <summary>
        /// Index-based getter at DispId 343.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(343)]
        public virtual extern double get_SequenceCurrentDensityTotal([In] int index);
        /// <summary>
        /// Read/write uint at DispId 187; BeamConnectionSelection, SpringConnectionSelection and
        /// BearingConnectionSelection below share the uint type and read/write shape.
        /// </summary>
        [DispId(187)]
        public virtual extern uint RemotePointSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(187)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(187)] [param: In] set; }
        /// <summary>
        /// Time (double), LoadStep and Substep (int) and IterationNumber (double, despite counting)
        /// take DispIds 344–347 and are read-only.
        /// </summary>
        [DispId(344)]
        public virtual extern double Time { [MethodImpl(MethodImplOptions.InternalCall), DispId(344)] get; }
        /// <summary>
        /// Read-only int at DispId 345.
        /// </summary>
        [DispId(345)]
        public virtual extern int LoadStep { [MethodImpl(MethodImplOptions.InternalCall), DispId(345)] get; }
        /// <summary>
        /// Read-only int at DispId 346.
        /// </summary>
        [DispId(346)]
        public virtual extern int Substep { [MethodImpl(MethodImplOptions.InternalCall), DispId(346)] get; }
        /// <summary>
        /// Declared as double, so a caller storing it in an int needs an explicit conversion that
        /// drops any fraction.
        /// </summary>
        [DispId(347)]
        public virtual extern double IterationNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(347)] get; }
        /// <summary>
        /// Read/write double at DispId 348; a write reaches the COM object as given, with no range
        /// check here, so 0.0 or a negative value passes through.
        /// </summary>
        [DispId(348)]
        public virtual extern double SymmetryMultiplier { [MethodImpl(MethodImplOptions.InternalCall), DispId(348)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(348)] [param: In] set; }
        /// <summary>
        /// The index-based getters for FluxDensity (349–352) and FieldIntensity (353–356) live
        /// here, far from their single values at 148–155.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(349)]
        public virtual extern double get_SequenceFluxDensityX([In] int index);
        /// <summary>
        /// Index-based getter at DispId 350.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(350)]
        public virtual extern double get_SequenceFluxDensityY([In] int index);
        /// <summary>
        /// Index-based getter at DispId 351.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(351)]
        public virtual extern double get_SequenceFluxDensityZ([In] int index);
        /// <summary>
        /// Index-based getter at DispId 352.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(352)]
        public virtual extern double get_SequenceFluxDensityTotal([In] int index);
        /// <summary>
        /// Index-based getter at DispId 353.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(353)]
        public virtual extern double get_SequenceFieldIntensityX([In] int index);
        /// <summary>
        /// Index-based getter at DispId 354.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(354)]
        public virtual extern double get_SequenceFieldIntensityY([In] int index);
        /// <summary>
        /// Index-based getter at DispId 355.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(355)]
        public virtual extern double get_SequenceFieldIntensityZ([In] int index);
        /// <summary>
        /// Index-based getter at DispId 356.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(356)]
        public virtual extern double get_SequenceFieldIntensityTotal([In] int index);
        /// <summary>
        /// EmagCoEnergy and EmagEdgeFlux each use a run of four: single value, Max, Min, series, at
        /// 357–360 and 361–364.
        /// </summary>
        [DispId(357)]
        public virtual extern double EmagCoEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(357)] get; }
        /// <summary>
        /// Read-only double at DispId 358.
        /// </summary>
        [DispId(358)]
        public virtual extern double MaxEmagCoEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(358)] get; }
        /// <summary>
        /// Read-only double at DispId 359.
        /// </summary>
        [DispId(359)]
        public virtual extern double MinEmagCoEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(359)] get; }
        /// <summary>
        /// Index-based getter at DispId 360.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(360)]
        public virtual extern double get_SequenceEmagCoEnergy([In] int index);
        /// <summary>
        /// Read-only double at DispId 361.
        /// </summary>
        [DispId(361)]
        public virtual extern double EmagEdgeFlux { [MethodImpl(MethodImplOptions.InternalCall), DispId(361)] get; }
        /// <summary>
        /// Read-only double at DispId 362.
        /// </summary>
        [DispId(362)]
        public virtual extern double MaxEmagEdgeFlux { [MethodImpl(MethodImplOptions.InternalCall), DispId(362)] get; }
        /// <summary>
        /// Read-only double at DispId 363.
        /// </summary>
        [DispId(363)]
        public virtual extern double MinEmagEdgeFlux { [MethodImpl(MethodImplOptions.InternalCall), DispId(363)] get; }
        /// <summary>
        /// Index-based getter at DispId 364.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(364)]
        public virtual extern double get_SequenceEmagEdgeFlux([In] int index);
        /// <summary>
        /// Read/write bool; ClearWasSolvedFromGraphics (DispId 485) is a separate method, so a
        /// caller can reset the flag either by setting false here or by calling that method, and
        /// the COM object decides whether the two differ.
        /// </summary>
        [DispId(365)]
        public virtual extern bool WasSolvedFromGraphics { [MethodImpl(MethodImplOptions.InternalCall), DispId(365)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(365)] [param: In] set; }
        /// <summary>
        /// The beam block declares six single values (366–371), six Max values (372–377) and six
        /// Min values (378–383) in the same order: AxialForce, Torque, ShearForceAtI,
        /// ShearForceAtJ, MomentAtI, MomentAtJ.
        /// </summary>
        [DispId(366)]
        public virtual extern double AxialForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(366)] get; }
        /// <summary>
        /// Read-only double at DispId 367.
        /// </summary>
        [DispId(367)]
        public virtual extern double Torque { [MethodImpl(MethodImplOptions.InternalCall), DispId(367)] get; }
        /// <summary>
        /// Read-only double at DispId 368.
        /// </summary>
        [DispId(368)]
        public virtual extern double ShearForceAtI { [MethodImpl(MethodImplOptions.InternalCall), DispId(368)] get; }
        /// <summary>
        /// Read-only double at DispId 369.
        /// </summary>
        [DispId(369)]
        public virtual extern double ShearForceAtJ { [MethodImpl(MethodImplOptions.InternalCall), DispId(369)] get; }
        /// <summary>
        /// Read-only double at DispId 370.
        /// </summary>
        [DispId(370)]
        public virtual extern double MomentAtI { [MethodImpl(MethodImplOptions.InternalCall), DispId(370)] get; }
        /// <summary>
        /// Read-only double at DispId 371.
        /// </summary>
        [DispId(371)]
        public virtual extern double MomentAtJ { [MethodImpl(MethodImplOptions.InternalCall), DispId(371)] get; }
        /// <summary>
        /// Read-only double at DispId 372; by the block's layout, MaxX is its single value's DispId
        /// plus 6, e.g. 366 + 6 = 372.
        /// </summary>
        [DispId(372)]
        public virtual extern double MaxAxialForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(372)] get; }
        /// <summary>
        /// Read-only double at DispId 373.
        /// </summary>
        [DispId(373)]
        public virtual extern double MaxTorque { [MethodImpl(MethodImplOptions.InternalCall), DispId(373)] get; }
        /// <summary>
        /// Read-only double at DispId 374.
        /// </summary>
        [DispId(374)]
        public virtual extern double MaxShearForceAtI { [MethodImpl(MethodImplOptions.InternalCall), DispId(374)] get; }
        /// <summary>
        /// Read-only double at DispId 375.
        /// </summary>
        [DispId(375)]
        public virtual extern double MaxShearForceAtJ { [MethodImpl(MethodImplOptions.InternalCall), DispId(375)] get; }
        /// <summary>
        /// Read-only double at DispId 376.
        /// </summary>
        [DispId(376)]
        public virtual extern double MaxMomentAtI { [MethodImpl(MethodImplOptions.InternalCall), DispId(376)] get; }
        /// <summary>
        /// Read-only double at DispId 377.
        /// </summary>
        [DispId(377)]
        public virtual extern double MaxMomentAtJ { [MethodImpl(MethodImplOptions.InternalCall), DispId(377)] get; }
        /// <summary>
        /// Read-only double at DispId 378; Min values are the single value's DispId plus 12, e.g.
        /// 366 + 12 = 378.
        /// </summary>
        [DispId(378)]
        public virtual extern double MinAxialForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(378)] get; }
        /// <summary>
        /// Read-only double at DispId 379.
        /// </summary>
        [DispId(379)]
        public virtual extern double MinTorque { [MethodImpl(MethodImplOptions.InternalCall), DispId(379)] get; }
        /// <summary>
        /// Read-only double at DispId 380.
        /// </summary>
        [DispId(380)]
        public virtual extern double MinShearForceAtI { [MethodImpl(MethodImplOptions.InternalCall), DispId(380)] get; }
        /// <summary>
        /// Read-only double at DispId 381.
        /// </summary>
        [DispId(381)]
        public virtual extern double MinShearForceAtJ { [MethodImpl(MethodImplOptions.InternalCall), DispId(381)] get; }
        /// <summary>
        /// Read-only double at DispId 382.
        /// </summary>
        [DispId(382)]
        public virtual extern double MinMomentAtI { [MethodImpl(MethodImplOptions.InternalCall), DispId(382)] get; }
        /// <summary>
        /// Read-only double at DispId 383.
        /// </summary>
        [DispId(383)]
        public virtual extern double MinMomentAtJ { [MethodImpl(MethodImplOptions.InternalCall), DispId(383)] get; }
        /// <summary>
        /// Read/write uint at DispId 384, placed between the beam Max/Min values and the beam
        /// series getters.
        /// </summary>
        [DispId(384)]
        public virtual extern uint BeamConnectionSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(384)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(384)] [param: In] set; }
        /// <summary>
        /// Beam series getters take DispIds 385–390, the single value's DispId plus 19, e.g. 366 +
        /// 19 = 385.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(385)]
        public virtual extern double get_SequenceAxialForce([In] int index);
        /// <summary>
        /// Index-based getter at DispId 386.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(386)]
        public virtual extern double get_SequenceTorque([In] int index);
        /// <summary>
        /// Index-based getter at DispId 387.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(387)]
        public virtual extern double get_SequenceShearForceAtI([In] int index);
        /// <summary>
        /// Index-based getter at DispId 388.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(388)]
        public virtual extern double get_SequenceShearForceAtJ([In] int index);
        /// <summary>
        /// Index-based getter at DispId 389.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(389)]
        public virtual extern double get_SequenceMomentAtI([In] int index);
        /// <summary>
        /// Index-based getter at DispId 390.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(390)]
        public virtual extern double get_SequenceMomentAtJ([In] int index);
        /// <summary>
        /// The four radiation values take DispIds 392–395 as read-only doubles, with no Max/Min or
        /// index-based getters declared for them.
        /// </summary>
        [DispId(392)]
        public virtual extern double NetRadiation { [MethodImpl(MethodImplOptions.InternalCall), DispId(392)] get; }
        /// <summary>
        /// Read-only double at DispId 393.
        /// </summary>
        [DispId(393)]
        public virtual extern double EmittedRadiation { [MethodImpl(MethodImplOptions.InternalCall), DispId(393)] get; }
        /// <summary>
        /// Read-only double at DispId 394.
        /// </summary>
        [DispId(394)]
        public virtual extern double ReflectedRadiation { [MethodImpl(MethodImplOptions.InternalCall), DispId(394)] get; }
        /// <summary>
        /// Read-only double at DispId 395.
        /// </summary>
        [DispId(395)]
        public virtual extern double IncidentRadiation { [MethodImpl(MethodImplOptions.InternalCall), DispId(395)] get; }
        /// <summary>
        /// Read/write bool at DispId 396.
        /// </summary>
        [DispId(396)]
        public virtual extern bool AccelerationG { [MethodImpl(MethodImplOptions.InternalCall), DispId(396)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(396)] [param: In] set; }
        /// <summary>
        /// Takes no arguments and returns a bool. CanSnapToMesh is a separate call, so a caller
        /// wanting to check first must make two COM calls, and the state can change between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(397)]
        public virtual extern bool DoSnapToMesh();
        /// <summary>
        /// Returns a bool from the COM object without changing anything visible here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(398)]
        public virtual extern bool CanSnapToMesh();
        /// <summary>
        /// Passes three doubles by value and returns nothing, so the managed side gets no signal
        /// from this call on whether the point was taken; a caller must read state such as
        /// HasLocation afterwards to learn the effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(399)]
        public virtual extern void UpdateHitPoint([In] double x, [In] double y, [In] double z);
        /// <summary>
        /// Takes no arguments and returns nothing, at DispId 451, far from UpdateHitPoint (399).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(451)]
        public virtual extern void UpdateRigidHitPoint();
        /// <summary>
        /// Frequency (404), PhaseAngle (405) and PhaseIncrement (415) are read/write doubles, while
        /// ActualFrequency (401) is read-only, so the value a caller sets and the one it can read
        /// back in ActualFrequency are separate members.
        /// </summary>
        [DispId(404)]
        public virtual extern double Frequency { [MethodImpl(MethodImplOptions.InternalCall), DispId(404)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(404)] [param: In] set; }
        /// <summary>
        /// Read/write double at DispId 405.
        /// </summary>
        [DispId(405)]
        public virtual extern double PhaseAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(405)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(405)] [param: In] set; }
        /// <summary>
        /// Read/write double at DispId 415, numbered well after its declared neighbors.
        /// </summary>
        [DispId(415)]
        public virtual extern double PhaseIncrement { [MethodImpl(MethodImplOptions.InternalCall), DispId(415)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(415)] [param: In] set; }
        /// <summary>
        /// Read/write string marshaled as a BSTR, the same shape as Name but with its own DispId
        /// 400.
        /// </summary>
        [DispId(400)]
        public virtual extern string Identifier { [MethodImpl(MethodImplOptions.InternalCall), DispId(400)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(400)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Read-only double at DispId 401.
        /// </summary>
        [DispId(401)]
        public virtual extern double ActualFrequency { [MethodImpl(MethodImplOptions.InternalCall), DispId(401)] get; }
        /// <summary>
        /// SetDriver (402) and SetNumber (403) are written separately, so a caller setting both
        /// makes two COM calls, and the order of those calls is left to the caller.
        /// </summary>
        [DispId(402)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSSetDriverStyle SetDriver { [MethodImpl(MethodImplOptions.InternalCall), DispId(402)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(402)] [param: In] set; }
        /// <summary>
        /// Read/write uint, so a negative value must be cast first and would wrap, e.g. -1 becomes
        /// 4294967295.
        /// </summary>
        [DispId(403)]
        public virtual extern uint SetNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(403)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(403)] [param: In] set; }
        /// <summary>
        /// Read-only bool at DispId 406; it does not change the other getters, which still make COM
        /// calls when it is false.
        /// </summary>
        [DispId(406)]
        public virtual extern bool IsSolved { [MethodImpl(MethodImplOptions.InternalCall), DispId(406)] get; }
        /// <summary>
        /// Takes a path as a BSTR and returns a BSTR as a .NET string; the meaning of the returned
        /// text, and what happens on a null or empty path, are decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(407)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CreateTabbedFile([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        /// <summary>
        /// Read/write bool at DispId 408.
        /// </summary>
        [DispId(408)]
        public virtual extern bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(408)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(408)] [param: In] set; }
        /// <summary>
        /// ResultScopeBy (409), ResultScaleFactor (410) and ResultPSDProbability (411) are
        /// independent settings written in separate calls.
        /// </summary>
        [DispId(409)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.ResultScopeByType ResultScopeBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(409)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(409)] [param: In] set; }
        /// <summary>
        /// Read/write double; no range is enforced on the managed side, so 0.0 or a negative value
        /// reaches the COM object as given.
        /// </summary>
        [DispId(410)]
        public virtual extern double ResultScaleFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(410)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(410)] [param: In] set; }
        /// <summary>
        /// Read/write double; as with the scale factor, a value outside any range reaches the COM
        /// object without a check here.
        /// </summary>
        [DispId(411)]
        public virtual extern double ResultPSDProbability { [MethodImpl(MethodImplOptions.InternalCall), DispId(411)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(411)] [param: In] set; }
        /// <summary>
        /// Read/write uint at DispId 412, the same shape as the beam and bearing connection
        /// selections.
        /// </summary>
        [DispId(412)]
        public virtual extern uint SpringConnectionSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(412)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(412)] [param: In] set; }
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because under IDispatch a property's get and put
        /// use one identifier and are told apart by the invoke kind; in C# they appear as two
        /// methods with a uint index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        /// <summary>
        /// Put half of the indexed Tag property; it takes the index as uint and the text as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// The tag members use their own 10002–10006 range, apart from the probe values; AddTag
        /// (10003) takes a BSTR and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10003)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// Read-only double at DispId 413, declared among the tag members but numbered with the
        /// probe values.
        /// </summary>
        [DispId(413)]
        public virtual extern double SurfaceArea { [MethodImpl(MethodImplOptions.InternalCall), DispId(413)] get; }
        /// <summary>
        /// Takes the tag text as a BSTR and returns nothing, at DispId 10004; what happens when the
        /// tag is absent is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10004)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// Takes the tag text as a BSTR and returns a bool, at DispId 10005.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10005)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// Read-only uint at DispId 10002; since get_Tag takes a uint index too, a loop bounded by
        /// TagCount needs no cast.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(10002)] get; }
        /// <summary>
        /// Takes no arguments and returns nothing; a caller can read Name afterwards to see whether
        /// it changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(414)]
        public virtual extern void RenameBasedOnDefinition();
        /// <summary>
        /// Read-only bool with no DispId attribute, like NumComponents, so no dispatch number is
        /// fixed for it in this class.
        /// </summary>
        public virtual extern bool DoesProbeHaveComplexResult { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// EditorBrowsableState.Never hides this method from IntelliSense while keeping it
        /// callable; it has no DispId and the same int-in, int-out shape as get_UnitTypeByDispid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern int get_NominalUnitTypeByDispid([In] int dispid);
        /// <summary>
        /// Read-only int at DispId 416, with no dispid argument, unlike the lookup methods.
        /// </summary>
        [DispId(416)]
        public virtual extern int UnitType { [MethodImpl(MethodImplOptions.InternalCall), DispId(416)] get; }
        /// <summary>
        /// Read/write uint at DispId 417, setting up the bearing block that follows.
        /// </summary>
        [DispId(417)]
        public virtual extern uint BearingConnectionSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(417)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(417)] [param: In] set; }
        /// <summary>
        /// The eight bearing single values take DispIds 418–425, in pairs numbered 1 then 2 for
        /// Force, Elongation, Velocity and DampingForce.
        /// </summary>
        [DispId(418)]
        public virtual extern double BearingForce1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(418)] get; }
        /// <summary>
        /// Read-only double at DispId 419.
        /// </summary>
        [DispId(419)]
        public virtual extern double BearingForce2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(419)] get; }
        /// <summary>
        /// Read-only double at DispId 420.
        /// </summary>
        [DispId(420)]
        public virtual extern double BearingElongation1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(420)] get; }
        /// <summary>
        /// Read-only double at DispId 421.
        /// </summary>
        [DispId(421)]
        public virtual extern double BearingElongation2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(421)] get; }
        /// <summary>
        /// Read-only double at DispId 422.
        /// </summary>
        [DispId(422)]
        public virtual extern double BearingVelocity1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(422)] get; }
        /// <summary>
        /// Read-only double at DispId 423.
        /// </summary>
        [DispId(423)]
        public virtual extern double BearingVelocity2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(423)] get; }
        /// <summary>
        /// Read-only double at DispId 424.
        /// </summary>
        [DispId(424)]
        public virtual extern double BearingDampingForce1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(424)] get; }
        /// <summary>
        /// Read-only double at DispId 425.
        /// </summary>
        [DispId(425)]
        public virtual extern double BearingDampingForce2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(425)] get; }
        /// <summary>
        /// Each bearing quantity takes four Max/Min numbers in the order Max1, Max2, Min1, Min2;
        /// Force uses 426–429 and DampingForce 438–441, so quantity q (0 to 3) starts at 426 + 4q.
        /// </summary>
        [DispId(426)]
        public virtual extern double MaxBearingForce1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(426)] get; }
        /// <summary>
        /// Read-only double at DispId 427.
        /// </summary>
        [DispId(427)]
        public virtual extern double MaxBearingForce2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(427)] get; }
        /// <summary>
        /// Read-only double at DispId 428.
        /// </summary>
        [DispId(428)]
        public virtual extern double MinBearingForce1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(428)] get; }
        /// <summary>
        /// Read-only double at DispId 429.
        /// </summary>
        [DispId(429)]
        public virtual extern double MinBearingForce2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(429)] get; }
        /// <summary>
        /// Read-only double at DispId 430.
        /// </summary>
        [DispId(430)]
        public virtual extern double MaxBearingElongation1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(430)] get; }
        /// <summary>
        /// Read-only double at DispId 431.
        /// </summary>
        [DispId(431)]
        public virtual extern double MaxBearingElongation2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(431)] get; }
        /// <summary>
        /// Read-only double at DispId 432.
        /// </summary>
        [DispId(432)]
        public virtual extern double MinBearingElongation1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(432)] get; }
        /// <summary>
        /// Read-only double at DispId 433.
        /// </summary>
        [DispId(433)]
        public virtual extern double MinBearingElongation2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(433)] get; }
        /// <summary>
        /// Read-only double at DispId 434.
        /// </summary>
        [DispId(434)]
        public virtual extern double MaxBearingVelocity1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(434)] get; }
        /// <summary>
        /// Read-only double at DispId 435.
        /// </summary>
        [DispId(435)]
        public virtual extern double MaxBearingVelocity2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(435)] get; }
        /// <summary>
        /// Read-only double at DispId 436.
        /// </summary>
        [DispId(436)]
        public virtual extern double MinBearingVelocity1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(436)] get; }
        /// <summary>
        /// Read-only double at DispId 437.
        /// </summary>
        [DispId(437)]
        public virtual extern double MinBearingVelocity2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(437)] get; }
        /// <summary>
        /// Read-only double at DispId 438.
        /// </summary>
        [DispId(438)]
        public virtual extern double MaxBearingDampingForce1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(438)] get; }
        /// <summary>
        /// Read-only double at DispId 439.
        /// </summary>
        [DispId(439)]
        public virtual extern double MaxBearingDampingForce2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(439)] get; }
        /// <summary>
        /// Read-only double at DispId 440.
        /// </summary>
        [DispId(440)]
        public virtual extern double MinBearingDampingForce1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(440)] get; }
        /// <summary>
        /// Read-only double at DispId 441.
        /// </summary>
        [DispId(441)]
        public virtual extern double MinBearingDampingForce2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(441)] get; }
        /// <summary>
        /// Bearing series getters take DispIds 442–449, the single value's DispId plus 24, e.g. 418
        /// + 24 = 442.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(442)]
        public virtual extern double get_SequenceBearingForce1([In] int index);
        /// <summary>
        /// Index-based getter at DispId 443.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(443)]
        public virtual extern double get_SequenceBearingForce2([In] int index);
        /// <summary>
        /// Index-based getter at DispId 444.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(444)]
        public virtual extern double get_SequenceBearingElongation1([In] int index);
        /// <summary>
        /// Index-based getter at DispId 445.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(445)]
        public virtual extern double get_SequenceBearingElongation2([In] int index);
        /// <summary>
        /// Index-based getter at DispId 446.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(446)]
        public virtual extern double get_SequenceBearingVelocity1([In] int index);
        /// <summary>
        /// Index-based getter at DispId 447.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(447)]
        public virtual extern double get_SequenceBearingVelocity2([In] int index);
        /// <summary>
        /// Index-based getter at DispId 448.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(448)]
        public virtual extern double get_SequenceBearingDampingForce1([In] int index);
        /// <summary>
        /// Index-based getter at DispId 449.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(449)]
        public virtual extern double get_SequenceBearingDampingForce2([In] int index);
        /// <summary>
        /// Takes no arguments and returns a BSTR turned into a .NET string; it is a separate call
        /// from ProbeType, so a caller who needs both makes two COM calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(450)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StringIDForProbeType();
        /// <summary>
        /// Read/write double at DispId 454; no range is enforced here, so 150.0 or -5.0 reaches the
        /// COM object unchanged.
        /// </summary>
        [DispId(454)]
        public virtual extern double CrackLengthPercentage { [MethodImpl(MethodImplOptions.InternalCall), DispId(454)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(454)] [param: In] set; }
        /// <summary>
        /// Read-only double at DispId 455; its series getter is get_SequenceFractureResult at 462.
        /// </summary>
        [DispId(455)]
        public virtual extern double FractureResult { [MethodImpl(MethodImplOptions.InternalCall), DispId(455)] get; }
        /// <summary>
        /// Read/write and of the same enum type as ProbeResultType, so the same enum values serve
        /// both.
        /// </summary>
        [DispId(458)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSProbeResultType ProbeResultSubType { [MethodImpl(MethodImplOptions.InternalCall), DispId(458)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(458)] [param: In] set; }
        /// <summary>
        /// ContourStart (459), ContourEnd (460) and ActiveContour (461) are independent uints;
        /// nothing here keeps Start at or below End or ActiveContour between them, so writing 5, 2
        /// and 9 is accepted on the managed side.
        /// </summary>
        [DispId(459)]
        public virtual extern uint ContourStart { [MethodImpl(MethodImplOptions.InternalCall), DispId(459)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(459)] [param: In] set; }
        /// <summary>
        /// Read/write uint at DispId 460.
        /// </summary>
        [DispId(460)]
        public virtual extern uint ContourEnd { [MethodImpl(MethodImplOptions.InternalCall), DispId(460)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(460)] [param: In] set; }
        /// <summary>
        /// Read/write uint at DispId 461.
        /// </summary>
        [DispId(461)]
        public virtual extern uint ActiveContour { [MethodImpl(MethodImplOptions.InternalCall), DispId(461)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(461)] [param: In] set; }
        /// <summary>
        /// Index-based getter at DispId 462.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(462)]
        public virtual extern double get_SequenceFractureResult([In] int index);
        /// <summary>
        /// VolumeResult (463) has its series getter at 464 and Max/Min at 465–466, named MaxVolume
        /// and MinVolume without the Result suffix.
        /// </summary>
        [DispId(463)]
        public virtual extern double VolumeResult { [MethodImpl(MethodImplOptions.InternalCall), DispId(463)] get; }
        /// <summary>
        /// Index-based getter at DispId 464.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(464)]
        public virtual extern double get_SequenceVolumeResult([In] int index);
        /// <summary>
        /// Read-only double at DispId 465.
        /// </summary>
        [DispId(465)]
        public virtual extern double MaxVolume { [MethodImpl(MethodImplOptions.InternalCall), DispId(465)] get; }
        /// <summary>
        /// Read-only double at DispId 466.
        /// </summary>
        [DispId(466)]
        public virtual extern double MinVolume { [MethodImpl(MethodImplOptions.InternalCall), DispId(466)] get; }
        /// <summary>
        /// Read/write uint at DispId 467, separate from SetNumber (403), so a caller setting both
        /// makes two calls.
        /// </summary>
        [DispId(467)]
        public virtual extern uint RpmSetNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(467)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(467)] [param: In] set; }
        /// <summary>
        /// Internal, PlasticWork, Hourglass and Contact energies each take a run of four numbered
        /// value, Min, Max, series, e.g. 468–471; Min comes before Max here, the reverse of most
        /// earlier pairs.
        /// </summary>
        [DispId(468)]
        public virtual extern double InternalEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(468)] get; }
        /// <summary>
        /// Read-only double at DispId 469.
        /// </summary>
        [DispId(469)]
        public virtual extern double MinInternalEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(469)] get; }
        /// <summary>
        /// Read-only double at DispId 470.
        /// </summary>
        [DispId(470)]
        public virtual extern double MaxInternalEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(470)] get; }
        /// <summary>
        /// Index-based getter at DispId 471.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(471)]
        public virtual extern double get_SequenceInternalEnergy([In] int index);
        /// <summary>
        /// Same four-member run at DispIds 472–475, Min before Max.
        /// </summary>
        [DispId(472)]
        public virtual extern double PlasticWork { [MethodImpl(MethodImplOptions.InternalCall), DispId(472)] get; }
        /// <summary>
        /// Read-only double at DispId 473.
        /// </summary>
        [DispId(473)]
        public virtual extern double MinPlasticWork { [MethodImpl(MethodImplOptions.InternalCall), DispId(473)] get; }
        /// <summary>
        /// Read-only double at DispId 474.
        /// </summary>
        [DispId(474)]
        public virtual extern double MaxPlasticWork { [MethodImpl(MethodImplOptions.InternalCall), DispId(474)] get; }
        /// <summary>
        /// Index-based getter at DispId 475.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(475)]
        public virtual extern double get_SequencePlasticWork([In] int index);
        /// <summary>
        /// Same four-member run at DispIds 476–479.
        /// </summary>
        [DispId(476)]
        public virtual extern double HourglassEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(476)] get; }
        /// <summary>
        /// Read-only double at DispId 477.
        /// </summary>
        [DispId(477)]
        public virtual extern double MinHourglassEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(477)] get; }
        /// <summary>
        /// Read-only double at DispId 478.
        /// </summary>
        [DispId(478)]
        public virtual extern double MaxHourglassEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(478)] get; }
        /// <summary>
        /// Index-based getter at DispId 479.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(479)]
        public virtual extern double get_SequenceHourglassEnergy([In] int index);
        /// <summary>
        /// Same four-member run at DispIds 480–483.
        /// </summary>
        [DispId(480)]
        public virtual extern double ContactEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(480)] get; }
        /// <summary>
        /// Read-only double at DispId 481.
        /// </summary>
        [DispId(481)]
        public virtual extern double MinContactEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(481)] get; }
        /// <summary>
        /// Read-only double at DispId 482.
        /// </summary>
        [DispId(482)]
        public virtual extern double MaxContactEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(482)] get; }
        /// <summary>
        /// Index-based getter at DispId 483.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(483)]
        public virtual extern double get_SequenceContactEnergy([In] int index);
        /// <summary>
        /// Read/write enum at DispId 484; a value outside the enum's names still crosses as its
        /// integer.
        /// </summary>
        [DispId(484)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactForceType ContactForceType { [MethodImpl(MethodImplOptions.InternalCall), DispId(484)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(484)] [param: In] set; }
        /// <summary>
        /// Takes no arguments and returns nothing; a caller can read WasSolvedFromGraphics
        /// afterwards to see its effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(485)]
        public virtual extern void ClearWasSolvedFromGraphics();
        /// <summary>
        /// Read/write enum at DispId 486; the enum type's name is used exactly as declared in
        /// DSObjectTypes.
        /// </summary>
        [DispId(486)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSResulDataProcessingEvaluationType ResultDataProcessingEvaluation { [MethodImpl(MethodImplOptions.InternalCall), DispId(486)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(486)] [param: In] set; }
        /// <summary>
        /// ReactionCharge (487–489) and ElectricalImpedance (490–492) each give a value, Max and
        /// Min, and the Imag-prefixed versions follow at 493–498 in the same layout.
        /// </summary>
        [DispId(487)]
        public virtual extern double ReactionCharge { [MethodImpl(MethodImplOptions.InternalCall), DispId(487)] get; }
        /// <summary>
        /// Read-only double at DispId 488.
        /// </summary>
        [DispId(488)]
        public virtual extern double MaxReactionCharge { [MethodImpl(MethodImplOptions.InternalCall), DispId(488)] get; }
        /// <summary>
        /// Read-only double at DispId 489.
        /// </summary>
        [DispId(489)]
        public virtual extern double MinReactionCharge { [MethodImpl(MethodImplOptions.InternalCall), DispId(489)] get; }
        /// <summary>
        /// Read-only double at DispId 490.
        /// </summary>
        [DispId(490)]
        public virtual extern double ElectricalImpedance { [MethodImpl(MethodImplOptions.InternalCall), DispId(490)] get; }
        /// <summary>
        /// Read-only double at DispId 491.
        /// </summary>
        [DispId(491)]
        public virtual extern double MaxElectricalImpedance { [MethodImpl(MethodImplOptions.InternalCall), DispId(491)] get; }
        /// <summary>
        /// Read-only double at DispId 492.
        /// </summary>
        [DispId(492)]
        public virtual extern double MinElectricalImpedance { [MethodImpl(MethodImplOptions.InternalCall), DispId(492)] get; }
        /// <summary>
        /// Read-only double at DispId 493; the Imag-prefixed values have no index-based getters
        /// declared in this class.
        /// </summary>
        [DispId(493)]
        public virtual extern double ImagReactionCharge { [MethodImpl(MethodImplOptions.InternalCall), DispId(493)] get; }
        /// <summary>
        /// Read-only double at DispId 494.
        /// </summary>
        [DispId(494)]
        public virtual extern double MaxImagReactionCharge { [MethodImpl(MethodImplOptions.InternalCall), DispId(494)] get; }
        /// <summary>
        /// Read-only double at DispId 495.
        /// </summary>
        [DispId(495)]
        public virtual extern double MinImagReactionCharge { [MethodImpl(MethodImplOptions.InternalCall), DispId(495)] get; }
        /// <summary>
        /// Read-only double at DispId 496.
        /// </summary>
        [DispId(496)]
        public virtual extern double ImagElectricalImpedance { [MethodImpl(MethodImplOptions.InternalCall), DispId(496)] get; }
        /// <summary>
        /// Read-only double at DispId 497.
        /// </summary>
        [DispId(497)]
        public virtual extern double MaxImagElectricalImpedance { [MethodImpl(MethodImplOptions.InternalCall), DispId(497)] get; }
        /// <summary>
        /// Read-only double at DispId 498.
        /// </summary>
        [DispId(498)]
        public virtual extern double MinImagElectricalImpedance { [MethodImpl(MethodImplOptions.InternalCall), DispId(498)] get; }
        /// <summary>
        /// Index-based getter at DispId 499, for the series paired with ReactionCharge.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(499)]
        public virtual extern double get_SequenceReactionCharge([In] int index);
        /// <summary>
        /// Index-based getter at DispId 500, for the series paired with ElectricalImpedance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(500)]
        public virtual extern double get_SequenceElectricalImpedance([In] int index);
        /// <summary>
        /// DampingEnergy (501–503), QualityFactor (504–506) and
        /// ElectromechanicalCouplingCoefficient (507–509) each give a value, Max and Min, numbered
        /// in that order.
        /// </summary>
        [DispId(501)]
        public virtual extern double DampingEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(501)] get; }
        /// <summary>
        /// Read-only double at DispId 502.
        /// </summary>
        [DispId(502)]
        public virtual extern double MaxDampingEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(502)] get; }
        /// <summary>
        /// Read-only double at DispId 503.
        /// </summary>
        [DispId(503)]
        public virtual extern double MinDampingEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(503)] get; }
        /// <summary>
        /// Read-only double at DispId 504.
        /// </summary>
        [DispId(504)]
        public virtual extern double QualityFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(504)] get; }
        /// <summary>
        /// Read-only double at DispId 505.
        /// </summary>
        [DispId(505)]
        public virtual extern double MaxQualityFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(505)] get; }
        /// <summary>
        /// Read-only double at DispId 506.
        /// </summary>
        [DispId(506)]
        public virtual extern double MinQualityFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(506)] get; }
        /// <summary>
        /// Read-only double at DispId 507.
        /// </summary>
        [DispId(507)]
        public virtual extern double ElectromechanicalCouplingCoefficient { [MethodImpl(MethodImplOptions.InternalCall), DispId(507)] get; }
        /// <summary>
        /// Read-only double at DispId 508.
        /// </summary>
        [DispId(508)]
        public virtual extern double MaxElectromechanicalCouplingCoefficient { [MethodImpl(MethodImplOptions.InternalCall), DispId(508)] get; }
        /// <summary>
        /// Read-only double at DispId 509.
        /// </summary>
        [DispId(509)]
        public virtual extern double MinElectromechanicalCouplingCoefficient { [MethodImpl(MethodImplOptions.InternalCall), DispId(509)] get; }
        /// <summary>
        /// Index-based getter at DispId 510.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(510)]
        public virtual extern double get_SequenceDampingEnergy([In] int index);
        /// <summary>
        /// One index-based getter at DispId 511 serves both QualityFactor and
        /// ElectromechanicalCouplingCoefficient; which of the two a call returns is decided by the
        /// COM object, since the signature takes only the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(511)]
        public virtual extern double get_SequenceQualityFactorOrElectromechanicalCouplingCoeff([In] int index);
    }
}
