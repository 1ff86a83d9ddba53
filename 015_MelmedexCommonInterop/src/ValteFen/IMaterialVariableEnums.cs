/*
 * Declares the managed view of a dual COM interface through which .NET code asks an unmanaged
 * object for eMatlVarType values and their string forms. The interface is imported, so the runtime
 * forwards every member to the native object through a runtime callable wrapper, and no managed
 * code runs behind any of them. Five methods take a dispatch object or convert between BSTR
 * strings and eMatlVarType values. The other 112 members are read-only properties, each returning
 * one eMatlVarType value from the native side. The Guid, the member order and the DispIds together
 * form the contract with the native interface, so none of them can change on one side alone.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.ValteFen
{
	/// <summary>
	/// The wrapper uses this GUID in QueryInterface when a COM object is cast to this interface. It
	/// must equal the native interface's IID, or the cast throws InvalidCastException.
	/// </summary>
	[Guid("33acc0e6-78c6-4735-a6fd-0cf1a439e199")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IMaterialVariableEnums
	{
		/// <summary>
		/// The argument is marshaled as an IDispatch pointer, so the object passed must expose
		/// IDispatch, either as a COM object or as a COM-visible managed object. PreserveSig is not
		/// set, so a failing HRESULT from the native call is thrown as a COMException rather than
		/// returned.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitializeOptionsString([In] [MarshalAs(UnmanagedType.IDispatch)] object pStringTableDisp);
		/// <summary>
		/// Takes a name marshaled as a BSTR and returns an eMatlVarType. The result travels as the
		/// enum's underlying integer, so whatever integer the native side returns arrives
		/// unchecked, even one with no named member. A null string crosses as a null BSTR, and how
		/// that is handled is up to the native object.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType getEnumValue([In] [MarshalAs(UnmanagedType.BStr)] string bstrName);
		/// <summary>
		/// Has the reverse signature of getEnumValue: an enum value in, a BSTR out. The marshaler
		/// copies the returned BSTR into a managed string and frees the native one, so the caller
		/// holds only the managed string. The enum argument goes by value as its underlying
		/// integer, with no check that it is a defined member.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getEnumString([In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType eVal);
		/// <summary>
		/// Has exactly the same signature as getEnumValue and differs only in DispId and vtable
		/// slot, so the compiler cannot tell the two apart. Swapping their order here would
		/// silently swap which native function each name calls.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType getEnumValueLocale([In] [MarshalAs(UnmanagedType.BStr)] string bstrName);
		/// <summary>
		/// Shares getEnumString's signature on its own slot. As there, the returned BSTR is copied
		/// into a managed string and the native copy is released by the marshaler.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getEnumLocaleString([In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType eVal);
		/// <summary>
		/// Each property from here on is read-only and returns an eMatlVarType fetched from the
		/// native object, not a compile-time constant. Every read is therefore a cross-boundary COM
		/// call, and a failing native getter throws COMException. The DispId on the property and
		/// the one on its getter are equal; change both together.
		/// </summary>
		[DispId(6)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarYoungsModulus
		{
			// Only a getter is declared, so this property occupies one vtable slot. Adding a
			// setter would add a slot and shift every member after it.
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(7)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarTemperature
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(8)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarYieldStrength
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(9)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarTangentModulus
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(10)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarMISOHardening
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(11)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarKINHHardening
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(12)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCompressiveUltimateStrength
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(13)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCompressiveYieldStrength
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Property DispIds form one unbroken ascending run from 6 to 117, one per property in
		/// declaration order. A gap or repeat is easy to spot when editing, and the last DispId
		/// minus 5 gives the property count (117 − 5 = 112).
		/// </summary>
		[DispId(14)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarDensity
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(15)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarDampRatio
		{
			[DispId(15)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(16)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarDampFactor
		{
			[DispId(16)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(17)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarPoissonRatio
		{
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(18)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarStress
		{
			[DispId(18)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(19)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarStrain
		{
			[DispId(19)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(20)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarPlasticStrain
		{
			[DispId(20)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(21)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarTensileYieldStrength
		{
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(22)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarTensileUltimateStrength
		{
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(23)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarReferenceTemperature
		{
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(24)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCoeffThermalExpansion
		{
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(25)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarSpecificHeat
		{
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(26)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarThermalConductivity
		{
			[DispId(26)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(27)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeability
		{
			[DispId(27)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(28)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarElectricResistivity
		{
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The X, Y and Z suffixed members are each an independent slot and DispId. Nothing on the
		/// managed side derives an axis member from a base value.
		/// </summary>
		[DispId(29)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarResistivityX
		{
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(30)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarResistivityY
		{
			[DispId(30)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(31)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarResistivityZ
		{
			[DispId(31)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(32)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeabilityX
		{
			[DispId(32)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// NLX sits between the X and Y members of the same family, so declaration order here does
		/// not follow name order. The slot position, not the name, must match the native interface.
		/// </summary>
		[DispId(33)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeabilityNLX
		{
			[DispId(33)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(34)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeabilityY
		{
			[DispId(34)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(35)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermeabilityZ
		{
			[DispId(35)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(36)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermittivityX
		{
			[DispId(36)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(37)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermittivityY
		{
			[DispId(37)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(38)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermittivityZ
		{
			[DispId(38)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(39)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCoerciveForceX
		{
			[DispId(39)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(40)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCoerciveForceY
		{
			[DispId(40)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(41)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCoerciveForceZ
		{
			[DispId(41)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(42)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarResidualInductionHard
		{
			[DispId(42)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(43)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueInterpolation
		{
			[DispId(43)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(44)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueMeanCurveType
		{
			[DispId(44)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(45)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarAlternatingStress
		{
			[DispId(45)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(46)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueStrengthCoefficient
		{
			[DispId(46)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(47)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueDuctilityCoefficient
		{
			[DispId(47)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(48)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueStrengthExponent
		{
			[DispId(48)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(49)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueDuctilityExponent
		{
			[DispId(49)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Names are used exactly as declared, spelling included. Calls through this interface bind
		/// by slot, so renaming a member changes only the managed name, but it breaks every managed
		/// caller using the old name.
		/// </summary>
		[DispId(50)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueRamburgOsgoodCoefficient
		{
			[DispId(50)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(51)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarFatigueRamburgOsgoodExponent
		{
			[DispId(51)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(52)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarMeanValue
		{
			[DispId(52)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(53)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCycles
		{
			[DispId(53)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(54)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarReversals
		{
			[DispId(54)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(55)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarStrainAmplitude
		{
			[DispId(55)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The nine numbered HyperDeviatoricConstant members run in numeric order. Constant 1 has
		/// DispId 56, so constant n has 55 + n; for example, constant 9 has 64, which holds across
		/// all nine.
		/// </summary>
		[DispId(56)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant1
		{
			[DispId(56)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(57)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant2
		{
			[DispId(57)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(58)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant3
		{
			[DispId(58)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(59)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant4
		{
			[DispId(59)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(60)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant5
		{
			[DispId(60)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(61)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant6
		{
			[DispId(61)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(62)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant7
		{
			[DispId(62)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(63)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant8
		{
			[DispId(63)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(64)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperDeviatoricConstant9
		{
			[DispId(64)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Mu1 to Mu3 take DispIds 65 to 67, Alpha1 to Alpha3 take 68 to 70, and
		/// IncompressibilityParameter1 to 3 take 71 to 73, each trio in three consecutive IDs.
		/// </summary>
		[DispId(65)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantMu1
		{
			[DispId(65)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(66)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantMu2
		{
			[DispId(66)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(67)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantMu3
		{
			[DispId(67)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(68)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantAlpha1
		{
			[DispId(68)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(69)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantAlpha2
		{
			[DispId(69)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(70)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperConstantAlpha3
		{
			[DispId(70)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(71)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperIncompressibilityParameter1
		{
			[DispId(71)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(72)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperIncompressibilityParameter2
		{
			[DispId(72)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(73)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperIncompressibilityParameter3
		{
			[DispId(73)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(74)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarHyperInitialShearModulus
		{
			[DispId(74)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(75)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarMagneticB
		{
			[DispId(75)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(76)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarMagneticH
		{
			[DispId(76)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(77)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarDemagH
		{
			[DispId(77)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(78)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarPressure
		{
			[DispId(78)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(79)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarClosure
		{
			[DispId(79)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The Gasket members take seven consecutive DispIds, 80 through 86, and each is its own
		/// slot despite the shared prefix.
		/// </summary>
		[DispId(80)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarGasketInitialGap
		{
			[DispId(80)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(81)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarGasketStableStiffness
		{
			[DispId(81)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(82)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarGasketMaximumTension
		{
			[DispId(82)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(83)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarGasketUnloadSlope
		{
			[DispId(83)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Like every property here it returns an eMatlVarType, whatever its name ends with.
		/// </summary>
		[DispId(84)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarGasketNLUnloadCurveID
		{
			[DispId(84)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(85)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarGasketTransverseShearXY
		{
			[DispId(85)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(86)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarGasketTransverseShearXZ
		{
			[DispId(86)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// YoungsModulusX, Y and Z sit at DispIds 87 to 89, while the unsuffixed YoungsModulus is
		/// at 6. The same split holds for PoissonRatio (17 against 90 to 92) and
		/// ThermalConductivity (26 against 96 to 98), so related members are not adjacent in the
		/// vtable.
		/// </summary>
		[DispId(87)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarYoungsModulusX
		{
			[DispId(87)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(88)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarYoungsModulusY
		{
			[DispId(88)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(89)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarYoungsModulusZ
		{
			[DispId(89)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(90)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarPoissonRatioXY
		{
			[DispId(90)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(91)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarPoissonRatioYZ
		{
			[DispId(91)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(92)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarPoissonRatioXZ
		{
			[DispId(92)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(93)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarShearModulusXY
		{
			[DispId(93)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(94)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarShearModulusYZ
		{
			[DispId(94)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(95)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarShearModulusXZ
		{
			[DispId(95)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(96)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarThermalConductivityX
		{
			[DispId(96)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(97)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarThermalConductivityY
		{
			[DispId(97)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(98)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarThermalConductivityZ
		{
			[DispId(98)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The unsuffixed RelativePermittivity is at DispId 99, well after its X, Y and Z members
		/// at 36 to 38. The unsuffixed SeebeckCoeff at 101, by contrast, comes just before its axis
		/// members at 102 to 104.
		/// </summary>
		[DispId(99)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarRelativePermittivity
		{
			[DispId(99)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(100)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarElectricLossTangent
		{
			[DispId(100)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(101)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarSeebeckCoeff
		{
			[DispId(101)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(102)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarSeebeckCoeffX
		{
			[DispId(102)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(103)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarSeebeckCoeffY
		{
			[DispId(103)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(104)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarSeebeckCoeffZ
		{
			[DispId(104)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// From here through DispId 113 the names carry the kExpVar prefix instead of kMatlVar, but
		/// the return type stays eMatlVarType, and the prefix has no effect on marshaling or
		/// binding.
		/// </summary>
		[DispId(105)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSBulkModulusA1
		{
			[DispId(105)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(106)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamA2
		{
			[DispId(106)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(107)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamA3
		{
			[DispId(107)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(108)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamB0
		{
			[DispId(108)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(109)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamB1
		{
			[DispId(109)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(110)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamT1
		{
			[DispId(110)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(111)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarPolynomialEOSParamT2
		{
			[DispId(111)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(112)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarFailCSFlowRule
		{
			[DispId(112)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(113)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kExpVarDistributionType
		{
			[DispId(113)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The axis members of CoeffThermalExpansion, at 114 to 116, follow the kExpVar run, far
		/// from the unsuffixed CoeffThermalExpansion at 24. A new member belongs at the end only if
		/// the native interface also adds it at the end.
		/// </summary>
		[DispId(114)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCoeffThermalExpansionX
		{
			[DispId(114)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(115)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCoeffThermalExpansionY
		{
			[DispId(115)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(116)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarCoeffThermalExpansionZ
		{
			[DispId(116)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// This is the last member, with DispId 117 and the final vtable slot. A member added after
		/// it takes the next slot and needs a matching native method in that same position, or the
		/// call has no native function to reach.
		/// </summary>
		[DispId(117)]
		Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType kMatlVarConstantStrDamping
		{
			[DispId(117)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
