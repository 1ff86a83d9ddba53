using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.ValteFen
{
	/// <summary>
	/// No managed class implements this interface; instances come from the native component through
	/// a runtime-callable wrapper. The GUID is the interface identifier the runtime requests from
	/// that object, so it must equal the one the component exposes, or casting the object to this
	/// interface throws InvalidCastException. Because the interface is dual, its vtable starts with
	/// the IUnknown and IDispatch methods. After those, early-bound calls follow the order in which
	/// members are declared here. Late-bound callers use the DispId values instead, so both the
	/// order and the numbers must stay exactly as the component defines them.
	/// </summary>
	[Guid("33acc0e6-78c6-4735-a6fd-0cf1a439e199")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IMaterialVariableEnums
	{
		/// <summary>
		/// The argument is marshaled as an IDispatch pointer. Every member here returns an HRESULT
		/// on the native side. Because PreserveSig is not set, a failing HRESULT from any of them
		/// surfaces as an exception in managed code rather than as a return code.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitializeOptionsString([In] [MarshalAs(UnmanagedType.IDispatch)] object pStringTableDisp);
		/// <summary>
		/// The name is copied into a BSTR for the call, and a null string is passed as a null BSTR.
		/// The result comes back as the enum's underlying integer. A value with no named member in
		/// eMatlVarType still arrives as a plain cast number rather than causing a failure. What is
		/// returned for a name the component does not know is decided by the component.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MaterialVariableEnums.eMatlVarType getEnumValue([In] [MarshalAs(UnmanagedType.BStr)] string bstrName);
		/// <summary>
		/// The component allocates the returned BSTR. The interop layer copies it into a managed
		/// string and then frees it, so callers have nothing to release.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getEnumString([In] MaterialVariableEnums.eMatlVarType eVal);
		/// <summary>
		/// This takes a name and returns the same enum type as getEnumValue. A caller holding
		/// localized text uses this method, and one holding the plain name uses getEnumValue.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MaterialVariableEnums.eMatlVarType getEnumValueLocale([In] [MarshalAs(UnmanagedType.BStr)] string bstrName);
		/// <summary>
		/// The returned BSTR is owned the same way as in getEnumString. This method pairs with
		/// getEnumValueLocale the way getEnumString pairs with getEnumValue.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getEnumLocaleString([In] MaterialVariableEnums.eMatlVarType eVal);
		/// <summary>
		/// Each read of one of these properties is a separate call into the component. The
		/// properties have no setter, so the vtable holds only one get slot per property. Adding a
		/// setter, or reordering properties, would move every later slot, and early-bound calls
		/// would then reach the wrong native method.
		/// </summary>
		[DispId(6)]
		MaterialVariableEnums.eMatlVarType kMatlVarYoungsModulus
		{
			// The getter carries the same DispId as its property. Keep the two numbers equal when
			// editing.
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(7)]
		MaterialVariableEnums.eMatlVarType kMatlVarTemperature
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(8)]
		MaterialVariableEnums.eMatlVarType kMatlVarYieldStrength
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(9)]
		MaterialVariableEnums.eMatlVarType kMatlVarTangentModulus
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(10)]
		MaterialVariableEnums.eMatlVarType kMatlVarMISOHardening
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(11)]
		MaterialVariableEnums.eMatlVarType kMatlVarKINHHardening
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(12)]
		MaterialVariableEnums.eMatlVarType kMatlVarCompressiveUltimateStrength
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(13)]
		MaterialVariableEnums.eMatlVarType kMatlVarCompressiveYieldStrength
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(14)]
		MaterialVariableEnums.eMatlVarType kMatlVarDensity
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(15)]
		MaterialVariableEnums.eMatlVarType kMatlVarDampRatio
		{
			[DispId(15)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(16)]
		MaterialVariableEnums.eMatlVarType kMatlVarDampFactor
		{
			[DispId(16)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(17)]
		MaterialVariableEnums.eMatlVarType kMatlVarPoissonRatio
		{
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(18)]
		MaterialVariableEnums.eMatlVarType kMatlVarStress
		{
			[DispId(18)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(19)]
		MaterialVariableEnums.eMatlVarType kMatlVarStrain
		{
			[DispId(19)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(20)]
		MaterialVariableEnums.eMatlVarType kMatlVarPlasticStrain
		{
			[DispId(20)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(21)]
		MaterialVariableEnums.eMatlVarType kMatlVarTensileYieldStrength
		{
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(22)]
		MaterialVariableEnums.eMatlVarType kMatlVarTensileUltimateStrength
		{
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(23)]
		MaterialVariableEnums.eMatlVarType kMatlVarReferenceTemperature
		{
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(24)]
		MaterialVariableEnums.eMatlVarType kMatlVarCoeffThermalExpansion
		{
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(25)]
		MaterialVariableEnums.eMatlVarType kMatlVarSpecificHeat
		{
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(26)]
		MaterialVariableEnums.eMatlVarType kMatlVarThermalConductivity
		{
			[DispId(26)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(27)]
		MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeability
		{
			[DispId(27)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(28)]
		MaterialVariableEnums.eMatlVarType kMatlVarElectricResistivity
		{
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(29)]
		MaterialVariableEnums.eMatlVarType kMatlVarResistivityX
		{
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(30)]
		MaterialVariableEnums.eMatlVarType kMatlVarResistivityY
		{
			[DispId(30)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(31)]
		MaterialVariableEnums.eMatlVarType kMatlVarResistivityZ
		{
			[DispId(31)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(32)]
		MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeabilityX
		{
			[DispId(32)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(33)]
		MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeabilityNLX
		{
			[DispId(33)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(34)]
		MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeabilityY
		{
			[DispId(34)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(35)]
		MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeabilityZ
		{
			[DispId(35)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(36)]
		MaterialVariableEnums.eMatlVarType kMatlVarRelativePermittivityX
		{
			[DispId(36)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(37)]
		MaterialVariableEnums.eMatlVarType kMatlVarRelativePermittivityY
		{
			[DispId(37)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(38)]
		MaterialVariableEnums.eMatlVarType kMatlVarRelativePermittivityZ
		{
			[DispId(38)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(39)]
		MaterialVariableEnums.eMatlVarType kMatlVarCoerciveForceX
		{
			[DispId(39)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(40)]
		MaterialVariableEnums.eMatlVarType kMatlVarCoerciveForceY
		{
			[DispId(40)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(41)]
		MaterialVariableEnums.eMatlVarType kMatlVarCoerciveForceZ
		{
			[DispId(41)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(42)]
		MaterialVariableEnums.eMatlVarType kMatlVarResidualInductionHard
		{
			[DispId(42)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(43)]
		MaterialVariableEnums.eMatlVarType kMatlVarFatigueInterpolation
		{
			[DispId(43)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(44)]
		MaterialVariableEnums.eMatlVarType kMatlVarFatigueMeanCurveType
		{
			[DispId(44)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(45)]
		MaterialVariableEnums.eMatlVarType kMatlVarAlternatingStress
		{
			[DispId(45)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(46)]
		MaterialVariableEnums.eMatlVarType kMatlVarFatigueStrengthCoefficient
		{
			[DispId(46)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(47)]
		MaterialVariableEnums.eMatlVarType kMatlVarFatigueDuctilityCoefficient
		{
			[DispId(47)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(48)]
		MaterialVariableEnums.eMatlVarType kMatlVarFatigueStrengthExponent
		{
			[DispId(48)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(49)]
		MaterialVariableEnums.eMatlVarType kMatlVarFatigueDuctilityExponent
		{
			[DispId(49)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(50)]
		MaterialVariableEnums.eMatlVarType kMatlVarFatigueRamburgOsgoodCoefficient
		{
			[DispId(50)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(51)]
		MaterialVariableEnums.eMatlVarType kMatlVarFatigueRamburgOsgoodExponent
		{
			[DispId(51)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(52)]
		MaterialVariableEnums.eMatlVarType kMatlVarMeanValue
		{
			[DispId(52)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(53)]
		MaterialVariableEnums.eMatlVarType kMatlVarCycles
		{
			[DispId(53)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(54)]
		MaterialVariableEnums.eMatlVarType kMatlVarReversals
		{
			[DispId(54)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(55)]
		MaterialVariableEnums.eMatlVarType kMatlVarStrainAmplitude
		{
			[DispId(55)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(56)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant1
		{
			[DispId(56)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(57)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant2
		{
			[DispId(57)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(58)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant3
		{
			[DispId(58)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(59)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant4
		{
			[DispId(59)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(60)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant5
		{
			[DispId(60)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(61)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant6
		{
			[DispId(61)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(62)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant7
		{
			[DispId(62)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(63)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant8
		{
			[DispId(63)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(64)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant9
		{
			[DispId(64)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(65)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantMu1
		{
			[DispId(65)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(66)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantMu2
		{
			[DispId(66)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(67)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantMu3
		{
			[DispId(67)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(68)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantAlpha1
		{
			[DispId(68)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(69)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantAlpha2
		{
			[DispId(69)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(70)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantAlpha3
		{
			[DispId(70)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(71)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperIncompressibilityParameter1
		{
			[DispId(71)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(72)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperIncompressibilityParameter2
		{
			[DispId(72)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(73)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperIncompressibilityParameter3
		{
			[DispId(73)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(74)]
		MaterialVariableEnums.eMatlVarType kMatlVarHyperInitialShearModulus
		{
			[DispId(74)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(75)]
		MaterialVariableEnums.eMatlVarType kMatlVarMagneticB
		{
			[DispId(75)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(76)]
		MaterialVariableEnums.eMatlVarType kMatlVarMagneticH
		{
			[DispId(76)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(77)]
		MaterialVariableEnums.eMatlVarType kMatlVarDemagH
		{
			[DispId(77)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(78)]
		MaterialVariableEnums.eMatlVarType kMatlVarPressure
		{
			[DispId(78)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(79)]
		MaterialVariableEnums.eMatlVarType kMatlVarClosure
		{
			[DispId(79)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(80)]
		MaterialVariableEnums.eMatlVarType kMatlVarGasketInitialGap
		{
			[DispId(80)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(81)]
		MaterialVariableEnums.eMatlVarType kMatlVarGasketStableStiffness
		{
			[DispId(81)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(82)]
		MaterialVariableEnums.eMatlVarType kMatlVarGasketMaximumTension
		{
			[DispId(82)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(83)]
		MaterialVariableEnums.eMatlVarType kMatlVarGasketUnloadSlope
		{
			[DispId(83)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(84)]
		MaterialVariableEnums.eMatlVarType kMatlVarGasketNLUnloadCurveID
		{
			[DispId(84)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(85)]
		MaterialVariableEnums.eMatlVarType kMatlVarGasketTransverseShearXY
		{
			[DispId(85)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(86)]
		MaterialVariableEnums.eMatlVarType kMatlVarGasketTransverseShearXZ
		{
			[DispId(86)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(87)]
		MaterialVariableEnums.eMatlVarType kMatlVarYoungsModulusX
		{
			[DispId(87)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(88)]
		MaterialVariableEnums.eMatlVarType kMatlVarYoungsModulusY
		{
			[DispId(88)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(89)]
		MaterialVariableEnums.eMatlVarType kMatlVarYoungsModulusZ
		{
			[DispId(89)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(90)]
		MaterialVariableEnums.eMatlVarType kMatlVarPoissonRatioXY
		{
			[DispId(90)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(91)]
		MaterialVariableEnums.eMatlVarType kMatlVarPoissonRatioYZ
		{
			[DispId(91)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(92)]
		MaterialVariableEnums.eMatlVarType kMatlVarPoissonRatioXZ
		{
			[DispId(92)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(93)]
		MaterialVariableEnums.eMatlVarType kMatlVarShearModulusXY
		{
			[DispId(93)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(94)]
		MaterialVariableEnums.eMatlVarType kMatlVarShearModulusYZ
		{
			[DispId(94)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(95)]
		MaterialVariableEnums.eMatlVarType kMatlVarShearModulusXZ
		{
			[DispId(95)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(96)]
		MaterialVariableEnums.eMatlVarType kMatlVarThermalConductivityX
		{
			[DispId(96)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(97)]
		MaterialVariableEnums.eMatlVarType kMatlVarThermalConductivityY
		{
			[DispId(97)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(98)]
		MaterialVariableEnums.eMatlVarType kMatlVarThermalConductivityZ
		{
			[DispId(98)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(99)]
		MaterialVariableEnums.eMatlVarType kMatlVarRelativePermittivity
		{
			[DispId(99)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(100)]
		MaterialVariableEnums.eMatlVarType kMatlVarElectricLossTangent
		{
			[DispId(100)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(101)]
		MaterialVariableEnums.eMatlVarType kMatlVarSeebeckCoeff
		{
			[DispId(101)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(102)]
		MaterialVariableEnums.eMatlVarType kMatlVarSeebeckCoeffX
		{
			[DispId(102)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(103)]
		MaterialVariableEnums.eMatlVarType kMatlVarSeebeckCoeffY
		{
			[DispId(103)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(104)]
		MaterialVariableEnums.eMatlVarType kMatlVarSeebeckCoeffZ
		{
			[DispId(104)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The kExpVar members are part of the same sequence as the kMatlVar ones. A member's slot
		/// comes from its position, not its prefix, so these cannot be split out or regrouped.
		/// </summary>
		[DispId(105)]
		MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSBulkModulusA1
		{
			[DispId(105)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(106)]
		MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamA2
		{
			[DispId(106)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(107)]
		MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamA3
		{
			[DispId(107)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(108)]
		MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamB0
		{
			[DispId(108)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(109)]
		MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamB1
		{
			[DispId(109)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(110)]
		MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamT1
		{
			[DispId(110)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(111)]
		MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamT2
		{
			[DispId(111)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(112)]
		MaterialVariableEnums.eMatlVarType kExpVarFailCSFlowRule
		{
			[DispId(112)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(113)]
		MaterialVariableEnums.eMatlVarType kExpVarDistributionType
		{
			[DispId(113)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The per-axis expansion members come after DispId 113, not next to the scalar
		/// kMatlVarCoeffThermalExpansion at DispId 24. Moving them beside it to group related names
		/// would change the vtable layout.
		/// </summary>
		[DispId(114)]
		MaterialVariableEnums.eMatlVarType kMatlVarCoeffThermalExpansionX
		{
			[DispId(114)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(115)]
		MaterialVariableEnums.eMatlVarType kMatlVarCoeffThermalExpansionY
		{
			[DispId(115)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(116)]
		MaterialVariableEnums.eMatlVarType kMatlVarCoeffThermalExpansionZ
		{
			[DispId(116)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// This is the last slot. New members belong after this one and take the next free DispId,
		/// so that every existing slot and ID stays where the component expects it.
		/// </summary>
		[DispId(117)]
		MaterialVariableEnums.eMatlVarType kMatlVarConstantStrDamping
		{
			[DispId(117)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
