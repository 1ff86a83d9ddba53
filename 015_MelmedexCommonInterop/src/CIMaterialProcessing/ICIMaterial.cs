using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CIMaterialProcessing;

/// <summary>
/// Interface for material processing.
/// </summary>
[ComImport]
[Guid("eaa2a413-23bd-45bb-8372-03f0035b116a")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ICIMaterial
{
    #region contains (not obsolete) interface methods and properties

    /// <summary>
    /// Material name.
    /// </summary>
    [DispId(1)]
    string Name
    {
        // The getter and setter must keep the property's DispId of 1, because late-bound callers
        // going through IDispatch find the member by this number and not by its name. Renumbering
        // or swapping it with another member sends those calls to the wrong member.
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        // The setter declares no explicit marshaling. On a COM interface a string parameter goes
        // across as a BSTR by default, which matches the getter's explicit BStr return. Adding a
        // different MarshalAs here would break that symmetry with the native side.
        [DispId(1)]
        set;
    }

    /// <summary>
    /// Material description.
    /// </summary>
    [DispId(2)]
    string Description
    {
        // This accessor shares DispId 2 with the property itself. In this dual interface the
        // getter is declared before the setter, so their vtable slots follow that order. Moving
        // either accessor shifts every slot after it for early-bound callers.
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        // The string value crosses as a BSTR, so a null Description reaches the native side as a
        // null BSTR rather than an empty one. How the native side treats that difference is up to
        // that side.
        [DispId(2)]
        set;
    }

    /// <summary>
    /// [DEPRECATED]
    /// Compatibility with the CKT interop interface
    /// </summary>
    [DispId(3)]
    CIUnitSystem UserUnitSystem
    {
        // Both accessors keep DispId 3 even though the property is marked deprecated. Removing the
        // property would free its vtable slots, and every member declared after it would then be
        // called in the wrong slot.
        [DispId(3)]
        get;
        // A CIUnitSystem value is passed with default interop marshaling. Its layout must stay in
        // step with the native definition, or the property will carry the wrong value.
        [DispId(3)]
        set;
    }

    /// <summary>
    /// Sets the value of the specified material property using defined unit.
    /// </summary>
    [DispId(10)]
    void SetProperty([In] MaterialPropertyEnums.eMatlPropType ePropertyType, [In] double dPropertyValue, [In][MarshalAs(UnmanagedType.BStr)] string UnitString);

    /// <summary>
    /// Sets the value of the Young's modulus of this material using defined unit.
    /// </summary>
    /// <remarks>
    /// Source software may not support certain unit and may be converted silently.
    /// </remarks>
    [DispId(11)]
    void SetYoungsModulus([In] double dYoungsModulus, [In][MarshalAs(UnmanagedType.BStr)] string UnitString);

    /// <summary>
    /// Sets the value of the Poisson's ratio of this material using defined unit.
    /// </summary>
    /// <remarks>
    /// Source software may not support certain unit and may be converted silently.
    /// </remarks>
    [DispId(12)]
    void SetPoissonsRatio([In] double dPoissonsRatio, [In][MarshalAs(UnmanagedType.BStr)] string UnitString);

    /// <summary>
    /// Sets the value of the mass density of this material using defined unit.
    /// </summary>
    /// <remarks>
    /// Source software may not support certain unit and may be converted silently.
    /// </remarks>
    [DispId(13)]
    void SetMassDensity([In] double dMassDensity, [In][MarshalAs(UnmanagedType.BStr)] string UnitString);

    /// <summary>
    /// Sets the value of the thermal expansion coefficient of this material using defined unit.
    /// </summary>
    /// <remarks>
    /// Source software may not support certain unit and may be converted silently.
    /// </remarks>
    [DispId(14)]
    void SetThermalExpansion([In] double dThermalExpansion, [In][MarshalAs(UnmanagedType.BStr)] string UnitString);

    /// <summary>
    /// Sets the value of the yield strength of this material using defined unit.
    /// </summary>
    /// <remarks>
    /// Source software may not support certain unit and may be converted silently.
    /// </remarks>
    [DispId(15)]
    void SetTensileYieldStrength([In] double dTensileYieldStrength, [In][MarshalAs(UnmanagedType.BStr)] string UnitString);

    /// <summary>
    /// Sets the value of the ultimate strength of this material using defined unit.
    /// </summary>
    /// <remarks>
    /// Source software may not support certain unit and may be converted silently.
    /// </remarks>
    [DispId(16)]
    void SetTensileUltimateStrength([In] double dTensileUltimateStrength, [In][MarshalAs(UnmanagedType.BStr)] string UnitString);

    /// <summary>
    /// Sets the value of the specific heat of this material using defined unit.
    /// </summary>
    /// <remarks>
    /// Source software may not support certain unit and may be converted silently.
    /// </remarks>
    [DispId(17)]
    void SetSpecificHeat([In] double dSpecificHeat, [In][MarshalAs(UnmanagedType.BStr)] string UnitString);

    /// <summary>
    /// Sets the value of the thermal conductivity of this material using defined unit.
    /// </summary>
    /// <remarks>
    /// Source software may not support certain unit and may be converted silently.
    /// </remarks>
    [DispId(18)]
    void SetThermalConductivity([In] double dThermalConductivity, [In][MarshalAs(UnmanagedType.BStr)] string UnitString);

    /// <summary>
    /// Returns material property definition in \"key=\"value\"\" format.
    /// </summary>
    /// <remarks>
    /// Source software may not support certain property or property constraints.
    /// </remarks>
    [DispId(29)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetMaterialDefinition();

    /// <summary>
    /// Reads the value of the specified material property in the specified units.
    /// </summary>
    [DispId(30)]
    void ReadProperty([In] MaterialPropertyEnums.eMatlPropType ePropertyType, out double pdPropertyValue, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);

    /// <summary>
    /// Reads the value of the Young's modulus.
    /// </summary>
    [DispId(31)]
    void ReadYoungsModulus(out double pdYoungsModulus, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);

    /// <summary>
    /// Reads the value of the Poisson's ratio.
    /// </summary>
    [DispId(32)]
    void ReadPoissonsRatio(out double pdPoissonsRatio, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);

    /// <summary>
    /// Reads the value of the mass density.
    /// </summary>
    [DispId(33)]
    void ReadMassDensity(out double pdMassDensity, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);

    /// <summary>
    /// Reads the value of the thermal expansion coefficient.
    /// </summary>
    [DispId(34)]
    void ReadThermalExpansion(out double pdThermalExpansion, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);

    /// <summary>
    /// Reads the value of the yield strength.
    /// </summary>
    [DispId(35)]
    void ReadTensileYieldStrength(out double pdTensileYieldStrength, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);

    /// <summary>
    /// Reads the value of the tensile ultimate strength.
    /// </summary>
    [DispId(36)]
    void ReadTensileUltimateStrength(out double pdTensileUltimateStrength, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);

    /// <summary>
    /// Reads the value of the specific heat.
    /// </summary>
    [DispId(37)]
    void ReadSpecificHeat(out double pdSpecificHeat, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);

    /// <summary>
    /// Reads the value of the thermal conductivity.
    /// </summary>
    [DispId(38)]
    void ReadThermalConductivity(out double pdThermalConductivity, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);

    /// <summary>
    /// Replaces the material definition with the given \"key=\"value\"\" formatted string.
    /// </summary>
    /// <remarks>
    /// Source software may not support certain property or property constraints.
    /// </remarks>
    [DispId(49)]
    void SetMaterialDefinition([In][MarshalAs(UnmanagedType.BStr)] string newVal);

    #endregion contains (not obsolete) interface methods and properties
}
