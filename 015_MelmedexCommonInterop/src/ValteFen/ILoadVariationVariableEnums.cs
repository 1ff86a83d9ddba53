using Melmedex.Common.Interop.LoadVariationEnums;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// COM interface for LoadVariationVariable enumerations.
    /// Provides access to load variation variable types and conversion methods.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("c937e664-4442-488d-88b3-90dbe2574852")]
    public interface ILoadVariationVariableEnums
    {
        /// <summary>
        /// Gets the undefined load variation variable type.
        /// </summary>
        [DispId(1)]
        eLoadVariationVariableType kLoadVariationVariableUndefined
        {
            // Declaration order sets the vtable slot, so every member of this dual interface must
            // stay in this exact position; reordering breaks early-bound calls.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Gets the acceleration load variation variable type.
        /// </summary>
        [DispId(2)]
        eLoadVariationVariableType kLoadVariationVariableAcceleration
        {
            // DispId 2 on both the property and its getter must match the native type library, or
            // late-bound calls reach the wrong member.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// Gets the displacement load variation variable type.
        /// </summary>
        [DispId(3)]
        eLoadVariationVariableType kLoadVariationVariableDisplacement
        {
            // The enum value comes from the native library at run time, so do not replace it with
            // a managed constant.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Gets the force load variation variable type.
        /// </summary>
        [DispId(4)]
        eLoadVariationVariableType kLoadVariationVariableForce
        {
            // InternalCall routes this getter through the runtime's COM stub; a managed method
            // body here would not compile.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        /// <summary>
        /// Gets the force intensity load variation variable type.
        /// </summary>
        [DispId(5)]
        eLoadVariationVariableType kLoadVariationVariableForceIntensity
        {
            // DispIds run in step with declaration order; a new member needs the next free DispId
            // and belongs at the end of the interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// Gets the moment load variation variable type.
        /// </summary>
        [DispId(6)]
        eLoadVariationVariableType kLoadVariationVariableMoment
        {
            // The returned value is an eLoadVariationVariableType, so it can be compared directly
            // with values from getValue or getLocaleValue.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }

        /// <summary>
        /// Gets the pressure load variation variable type.
        /// </summary>
        [DispId(7)]
        eLoadVariationVariableType kLoadVariationVariablePressure
        {
            // Keep the getter's DispId equal to the property's DispId; a mismatch makes late-bound
            // property access fail.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// Gets the rotation load variation variable type.
        /// </summary>
        [DispId(8)]
        eLoadVariationVariableType kLoadVariationVariableRotation
        {
            // Each read is a separate COM call, so cache the value when it is needed inside a
            // loop.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }

        /// <summary>
        /// Gets the rotational acceleration load variation variable type.
        /// </summary>
        [DispId(9)]
        eLoadVariationVariableType kLoadVariationVariableRotationalAcceleration
        {
            // The getter-only shape matters: adding a setter inserts an extra vtable slot and
            // shifts every member after it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
        }

        /// <summary>
        /// Gets the rotational velocity load variation variable type.
        /// </summary>
        [DispId(10)]
        eLoadVariationVariableType kLoadVariationVariableRotationalVelocity
        {
            // The slot position follows kLoadVariationVariableRotationalAcceleration; moving
            // either member breaks the native binding.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
        }

        /// <summary>
        /// Gets the velocity load variation variable type.
        /// </summary>
        [DispId(11)]
        eLoadVariationVariableType kLoadVariationVariableVelocity
        {
            // As with the other getters, a failing native HRESULT surfaces here as a COMException.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
        }

        /// <summary>
        /// Gets the temperature load variation variable type.
        /// </summary>
        [DispId(12)]
        eLoadVariationVariableType kLoadVariationVariableTemperature
        {
            // Temperature (DispId 12) and BulkTemperature (DispId 14) are separate values; do not
            // merge or alias them.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }

        /// <summary>
        /// Gets the convection coefficient load variation variable type.
        /// </summary>
        [DispId(13)]
        eLoadVariationVariableType kLoadVariationVariableConvectionCoefficient
        {
            // This property occupies a fixed dual-interface slot; keep it between Temperature and
            // BulkTemperature.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
        }

        /// <summary>
        /// Gets the bulk temperature load variation variable type.
        /// </summary>
        [DispId(14)]
        eLoadVariationVariableType kLoadVariationVariableBulkTemperature
        {
            // Use the value read from here rather than a hard-coded number, so callers stay in
            // step with the native enum.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
        }

        /// <summary>
        /// Gets the heat flow load variation variable type.
        /// </summary>
        [DispId(15)]
        eLoadVariationVariableType kLoadVariationVariableHeatFlow
        {
            // The DispId must stay unique across the interface; reusing 15 would shadow this
            // member for late-bound callers.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }

        /// <summary>
        /// Gets the heat generation rate load variation variable type.
        /// </summary>
        [DispId(16)]
        eLoadVariationVariableType kLoadVariationVariableHeatGenerationRate
        {
            // A failing native call surfaces here as a COMException rather than as a null or
            // default value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
        }

        /// <summary>
        /// Gets the heat flux load variation variable type.
        /// </summary>
        [DispId(17)]
        eLoadVariationVariableType kLoadVariationVariableHeatFlux
        {
            // The getter DispId repeats the property DispId 17, as every accessor in this
            // interface does.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
        }

        /// <summary>
        /// Gets the PSD G Acceleration load variation variable type.
        /// </summary>
        [DispId(18)]
        eLoadVariationVariableType kLoadVariationVariablePSDGAcceleration
        {
            // The PSD group runs from DispId 18 to 21; keep all four members together and in this
            // order.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
        }

        /// <summary>
        /// Gets the PSD Acceleration load variation variable type.
        /// </summary>
        [DispId(19)]
        eLoadVariationVariableType kLoadVariationVariablePSDAcceleration
        {
            // This slot follows PSDGAcceleration; inserting anything between them shifts the
            // vtable.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
        }

        /// <summary>
        /// Gets the PSD Velocity load variation variable type.
        /// </summary>
        [DispId(20)]
        eLoadVariationVariableType kLoadVariationVariablePSDVelocity
        {
            // Its position within the PSD group is fixed by the native interface layout.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
        }

        /// <summary>
        /// Gets the PSD Displacement load variation variable type.
        /// </summary>
        [DispId(21)]
        eLoadVariationVariableType kLoadVariationVariablePSDDisplacement
        {
            // This is the last PSD member; the independent-variable members such as Time follow
            // it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
        }

        /// <summary>
        /// Gets the time load variation variable type.
        /// </summary>
        [DispId(22)]
        eLoadVariationVariableType kLoadVariationVariableTime
        {
            // The value is read from the native library, so do not assume its numeric value
            // matches its DispId.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }

        /// <summary>
        /// Gets the frequency load variation variable type.
        /// </summary>
        [DispId(23)]
        eLoadVariationVariableType kLoadVariationVariableFrequency
        {
            // This property keeps DispId 23 and slot order; renaming it is harmless, but moving it
            // is not.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
        }

        /// <summary>
        /// Gets the X coordinate load variation variable type.
        /// </summary>
        [DispId(24)]
        eLoadVariationVariableType kLoadVariationVariableX
        {
            // X, Y and Z occupy consecutive slots 24 to 26 and must stay in that order.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
        }

        /// <summary>
        /// Gets the Y coordinate load variation variable type.
        /// </summary>
        [DispId(25)]
        eLoadVariationVariableType kLoadVariationVariableY
        {
            // This is the middle member of the coordinate triple; its slot lies between X and Z.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }

        /// <summary>
        /// Gets the Z coordinate load variation variable type.
        /// </summary>
        [DispId(26)]
        eLoadVariationVariableType kLoadVariationVariableZ
        {
            // Z completes the coordinate triple; Sector comes after it at DispId 27.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
        }

        /// <summary>
        /// Gets the sector load variation variable type.
        /// </summary>
        [DispId(27)]
        eLoadVariationVariableType kLoadVariationVariableSector
        {
            // The getter keeps the slot between Z and Voltage required by the dual vtable.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
        }

        /// <summary>
        /// Gets the voltage load variation variable type.
        /// </summary>
        [DispId(28)]
        eLoadVariationVariableType kLoadVariationVariableVoltage
        {
            // The getter keeps DispId 28 and its position before Current.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
        }

        /// <summary>
        /// Gets the current load variation variable type.
        /// </summary>
        [DispId(29)]
        eLoadVariationVariableType kLoadVariationVariableCurrent
        {
            // Current is the last property before the conversion methods at DispIds 30 to 33,
            // which sit mid-interface and must not move to the end.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
        }

        /// <summary>
        /// Gets the load variation variable type by name.
        /// </summary>
        /// <param name="bstrName">The variable name.</param>
        /// <returns>The corresponding LoadVariationVariable type.</returns>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        eLoadVariationVariableType getValue([In, MarshalAs(UnmanagedType.BStr)] string bstrName);

        /// <summary>
        /// Gets the string representation of a load variation variable type.
        /// </summary>
        /// <param name="eVal">The load variation variable type.</param>
        /// <returns>The string representation.</returns>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getString([In] eLoadVariationVariableType eVal);

        /// <summary>
        /// Gets the load variation variable type by localized name.
        /// </summary>
        /// <param name="bstrName">The localized variable name.</param>
        /// <returns>The corresponding LoadVariationVariable type.</returns>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        eLoadVariationVariableType getLocaleValue([In, MarshalAs(UnmanagedType.BStr)] string bstrName);

        /// <summary>
        /// Gets the localized string representation of a load variation variable type.
        /// </summary>
        /// <param name="eVal">The load variation variable type.</param>
        /// <returns>The localized string representation.</returns>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getLocaleString([In] eLoadVariationVariableType eVal);

        /// <summary>
        /// Gets the path length load variation variable type.
        /// </summary>
        [DispId(34)]
        eLoadVariationVariableType kLoadVariationVariablePathLength
        {
            // PathLength comes after the conversion methods because slot order follows DispId
            // order; keep it after getLocaleString.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
        }

        /// <summary>
        /// Gets the normalized path length load variation variable type.
        /// </summary>
        [DispId(35)]
        eLoadVariationVariableType kLoadVariationVariableNormalizedPathLength
        {
            // This is a separate value from PathLength, not a flag on it; it keeps DispId 35.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
        }

        /// <summary>
        /// Gets the RS G Acceleration load variation variable type.
        /// </summary>
        [DispId(36)]
        eLoadVariationVariableType kLoadVariationVariableRSGAcceleration
        {
            // The RS group runs from DispId 36 to 39 and mirrors the PSD group; keep both in their
            // own order.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
        }

        /// <summary>
        /// Gets the RS Acceleration load variation variable type.
        /// </summary>
        [DispId(37)]
        eLoadVariationVariableType kLoadVariationVariableRSAcceleration
        {
            // This slot lies between RSGAcceleration and RSVelocity in the native layout.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
        }

        /// <summary>
        /// Gets the RS Velocity load variation variable type.
        /// </summary>
        [DispId(38)]
        eLoadVariationVariableType kLoadVariationVariableRSVelocity
        {
            // The getter keeps DispId 38 inside the RS group.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
        }

        /// <summary>
        /// Gets the RS Displacement load variation variable type.
        /// </summary>
        [DispId(39)]
        eLoadVariationVariableType kLoadVariationVariableRSDisplacement
        {
            // RSDisplacement closes the RS group; PhaseAngle follows at 40.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            get;
        }

        /// <summary>
        /// Gets the phase angle load variation variable type.
        /// </summary>
        [DispId(40)]
        eLoadVariationVariableType kLoadVariationVariablePhaseAngle
        {
            // The getter keeps DispId 40; do not reorder it relative to Step.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
        }

        /// <summary>
        /// Gets the step load variation variable type.
        /// </summary>
        [DispId(41)]
        eLoadVariationVariableType kLoadVariationVariableStep
        {
            // Step has its own slot at DispId 41 ahead of the topology member.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
        }

        /// <summary>
        /// Gets the topology constraint global stress load variation variable type.
        /// </summary>
        [DispId(42)]
        eLoadVariationVariableType kLoadVariationVariableTopoConstraintGlobalStress
        {
            // Like the other members, this is fetched through COM on every read.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
        }

        /// <summary>
        /// Gets the normal stiffness factor load variation variable type.
        /// </summary>
        [DispId(43)]
        eLoadVariationVariableType kLoadVariationVariableNormalStiffnessFactor
        {
            // The three normal-stiffness members (43 to 45) must stay adjacent and in this order.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
        }

        /// <summary>
        /// Gets the normal stiffness value for traction-based model load variation variable type.
        /// </summary>
        [DispId(44)]
        eLoadVariationVariableType kLoadVariationVariableNormalStiffnessValueTractionBasedModel
        {
            // The traction-based and force-based values are distinct members with distinct
            // DispIds.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
        }

        /// <summary>
        /// Gets the normal stiffness value for force-based model load variation variable type.
        /// </summary>
        [DispId(45)]
        eLoadVariationVariableType kLoadVariationVariableNormalStiffnessValueForceBasedModel
        {
            // The force-based variant follows the traction-based one in the vtable.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
        }

        /// <summary>
        /// Gets the energy load variation variable type.
        /// </summary>
        [DispId(46)]
        eLoadVariationVariableType kLoadVariationVariableEnergy
        {
            // Energy is the last slot; add any new member after it with DispId 47.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
        }
    }
}
