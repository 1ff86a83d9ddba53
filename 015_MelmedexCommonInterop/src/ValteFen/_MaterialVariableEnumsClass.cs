/*
 * Gives managed code a COM object that hands out eMatlVarType values and converts between those
 * values and strings. Creating this class with new makes the runtime activate the COM object
 * registered under the class Guid. Every member is an extern stub: the runtime forwards each call
 * through IMaterialVariableEnums to that object, so no logic runs in managed code. Because
 * ClassInterfaceType.None suppresses a class interface, COM clients see only that interface.
 * DispIds 1 through 5 belong to the five methods and 6 through 117 to the 112 read-only
 * properties, and late-bound IDispatch callers reach members by these numbers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
    // Summary:
    //     The ValteFen.MaterialVariableEnums COM object class.
    [ComImport]
    [Guid("5b5c20f8-eefd-4c53-9449-c762ed4225e0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MaterialVariableEnumsClass : IMaterialVariableEnums
    {
        /// <summary>
        /// DispId 6 is the number an IDispatch caller passes to reach this getter. Each number from
        /// 1 to 117 names exactly one member of this class, so a new member needs a number outside
        /// that range.
        /// </summary>
        [DispId(6)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarYoungsModulus
        {
            // The accessor repeats InternalCall and DispId because the getter, not the property,
            // is the method the runtime binds to the COM call. Keeping both DispIds at 6 keeps the
            // property and its accessor describing the same member.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
        /// <summary>
        /// Only a getter is declared, so managed code cannot assign these values. The class holds
        /// no field, so each read is a separate call into the COM object rather than a cached
        /// result.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarTemperature
        {
            // For a ComImport class the C# compiler requires members to be extern or abstract, so
            // the accessor has no managed body and the runtime supplies the COM call.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        /// <summary>
        /// The return type is the eMatlVarType enum, so the integer the server returns is taken as
        /// that enum with no range check. A number matching no declared enum member still arrives
        /// as an eMatlVarType.
        /// </summary>
        [DispId(8)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarYieldStrength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }
        /// <summary>
        /// If the server's getter returns a failure HRESULT, the runtime turns it into a thrown
        /// exception, usually COMException, because none of these members use PreserveSig.
        /// </summary>
        [DispId(9)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarTangentModulus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
        }
        /// <summary>
        /// DispIds run in declaration order without gaps from 6 to 104, the methods then take 1 to
        /// 5, and the properties resume at 105. Renumbering an existing member would change what a
        /// late-bound caller using a stored number reaches.
        /// </summary>
        [DispId(10)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarMISOHardening
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
        }
        [DispId(11)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarKINHHardening
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
        }
        /// <summary>
        /// The property name is only a managed identifier. Nothing in this class ties it to the
        /// string getEnumString or getEnumLocaleString returns for the same value.
        /// </summary>
        [DispId(12)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCompressiveUltimateStrength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }
        [DispId(13)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCompressiveYieldStrength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
        }
        /// <summary>
        /// A late-bound Invoke with DispId 14 lands on this getter and gets the result back in a
        /// VARIANT holding the enum's integer. An early-bound read of kMatlVarDensity calls the
        /// same COM getter and receives the value typed as eMatlVarType.
        /// </summary>
        [DispId(14)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarDensity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
        }
        [DispId(15)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarDampRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }
        [DispId(16)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarDampFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
        }
        /// <summary>
        /// If the COM object lives in another apartment than the calling thread, each property read
        /// goes through a proxy. Reading many of these in a loop therefore costs one
        /// cross-apartment call per read.
        /// </summary>
        [DispId(17)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarPoissonRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
        }
        /// <summary>
        /// A read needs a live COM object behind this instance. After the runtime callable wrapper
        /// has been released with Marshal.ReleaseComObject, the getter throws
        /// InvalidComObjectException instead of returning a value.
        /// </summary>
        [DispId(18)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarStress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
        }
        [DispId(19)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarStrain
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
        }
        /// <summary>
        /// The value is whatever the server returns at call time. With no managed state, two reads
        /// can differ only if the server itself returns different values.
        /// </summary>
        [DispId(20)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarPlasticStrain
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
        }
        [DispId(21)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarTensileYieldStrength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
        }
        [DispId(22)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarTensileUltimateStrength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }
        [DispId(23)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarReferenceTemperature
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
        }
        /// <summary>
        /// This scalar thermal expansion property has DispId 24, while its X, Y and Z forms sit at
        /// 114 to 116. Grouping properties by DispId range will not put them together.
        /// </summary>
        [DispId(24)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCoeffThermalExpansion
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
        }
        [DispId(25)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarSpecificHeat
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }
        [DispId(26)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarThermalConductivity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
        }
        /// <summary>
        /// The scalar permeability has DispId 27, while its axis forms sit at 32, 34 and 35 with
        /// the NLX form at 33 between them. An axis id cannot be derived from the scalar id by a
        /// fixed offset.
        /// </summary>
        [DispId(27)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeability
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
        }
        [DispId(28)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarElectricResistivity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
        }
        /// <summary>
        /// Here the axis forms directly follow the scalar kMatlVarElectricResistivity at 28, taking
        /// 29, 30 and 31 in X, Y, Z order, unlike the permeability group.
        /// </summary>
        [DispId(29)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarResistivityX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
        }
        [DispId(30)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarResistivityY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
        }
        [DispId(31)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarResistivityZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
        }
        [DispId(32)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeabilityX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
        }
        /// <summary>
        /// Only an X form exists with the NL part in its name. No NLY or NLZ property is declared,
        /// and inserting NLX at 33 pushed the Y form to 34.
        /// </summary>
        [DispId(33)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeabilityNLX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
        }
        [DispId(34)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeabilityY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
        }
        [DispId(35)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeabilityZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
        }
        /// <summary>
        /// The X, Y and Z permittivity forms take 36 to 38, but the scalar
        /// kMatlVarRelativePermittivity is far later at 99.
        /// </summary>
        [DispId(36)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermittivityX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
        }
        [DispId(37)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermittivityY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
        }
        [DispId(38)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermittivityZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
        }
        /// <summary>
        /// The three coercive force axes map X, Y, Z to consecutive ids 39, 40 and 41, so axis k (X
        /// being 1) has DispId 38 + k.
        /// </summary>
        [DispId(39)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCoerciveForceX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            get;
        }
        [DispId(40)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCoerciveForceY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
        }
        [DispId(41)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCoerciveForceZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
        }
        [DispId(42)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarResidualInductionHard
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
        }
        /// <summary>
        /// Names beginning kMatlVarFatigue span 43 to 51, but kMatlVarAlternatingStress at 45 sits
        /// inside that span. Selecting by name prefix and selecting by id range give different
        /// sets.
        /// </summary>
        [DispId(43)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueInterpolation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
        }
        [DispId(44)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueMeanCurveType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
        }
        [DispId(45)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarAlternatingStress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
        }
        [DispId(46)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueStrengthCoefficient
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
        }
        [DispId(47)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueDuctilityCoefficient
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            get;
        }
        [DispId(48)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueStrengthExponent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            get;
        }
        [DispId(49)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueDuctilityExponent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            get;
        }
        [DispId(50)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueRamburgOsgoodCoefficient
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
        }
        [DispId(51)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueRamburgOsgoodExponent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
        }
        /// <summary>
        /// MeanValue, Cycles, Reversals and StrainAmplitude follow the fatigue block consecutively
        /// at 52 to 55, directly before the hyper-prefixed block starts at 56.
        /// </summary>
        [DispId(52)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarMeanValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
        }
        [DispId(53)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCycles
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
        }
        [DispId(54)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarReversals
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            get;
        }
        [DispId(55)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarStrainAmplitude
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
        }
        /// <summary>
        /// Nine numbered deviatoric constants occupy 56 to 64 in order, so constant n has DispId 55
        /// + n. For example, constant 4 is 59, which matches its declaration below.
        /// </summary>
        [DispId(56)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
        }
        [DispId(57)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            get;
        }
        [DispId(58)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            get;
        }
        [DispId(59)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            get;
        }
        [DispId(60)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
        }
        [DispId(61)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant6
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
        }
        [DispId(62)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant7
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
        }
        [DispId(63)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant8
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            get;
        }
        [DispId(64)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant9
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
        }
        /// <summary>
        /// The Mu constants continue right after the ninth deviatoric constant: Mu n has DispId 64
        /// + n, so Mu3 is 67.
        /// </summary>
        [DispId(65)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantMu1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
        }
        [DispId(66)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantMu2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            get;
        }
        [DispId(67)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantMu3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(67)]
            get;
        }
        /// <summary>
        /// The Alpha constants take 68 to 70, so Alpha n has DispId 67 + n; Alpha2, for example, is
        /// 69.
        /// </summary>
        [DispId(68)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantAlpha1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            get;
        }
        [DispId(69)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantAlpha2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            get;
        }
        [DispId(70)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantAlpha3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            get;
        }
        /// <summary>
        /// The incompressibility parameters take 71 to 73, so parameter n has DispId 70 + n.
        /// </summary>
        [DispId(71)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperIncompressibilityParameter1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            get;
        }
        [DispId(72)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperIncompressibilityParameter2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            get;
        }
        [DispId(73)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperIncompressibilityParameter3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            get;
        }
        /// <summary>
        /// At 74, kMatlVarHyperInitialShearModulus closes the run of hyper-prefixed properties,
        /// which covers every id from 56 to 74.
        /// </summary>
        [DispId(74)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperInitialShearModulus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            get;
        }
        /// <summary>
        /// kMatlVarMagneticB, kMatlVarMagneticH and kMatlVarDemagH take 75, 76 and 77, separate
        /// from the coercive force and residual induction properties at 39 to 42.
        /// </summary>
        [DispId(75)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarMagneticB
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(75)]
            get;
        }
        [DispId(76)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarMagneticH
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(76)]
            get;
        }
        [DispId(77)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarDemagH
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(77)]
            get;
        }
        [DispId(78)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarPressure
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(78)]
            get;
        }
        [DispId(79)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarClosure
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(79)]
            get;
        }
        /// <summary>
        /// Gasket-named properties run without gaps from 80 to 86, starting with this one.
        /// </summary>
        [DispId(80)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarGasketInitialGap
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            get;
        }
        [DispId(81)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarGasketStableStiffness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            get;
        }
        [DispId(82)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarGasketMaximumTension
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            get;
        }
        [DispId(83)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarGasketUnloadSlope
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            get;
        }
        /// <summary>
        /// Although the name ends in CurveID, this getter returns an eMatlVarType like every other
        /// property here, not a reference to any curve object.
        /// </summary>
        [DispId(84)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarGasketNLUnloadCurveID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(84)]
            get;
        }
        /// <summary>
        /// Only the XY and XZ transverse shear forms are declared, at 85 and 86. No YZ form exists
        /// in this class.
        /// </summary>
        [DispId(85)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarGasketTransverseShearXY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85)]
            get;
        }
        [DispId(86)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarGasketTransverseShearXZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(86)]
            get;
        }
        /// <summary>
        /// The axis Young's modulus forms take 87 to 89 in X, Y, Z order, apart from the scalar
        /// kMatlVarYoungsModulus at 6.
        /// </summary>
        [DispId(87)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarYoungsModulusX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            get;
        }
        [DispId(88)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarYoungsModulusY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(88)]
            get;
        }
        [DispId(89)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarYoungsModulusZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(89)]
            get;
        }
        /// <summary>
        /// The Poisson ratio pairs run XY, YZ, XZ rather than XY, XZ, YZ, so XY is 90, YZ is 91 and
        /// XZ is 92.
        /// </summary>
        [DispId(90)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarPoissonRatioXY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(90)]
            get;
        }
        [DispId(91)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarPoissonRatioYZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(91)]
            get;
        }
        [DispId(92)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarPoissonRatioXZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(92)]
            get;
        }
        /// <summary>
        /// Shear modulus uses the same pair order as Poisson ratio, three ids later: XY 93, YZ 94,
        /// XZ 95.
        /// </summary>
        [DispId(93)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarShearModulusXY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(93)]
            get;
        }
        [DispId(94)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarShearModulusYZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(94)]
            get;
        }
        [DispId(95)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarShearModulusXZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(95)]
            get;
        }
        /// <summary>
        /// The axis thermal conductivity forms take 96 to 98, while the scalar
        /// kMatlVarThermalConductivity is at 26.
        /// </summary>
        [DispId(96)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarThermalConductivityX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(96)]
            get;
        }
        [DispId(97)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarThermalConductivityY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(97)]
            get;
        }
        [DispId(98)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarThermalConductivityZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(98)]
            get;
        }
        /// <summary>
        /// This scalar form at 99 comes after its X, Y and Z forms at 36 to 38, the reverse of the
        /// resistivity and Seebeck groups.
        /// </summary>
        [DispId(99)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermittivity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(99)]
            get;
        }
        [DispId(100)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarElectricLossTangent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            get;
        }
        /// <summary>
        /// The Seebeck coefficient keeps scalar then axes together: scalar 101, then X, Y and Z at
        /// 102, 103 and 104.
        /// </summary>
        [DispId(101)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarSeebeckCoeff
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            get;
        }
        [DispId(102)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarSeebeckCoeffX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
        }
        [DispId(103)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarSeebeckCoeffY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            get;
        }
        [DispId(104)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarSeebeckCoeffZ
        {
            // DispId 104 is the last of the first property run. The methods declared next take 1
            // to 5, so a member's position in the class does not determine its DispId.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            get;
        }
        /// <summary>
        /// The string table is passed as an IDispatch pointer, so the argument must be an object
        /// the marshaler can expose through IDispatch. A null argument is sent as a null interface
        /// pointer, and the COM object decides how to handle it. The declaration enforces no order
        /// between this call and the other methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void InitializeOptionsString(
            [In]
            [MarshalAs(UnmanagedType.IDispatch)]
            object pStringTableDisp);
        /// <summary>
        /// The managed name is marshaled to a BSTR for the duration of the call and freed
        /// afterward, and a null string is sent as a null BSTR. A failing lookup that returns an
        /// error HRESULT surfaces as an exception, not as a special enum value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType getEnumValue(
            [In]
            [MarshalAs(UnmanagedType.BStr)]
            string bstrName);
        /// <summary>
        /// The returned BSTR is converted into a managed string, and the marshaler frees the BSTR,
        /// so the caller handles only the managed string. A null BSTR comes back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumString(
            [In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType eVal);
        /// <summary>
        /// Same signature as getEnumValue, differing only in name and DispId 4. Which string forms
        /// each of the two methods accepts is decided by the COM object, not by anything in this
        /// declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType getEnumValueLocale(
            [In]
            [MarshalAs(UnmanagedType.BStr)]
            string bstrName);
        /// <summary>
        /// Same signature as getEnumString, with DispId 5. eVal is passed by value as the enum's
        /// underlying integer, so any integer cast to eMatlVarType can be sent, whether or not it
        /// matches a declared enum member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumLocaleString(
            [In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType eVal);
        /// <summary>
        /// From here the properties use a kExpVar prefix, but they keep the eMatlVarType return
        /// type and continue numbering at 105, right after the last kMatlVar property at 104. The
        /// prefix does not change how the call is made.
        /// </summary>
        [DispId(105)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType
            kExpVarPolynomialEOSBulkModulusA1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            get;
        }
        /// <summary>
        /// The A suffixes run 105 to 107 (A n is 104 + n), B0 and B1 take 108 and 109, and T1 and
        /// T2 take 110 and 111. No single offset maps these suffixes to DispIds.
        /// </summary>
        [DispId(106)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamA2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            get;
        }
        [DispId(107)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamA3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(107)]
            get;
        }
        [DispId(108)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamB0
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            get;
        }
        [DispId(109)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamB1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(109)]
            get;
        }
        [DispId(110)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamT1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(110)]
            get;
        }
        [DispId(111)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamT2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            get;
        }
        /// <summary>
        /// kExpVarFailCSFlowRule at 112 and kExpVarDistributionType at 113 close the
        /// kExpVar-prefixed run that began at 105.
        /// </summary>
        [DispId(112)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarFailCSFlowRule
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            get;
        }
        [DispId(113)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarDistributionType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            get;
        }
        /// <summary>
        /// The axis forms of thermal expansion take 114 to 116 here, in X, Y, Z order, after the
        /// kExpVar block rather than next to the scalar form at 24.
        /// </summary>
        [DispId(114)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCoeffThermalExpansionX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            get;
        }
        [DispId(115)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCoeffThermalExpansionY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            get;
        }
        [DispId(116)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCoeffThermalExpansionZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(116)]
            get;
        }
        /// <summary>
        /// DispId 117 is the highest in the class, and every number from 1 to 117 is already in
        /// use, so a member added after this one needs 118 or a higher unused number.
        /// </summary>
        [DispId(117)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarConstantStrDamping
        {
            // As with every getter here, the DispId on this accessor must stay equal to the one on
            // its property.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            get;
        }
    }
}
