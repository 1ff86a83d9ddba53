/*
 * Declares the managed side of a dual COM interface that hands out material-property enumeration
 * values and converts between those values and their text. Every member is carried out by the COM
 * object behind a runtime callable wrapper, so each property read or method call crosses into that
 * object and no state is held on the managed side. A caller can read a named value straight from a
 * getter, turn a name into a value with getEnumValue or getEnumValueLocale, and turn a value back
 * into text with getEnumString or getEnumLocaleString. InitializeLocaleStrings hands the object a
 * string table, and this declaration does not make callers invoke it before the other members.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// ComImport with this Guid makes a cast of a COM object to IPropertyEnums call QueryInterface
    /// with exactly this IID. If the object does not answer to it, the cast throws
    /// InvalidCastException, so the GUID must stay byte-for-byte equal to the one the COM server
    /// exposes. InterfaceIsDual means the vtable starts with the three IUnknown and four IDispatch
    /// methods in slots 0 to 6, and the members below fill slots 7 upward in declaration order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("7ec70ba6-ebac-47cb-a3ba-94d2c6ea31a0")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IPropertyEnums
    {
        /// <summary>
        /// The slot each member takes comes from its position in this declaration, not from its
        /// DispId. This first getter is slot 7, and the getters with DispIds 6 to 59 each sit at
        /// slot DispId + 1 because they come before the five methods. Early binding through this
        /// interface relies on that layout, so reordering members sends calls to the wrong COM
        /// method even though the code still compiles.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropUndefined {
            // InternalCall leaves the accessor with no managed body, and the runtime routes the
            // call through the wrapper to the matching vtable slot. Because PreserveSig is not
            // applied, a failing HRESULT from the COM object is raised as a managed exception,
            // often COMException, rather than returned, and the getter's result is the out value
            // the COM method fills in.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            get;
        }
        /// <summary>
        /// Each read of this property makes a fresh call into the COM object instead of reading a
        /// managed constant. Code that checks the value inside a loop can read it once into a local
        /// and avoid one cross-boundary call per iteration.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropBISOHardening {
            // The accessor repeats the property's DispId 7, so the accessor method and the
            // property report the same dispatch id. When editing, keep the two equal, because
            // late-bound callers and tools reading the metadata may look at either one.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
        }
        /// <summary>
        /// The returned eMatlPropType travels as its underlying integer type. The COM object
        /// returns a plain number, and the runtime reinterprets it as the enum with no check that
        /// it matches a named member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropCompressiveUltimateStrength {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            get;
        }
        /// <summary>
        /// Because the number comes from the COM object at run time, it may not be a defined member
        /// of the managed eMatlPropType. A switch over values read from these getters should keep a
        /// default branch rather than assume every case is listed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropCompressiveYieldStrength {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            get;
        }
        /// <summary>
        /// A late-bound read, for example through dynamic or IDispatch::Invoke, finds this getter
        /// by DispId 10 with a property-get flag instead of by vtable slot 11. The DispIds must
        /// therefore match the server's dispatch table as well as the slot order matching its
        /// vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropDensity {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            get;
        }
        /// <summary>
        /// Unlike a C# enum member, this getter's value is only known after the call returns. It
        /// cannot appear in a const declaration, a case label or a constant pattern, so comparisons
        /// against it must be ordinary runtime equality tests.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropDampRatio {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            get;
        }
        /// <summary>
        /// Adding a member in the middle shifts every later slot. For example, one new member
        /// placed above kMatlPropDensity would move that getter from slot 11 to 12, and every
        /// early-bound call from there down would then reach the method one place further on in the
        /// server's vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropDampFactor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            get;
        }
        /// <summary>
        /// Removing a member that looks unused shifts slots the same way, only downward. This
        /// getter would fall from slot 14 to 13 and the call would reach its neighbour, so a member
        /// must stay even if no managed caller reads it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropPoissonRatio {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            get;
        }
        /// <summary>
        /// The interface declares getters only. Assigning to any of these properties does not
        /// compile, so nothing written in managed code can change the values the COM object
        /// reports.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropTensileYieldStrength {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            get;
        }
        /// <summary>
        /// If the wrapper has been detached with Marshal.FinalReleaseComObject, or with
        /// ReleaseComObject down to zero, calling this getter throws InvalidComObjectException
        /// before anything reaches the COM object. Release the wrapper only after the last read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropTensileUltimateStrength {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            get;
        }
        [System.Runtime.InteropServices.DispId(16)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropYoungsModulus {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            get;
        }
        /// <summary>
        /// A late-bound call through IDispatch packs its arguments and result into VARIANTs and
        /// costs more than the vtable call made through this typed interface. Code that reads many
        /// of these values is better off with a typed reference than with dynamic.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropOrthotropicElasticity {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            get;
        }
        [System.Runtime.InteropServices.DispId(18)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropAnisoElasticity {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(18)]
            get;
        }
        /// <summary>
        /// Calls from a thread in a different COM apartment than the object's own go through a
        /// proxy when the object is bound to an apartment, which adds marshaling to every read. The
        /// interface itself puts no limit on which thread calls it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropCoeffThermalExpansion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(19)]
            get;
        }
        [System.Runtime.InteropServices.DispId(20)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropSpecificHeat {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20)]
            get;
        }
        /// <summary>
        /// Equality tests between two values read from these getters compare the returned integers.
        /// Two reads made at different times are only guaranteed to match if the COM object returns
        /// the same number each time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropThermalConductivity {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            get;
        }
        [System.Runtime.InteropServices.DispId(22)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropSecantOrthoReferenceTemperature {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(22)]
            get;
        }
        /// <summary>
        /// Slots in this stretch follow the DispId + 1 rule. This getter, DispId 23, is slot 24,
        /// and kMatlPropInstIsoCoeffThermalExpansion below, DispId 25, is slot 26.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropSecantOrthoCoeffThermalExpansion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            get;
        }
        [System.Runtime.InteropServices.DispId(24)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropInstOrthoCoeffThermalExpansion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(24)]
            get;
        }
        [System.Runtime.InteropServices.DispId(25)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropInstIsoCoeffThermalExpansion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(25)]
            get;
        }
        /// <summary>
        /// A reference to eMatlPropType or another enum named here must resolve to the same
        /// definition the COM type information uses. The runtime does not check the enum's member
        /// list when marshaling, so a mismatched definition still compiles and runs.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropRelativePermeability {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(26)]
            get;
        }
        [System.Runtime.InteropServices.DispId(27)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropElectricResistivity {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(27)]
            get;
        }
        /// <summary>
        /// The getter name and its DispId are separate keys. Renaming this property in C# keeps
        /// early binding working because the slot is unchanged, but late-bound code that asks for
        /// the member by name through GetIDsOfNames uses the server's name, not the managed one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropMagneticBH {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(28)]
            get;
        }
        [System.Runtime.InteropServices.DispId(29)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropOrthotropicResistivity {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(29)]
            get;
        }
        [System.Runtime.InteropServices.DispId(30)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropOrthotropicRelativePermeabilityLinear {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30)]
            get;
        }
        /// <summary>
        /// Getters with DispIds 30 and 31 differ only in their last word. Both return
        /// eMatlPropType, and the compiler cannot catch a caller reading the wrong one, so checks
        /// that depend on the difference need the exact member name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropOrthotropicRelativePermeabilityNonlinear {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(31)]
            get;
        }
        [System.Runtime.InteropServices.DispId(32)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropOrthotropicRelativePermittivity {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(32)]
            get;
        }
        [System.Runtime.InteropServices.DispId(33)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropTransverseRelativePermeability {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(33)]
            get;
        }
        /// <summary>
        /// DispId 34 places this getter at slot 35. Any comparison code that treats this value as
        /// special has to read it at run time, the same as every other getter in the interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropDemagnetizationBH {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(34)]
            get;
        }
        [System.Runtime.InteropServices.DispId(35)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropLinearHardMaterial {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(35)]
            get;
        }
        [System.Runtime.InteropServices.DispId(36)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropAlternatingStress {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(36)]
            get;
        }
        /// <summary>
        /// This getter returns eMatlPropType, like the later kMatlPropGraphStrainLifeParameters.
        /// The two are separate members with separate DispIds, 37 and 60, so reading one says
        /// nothing about the value of the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropStrainLifeParameters {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(37)]
            get;
        }
        [System.Runtime.InteropServices.DispId(38)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropMISOHardening {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(38)]
            get;
        }
        /// <summary>
        /// Nothing here guarantees that the getters return distinct numbers. A getter whose name
        /// ends in Begin and the member after it, for example, might share a value. Adding the
        /// values to a Dictionary with Add throws ArgumentException on a duplicate key, so build
        /// lookups with the indexer or TryAdd.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperBegin {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(39)]
            get;
        }
        /// <summary>
        /// HyperMooney2, 3, 5 and 9 are separate getters, DispIds 40 to 43 at slots 41 to 44. Each
        /// returns its own value from the COM object, and the digits in the names are not used by
        /// any code in this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperMooney2 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(40)]
            get;
        }
        [System.Runtime.InteropServices.DispId(41)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperMooney3 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(41)]
            get;
        }
        [System.Runtime.InteropServices.DispId(42)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperMooney5 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(42)]
            get;
        }
        [System.Runtime.InteropServices.DispId(43)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperMooney9 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(43)]
            get;
        }
        [System.Runtime.InteropServices.DispId(44)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperNeoHookean1 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(44)]
            get;
        }
        /// <summary>
        /// This getter and the two after it, DispIds 45 to 47, sit at slots 46 to 48. Their return
        /// values come only from the COM object, so any ordering a caller relies on has to be
        /// checked at run time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(45)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperPolynomial1 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(45)]
            get;
        }
        [System.Runtime.InteropServices.DispId(46)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperPolynomial2 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(46)]
            get;
        }
        [System.Runtime.InteropServices.DispId(47)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperPolynomial3 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(47)]
            get;
        }
        [System.Runtime.InteropServices.DispId(48)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperYeoh1 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(48)]
            get;
        }
        [System.Runtime.InteropServices.DispId(49)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperYeoh2 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(49)]
            get;
        }
        [System.Runtime.InteropServices.DispId(50)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperYeoh3 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(50)]
            get;
        }
        /// <summary>
        /// If code treats the Begin and End getters as bounds, it has to compare values read at run
        /// time, for example by casting both to int. Relational patterns and switch ranges need
        /// constants and cannot use these properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperEnd {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(51)]
            get;
        }
        /// <summary>
        /// The four TestData getters that follow, DispIds 52 to 55, occupy slots 53 to 56. A later
        /// kMatlPropSimpleShearTestData, DispId 69, is declared apart from them after the methods,
        /// at slot 75.
        /// </summary>
        [System.Runtime.InteropServices.DispId(52)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropUniaxialTestData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(52)]
            get;
        }
        [System.Runtime.InteropServices.DispId(53)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropBiaxialTestData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(53)]
            get;
        }
        [System.Runtime.InteropServices.DispId(54)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropShearTestData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(54)]
            get;
        }
        [System.Runtime.InteropServices.DispId(55)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropVolumetricTestData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(55)]
            get;
        }
        /// <summary>
        /// DispId 56 places this getter at slot 57. Declaration continues with getters of a
        /// different return type and then with more eMatlPropType getters, so the word End in this
        /// name marks no end of the interface's members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(56)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropEnd {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(56)]
            get;
        }
        /// <summary>
        /// This and the next two getters return eMatlPropSubOption, not eMatlPropType. Their values
        /// cannot be passed to getEnumString or getEnumLocaleString, or compared with == to an
        /// eMatlPropType, without an explicit cast, because C# does not convert between different
        /// enum types on its own.
        /// </summary>
        [System.Runtime.InteropServices.DispId(57)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropSubOption kMatlPropSubOptFatigueInterpolationLinear {
            // The return value is still marshaled as the enum's underlying integer. Nothing in
            // this declaration says how the COM object treats such a number if it is cast to
            // eMatlPropType and passed to the lookup methods.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(57)]
            get;
        }
        [System.Runtime.InteropServices.DispId(58)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropSubOption kMatlPropSubOptFatigueInterpolationSemiLog {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(58)]
            get;
        }
        /// <summary>
        /// DispId 59 makes this slot 60, the last of the getters that come before the methods. The
        /// five methods below therefore take slots 61 to 65.
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropSubOption kMatlPropSubOptFatigueInterpolationLogLog {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(59)]
            get;
        }
        /// <summary>
        /// InitializeLocaleStrings sits at slot 61 with DispId 1. It is declared after DispIds 6 to
        /// 59 because slot order follows the server's vtable, not DispId order. The argument is
        /// marshaled as the IWBStringTable COM interface pointer obtained from the managed object,
        /// and a null reference passes a null pointer. Whether the COM object keeps the pointer
        /// after the call is not stated in this declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void InitializeLocaleStrings([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBUtils.IWBStringTable pStringTable);
        /// <summary>
        /// getEnumValue (slot 62, DispId 2) turns a name into a value. The managed string is copied
        /// into a BSTR for the call and freed afterward, and null goes across as a null BSTR. The
        /// COM object decides which names are accepted and what happens for an unknown or empty
        /// name: it either returns some value or fails, and a failure is raised as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType getEnumValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName);
        /// <summary>
        /// getEnumString (slot 63, DispId 3) maps a value back to text. The marshaler turns the
        /// returned BSTR into a managed string and frees the BSTR, so the caller owns nothing to
        /// release, and a null BSTR comes back as null. Values read from the getters above are the
        /// natural input, but any eMatlPropType number can be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getEnumString([System.Runtime.InteropServices.In]Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType eVal);
        /// <summary>
        /// getEnumValueLocale (slot 64, DispId 4) has the same signature and marshaling as
        /// getEnumValue but is a separate COM method. This declaration does not guard against
        /// mixing the pairs, for example feeding a getEnumLocaleString result to getEnumValue, and
        /// which names each lookup accepts is decided by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType getEnumValueLocale([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName);
        /// <summary>
        /// getEnumLocaleString (slot 65, DispId 5) returns its BSTR under the same ownership rule
        /// as getEnumString. The interface does not require InitializeLocaleStrings to run first,
        /// and what this method returns before that call depends on the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getEnumLocaleString([System.Runtime.InteropServices.In]Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType eVal);
        /// <summary>
        /// After the methods, slot = DispId + 6, because the five methods come between. This
        /// getter, DispId 60, is slot 66. Getters declared from here on are all offset by those
        /// five slots.
        /// </summary>
        [System.Runtime.InteropServices.DispId(60)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropGraphStrainLifeParameters {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(60)]
            get;
        }
        [System.Runtime.InteropServices.DispId(61)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropGraphCyclicStressStrain {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(61)]
            get;
        }
        /// <summary>
        /// This getter and the next return eMatlPropSubOption while sitting between eMatlPropType
        /// getters. The return type of each member must match the server's method signature for its
        /// slot, whatever the surrounding members return.
        /// </summary>
        [System.Runtime.InteropServices.DispId(62)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropSubOption kMatlPropSubOptStrainLifeDisplay {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(62)]
            get;
        }
        [System.Runtime.InteropServices.DispId(63)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropSubOption kMatlPropSubOptCyclicStressDisplay {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(63)]
            get;
        }
        /// <summary>
        /// DispId 64 places this getter at slot 70. It returns eMatlPropType and can be passed
        /// straight to getEnumString, unlike the two sub-option getters just above.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropGraphHyperElasticity {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(64)]
            get;
        }
        [System.Runtime.InteropServices.DispId(65)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropOrthotropicConductivity {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(65)]
            get;
        }
        /// <summary>
        /// The three Ogden getters, DispIds 66 to 68 at slots 72 to 74, come after the methods even
        /// though other Hyper getters come before them. Slot order, not grouping by name, decides
        /// where a new member may go.
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperOgden1 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(66)]
            get;
        }
        [System.Runtime.InteropServices.DispId(67)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperOgden2 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(67)]
            get;
        }
        [System.Runtime.InteropServices.DispId(68)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropHyperOgden3 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(68)]
            get;
        }
        [System.Runtime.InteropServices.DispId(69)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropSimpleShearTestData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(69)]
            get;
        }
        /// <summary>
        /// Despite the different spelling, this getter and the next return eMatlPropSubOption like
        /// the other sub-option getters. DispId 70 is slot 76, and the name is used as it stands.
        /// </summary>
        [System.Runtime.InteropServices.DispId(70)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropSubOption kMatlPropSupOptCurveFitNormalizedError {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(70)]
            get;
        }
        [System.Runtime.InteropServices.DispId(71)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropSubOption kMatlPropSupOptCurveFitAbsoluteError {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(71)]
            get;
        }
        /// <summary>
        /// DispId 72 at slot 78 is a separate member from kMatlPropSecantOrthoReferenceTemperature,
        /// DispId 22. Their values are read independently and may differ.
        /// </summary>
        [System.Runtime.InteropServices.DispId(72)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropReferenceTemperature {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(72)]
            get;
        }
        /// <summary>
        /// The Gasket getters from here through kMatlPropGasketEnd span DispIds 73 to 79, slots 79
        /// to 85. As with the other Begin and End names, this getter is an ordinary member and
        /// nothing here checks a range.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropGasketBegin {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(73)]
            get;
        }
        [System.Runtime.InteropServices.DispId(74)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropGasketParameters {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(74)]
            get;
        }
        [System.Runtime.InteropServices.DispId(75)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropGasketCompression {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(75)]
            get;
        }
        [System.Runtime.InteropServices.DispId(76)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropGasketLinearUnload {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(76)]
            get;
        }
        [System.Runtime.InteropServices.DispId(77)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropGasketNonlinearUnload {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(77)]
            get;
        }
        [System.Runtime.InteropServices.DispId(78)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropGasketTransverseShear {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(78)]
            get;
        }
        /// <summary>
        /// DispId 79 at slot 85. Members declared after it continue at slot 86, so a new Gasket
        /// getter placed here in the file would shift kMatlPropBKINHardening and everything after
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(79)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropGasketEnd {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(79)]
            get;
        }
        /// <summary>
        /// This getter and the next, DispIds 80 and 81, return eMatlPropType like
        /// kMatlPropBISOHardening and kMatlPropMISOHardening declared far above. Nothing in the
        /// interface links their values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(80)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropBKINHardening {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(80)]
            get;
        }
        [System.Runtime.InteropServices.DispId(81)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropKINHHardening {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(81)]
            get;
        }
        [System.Runtime.InteropServices.DispId(82)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropRelativePermittivity {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(82)]
            get;
        }
        [System.Runtime.InteropServices.DispId(83)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropElectricLossTangent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(83)]
            get;
        }
        /// <summary>
        /// DispIds 84 and 85 sit at slots 90 and 91. They are the last getters before the block
        /// whose names begin with kExp, which still return eMatlPropType.
        /// </summary>
        [System.Runtime.InteropServices.DispId(84)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropSeebeckCoeff {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(84)]
            get;
        }
        [System.Runtime.InteropServices.DispId(85)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropOrthotropicSeebeckCoeff {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(85)]
            get;
        }
        /// <summary>
        /// This is a second Undefined getter, separate from kMatlPropUndefined at DispId 6. Code
        /// that tests for an undefined value should check the values actually returned rather than
        /// assume the two getters agree.
        /// </summary>
        [System.Runtime.InteropServices.DispId(86)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropUndefined {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(86)]
            get;
        }
        [System.Runtime.InteropServices.DispId(87)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropShearModulus {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(87)]
            get;
        }
        /// <summary>
        /// The EOS getters, DispIds 88 to 95, take slots 94 to 101. Every one returns
        /// eMatlPropType, so their values can go to getEnumString with no cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(88)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropEOSLinear {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(88)]
            get;
        }
        [System.Runtime.InteropServices.DispId(89)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropEOSPolynomial {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(89)]
            get;
        }
        [System.Runtime.InteropServices.DispId(90)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropEOSShock {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(90)]
            get;
        }
        [System.Runtime.InteropServices.DispId(91)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropEOSCompactionLoadingCurve {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(91)]
            get;
        }
        [System.Runtime.InteropServices.DispId(92)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropEOSCompactionUnloadingCurve {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(92)]
            get;
        }
        [System.Runtime.InteropServices.DispId(93)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropEOSTillotson {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(93)]
            get;
        }
        [System.Runtime.InteropServices.DispId(94)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropEOSTwoPhase {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(94)]
            get;
        }
        [System.Runtime.InteropServices.DispId(95)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropEOSIdealGas {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(95)]
            get;
        }
        /// <summary>
        /// DispId 96 at slot 102. More kExp getters follow it in declaration order, so nothing in
        /// this interface treats this value as a limit on the values read after it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(96)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropEnd {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(96)]
            get;
        }
        /// <summary>
        /// The Strength getters start here at DispId 97, slot 103. Their order must keep matching
        /// the server's vtable, the same as every earlier member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(97)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropStrengthJohnsonCook {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(97)]
            get;
        }
        [System.Runtime.InteropServices.DispId(98)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropStrengthCowperSymonds {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(98)]
            get;
        }
        [System.Runtime.InteropServices.DispId(99)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropStrengthSteinbergGuinan {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(99)]
            get;
        }
        [System.Runtime.InteropServices.DispId(100)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropStrengthZerilliArmstrong {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(100)]
            get;
        }
        [System.Runtime.InteropServices.DispId(101)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropStrengthDruckerPrager {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(101)]
            get;
        }
        [System.Runtime.InteropServices.DispId(102)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropStrengthJohnsonHolmquist {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(102)]
            get;
        }
        [System.Runtime.InteropServices.DispId(103)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropStrengthRHTConcrete {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(103)]
            get;
        }
        /// <summary>
        /// The three StrMO getters, DispIds 104 to 106 at slots 110 to 112, are ordinary
        /// eMatlPropType getters. Their names are used as they stand.
        /// </summary>
        [System.Runtime.InteropServices.DispId(104)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropStrMOGranularPressureHardening {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(104)]
            get;
        }
        [System.Runtime.InteropServices.DispId(105)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropStrMOGranularDensityHardening {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(105)]
            get;
        }
        [System.Runtime.InteropServices.DispId(106)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropStrMOGranularVariableShearModulus {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(106)]
            get;
        }
        [System.Runtime.InteropServices.DispId(107)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropStrengthCrushableFoam {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(107)]
            get;
        }
        [System.Runtime.InteropServices.DispId(108)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropStrengthViscoElastic {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(108)]
            get;
        }
        /// <summary>
        /// The Fail getters, DispIds 109 to 119, occupy slots 115 to 125. Names such as JohnsonCook
        /// and JohnsonHolmquist appear both here and among the Strength getters, but each is a
        /// separate member with its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(109)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropFailPlasticStrain {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(109)]
            get;
        }
        [System.Runtime.InteropServices.DispId(110)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropFailPrincipalStress {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(110)]
            get;
        }
        [System.Runtime.InteropServices.DispId(111)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropFailPrincipalStrain {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(111)]
            get;
        }
        [System.Runtime.InteropServices.DispId(112)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropFailFractureEnergy {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(112)]
            get;
        }
        [System.Runtime.InteropServices.DispId(113)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropFailStochastic {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(113)]
            get;
        }
        [System.Runtime.InteropServices.DispId(114)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropFailJohnsonCook {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(114)]
            get;
        }
        [System.Runtime.InteropServices.DispId(115)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropFailGradySpall {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(115)]
            get;
        }
        [System.Runtime.InteropServices.DispId(116)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropFailJohnsonHolmquist {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(116)]
            get;
        }
        [System.Runtime.InteropServices.DispId(117)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropFailRHTConcrete {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(117)]
            get;
        }
        [System.Runtime.InteropServices.DispId(118)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropFailMOGranular {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(118)]
            get;
        }
        [System.Runtime.InteropServices.DispId(119)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropFailCrackSoftening {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(119)]
            get;
        }
        [System.Runtime.InteropServices.DispId(120)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropStrCrushableFoamCompactionCurve {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(120)]
            get;
        }
        /// <summary>
        /// DispIds 121 and 122 at slots 127 and 128 are the last kExp getters. What follows returns
        /// to kMatlProp names without any change in marshaling or slot rules.
        /// </summary>
        [System.Runtime.InteropServices.DispId(121)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropYieldStress {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(121)]
            get;
        }
        [System.Runtime.InteropServices.DispId(122)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kExpPropBulkModulus {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(122)]
            get;
        }
        /// <summary>
        /// The Chaboche getters run from DispId 123 to 131, slots 129 to 137. Suffixes such as _n
        /// and _K differ only in letter case, and C# treats such names as distinct identifiers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(123)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropChabocheBegin {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(123)]
            get;
        }
        [System.Runtime.InteropServices.DispId(124)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropChabocheCreepParam_n {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(124)]
            get;
        }
        [System.Runtime.InteropServices.DispId(125)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropChabocheCreepParam_K {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(125)]
            get;
        }
        [System.Runtime.InteropServices.DispId(126)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropChabocheCreepParam_sk {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(126)]
            get;
        }
        [System.Runtime.InteropServices.DispId(127)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropChabocheISOH_b {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(127)]
            get;
        }
        [System.Runtime.InteropServices.DispId(128)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropChabocheISOH_Q {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(128)]
            get;
        }
        [System.Runtime.InteropServices.DispId(129)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropChabocheKINH_ca1 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(129)]
            get;
        }
        [System.Runtime.InteropServices.DispId(130)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropChabocheKINH_c1 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(130)]
            get;
        }
        /// <summary>
        /// DispId 131 at slot 137. The Plakin getters that follow continue at slot 138, so this
        /// getter's position fixes theirs.
        /// </summary>
        [System.Runtime.InteropServices.DispId(131)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropChabocheEnd {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(131)]
            get;
        }
        /// <summary>
        /// The Plakin getters, DispIds 132 to 136, take slots 138 to 142. Like every getter here,
        /// each read is a separate COM call whose failure surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(132)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropPlakinInitialElasticLimit {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(132)]
            get;
        }
        [System.Runtime.InteropServices.DispId(133)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropPlakinISOH_b {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(133)]
            get;
        }
        [System.Runtime.InteropServices.DispId(134)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropPlakinISOH_Q {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(134)]
            get;
        }
        [System.Runtime.InteropServices.DispId(135)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropPlakinKINH_C {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(135)]
            get;
        }
        [System.Runtime.InteropServices.DispId(136)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropPlakinKINH_D {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(136)]
            get;
        }
        /// <summary>
        /// This is the last member: DispId 137 at slot 143. A member appended after it would take
        /// slot 144, which matches only if the server's vtable has a method there with the same
        /// signature.
        /// </summary>
        [System.Runtime.InteropServices.DispId(137)]
        Melmedex.Common.Interop.MaterialPropertyEnums.eMatlPropType kMatlPropMatDepDamping {
            // The accessor's DispId 137 matches the property's DispId, in line with every other
            // getter in the interface.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(137)]
            get;
        }
    }
}
