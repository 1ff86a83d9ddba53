/*
 * Declares a COM interface, imported by GUID, through which managed code reads process parameters
 * from a native object. These cover preheat, build and cool gas and powder values, deposition and
 * scan values, dwell, heat-source count, cooldown, room temperature, layer height and strain
 * scaling. The build and cool values are written into ref double parameters, while the rest come
 * back as return values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    using DSObjectTypes;

    /// <summary>
    /// IUnknown-based, so every member, including the enum accessors near the end, occupies a slot
    /// in declaration order; moving one shifts all later calls.
    /// </summary>
    [ComImport]
    [Guid("7df8a683-877c-4de6-b37b-5c7dcf389fb7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    /// <summary>
    /// Interface for a Process-Settings object. This object is used to define a set of process parameters that will
    /// later be used to simulate the effect of the build process on the deformation of the part.
    /// </summary>
    public interface IDSAMProcessSettings
    {
        // Preheat Temperature Settings
        [MethodImpl(MethodImplOptions.InternalCall)]
        double getPreheatTemp();


        // Build/Cool temperature settings
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBuildGasTemperature(ref double pVal);

        /// <summary>
        /// This and the other build and cool getters return nothing and write through ref double,
        /// so the caller passes an assigned variable and reads it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBuildGasConvectionCoefficient(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBuildPowderTemperature(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBuildPowderConvectionCoefficient(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBuildPowderKnockdownFactor(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoolGasTemperature(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoolGasConvectionCoefficient(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoolPowderTemperature(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoolPowderConvectionCoefficient(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoolPowderKnockdownFactor(ref double pVal);

        /// <summary>
        /// Unlike the build and cool group, this getter and the scalar getters that follow return
        /// the value directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double getDepositionThickness();

        // AM Special processing
        [MethodImpl(MethodImplOptions.InternalCall)]
        double getHatchSpacing();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getScanSpeed();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getDwellTime();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getDwellTimeMultiple();



        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getNumberOfHeatSources();

        // Cool
        [MethodImpl(MethodImplOptions.InternalCall)]
        double getCooldownTime();

        [MethodImpl(MethodImplOptions.InternalCall)]
        double getRoomTemperature();

        // enum accessors

        [MethodImpl(MethodImplOptions.InternalCall)]
        DSAMProcessType getProcessType();


        /// <summary>
        /// The build and cool temperature types share the DSAMProcessSettingsType enum but are read
        /// through separate slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        DSAMProcessSettingsType getBuildGasPowderTempType();


        [MethodImpl(MethodImplOptions.InternalCall)]
        DSAMProcessSettingsType getCoolGasPowderTempType();


        [MethodImpl(MethodImplOptions.InternalCall)]
        DSAMLayerHeightType getLayerHeightType();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getLayerHeightValue();


        [MethodImpl(MethodImplOptions.InternalCall)]
        bool getInherentStrain();


        /// <summary>
        /// A single strain scaling factor and per-axis X, Y and Z factors sit in separate slots
        /// next to getInherentStrainDef; nothing in this interface ties which set applies to that
        /// definition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double getStrainScalingFactor();


        [MethodImpl(MethodImplOptions.InternalCall)]
        DSAMInherentStrainDefinition getInherentStrainDef();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getStrainScalingFactorX();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getStrainScalingFactorY();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getStrainScalingFactorZ();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getThermalStrainScalingFactor();

    }
}
