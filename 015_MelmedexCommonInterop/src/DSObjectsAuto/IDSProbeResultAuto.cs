/*
 * Declares a dual COM interface through which managed code reads and configures a native
 * probe-result object. No managed logic runs here: every call crosses into the COM object behind a
 * runtime callable wrapper. Early-bound calls go through vtable slots that follow IDispatch's own
 * methods in declaration order, while the DispId numbers serve IDispatch::Invoke callers. The two
 * orderings differ, so the declaration order has to match the native layout. Members fall into
 * groups: tree links returned as IDispatch objects, read-write settings, read-only values (many
 * with Max and Min companions), indexed get_Sequence methods, DispId-keyed lookups and tag members
 * numbered from 10002. Strings cross as BSTRs, and a failing HRESULT from any call surfaces as an
 * exception.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The GUID is the interface ID used when a COM object is cast to this type. The runtime sends
    /// it to QueryInterface, so changing it makes such casts throw InvalidCastException even when
    /// the underlying object is unchanged.
    /// </summary>
    [Guid("0059e9b9-b178-4d63-9216-ba03e1c2726c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
    public interface IDSProbeResultAuto
    {
        /// <summary>
        /// The DispId is given on the property and repeated on each accessor. Get and put share
        /// DISPID 1 and are told apart by the invoke kind, property-get versus property-put.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // The native side hands back a BSTR, which the runtime copies into a managed string
            // and then frees. A null BSTR arrives as a null string, so callers comparing Name
            // should allow for null.
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // [In] makes the string one-way. The runtime builds a temporary BSTR for the call and
            // frees it on return, so the native side owns nothing it does not copy.
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Declaring ID as get-only produces a single vtable slot. Adding a setter here would
        /// insert a slot and shift every later member, and early-bound calls to those members would
        /// then reach the wrong native method.
        /// </summary>
        [DispId(2)]
        int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Marshaled as IDispatch, the result comes back typed as object. Callers cast it to a
        /// known interface, which triggers QueryInterface, or use dynamic, which goes through
        /// Invoke. A null native pointer yields null.
        /// </summary>
        [DispId(4)]
        object Parent {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// The wrapper around the returned object keeps a native reference alive until it is
        /// collected. Marshal.ReleaseComObject or FinalReleaseComObject drops that reference
        /// earlier when deterministic release matters.
        /// </summary>
        [DispId(5)]
        object Children {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(6)]
        object Parameters {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// The eObjectState value crosses as its underlying integer. .NET does not check enum
        /// ranges, so a native number with no named member still arrives as that number and falls
        /// through any switch without a matching case.
        /// </summary>
        [DispId(7)]
        eObjectState State { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Comments carries DispId 10 directly after DispId 7. DispId 8 (ParameterSet) is declared
        /// much further down, which shows the declaration order follows the vtable, not the DispId
        /// sequence. Sorting the members by DispId would break early-bound calls.
        /// </summary>
        [DispId(10)]
        object Comments {
            [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(11)]
        object Figures {
            [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// AddComment is a method, so late-bound callers invoke DISPID 12 as a method rather than a
        /// property. Its IDispatch result is wrapped like Parent's, and a failing HRESULT becomes a
        /// COMException instead of a null return.
        /// </summary>
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        /// <summary>
        /// A discarded return value still leaves a wrapper holding a native reference until the
        /// garbage collector runs. Callers that do not need the result can release it explicitly.
        /// </summary>
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        /// <summary>
        /// The same DSProbeResultType enum is used by JointResultOutputType (DispId 292) and
        /// ProbeResultSubType (DispId 458), and both of those can be set. This property can only be
        /// read.
        /// </summary>
        [DispId(14)]
        DSProbeResultType ProbeResultType { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// DispId jumps from 14 to 47 here and back to 15 at OrientationCoordinateSystem. A new
        /// member therefore takes its DispId from the native definition and cannot be inferred from
        /// its neighbours.
        /// </summary>
        [DispId(47)]
        DSLocationDefinitionMethod LocationMethod
        {
            // The trailing space after the attribute list has no effect. The getter and setter
            // both carry DispId 47, matching the property.
            [DispId(47), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(47), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// This declaration puts no range on the int. Any limit is enforced behind the COM call,
        /// and a rejected value shows up only if the native side returns a failing HRESULT.
        /// </summary>
        [DispId(181)]
        int BoundaryConditionSelection
        {
            [DispId(181), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(181), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// A bool on a COM interface member marshals as VARIANT_BOOL by default. Setting true sends
        /// -1 and false sends 0, and any nonzero value read back arrives as true.
        /// </summary>
        [DispId(293)]
        bool UseJointCoordinateSystem
        {
            [DispId(293), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(293), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 15 is declared after DispId 293, another case where vtable position and DispId
        /// order disagree. Moving this block would silently swap calls with its neighbours.
        /// </summary>
        [DispId(15)]
        int OrientationCoordinateSystem
        {
            [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// MomentsAtSummationPoint is a read-write bool with DispId 272, even though its
        /// neighbours' current values sit in the 16 to 46 range.
        /// </summary>
        [DispId(272)]
        bool MomentsAtSummationPoint
        {
            [DispId(272), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(272), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// The property is write-only, so only a put slot exists and the value set cannot be read
        /// back through this interface. A managed object passed here is exposed to native code
        /// through a COM callable wrapper offering IDispatch. Passing null sends a null pointer.
        /// </summary>
        [DispId(48)]
        object LocationGeometry {  [DispId(48), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Reading this property and setting it use the same DispId 292, separated only by invoke
        /// kind. The value crosses as the enum's underlying integer.
        /// </summary>
        [DispId(292)]
        DSProbeResultType JointResultOutputType
        {
            [DispId(292), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(292), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// DSProbeDisplayFilter values cross as their underlying integer, so a value cast from an
        /// int without a named member still reaches native code unchanged.
        /// </summary>
        [DispId(185)]
        DSProbeDisplayFilter DisplayFilter
        {
            [DispId(185), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(185), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// SelFreqRangeType, SelFreqRangeMin and SelFreqRangeMax are three independent properties
        /// at DispIds 189 to 191. Nothing here ties the minimum to the maximum, so setting them in
        /// any order is accepted by the interface itself.
        /// </summary>
        [DispId(189)]
        DSProbeSelFreqRangeType SelFreqRangeType
        {
            [DispId(189), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(189), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Doubles cross by value as 8-byte floating-point numbers with no conversion, so NaN and
        /// infinities pass through as they are.
        /// </summary>
        [DispId(190)]
        double SelFreqRangeMin
        {
            [DispId(190), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(190), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(191)]
        double SelFreqRangeMax
        {
            [DispId(191), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(191), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// TimeDisplayType (183) and DisplayTime (182) are declared type-first even though the
        /// DispIds run the other way, which again reflects vtable order.
        /// </summary>
        [DispId(183)]
        DSTimeDisplayType TimeDisplayType
        {
            [DispId(183), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(183), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(182)]
        double DisplayTime
        {
            [DispId(182), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(182), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The uint maps to an unsigned 32-bit value, so a negative int has to be cast explicitly
        /// before assignment. Such a cast wraps, for example -1 becomes 4294967295.
        /// </summary>
        [DispId(184)]
        uint SequenceNumber
        {
            [DispId(184), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(184), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The attribute order inside the brackets, MethodImpl before DispId, means the same as the
        /// reverse order used elsewhere.
        /// </summary>
        [DispId(16)]
        double DeformationXAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; }
        [DispId(17)]
        double DeformationYAxis { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(18)]
        double DeformationZAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; }
        /// <summary>
        /// Each read of a getter like this is a round trip to the native object. Code that uses a
        /// value several times can read it once into a local.
        /// </summary>
        [DispId(19)]
        double TotalDeformation { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(20)]
        double NormalStressXAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        [DispId(21)]
        double NormalStressYAxis { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(22)]
        double NormalStressZAxis { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(23)]
        double ShearStressXYPlane { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(24)]
        double ShearStressYZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }
        [DispId(25)]
        double ShearStressXZPlane { [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The current-value getters from DispId 16 to 46 run in one unbroken sequence. Their Max
        /// and Min companions and their get_Sequence counterparts keep the same order in later
        /// blocks.
        /// </summary>
        [DispId(26)]
        double EquivalentStress { [DispId(26), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(27)]
        double MaxPrincipalStress { [DispId(27), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(28)]
        double MiddlePrincipalStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] get; }
        [DispId(29)]
        double MinPrincipalStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] get; }
        [DispId(30)]
        double StressIntensity { [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(31)]
        double NormalStrainXAxis { [DispId(31), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(32)]
        double NormalStrainYAxis { [DispId(32), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(33)]
        double NormalStrainZAxis { [DispId(33), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(34)]
        double ShearStrainXYPlane { [DispId(34), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(35)]
        double ShearStrainYZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(35)] get; }
        [DispId(36)]
        double ShearStrainXZPlane { [DispId(36), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(37)]
        double EquivalentStrain { [DispId(37), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(38)]
        double MaxPrincipalStrain { [DispId(38), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(39)]
        double MiddlePrincipalStrain { [DispId(39), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(40)]
        double MinPrincipalStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] get; }
        [DispId(41)]
        double StrainIntensity { [DispId(41), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Temperature has DispId 42. Its companions are MaxTemperature 105, MinTemperature 106 and
        /// get_SequenceTemperature 143.
        /// </summary>
        [DispId(42)]
        double Temperature { [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] get; }
        [DispId(43)]
        double HeatFluxX { [DispId(43), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(44)]
        double HeatFluxY { [DispId(44), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(45)]
        double HeatFluxZ { [DispId(45), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(46)]
        double HeatFluxTotal { [DispId(46), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// LocationCoordinateSystem (52) comes before LocationX, LocationY and LocationZ (49 to 51)
        /// in the declaration, so keeping the vtable intact means leaving these four members in
        /// this order.
        /// </summary>
        [DispId(52)]
        int LocationCoordinateSystem
        {
            [DispId(52), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(52), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// LocationX, LocationY and LocationZ are get-only doubles. HasLocation at DispId 156 is a
        /// separate bool read through its own call.
        /// </summary>
        [DispId(49)]
        double LocationX { [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] get; }
        [DispId(50)]
        double LocationY { [DispId(50), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(51)]
        double LocationZ { [DispId(51), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// MinMaxOutputType, with DispId 239, sits between the location members and the Max/Min
        /// block. It is a read-write enum.
        /// </summary>
        [DispId(239)]
        DSMinMax MinMaxOutputType
        {
            [DispId(239), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(239), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// From DispId 53 to 114 the Max getter takes the odd number and the matching Min the
        /// following even one. For example, MaxNormalStressXAxis is 61 and MinNormalStressXAxis is
        /// 62.
        /// </summary>
        [DispId(53)]
        double MaxXDeformation { [DispId(53), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(54)]
        double MinXDeformation { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] get; }
        [DispId(55)]
        double MaxYDeformation { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }
        [DispId(56)]
        double MinYDeformation { [DispId(56), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(57)]
        double MaxZDeformation { [MethodImpl(MethodImplOptions.InternalCall), DispId(57)] get; }
        [DispId(58)]
        double MinZDeformation { [DispId(58), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(59)]
        double MaxTotalDeformation { [MethodImpl(MethodImplOptions.InternalCall), DispId(59)] get; }
        [DispId(60)]
        double MinTotalDeformation { [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(61)]
        double MaxNormalStressXAxis { [DispId(61), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(62)]
        double MinNormalStressXAxis { [DispId(62), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(63)]
        double MaxNormalStressYAxis { [DispId(63), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(64)]
        double MinNormalStressYAxis { [DispId(64), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(65)]
        double MaxNormalStressZAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }
        [DispId(66)]
        double MinNormalStressZAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] get; }
        [DispId(67)]
        double MaxShearStressXYPlane { [DispId(67), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(68)]
        double MinShearStressXYPlane { [DispId(68), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(69)]
        double MaxShearStressYZPlane { [DispId(69), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(70)]
        double MinShearStressYZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] get; }
        [DispId(71)]
        double MaxShearStressXZPlane { [DispId(71), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(72)]
        double MinShearStressXZPlane { [DispId(72), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(73)]
        double MaxEquivalentStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(73)] get; }
        [DispId(74)]
        double MinEquivalentStress { [DispId(74), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Here the Max and Min prefixes are placed on the MaxPrincipalStress name itself, giving
        /// MaxMaxPrincipalStress at 75 and MinMaxPrincipalStress at 76. The odd/even pairing still
        /// holds.
        /// </summary>
        [DispId(75)]
        double MaxMaxPrincipalStress { [DispId(75), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(76)]
        double MinMaxPrincipalStress { [DispId(76), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(77)]
        double MaxMiddlePrincipalStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(77)] get; }
        [DispId(78)]
        double MinMiddlePrincipalStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(78)] get; }
        [DispId(79)]
        double MaxMinPrincipalStress { [DispId(79), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(80)]
        double MinMinPrincipalStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] get; }
        [DispId(81)]
        double MaxStressIntensity { [MethodImpl(MethodImplOptions.InternalCall), DispId(81)] get; }
        [DispId(82)]
        double MinStressIntensity { [DispId(82), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(83)]
        double MaxNormalStrainXAxis { [DispId(83), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(84)]
        double MinNormalStrainXAxis { [DispId(84), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(85)]
        double MaxNormalStrainYAxis { [DispId(85), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(86)]
        double MinNormalStrainYAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(86)] get; }
        [DispId(87)]
        double MaxNormalStrainZAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(87)] get; }
        [DispId(88)]
        double MinNormalStrainZAxis { [MethodImpl(MethodImplOptions.InternalCall), DispId(88)] get; }
        [DispId(89)]
        double MaxShearStrainXYPlane { [DispId(89), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(90)]
        double MinShearStrainXYPlane { [DispId(90), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(91)]
        double MaxShearStrainYZPlane { [DispId(91), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(92)]
        double MinShearStrainYZPlane { [MethodImpl(MethodImplOptions.InternalCall), DispId(92)] get; }
        [DispId(93)]
        double MaxShearStrainXZPlane { [DispId(93), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(94)]
        double MinShearStrainXZPlane { [DispId(94), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(95)]
        double MaxEquivalentStrain { [DispId(95), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(96)]
        double MinEquivalentStrain { [DispId(96), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(97)]
        double MaxMaxPrincipalStrain { [DispId(97), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(98)]
        double MinMaxPrincipalStrain { [DispId(98), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(99)]
        double MaxMiddlePrincipalStrain { [DispId(99), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(100)]
        double MinMiddlePrincipalStrain { [DispId(100), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(101)]
        double MaxMinPrincipalStrain { [DispId(101), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(102)]
        double MinMinPrincipalStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] get; }
        [DispId(103)]
        double MaxStrainIntensity { [DispId(103), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(104)]
        double MinStrainIntensity { [DispId(104), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// MaxTemperature (105) and MinTemperature (106) keep the pairing. The block ends at
        /// MaxHeatFluxTotal 113 and MinHeatFluxTotal 114.
        /// </summary>
        [DispId(105)]
        double MaxTemperature { [DispId(105), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(106)]
        double MinTemperature { [DispId(106), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(107)]
        double MaxHeatFluxX { [DispId(107), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(108)]
        double MinHeatFluxX { [DispId(108), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(109)]
        double MaxHeatFluxY { [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] get; }
        [DispId(110)]
        double MinHeatFluxY { [DispId(110), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(111)]
        double MaxHeatFluxZ { [DispId(111), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(112)]
        double MinHeatFluxZ { [DispId(112), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(113)]
        double MaxHeatFluxTotal { [DispId(113), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(114)]
        double MinHeatFluxTotal { [MethodImpl(MethodImplOptions.InternalCall), DispId(114)] get; }
        /// <summary>
        /// NumPoints is unsigned, while the get_Sequence methods take a signed int index. A loop
        /// mixing the two needs an explicit cast, such as (int)NumPoints.
        /// </summary>
        [DispId(115)]
        uint NumPoints { [DispId(115), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The get_ prefix is the form COM uses for a parameterized property getter. C# has no
        /// named indexed properties, so it is called as a method, for example get_XAxisData(3). An
        /// index the native side rejects comes back as a COMException.
        /// </summary>
        [DispId(116)]
        double get_XAxisData([In]int index);
        [DispId(117)]
        double get_SequenceXDeformation([In]int index);
        [DispId(118)]
        double get_SequenceYDeformation([In]int index);
        [DispId(119)]
        double get_SequenceZDeformation([In]int index);
        [DispId(120)]
        double get_SequenceTotalDeformation([In]int index);
        [DispId(121)]
        double get_SequenceNormalStressXAxis([In]int index);
        [DispId(122)]
        double get_SequenceNormalStressYAxis([In]int index);
        [DispId(123)]
        double get_SequenceNormalStressZAxis([In]int index);
        [DispId(124)]
        double get_SequenceShearStressXYPlane([In]int index);
        [DispId(125)]
        double get_SequenceShearStressYZPlane([In]int index);
        [DispId(126)]
        double get_SequenceShearStressXZPlane([In]int index);
        [DispId(127)]
        double get_SequenceEquivalentStress([In]int index);
        [DispId(128)]
        double get_SequenceMaxPrincipalStress([In]int index);
        [DispId(129)]
        double get_SequenceMiddlePrincipalStress([In]int index);
        [DispId(130)]
        double get_SequenceMinPrincipalStress([In]int index);
        /// <summary>
        /// The space in "[In] int" is only formatting. The index still crosses by value as a 32-bit
        /// signed integer.
        /// </summary>
        [DispId(131)]
        double get_SequenceStressIntensity([In] int index);
        [DispId(132)]
        double get_SequenceNormalStrainXAxis([In]int index);
        [DispId(133)]
        double get_SequenceNormalStrainYAxis([In]int index);
        [DispId(134)]
        double get_SequenceNormalStrainZAxis([In]int index);
        [DispId(135)]
        double get_SequenceShearStrainXYPlane([In]int index);
        [DispId(136)]
        double get_SequenceShearStrainYZPlane([In]int index);
        [DispId(137)]
        double get_SequenceShearStrainXZPlane([In]int index);
        [DispId(138)]
        double get_SequenceEquivalentStrain([In]int index);
        [DispId(139)]
        double get_SequenceMaxPrincipalStrain([In]int index);
        [DispId(140)]
        double get_SequenceMiddlePrincipalStrain([In]int index);
        [DispId(141)]
        double get_SequenceMinPrincipalStrain([In]int index);
        [DispId(142)]
        double get_SequenceStrainIntensity([In]int index);
        [DispId(143)]
        double get_SequenceTemperature([In]int index);
        [DispId(144)]
        double get_SequenceHeatFluxX([In]int index);
        [DispId(145)]
        double get_SequenceHeatFluxY([In]int index);
        [DispId(146)]
        double get_SequenceHeatFluxZ([In]int index);
        [DispId(147)]
        double get_SequenceHeatFluxTotal([In]int index);
        /// <summary>
        /// FluxDensity and FieldIntensity getters use DispIds 148 to 155. Their get_Sequence
        /// methods are 349 to 356 further down, an offset of 201. For example, FluxDensityX 148
        /// pairs with get_SequenceFluxDensityX 349.
        /// </summary>
        [DispId(148)]
        double FluxDensityX { [MethodImpl(MethodImplOptions.InternalCall), DispId(148)] get; }
        [DispId(149)]
        double FluxDensityY { [DispId(149), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(150)]
        double FluxDensityZ { [DispId(150), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(151)]
        double FluxDensityTotal { [DispId(151), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(152)]
        double FieldIntensityX { [DispId(152), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(153)]
        double FieldIntensityY { [DispId(153), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(154)]
        double FieldIntensityZ { [DispId(154), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(155)]
        double FieldIntensityTotal { [MethodImpl(MethodImplOptions.InternalCall), DispId(155)] get; }
        /// <summary>
        /// HasLocation is read separately from LocationX, LocationY and LocationZ. Nothing here
        /// makes those getters depend on it, so callers check it themselves if they rely on it.
        /// </summary>
        [DispId(156)]
        bool HasLocation { [DispId(156), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// ParameterSet holds DispId 8 but sits far from DispIds 7 and 10. Its place here fixes its
        /// vtable slot, whatever its DispId.
        /// </summary>
        [DispId(8)]
        object ParameterSet {
            [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Like LocationGeometry, GeometrySelection is write-only. GeometrySelectionString at
        /// DispId 172 is a separate read-only BSTR property, not a getter for this one.
        /// </summary>
        [DispId(157)]
        object GeometrySelection {[DispId(157), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(158)]
        bool HasValidGeometryData { [DispId(158), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(159)]
        DSProbeType ProbeType { [DispId(159), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// RotationX, RotationY and RotationZ are current values at DispIds 160 to 162. Their
        /// get_Sequence methods (169 to 171) are declared before their Max and Min getters (163 to
        /// 168).
        /// </summary>
        [DispId(160)]
        double RotationX { [DispId(160), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(161)]
        double RotationY { [DispId(161), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(162)]
        double RotationZ { [DispId(162), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(169)]
        double get_SequenceRotationX([In]int index);
        [DispId(170)]
        double get_SequenceRotationY([In]int index);
        [DispId(171)]
        double get_SequenceRotationZ([In] int index);
        /// <summary>
        /// The Max and Min rotation DispIds interleave across axes: MaxRotationX 163 is followed by
        /// MinRotationX 166, then MaxRotationY 164. The declaration order therefore cannot be
        /// rebuilt from the numbers.
        /// </summary>
        [DispId(163)]
        double MaxRotationX { [DispId(163), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(166)]
        double MinRotationX { [MethodImpl(MethodImplOptions.InternalCall), DispId(166)] get; }
        [DispId(164)]
        double MaxRotationY { [MethodImpl(MethodImplOptions.InternalCall), DispId(164)] get; }
        [DispId(167)]
        double MinRotationY { [MethodImpl(MethodImplOptions.InternalCall), DispId(167)] get; }
        [DispId(165)]
        double MaxRotationZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(165)] get; }
        [DispId(168)]
        double MinRotationZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(168)] get; }
        /// <summary>
        /// The returned BSTR is copied into a managed string and freed by the runtime, so the
        /// string stays valid after later calls on this object.
        /// </summary>
        [DispId(172)]
        string GeometrySelectionString { [DispId(172), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Images (173) and AddImage (174) follow the same property-plus-method pattern as
        /// Comments/AddComment (10, 12) and Figures/AddFigure (11, 13).
        /// </summary>
        [DispId(173)]
        object Images {
            [DispId(173), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(174)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        /// <summary>
        /// ReactionHeat, its Max, its Min and its get_Sequence method take four consecutive
        /// DispIds, 175 to 178, in the order value, Max, Min, Sequence.
        /// </summary>
        [DispId(175)]
        double ReactionHeat { [DispId(175), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(176)]
        double MaxReactionHeat { [DispId(176), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(177)]
        double MinReactionHeat { [MethodImpl(MethodImplOptions.InternalCall), DispId(177)] get; }
        [DispId(178)]
        double get_SequenceReactionHeat([In]int index);
        /// <summary>
        /// JouleHeat repeats the four-member pattern at DispIds 192 to 195, placed after the lookup
        /// and selection numbers 179 to 191.
        /// </summary>
        [DispId(192)]
        double JouleHeat { [MethodImpl(MethodImplOptions.InternalCall), DispId(192)] get; }
        [DispId(193)]
        double MaxJouleHeat { [DispId(193), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(194)]
        double MinJouleHeat { [DispId(194), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(195)]
        double get_SequenceJouleHeat([In]int index);
        /// <summary>
        /// The parameter is an int named dispid. This interface's own DispId numbers, such as 26 on
        /// EquivalentStress, are the kind of int values visible here. The result is an int whose
        /// meaning is not defined in this declaration.
        /// </summary>
        [DispId(179)]
        int get_UnitTypeByDispid([In]int dispid);
        /// <summary>
        /// The unit string comes back as a BSTR that the runtime frees after copying. A null BSTR
        /// arrives as a null string.
        /// </summary>
        [DispId(180)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In]int dispid);
        /// <summary>
        /// The vector group spans DispIds 240 to 255 in the order components, total, Max/Min pairs,
        /// then get_Sequence methods. For example, VectorXAxis is 240, MaxXVector 244, MinXVector
        /// 245 and get_SequenceXVector 252.
        /// </summary>
        [DispId(240)]
        double VectorXAxis { [DispId(240), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(241)]
        double VectorYAxis { [DispId(241), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(242)]
        double VectorZAxis { [DispId(242), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(243)]
        double TotalVector { [MethodImpl(MethodImplOptions.InternalCall), DispId(243)] get; }
        [DispId(244)]
        double MaxXVector { [DispId(244), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(245)]
        double MinXVector { [DispId(245), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(246)]
        double MaxYVector { [DispId(246), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(247)]
        double MinYVector { [DispId(247), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(248)]
        double MaxZVector { [MethodImpl(MethodImplOptions.InternalCall), DispId(248)] get; }
        [DispId(249)]
        double MinZVector { [DispId(249), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(250)]
        double MaxTotalVector { [DispId(250), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(251)]
        double MinTotalVector { [DispId(251), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(252)]
        double get_SequenceXVector([In]int index);
        [DispId(253)]
        double get_SequenceYVector([In]int index);
        [DispId(254)]
        double get_SequenceZVector([In]int index);
        [DispId(255)]
        double get_SequenceTotalVector([In] int index);
        /// <summary>
        /// The four energy values at DispIds 256 to 259 are followed by Max/Min pairs 260 to 267
        /// and get_Sequence methods 268 to 271. Each kind keeps the order potential, kinetic,
        /// dissipative, total.
        /// </summary>
        [DispId(256)]
        double PotentialEnergy { [DispId(256), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(257)]
        double KineticEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(257)] get; }
        [DispId(258)]
        double DissipativeEnergy { [DispId(258), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(259)]
        double TotalEnergy { [DispId(259), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(260)]
        double MaxPotentialEnergy { [DispId(260), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(261)]
        double MinPotentialEnergy { [DispId(261), MethodImpl(MethodImplOptions.InternalCall)] get;}
        [DispId(262)]
        double MaxKineticEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(262)] get; }
        [DispId(263)]
        double MinKineticEnergy { [DispId(263), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(264)]
        double MaxDissipativeEnergy { [DispId(264), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(265)]
        double MinDissipativeEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(265)] get; }
        [DispId(266)]
        double MaxTotalEnergy { [DispId(266), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(267)]
        double MinTotalEnergy { [DispId(267), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(268)]
        double get_SequencePotentialEnergy([In]int index);
        [DispId(269)]
        double get_SequenceKineticEnergy([In]int index);
        [DispId(270)]
        double get_SequenceDissipativeEnergy([In]int index);
        [DispId(271)]
        double get_SequenceTotalEnergy([In]int index);
        /// <summary>
        /// The spring members (273 to 288) use the grouped layout: four values, eight Max/Min
        /// getters with Max first, then four get_Sequence methods.
        /// </summary>
        [DispId(273)]
        double SpringForce { [DispId(273), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(274)]
        double SpringElongation { [DispId(274), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(275)]
        double SpringVelocity { [MethodImpl(MethodImplOptions.InternalCall), DispId(275)] get; }
        [DispId(276)]
        double SpringDampingForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(276)] get; }
        [DispId(277)]
        double MaxSpringForce { [DispId(277), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(278)]
        double MinSpringForce { [DispId(278), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(279)]
        double MaxSpringElongation { [DispId(279), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(280)]
        double MinSpringElongation { [DispId(280), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(281)]
        double MaxSpringVelocity { [DispId(281), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(282)]
        double MinSpringVelocity { [DispId(282), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(283)]
        double MaxSpringDampingForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(283)] get; }
        [DispId(284)]
        double MinSpringDampingForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(284)] get; }
        [DispId(285)]
        double get_SequenceSpringForce([In]int index);
        [DispId(286)]
        double get_SequenceSpringElongation([In]int index);
        [DispId(287)]
        double get_SequenceSpringVelocity([In]int index);
        [DispId(288)]
        double get_SequenceSpringDampingForce([In]int index);
        /// <summary>
        /// ReactionVoltage has value, Max and Min at 289 to 291. Its get_SequenceReactionVoltage is
        /// declared much later, at DispId 335.
        /// </summary>
        [DispId(289)]
        double ReactionVoltage { [DispId(289), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(290)]
        double MaxReactionVoltage { [MethodImpl(MethodImplOptions.InternalCall), DispId(290)] get; }
        [DispId(291)]
        double MinReactionVoltage { [DispId(291), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// NumComponents and get_ComponentStr carry no DispId. Early-bound calls reach them purely
        /// by vtable position, so their place between DispIds 291 and 294 matters.
        /// </summary>
        int NumComponents { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The component index crosses as a signed 32-bit int. The name comes back as a BSTR,
        /// copied and freed by the runtime.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ComponentStr([In] int lComponent);
        /// <summary>
        /// In the adjustment and preload block the Min getters (298, 299) are declared before the
        /// Max getters (300, 301). Earlier blocks put Max first, so no single pattern can be
        /// assumed when adding members.
        /// </summary>
        [DispId(294)]
        double AdjustmentReaction { [DispId(294), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(295)]
        double PreloadReaction { [DispId(295), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(296)]
        double get_SequenceAdjustmentReaction([In]int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(297)]
        double get_SequencePreloadReaction([In]int index);
        [DispId(298)]
        double MinAdjustmentReaction { [DispId(298), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(299)]
        double MinPreloadReaction { [DispId(299), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(300)]
        double MaxAdjustmentReaction { [DispId(300), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(301)]
        double MaxPreloadReaction { [MethodImpl(MethodImplOptions.InternalCall), DispId(301)] get; }
        /// <summary>
        /// The GenPlaneStrain group takes DispIds 302 to 317: four values, four Max, four Min, then
        /// four indexed getters. Each kind keeps the order fiber length change, MomentX, MomentY,
        /// Force.
        /// </summary>
        [DispId(302)]
        double GenPlaneStrainFiberLengthChange { [DispId(302), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(303)]
        double GenPlaneStrainMomentX { [DispId(303), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(304)]
        double GenPlaneStrainMomentY { [DispId(304), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(305)]
        double GenPlaneStrainForce { [DispId(305), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(306)]
        double GenPlaneStrainMaxFiberLengthChange { [DispId(306), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(307)]
        double GenPlaneStrainMaxMomentX { [DispId(307), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(308)]
        double GenPlaneStrainMaxMomentY { [DispId(308), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(309)]
        double GenPlaneStrainMaxForce { [DispId(309), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(310)]
        double GenPlaneStrainMinFiberLengthChange { [DispId(310), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(311)]
        double GenPlaneStrainMinMomentX { [MethodImpl(MethodImplOptions.InternalCall), DispId(311)] get; }
        [DispId(312)]
        double GenPlaneStrainMinMomentY { [MethodImpl(MethodImplOptions.InternalCall), DispId(312)] get; }
        [DispId(313)]
        double GenPlaneStrainMinForce { [DispId(313), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// These indexed getters put "Sequence" after the GenPlaneStrain prefix, unlike the
        /// get_Sequence... names elsewhere. Callers searching for get_Sequence will not find them.
        /// </summary>
        [DispId(314)]
        double get_GenPlaneStrainSequenceFiberLengthChange([In]int index);
        [DispId(315)]
        double get_GenPlaneStrainSequenceMomentX([In]int index);
        [DispId(316)]
        double get_GenPlaneStrainSequenceMomentY([In]int index);
        [DispId(317)]
        double get_GenPlaneStrainSequenceForce([In] int index);
        /// <summary>
        /// ContactSide is a read-write enum. Like the other enum-typed settings, it crosses as its
        /// underlying integer.
        /// </summary>
        [DispId(318)]
        DSContactSideScoping ContactSide
        {
            [DispId(318), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(318), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// The method returns a BSTR for a given DispId-valued int. Its own DispId, 186, sits in
        /// the block of selection and display settings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(186)]
        string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// The strain and external energy group declares its values as strain then external. The
        /// get_Sequence methods run external (325) then strain (326).
        /// </summary>
        [DispId(319)]
        double StrainEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(319)] get; }
        [DispId(320)]
        double ExternalEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(320)] get; }
        [DispId(321)]
        double MaxStrainEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(321)] get; }
        [DispId(322)]
        double MinStrainEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(322)] get; }
        [DispId(323)]
        double MaxExternalEnergy { [DispId(323), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(324)]
        double MinExternalEnergy { [MethodImpl(MethodImplOptions.InternalCall), DispId(324)] get; }
        [DispId(325)]
        double get_SequenceExternalEnergy([In]int index);
        [DispId(326)]
        double get_SequenceStrainEnergy([In]int index);
        /// <summary>
        /// Here the accessor attributes list MethodImpl before DispId. Both accessors still share
        /// DispId 327.
        /// </summary>
        [DispId(327)]
        ResultRelativityType ResultRelativity
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(327)] 
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(327)] 
            [param: In]
            set;
        }

        [DispId(328)]
        int NodeID { [MethodImpl(MethodImplOptions.InternalCall), DispId(328)] get; }
        /// <summary>
        /// RMSValue is 329, but RMSPercentage (453) and ExpFreqValue (452) are declared next with
        /// much higher DispIds. They were placed by vtable slot rather than by number.
        /// </summary>
        [DispId(329)]
        double RMSValue { [DispId(329), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(453)]
        double RMSPercentage { [DispId(453), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(452)]
        double ExpFreqValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(452)] get; }
        [DispId(330)]
        double ResultDistance { [DispId(330), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// MaxElectricPotential (333) is declared before MinElectricPotential (332). A late-bound
        /// caller using the numbers reaches the right member either way.
        /// </summary>
        [DispId(331)]
        double ElectricPotential { [MethodImpl(MethodImplOptions.InternalCall), DispId(331)] get; }
        [DispId(333)]
        double MaxElectricPotential { [MethodImpl(MethodImplOptions.InternalCall), DispId(333)] get; }
        [DispId(332)]
        double MinElectricPotential { [MethodImpl(MethodImplOptions.InternalCall), DispId(332)] get; }
        /// <summary>
        /// The get_Sequence methods from 334 to 343 run electric potential, reaction voltage,
        /// electric field X/Y/Z/total, then current density X/Y/Z/total.
        /// </summary>
        [DispId(334)]
        double get_SequenceElectricPotential([In]int index);
        [DispId(335)]
        double get_SequenceReactionVoltage([In]int index);
        [DispId(336)]
        double get_SequenceElectricFieldX([In]int index);
        [DispId(337)]
        double get_SequenceElectricFieldY([In] int index);
        [DispId(338)]
        double get_SequenceElectricFieldZ([In] int index);
        [DispId(339)]
        double get_SequenceElectricFieldTotal([In]int index);
        [DispId(340)]
        double get_SequenceCurrentDensityX([In]int index);
        [DispId(341)]
        double get_SequenceCurrentDensityY([In]int index);
        [DispId(342)]
        double get_SequenceCurrentDensityZ([In]int index);
        [DispId(343)]
        double get_SequenceCurrentDensityTotal([In] int index);
        /// <summary>
        /// RemotePointSelection is an unsigned 32-bit property at DispId 187, so negative values
        /// need an explicit, wrapping cast.
        /// </summary>
        [DispId(187)]
        uint RemotePointSelection
        {
            [DispId(187), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(187), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// Time, LoadStep and Substep are get-only, at DispIds 344 to 346.
        /// </summary>
        [DispId(344)]
        double Time { [DispId(344), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(345)]
        int LoadStep { [DispId(345), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(346)]
        int Substep { [DispId(346), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// IterationNumber is declared as double, while LoadStep and Substep are int. Converting it
        /// to an int needs an explicit cast, which truncates toward zero, for example 3.9 becomes
        /// 3.
        /// </summary>
        [DispId(347)]
        double IterationNumber { [DispId(347), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// SymmetryMultiplier is a read-write double. No range is declared, so any double,
        /// including zero or a negative value, passes to native code unchanged.
        /// </summary>
        [DispId(348)]
        double SymmetryMultiplier
        {
            [DispId(348), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(348), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }
        [DispId(349)]
        double get_SequenceFluxDensityX([In]int index);
        [DispId(350)]
        double get_SequenceFluxDensityY([In]int index);
        [DispId(351)]
        double get_SequenceFluxDensityZ([In]int index);
        [DispId(352)]
        double get_SequenceFluxDensityTotal([In]int index);
        [DispId(353)]
        double get_SequenceFieldIntensityX([In]int index);
        [DispId(354)]
        double get_SequenceFieldIntensityY([In]int index);
        [DispId(355)]
        double get_SequenceFieldIntensityZ([In]int index);
        [DispId(356)]
        double get_SequenceFieldIntensityTotal([In]int index);
        /// <summary>
        /// EmagCoEnergy (357 to 360) and EmagEdgeFlux (361 to 364) each follow the order value,
        /// Max, Min, Sequence.
        /// </summary>
        [DispId(357)]
        double EmagCoEnergy { [DispId(357), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(358)]
        double MaxEmagCoEnergy { [DispId(358), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(359)]
        double MinEmagCoEnergy { [DispId(359), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(360)]
        double get_SequenceEmagCoEnergy([In]int index);
        [DispId(361)]
        double EmagEdgeFlux { [DispId(361), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(362)]
        double MaxEmagEdgeFlux { [MethodImpl(MethodImplOptions.InternalCall), DispId(362)] get; }
        [DispId(363)]
        double MinEmagEdgeFlux { [DispId(363), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(364)]
        double get_SequenceEmagEdgeFlux([In] int index);
        /// <summary>
        /// WasSolvedFromGraphics can be set directly. ClearWasSolvedFromGraphics at DispId 485 is a
        /// separate method.
        /// </summary>
        [DispId(365)]
        bool WasSolvedFromGraphics
        {
            [DispId(365), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(365), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// The beam group (366 to 390) lists six values, then all six Max getters, then all six Min
        /// getters, rather than Max/Min pairs. For example, AxialForce is 366, MaxAxialForce 372
        /// and MinAxialForce 378.
        /// </summary>
        [DispId(366)]
        double AxialForce { [DispId(366), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(367)]
        double Torque { [MethodImpl(MethodImplOptions.InternalCall), DispId(367)] get; }
        [DispId(368)]
        double ShearForceAtI { [MethodImpl(MethodImplOptions.InternalCall), DispId(368)] get; }
        [DispId(369)]
        double ShearForceAtJ { [DispId(369), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(370)]
        double MomentAtI { [DispId(370), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(371)]
        double MomentAtJ { [DispId(371), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(372)]
        double MaxAxialForce { [DispId(372), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(373)]
        double MaxTorque { [DispId(373), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(374)]
        double MaxShearForceAtI { [DispId(374), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(375)]
        double MaxShearForceAtJ { [MethodImpl(MethodImplOptions.InternalCall), DispId(375)] get; }
        [DispId(376)]
        double MaxMomentAtI { [MethodImpl(MethodImplOptions.InternalCall), DispId(376)] get; }
        [DispId(377)]
        double MaxMomentAtJ { [DispId(377), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(378)]
        double MinAxialForce { [MethodImpl(MethodImplOptions.InternalCall), DispId(378)] get; }
        [DispId(379)]
        double MinTorque { [MethodImpl(MethodImplOptions.InternalCall), DispId(379)] get; }
        [DispId(380)]
        double MinShearForceAtI { [DispId(380), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(381)]
        double MinShearForceAtJ { [DispId(381), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(382)]
        double MinMomentAtI { [MethodImpl(MethodImplOptions.InternalCall), DispId(382)] get; }
        [DispId(383)]
        double MinMomentAtJ { [MethodImpl(MethodImplOptions.InternalCall), DispId(383)] get; }
        /// <summary>
        /// BeamConnectionSelection, an unsigned read-write property at 384, sits between the beam
        /// Min getters and the beam get_Sequence methods.
        /// </summary>
        [DispId(384)]
        uint BeamConnectionSelection
        {
            [DispId(384), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(384), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        [DispId(385)]
        double get_SequenceAxialForce([In]int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(386)]
        double get_SequenceTorque([In]int index);
        [DispId(387)]
        double get_SequenceShearForceAtI([In]int index);
        [DispId(388)]
        double get_SequenceShearForceAtJ([In]int index);
        [DispId(389)]
        double get_SequenceMomentAtI([In]int index);
        [DispId(390)]
        double get_SequenceMomentAtJ([In] int index);
        /// <summary>
        /// The radiation group starts at 392. It has four read-only doubles and no Max, Min or
        /// Sequence companions here.
        /// </summary>
        [DispId(392)]
        double NetRadiation { [MethodImpl(MethodImplOptions.InternalCall), DispId(392)] get; }
        [DispId(393)]
        double EmittedRadiation { [DispId(393), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(394)]
        double ReflectedRadiation { [DispId(394), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(395)]
        double IncidentRadiation { [DispId(395), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// AccelerationG is a bool marshaled as VARIANT_BOOL, so true crosses as -1.
        /// </summary>
        [DispId(396)]
        bool AccelerationG
        {
            [DispId(396), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(396), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// DoSnapToMesh and CanSnapToMesh are methods returning VARIANT_BOOL converted to bool. A
        /// failing HRESULT throws instead of returning false, so false means the native side
        /// reported false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(397)]
        bool DoSnapToMesh();
        [DispId(398)]
        bool CanSnapToMesh();
        /// <summary>
        /// The three coordinates cross by value as doubles. The method returns nothing, so a
        /// failure shows up only as an exception.
        /// </summary>
        [DispId(399)]
        void UpdateHitPoint([In]double x, [In]double y, [In]double z);
        /// <summary>
        /// UpdateRigidHitPoint takes no arguments. Its DispId, 451, sits just below ExpFreqValue's
        /// 452.
        /// </summary>
        [DispId(451)]
        void UpdateRigidHitPoint();
        /// <summary>
        /// Frequency, PhaseAngle and PhaseIncrement are read-write doubles at 404, 405 and 415.
        /// ActualFrequency (401) is a separate read-only value.
        /// </summary>
        [DispId(404)]
        double Frequency
        {
            [DispId(404), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(404), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        [DispId(405)]
        double PhaseAngle
        {
            [DispId(405), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(405), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        [DispId(415)]
        double PhaseIncrement
        {
            [DispId(415), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(415), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// Identifier is read and written as a BSTR. On set the runtime frees its temporary copy
        /// after the call, so native code must copy the text to keep it.
        /// </summary>
        [DispId(400)]
        string Identifier
        {
            [DispId(400), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)] 
            get;
            [DispId(400), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(401)]
        double ActualFrequency { [DispId(401), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// SetDriver (402) and SetNumber (403) are independent read-write properties. The interface
        /// does not order them, so either can be set first.
        /// </summary>
        [DispId(402)]
        DSSetDriverStyle SetDriver
        {
            [DispId(402), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(402), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        [DispId(403)]
        uint SetNumber
        {
            [DispId(403), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(403), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// IsSolved is a get-only bool. Reading it triggers nothing on the managed side beyond the
        /// COM call.
        /// </summary>
        [DispId(406)]
        bool IsSolved { [DispId(406), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The path crosses as a BSTR freed after the call, and a null filePath is sent as a null
        /// BSTR. The returned string is copied from a BSTR that the runtime frees.
        /// </summary>
        [DispId(407)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CreateTabbedFile([In][MarshalAs(UnmanagedType.BStr)]string filePath);
        /// <summary>
        /// Suppressed is a read-write bool with DispId 408, marshaled as VARIANT_BOOL.
        /// </summary>
        [DispId(408)]
        bool Suppressed
        {
            [DispId(408), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(408), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// ResultScopeBy (409), ResultScaleFactor (410) and ResultPSDProbability (411) are
        /// consecutive read-write settings with no constraints declared here.
        /// </summary>
        [DispId(409)]
        ResultScopeByType ResultScopeBy
        {
            [DispId(409), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(409), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        [DispId(410)]
        double ResultScaleFactor
        {
            [DispId(410), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(410), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }
        [DispId(411)]
        double ResultPSDProbability
        {
            [DispId(411), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(411), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// SpringConnectionSelection is unsigned, like BeamConnectionSelection and
        /// BearingConnectionSelection.
        /// </summary>
        [DispId(412)]
        uint SpringConnectionSelection
        {
            [DispId(412), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(412), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        /// <summary>
        /// get_Tag and set_Tag both carry DispId 10006, the get and put halves of one COM property
        /// indexed by a uint. They are declared as methods, get first, because their vtable slots
        /// come in that order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006), MethodImpl(MethodImplOptions.InternalCall)]
        string get_Tag([In]uint index);
        /// <summary>
        /// The new value crosses as a BSTR alongside the uint index. Late-bound callers reach it as
        /// a property-put on DispId 10006.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        void set_Tag([In]uint index, [In, MarshalAs(UnmanagedType.BStr)]string newVal);
        /// <summary>
        /// The tag members use DispIds 10002 to 10006: TagCount 10002, AddTag 10003, RemoveTag
        /// 10004, get_IsTagInUse 10005, Tag 10006. They are interleaved with SurfaceArea at 413.
        /// </summary>
        [DispId(10003), MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)]string newVal);
        [DispId(413)]
        double SurfaceArea { [MethodImpl(MethodImplOptions.InternalCall), DispId(413)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10004)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)]string tagToRemove);
        /// <summary>
        /// The tag name crosses as a BSTR. The bool result comes back as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10005)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)]string tagToCheck);
        /// <summary>
        /// TagCount and the get_Tag index are both uint, so counting loops need no cast between
        /// them.
        /// </summary>
        [DispId(10002)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(10002)] get; }
        /// <summary>
        /// RenameBasedOnDefinition takes nothing and returns nothing. Its effect is visible only
        /// through later reads such as Name.
        /// </summary>
        [DispId(414)]
        void RenameBasedOnDefinition();
        /// <summary>
        /// DoesProbeHaveComplexResult has no DispId, so early-bound calls depend only on its
        /// position here.
        /// </summary>
        bool DoesProbeHaveComplexResult { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// EditorBrowsable Never only hides the method from IntelliSense. It can still be called,
        /// and it has no DispId, so it too is reached by vtable position.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_NominalUnitTypeByDispid([In]int dispid);
        [DispId(416)]
        int UnitType { [DispId(416), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The bearing group (417 to 449) lists values, then Max/Min pairs, then eight get_Sequence
        /// methods. Each kind comes in 1/2 pairs, for example BearingForce1 418, MaxBearingForce1
        /// 426, MinBearingForce1 428 and get_SequenceBearingForce1 442.
        /// </summary>
        [DispId(417)]
        uint BearingConnectionSelection
        {
            [DispId(417), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(417), MethodImpl(MethodImplOptions.InternalCall)] 
            [param: In]
            set;
        }

        [DispId(418)]
        double BearingForce1 { [DispId(418), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(419)]
        double BearingForce2 { [DispId(419), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(420)]
        double BearingElongation1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(420)] get; }
        [DispId(421)]
        double BearingElongation2 { [DispId(421), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(422)]
        double BearingVelocity1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(422)] get; }
        [DispId(423)]
        double BearingVelocity2 { [DispId(423), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(424)]
        double BearingDampingForce1 { [DispId(424), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(425)]
        double BearingDampingForce2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(425)] get; }
        [DispId(426)]
        double MaxBearingForce1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(426)] get; }
        [DispId(427)]
        double MaxBearingForce2 { [DispId(427), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(428)]
        double MinBearingForce1 { [DispId(428), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(429)]
        double MinBearingForce2 { [DispId(429), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(430)]
        double MaxBearingElongation1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(430)] get; }
        [DispId(431)]
        double MaxBearingElongation2 { [DispId(431), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(432)]
        double MinBearingElongation1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(432)] get; }
        [DispId(433)]
        double MinBearingElongation2 { [DispId(433), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(434)]
        double MaxBearingVelocity1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(434)] get; }
        [DispId(435)]
        double MaxBearingVelocity2 { [DispId(435), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(436)]
        double MinBearingVelocity1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(436)] get; }
        [DispId(437)]
        double MinBearingVelocity2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(437)] get; }
        [DispId(438)]
        double MaxBearingDampingForce1 { [DispId(438), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(439)]
        double MaxBearingDampingForce2 { [DispId(439), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(440)]
        double MinBearingDampingForce1 { [DispId(440), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(441)]
        double MinBearingDampingForce2 { [DispId(441), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(442)]
        double get_SequenceBearingForce1([In]int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(443)]
        double get_SequenceBearingForce2([In]int index);
        [DispId(444)]
        double get_SequenceBearingElongation1([In]int index);
        [DispId(445)]
        double get_SequenceBearingElongation2([In]int index);
        [DispId(446)]
        double get_SequenceBearingVelocity1([In]int index);
        [DispId(447)]
        double get_SequenceBearingVelocity2([In]int index);
        [DispId(448)]
        double get_SequenceBearingDampingForce1([In]int index);
        [DispId(449)]
        double get_SequenceBearingDampingForce2([In] int index);
        /// <summary>
        /// The result is returned as a BSTR and copied into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(450)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string StringIDForProbeType();
        /// <summary>
        /// CrackLengthPercentage is a read-write double at 454. FractureResult (455) and
        /// get_SequenceFractureResult (462) are read-only counterparts in the numbering.
        /// </summary>
        [DispId(454)]
        double CrackLengthPercentage { 
            [DispId(454), MethodImpl(MethodImplOptions.InternalCall)] 
            get;
            [DispId(454), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In] 
            set; }
        [DispId(455)]
        double FractureResult { [DispId(455), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The compact one-line form, with its setter attributes in a different order, declares the
        /// same get-then-put slots as the multi-line properties.
        /// </summary>
        [DispId(458)]
        DSProbeResultType ProbeResultSubType { [DispId(458), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(458)][param: In][MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// ContourStart, ContourEnd and ActiveContour are independent unsigned properties. The
        /// interface declares no ordering between them.
        /// </summary>
        [DispId(459)]
        uint ContourStart { [DispId(459), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(459)][param: In][MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(460)]
        uint ContourEnd { [DispId(460), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(460)][param: In][MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(461)]
        uint ActiveContour { [DispId(461), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(461)][param: In][MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(462)]
        double get_SequenceFractureResult([In] int index);
        /// <summary>
        /// VolumeResult (463) is followed by its get_Sequence method (464) and then MaxVolume (465)
        /// and MinVolume (466), a different order from the other result groups.
        /// </summary>
        [DispId(463)]
        double VolumeResult { [DispId(463), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(464)]
        double get_SequenceVolumeResult([In] int index);
        [DispId(465)]
        double MaxVolume { [DispId(465), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(466)]
        double MinVolume { [DispId(466), MethodImpl(MethodImplOptions.InternalCall)] get;}
        [DispId(467)]
        uint RpmSetNumber { [DispId(467), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(467)][param: In][MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// From 468 to 483 the internal, plastic-work, hourglass and contact energy groups each run
        /// value, Min, Max, Sequence, with Min before Max.
        /// </summary>
        [DispId(468)]
        double InternalEnergy { [DispId(468), MethodImpl(MethodImplOptions.InternalCall)] get; }        
        [DispId(469)]
        double MinInternalEnergy { [DispId(469), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(470)]
        double MaxInternalEnergy { [DispId(470), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(471)]
        double get_SequenceInternalEnergy([In] int index);
        [DispId(472)]
        double PlasticWork { [DispId(472), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(473)]
        double MinPlasticWork { [DispId(473), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(474)]
        double MaxPlasticWork { [DispId(474), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(475)]
        double get_SequencePlasticWork([In] int index);
        [DispId(476)]
        double HourglassEnergy { [DispId(476), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(477)]
        double MinHourglassEnergy { [DispId(477), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(478)]
        double MaxHourglassEnergy { [DispId(478), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(479)]
        double get_SequenceHourglassEnergy([In] int index);
        [DispId(480)]
        double ContactEnergy { [DispId(480), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(481)]
        double MinContactEnergy { [DispId(481), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(482)]
        double MaxContactEnergy { [DispId(482), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(483)]
        double get_SequenceContactEnergy([In] int index);
        /// <summary>
        /// ContactForceType is a read-write enum at 484.
        /// </summary>
        [DispId(484)]
        DSContactForceType ContactForceType { [DispId(484), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(484)][param: In][MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(485)]
        void ClearWasSolvedFromGraphics();
        /// <summary>
        /// The enum type name is used exactly as declared elsewhere. The value crosses as its
        /// underlying integer.
        /// </summary>
        [DispId(486)]
        DSResulDataProcessingEvaluationType ResultDataProcessingEvaluation { [DispId(486), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(486)][param: In][MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The charge and impedance group (487 to 498) gives real and imaginary forms separately,
        /// each with Max and Min. The get_Sequence methods follow at 499 and 500.
        /// </summary>
        [DispId(487)]
        double ReactionCharge { [DispId(487), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(488)]
        double MaxReactionCharge { [DispId(488), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(489)]
        double MinReactionCharge { [DispId(489), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(490)]
        double ElectricalImpedance { [DispId(490), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(491)]
        double MaxElectricalImpedance { [DispId(491), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(492)]
        double MinElectricalImpedance { [DispId(492), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(493)]
        double ImagReactionCharge { [DispId(493), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(494)]
        double MaxImagReactionCharge { [DispId(494), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(495)]
        double MinImagReactionCharge { [DispId(495), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(496)]
        double ImagElectricalImpedance { [DispId(496), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(497)]
        double MaxImagElectricalImpedance { [DispId(497), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(498)]
        double MinImagElectricalImpedance { [DispId(498), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(499)]
        double get_SequenceReactionCharge([In] int index);
        [DispId(500)]
        double get_SequenceElectricalImpedance([In] int index);
        /// <summary>
        /// DampingEnergy, QualityFactor and ElectromechanicalCouplingCoefficient use three-member
        /// groups (value, Max, Min) from 501 to 509. Their get_Sequence methods are at 510 and 511.
        /// </summary>
        [DispId(501)]
        double DampingEnergy { [DispId(501), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(502)]
        double MaxDampingEnergy { [DispId(502), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(503)]
        double MinDampingEnergy { [DispId(503), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(504)]
        double QualityFactor { [DispId(504), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(505)]
        double MaxQualityFactor { [DispId(505), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(506)]
        double MinQualityFactor { [DispId(506), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(507)]
        double ElectromechanicalCouplingCoefficient { [DispId(507), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(508)]
        double MaxElectromechanicalCouplingCoefficient { [DispId(508), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(509)]
        double MinElectromechanicalCouplingCoefficient { [DispId(509), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(510)]
        double get_SequenceDampingEnergy([In] int index);
        /// <summary>
        /// This is the last slot. A member added to this interface has to take the position the
        /// native interface gives it, because placing it anywhere else shifts the slots of every
        /// member after it.
        /// </summary>
        [DispId(511)]
        double get_SequenceQualityFactorOrElectromechanicalCouplingCoeff([In] int index);
    }
}
