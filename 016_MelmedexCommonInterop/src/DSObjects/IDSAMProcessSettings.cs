/*
 * Declares an IUnknown COM interface of getters only, for process settings: temperatures,
 * convection and knockdown values, scan and beam parameters, strain scaling, and layer and machine
 * settings. Numbers come back either as a double return value or through a ref double, and choices
 * come back as enums. Calls bind by vtable slot in declaration order, so adding, removing or
 * reordering a method sends every later call to the wrong native entry. No method sets
 * PreserveSig, so a failing HRESULT surfaces as a COMException instead of a return code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("7df8a683-877c-4de6-b37b-5c7dcf389fb7")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAMProcessSettings
    {
		/// <summary>
		/// Returns the value directly, unlike the ref-based getters that follow it.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getPreheatTemp();
        
		/// <summary>
		/// From here through getCoolPowderKnockdownFactor the value comes back through ref, so the
		/// caller must assign the variable before the call, as C# requires for ref arguments.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBuildGasTemperature(ref double pVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBuildGasConvectionCoefficient(ref double pVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBuildPowderTemperature(ref double pVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBuildPowderConvectionCoefficient(ref double pVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBuildPowderKnockdownFactor(ref double pVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getCoolGasTemperature(ref double pVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getCoolGasConvectionCoefficient(ref double pVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getCoolPowderTemperature(ref double pVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getCoolPowderConvectionCoefficient(ref double pVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getCoolPowderKnockdownFactor(ref double pVal);
        
		/// <summary>
		/// Direct return values resume here and run through getRoomTemperature.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getDepositionThickness();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getHatchSpacing();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getScanSpeed();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getDwellTime();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getDwellTimeMultiple();
        
		/// <summary>
		/// The count is returned as a uint, so it is never negative on the managed side.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        uint getNumberOfHeatSources();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getCooldownTime();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getRoomTemperature();
        
		/// <summary>
		/// An enum return carries the native integer unchanged, so a value with no matching member
		/// still arrives, just without a name.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        DSAMProcessType getProcessType();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        DSAMProcessSettingsType getBuildGasPowderTempType();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        DSAMProcessSettingsType getCoolGasPowderTempType();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        DSAMLayerHeightType getLayerHeightType();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getLayerHeightValue();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool getInherentStrain();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getStrainScalingFactor();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        DSAMInherentStrainDefinition getInherentStrainDef();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getStrainScalingFactorX();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getStrainScalingFactorY();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getStrainScalingFactorZ();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getThermalStrainScalingFactor();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getASCParallel();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getASCPerpendicular();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getASCVertical();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getGeneratedStartLayerAngle();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getGeneratedLayerRotationAngle();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        DSAMScanPatternDefinition getScanPatternDef();
        
		/// <summary>
		/// The marshaller turns the BSTR return into a managed string and frees the native buffer,
		/// so the caller frees nothing.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getScanPatternBuildFilePath();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        DSAMBuildMachineType getBuildMachineType();
        
		/// <summary>
		/// The name and the display name are separate calls, each a BSTR return handled the same
		/// way.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getBuildMachineTypeName();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getBuildMachineTypeDisplayName();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        DSAMMachineLearningModel getMachineLearningModel();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getScanStripeWidth();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getBeamDiameter();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getBeamPower();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        DSAMThermalStrainMethod getThermalStrainMethod();
    }
}
