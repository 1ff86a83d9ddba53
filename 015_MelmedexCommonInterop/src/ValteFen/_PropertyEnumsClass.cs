#pragma warning disable 1591

namespace Melmedex.Common.Interop.ValteFen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.WBUtils;
    using Melmedex.Common.Interop.MaterialPropertyEnums;
    
    
    /// <summary>
    /// ComImport with this Guid makes `new _PropertyEnumsClass()` ask the runtime to create the
    /// native COM object instead of running a managed constructor. ClassInterfaceType.None stops a
    /// class interface from being generated, so callers reach these members through IPropertyEnums.
    /// FCanCreate marks the type as creatable in type-library metadata.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("765c3a52-0a96-4985-8307-bd9f67bd76aa")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _PropertyEnumsClass : IPropertyEnums
    {
        /// <summary>
        /// The string table is passed as a COM interface pointer, and [In] means nothing is
        /// marshalled back into the managed reference after the call. InternalCall with extern
        /// means the runtime routes the call to the native object. Because no PreserveSig is
        /// applied, a failing HRESULT from it surfaces here as a managed exception rather than a
        /// return code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void InitializeLocaleStrings([In()] [MarshalAs(UnmanagedType.Interface)] IWBStringTable pStringTable);
        
        /// <summary>
        /// The managed name is marshalled to a BSTR for the native lookup, and the matching
        /// eMatlPropType comes back by value; a null name reaches the native side as a null BSTR.
        /// The value returned for an unknown or empty name is chosen by the native object, not by
        /// any check in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern eMatlPropType getEnumValue([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName);
        
        /// <summary>
        /// This is the inverse direction of getEnumValue. The native BSTR result is converted by
        /// the interop marshaller into a managed string and the native buffer is then released, so
        /// the caller holds only an ordinary managed string and frees nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumString([In()] eMatlPropType eVal);
        
        /// <summary>
        /// It has the same signature and marshalling as getEnumValue but its own DispId, so the
        /// plain and locale name lookups are separate native entry points. The Locale suffix and
        /// InitializeLocaleStrings are the only link to the string table that the shown code
        /// exposes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern eMatlPropType getEnumValueLocale([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName);
        
        /// <summary>
        /// It mirrors getEnumString the way getEnumValueLocale mirrors getEnumValue. For a value v,
        /// passing getEnumLocaleString(v) to getEnumValueLocale is the matching round trip, but
        /// whether it gives back v exactly depends on the native tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumLocaleString([In()] eMatlPropType eVal);

        /// <summary>
        /// Each property from here on is read-only and extern, with the DispId repeated on both the
        /// property and its getter so the same identifier is declared at either level. Every read
        /// is a fresh COM call rather than a managed constant, so copy the value into a local when
        /// it is used repeatedly in a loop.
        /// </summary>
        [DispId(6)]
        public virtual extern eMatlPropType kMatlPropUndefined {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get;}
        
        /// <summary>
        /// These values are produced by the native object. Declaration order and DispId numbers say
        /// nothing about the numeric values of eMatlPropType, so never derive one member's value
        /// from another's by arithmetic on DispIds or position.
        /// </summary>
        [DispId(7)]
        public virtual extern eMatlPropType kMatlPropBISOHardening {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get;}
        
        [DispId(8)]
        public virtual extern eMatlPropType kMatlPropCompressiveUltimateStrength {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] get;}
        
        [DispId(9)]
        public virtual extern eMatlPropType kMatlPropCompressiveYieldStrength {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] get;}
        
        /// <summary>
        /// Every getter in this run returns eMatlPropType, so each result can be passed straight to
        /// getEnumString or getEnumLocaleString to obtain its name.
        /// </summary>
        [DispId(10)]
        public virtual extern eMatlPropType kMatlPropDensity {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get;}
        
        [DispId(11)]
        public virtual extern eMatlPropType kMatlPropDampRatio {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get;}
        
        [DispId(12)]
        public virtual extern eMatlPropType kMatlPropDampFactor {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get;}
        
        [DispId(13)]
        public virtual extern eMatlPropType kMatlPropPoissonRatio {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] get;}
        
        [DispId(14)]
        public virtual extern eMatlPropType kMatlPropTensileYieldStrength {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] get;}
        
        [DispId(15)]
        public virtual extern eMatlPropType kMatlPropTensileUltimateStrength {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] get;}
        
        [DispId(16)]
        public virtual extern eMatlPropType kMatlPropYoungsModulus {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] get;}
        
        /// <summary>
        /// The orthotropic and anisotropic members are separate enum values fetched by separate
        /// DispIds. Code that needs to treat them as one group must list them explicitly, because
        /// nothing in this class groups them.
        /// </summary>
        [DispId(17)]
        public virtual extern eMatlPropType kMatlPropOrthotropicElasticity {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] get;}
        
        [DispId(18)]
        public virtual extern eMatlPropType kMatlPropAnisoElasticity {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] get;}
        
        /// <summary>
        /// The thermal-expansion, specific-heat and conductivity members continue the same pattern:
        /// one DispId each, one eMatlPropType result, and no managed data behind the getter.
        /// </summary>
        [DispId(19)]
        public virtual extern eMatlPropType kMatlPropCoeffThermalExpansion {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] get;}
        
        [DispId(20)]
        public virtual extern eMatlPropType kMatlPropSpecificHeat {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] get;}
        
        [DispId(21)]
        public virtual extern eMatlPropType kMatlPropThermalConductivity {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] get;}
        
        [DispId(22)]
        public virtual extern eMatlPropType kMatlPropSecantOrthoReferenceTemperature {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] get;}
        
        [DispId(23)]
        public virtual extern eMatlPropType kMatlPropSecantOrthoCoeffThermalExpansion {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] get;}
        
        [DispId(24)]
        public virtual extern eMatlPropType kMatlPropInstOrthoCoeffThermalExpansion {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] get;}
        
        [DispId(25)]
        public virtual extern eMatlPropType kMatlPropInstIsoCoeffThermalExpansion {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] get;}
        
        /// <summary>
        /// The permeability, resistivity, permittivity and BH members follow. Several differ only
        /// by prefix or suffix, for example Orthotropic or Linear and Nonlinear, so match names
        /// exactly when calling getEnumValue rather than relying on partial matches.
        /// </summary>
        [DispId(26)]
        public virtual extern eMatlPropType kMatlPropRelativePermeability {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(26)] get;}
        
        [DispId(27)]
        public virtual extern eMatlPropType kMatlPropElectricResistivity {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(27)] get;}
        
        [DispId(28)]
        public virtual extern eMatlPropType kMatlPropMagneticBH {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(28)] get;}
        
        [DispId(29)]
        public virtual extern eMatlPropType kMatlPropOrthotropicResistivity {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(29)] get;}
        
        [DispId(30)]
        public virtual extern eMatlPropType kMatlPropOrthotropicRelativePermeabilityLinear {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(30)] get;}
        
        [DispId(31)]
        public virtual extern eMatlPropType kMatlPropOrthotropicRelativePermeabilityNonlinear {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(31)] get;}
        
        [DispId(32)]
        public virtual extern eMatlPropType kMatlPropOrthotropicRelativePermittivity {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(32)] get;}
        
        [DispId(33)]
        public virtual extern eMatlPropType kMatlPropTransverseRelativePermeability {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(33)] get;}
        
        [DispId(34)]
        public virtual extern eMatlPropType kMatlPropDemagnetizationBH {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(34)] get;}
        
        [DispId(35)]
        public virtual extern eMatlPropType kMatlPropLinearHardMaterial {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(35)] get;}
        
        /// <summary>
        /// The alternating-stress and strain-life members here return eMatlPropType. The fatigue
        /// interpolation choices further down return eMatlPropSubOption instead, so the two kinds
        /// cannot be mixed in one variable without a cast.
        /// </summary>
        [DispId(36)]
        public virtual extern eMatlPropType kMatlPropAlternatingStress {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(36)] get;}
        
        [DispId(37)]
        public virtual extern eMatlPropType kMatlPropStrainLifeParameters {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(37)] get;}
        
        [DispId(38)]
        public virtual extern eMatlPropType kMatlPropMISOHardening {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(38)] get;}
        
        /// <summary>
        /// Together with kMatlPropHyperEnd, in declaration order this brackets the Mooney,
        /// NeoHookean, Polynomial and Yeoh members (DispIds 40 to 50). The Ogden members (DispIds
        /// 66 to 68) are declared outside that bracket, so code that treats the Begin and End pair
        /// as a range must compare the returned enum values rather than trust the layout here.
        /// </summary>
        [DispId(39)]
        public virtual extern eMatlPropType kMatlPropHyperBegin {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(39)] get;}
        
        [DispId(40)]
        public virtual extern eMatlPropType kMatlPropHyperMooney2 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(40)] get;}
        
        [DispId(41)]
        public virtual extern eMatlPropType kMatlPropHyperMooney3 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(41)] get;}
        
        [DispId(42)]
        public virtual extern eMatlPropType kMatlPropHyperMooney5 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(42)] get;}
        
        [DispId(43)]
        public virtual extern eMatlPropType kMatlPropHyperMooney9 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(43)] get;}
        
        [DispId(44)]
        public virtual extern eMatlPropType kMatlPropHyperNeoHookean1 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(44)] get;}
        
        [DispId(45)]
        public virtual extern eMatlPropType kMatlPropHyperPolynomial1 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(45)] get;}
        
        [DispId(46)]
        public virtual extern eMatlPropType kMatlPropHyperPolynomial2 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(46)] get;}
        
        [DispId(47)]
        public virtual extern eMatlPropType kMatlPropHyperPolynomial3 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(47)] get;}
        
        [DispId(48)]
        public virtual extern eMatlPropType kMatlPropHyperYeoh1 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(48)] get;}
        
        [DispId(49)]
        public virtual extern eMatlPropType kMatlPropHyperYeoh2 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(49)] get;}
        
        [DispId(50)]
        public virtual extern eMatlPropType kMatlPropHyperYeoh3 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(50)] get;}
        
        /// <summary>
        /// This is the closing marker for the block opened by kMatlPropHyperBegin. Like every other
        /// member it is fetched at run time, so a range test such as `begin &lt; v &amp;&amp; v
        /// &lt; end` needs both ends read from the object first.
        /// </summary>
        [DispId(51)]
        public virtual extern eMatlPropType kMatlPropHyperEnd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(51)] get;}
        
        /// <summary>
        /// The test-data members return eMatlPropType like the material models above.
        /// kMatlPropSimpleShearTestData is declared later (DispId 69), apart from these four.
        /// </summary>
        [DispId(52)]
        public virtual extern eMatlPropType kMatlPropUniaxialTestData {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)] get;}
        
        [DispId(53)]
        public virtual extern eMatlPropType kMatlPropBiaxialTestData {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(53)] get;}
        
        [DispId(54)]
        public virtual extern eMatlPropType kMatlPropShearTestData {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(54)] get;}
        
        [DispId(55)]
        public virtual extern eMatlPropType kMatlPropVolumetricTestData {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(55)] get;}
        
        /// <summary>
        /// kMatlPropEnd is declared here, yet eMatlPropType members with higher DispIds follow it.
        /// Whether their values lie below or above it is fixed by the enum definition, not by this
        /// declaration order.
        /// </summary>
        [DispId(56)]
        public virtual extern eMatlPropType kMatlPropEnd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(56)] get;}
        
        /// <summary>
        /// The three fatigue interpolation members return eMatlPropSubOption rather than
        /// eMatlPropType. Since C# has no implicit conversion between enum types, they cannot be
        /// passed to getEnumString or getEnumLocaleString, which accept only eMatlPropType.
        /// </summary>
        [DispId(57)]
        public virtual extern eMatlPropSubOption kMatlPropSubOptFatigueInterpolationLinear {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(57)] get;}
        
        [DispId(58)]
        public virtual extern eMatlPropSubOption kMatlPropSubOptFatigueInterpolationSemiLog {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(58)] get;}
        
        [DispId(59)]
        public virtual extern eMatlPropSubOption kMatlPropSubOptFatigueInterpolationLogLog {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(59)] get;}
        
        /// <summary>
        /// The graph members switch back to eMatlPropType, so they can be named through
        /// getEnumString, unlike the sub-option members that surround them.
        /// </summary>
        [DispId(60)]
        public virtual extern eMatlPropType kMatlPropGraphStrainLifeParameters {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(60)] get;}
        
        [DispId(61)]
        public virtual extern eMatlPropType kMatlPropGraphCyclicStressStrain {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] get;}
        
        /// <summary>
        /// These two display choices return eMatlPropSubOption, the same type as the fatigue
        /// interpolation members, and are likewise outside the reach of the name-conversion methods
        /// on this class.
        /// </summary>
        [DispId(62)]
        public virtual extern eMatlPropSubOption kMatlPropSubOptStrainLifeDisplay {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(62)] get;}
        
        [DispId(63)]
        public virtual extern eMatlPropSubOption kMatlPropSubOptCyclicStressDisplay {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(63)] get;}
        
        [DispId(64)]
        public virtual extern eMatlPropType kMatlPropGraphHyperElasticity {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(64)] get;}
        
        [DispId(65)]
        public virtual extern eMatlPropType kMatlPropOrthotropicConductivity {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(65)] get;}
        
        /// <summary>
        /// The Ogden members return eMatlPropType and are declared after kMatlPropHyperEnd. A range
        /// check built on the Hyper Begin and End pair includes them only if their native values
        /// happen to fall inside it.
        /// </summary>
        [DispId(66)]
        public virtual extern eMatlPropType kMatlPropHyperOgden1 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(66)] get;}
        
        [DispId(67)]
        public virtual extern eMatlPropType kMatlPropHyperOgden2 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(67)] get;}
        
        [DispId(68)]
        public virtual extern eMatlPropType kMatlPropHyperOgden3 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(68)] get;}
        
        [DispId(69)]
        public virtual extern eMatlPropType kMatlPropSimpleShearTestData {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(69)] get;}
        
        /// <summary>
        /// These two curve-fit error members return eMatlPropSubOption, like the other sub-option
        /// getters. Use their names exactly as declared when referring to them.
        /// </summary>
        [DispId(70)]
        public virtual extern eMatlPropSubOption kMatlPropSupOptCurveFitNormalizedError {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(70)] get;}
        
        [DispId(71)]
        public virtual extern eMatlPropSubOption kMatlPropSupOptCurveFitAbsoluteError {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(71)] get;}
        
        [DispId(72)]
        public virtual extern eMatlPropType kMatlPropReferenceTemperature {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(72)] get;}
        
        /// <summary>
        /// In declaration order, kMatlPropGasketBegin and kMatlPropGasketEnd enclose the parameter,
        /// compression, unload and transverse-shear members (DispIds 74 to 78). As with the Hyper
        /// block, any range test must use the returned values.
        /// </summary>
        [DispId(73)]
        public virtual extern eMatlPropType kMatlPropGasketBegin {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(73)] get;}
        
        [DispId(74)]
        public virtual extern eMatlPropType kMatlPropGasketParameters {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(74)] get;}
        
        [DispId(75)]
        public virtual extern eMatlPropType kMatlPropGasketCompression {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(75)] get;}
        
        [DispId(76)]
        public virtual extern eMatlPropType kMatlPropGasketLinearUnload {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(76)] get;}
        
        [DispId(77)]
        public virtual extern eMatlPropType kMatlPropGasketNonlinearUnload {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(77)] get;}
        
        [DispId(78)]
        public virtual extern eMatlPropType kMatlPropGasketTransverseShear {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(78)] get;}
        
        /// <summary>
        /// This closes the gasket block. The hardening, permittivity and Seebeck members that
        /// follow sit outside it in declaration order.
        /// </summary>
        [DispId(79)]
        public virtual extern eMatlPropType kMatlPropGasketEnd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(79)] get;}
        
        /// <summary>
        /// The BKIN and KINH members, added to BISO and MISO earlier, return plain eMatlPropType
        /// with no grouping markers around them.
        /// </summary>
        [DispId(80)]
        public virtual extern eMatlPropType kMatlPropBKINHardening {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(80)] get;}
        
        [DispId(81)]
        public virtual extern eMatlPropType kMatlPropKINHHardening {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(81)] get;}
        
        [DispId(82)]
        public virtual extern eMatlPropType kMatlPropRelativePermittivity {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(82)] get;}
        
        [DispId(83)]
        public virtual extern eMatlPropType kMatlPropElectricLossTangent {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(83)] get;}
        
        [DispId(84)]
        public virtual extern eMatlPropType kMatlPropSeebeckCoeff {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(84)] get;}
        
        [DispId(85)]
        public virtual extern eMatlPropType kMatlPropOrthotropicSeebeckCoeff {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(85)] get;}
        
        /// <summary>
        /// The kExp members share the eMatlPropType return type with the kMatl members, so both
        /// families go through the same getEnumValue and getEnumString methods. Having a separate
        /// Undefined marker here does not by itself show whether this family's values overlap the
        /// kMatl ones.
        /// </summary>
        [DispId(86)]
        public virtual extern eMatlPropType kExpPropUndefined {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(86)] get;}
        
        [DispId(87)]
        public virtual extern eMatlPropType kExpPropShearModulus {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(87)] get;}
        
        /// <summary>
        /// The EOS members follow one after another in DispId order. Their enum values must still
        /// be read from the object rather than assumed to be consecutive.
        /// </summary>
        [DispId(88)]
        public virtual extern eMatlPropType kExpPropEOSLinear {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(88)] get;}
        
        [DispId(89)]
        public virtual extern eMatlPropType kExpPropEOSPolynomial {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(89)] get;}
        
        [DispId(90)]
        public virtual extern eMatlPropType kExpPropEOSShock {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(90)] get;}
        
        [DispId(91)]
        public virtual extern eMatlPropType kExpPropEOSCompactionLoadingCurve {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(91)] get;}
        
        [DispId(92)]
        public virtual extern eMatlPropType kExpPropEOSCompactionUnloadingCurve {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(92)] get;}
        
        [DispId(93)]
        public virtual extern eMatlPropType kExpPropEOSTillotson {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(93)] get;}
        
        [DispId(94)]
        public virtual extern eMatlPropType kExpPropEOSTwoPhase {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(94)] get;}
        
        [DispId(95)]
        public virtual extern eMatlPropType kExpPropEOSIdealGas {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(95)] get;}
        
        /// <summary>
        /// The strength, failure and modulus members after this one carry higher DispIds than
        /// kExpPropEnd. Whether their enum values fall inside or beyond it is fixed natively, so
        /// check the returned values before using kExpPropEnd as a bound.
        /// </summary>
        [DispId(96)]
        public virtual extern eMatlPropType kExpPropEnd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(96)] get;}
        
        /// <summary>
        /// The strength-model members each return one eMatlPropType value. The Str-prefixed and
        /// Strength-prefixed names are distinct members with distinct DispIds.
        /// </summary>
        [DispId(97)]
        public virtual extern eMatlPropType kExpPropStrengthJohnsonCook {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(97)] get;}
        
        [DispId(98)]
        public virtual extern eMatlPropType kExpPropStrengthCowperSymonds {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(98)] get;}
        
        [DispId(99)]
        public virtual extern eMatlPropType kExpPropStrengthSteinbergGuinan {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(99)] get;}
        
        [DispId(100)]
        public virtual extern eMatlPropType kExpPropStrengthZerilliArmstrong {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(100)] get;}
        
        [DispId(101)]
        public virtual extern eMatlPropType kExpPropStrengthDruckerPrager {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)] get;}
        
        [DispId(102)]
        public virtual extern eMatlPropType kExpPropStrengthJohnsonHolmquist {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)] get;}
        
        [DispId(103)]
        public virtual extern eMatlPropType kExpPropStrengthRHTConcrete {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)] get;}
        
        [DispId(104)]
        public virtual extern eMatlPropType kExpPropStrMOGranularPressureHardening {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(104)] get;}
        
        [DispId(105)]
        public virtual extern eMatlPropType kExpPropStrMOGranularDensityHardening {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(105)] get;}
        
        [DispId(106)]
        public virtual extern eMatlPropType kExpPropStrMOGranularVariableShearModulus {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(106)] get;}
        
        [DispId(107)]
        public virtual extern eMatlPropType kExpPropStrengthCrushableFoam {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(107)] get;}
        
        [DispId(108)]
        public virtual extern eMatlPropType kExpPropStrengthViscoElastic {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(108)] get;}
        
        /// <summary>
        /// The failure-model members follow the same pattern. Names such as kExpPropFailJohnsonCook
        /// and kExpPropStrengthJohnsonCook differ only in prefix and map to different DispIds, so a
        /// name-based lookup must include the prefix.
        /// </summary>
        [DispId(109)]
        public virtual extern eMatlPropType kExpPropFailPlasticStrain {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(109)] get;}
        
        [DispId(110)]
        public virtual extern eMatlPropType kExpPropFailPrincipalStress {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(110)] get;}
        
        [DispId(111)]
        public virtual extern eMatlPropType kExpPropFailPrincipalStrain {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(111)] get;}
        
        [DispId(112)]
        public virtual extern eMatlPropType kExpPropFailFractureEnergy {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(112)] get;}
        
        [DispId(113)]
        public virtual extern eMatlPropType kExpPropFailStochastic {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(113)] get;}
        
        [DispId(114)]
        public virtual extern eMatlPropType kExpPropFailJohnsonCook {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(114)] get;}
        
        [DispId(115)]
        public virtual extern eMatlPropType kExpPropFailGradySpall {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(115)] get;}
        
        [DispId(116)]
        public virtual extern eMatlPropType kExpPropFailJohnsonHolmquist {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(116)] get;}
        
        [DispId(117)]
        public virtual extern eMatlPropType kExpPropFailRHTConcrete {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(117)] get;}
        
        [DispId(118)]
        public virtual extern eMatlPropType kExpPropFailMOGranular {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(118)] get;}
        
        [DispId(119)]
        public virtual extern eMatlPropType kExpPropFailCrackSoftening {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(119)] get;}
        
        [DispId(120)]
        public virtual extern eMatlPropType kExpPropStrCrushableFoamCompactionCurve {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(120)] get;}
        
        /// <summary>
        /// The yield-stress and bulk-modulus members belong to the kExp family by name but, like
        /// every member here, are plain eMatlPropType getters with no extra handling.
        /// </summary>
        [DispId(121)]
        public virtual extern eMatlPropType kExpPropYieldStress {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(121)] get;}
        
        [DispId(122)]
        public virtual extern eMatlPropType kExpPropBulkModulus {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(122)] get;}
        
        /// <summary>
        /// In declaration order, kMatlPropChabocheBegin and kMatlPropChabocheEnd enclose the creep
        /// and hardening parameter members (DispIds 124 to 130). These names keep their underscore
        /// suffixes, and a lookup by name has to match them exactly.
        /// </summary>
        [DispId(123)]
        public virtual extern eMatlPropType kMatlPropChabocheBegin {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(123)] get;}
        
        [DispId(124)]
        public virtual extern eMatlPropType kMatlPropChabocheCreepParam_n {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(124)] get;}
        
        [DispId(125)]
        public virtual extern eMatlPropType kMatlPropChabocheCreepParam_K {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(125)] get;}
        
        [DispId(126)]
        public virtual extern eMatlPropType kMatlPropChabocheCreepParam_sk {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(126)] get;}
        
        [DispId(127)]
        public virtual extern eMatlPropType kMatlPropChabocheISOH_b {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(127)] get;}
        
        [DispId(128)]
        public virtual extern eMatlPropType kMatlPropChabocheISOH_Q {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(128)] get;}
        
        [DispId(129)]
        public virtual extern eMatlPropType kMatlPropChabocheKINH_ca1 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(129)] get;}
        
        [DispId(130)]
        public virtual extern eMatlPropType kMatlPropChabocheKINH_c1 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(130)] get;}
        
        [DispId(131)]
        public virtual extern eMatlPropType kMatlPropChabocheEnd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(131)] get;}
        
        /// <summary>
        /// The Plakin members are declared after kMatlPropChabocheEnd and have no Begin or End
        /// marker of their own, so they can be picked out only by listing them.
        /// </summary>
        [DispId(132)]
        public virtual extern eMatlPropType kMatlPropPlakinInitialElasticLimit {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(132)] get;}
        
        [DispId(133)]
        public virtual extern eMatlPropType kMatlPropPlakinISOH_b {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(133)] get;}
        
        [DispId(134)]
        public virtual extern eMatlPropType kMatlPropPlakinISOH_Q {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(134)] get;}
        
        [DispId(135)]
        public virtual extern eMatlPropType kMatlPropPlakinKINH_C {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(135)] get;}
        
        [DispId(136)]
        public virtual extern eMatlPropType kMatlPropPlakinKINH_D {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(136)] get;}
        
        /// <summary>
        /// This is the last member. A new one needs a counterpart on IPropertyEnums and in the
        /// native object with a matching DispId, because there is no managed body to fall back on
        /// and every call is resolved by the runtime.
        /// </summary>
        [DispId(137)]
        public virtual extern eMatlPropType kMatlPropMatDepDamping {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(137)] get;}
    }
}
