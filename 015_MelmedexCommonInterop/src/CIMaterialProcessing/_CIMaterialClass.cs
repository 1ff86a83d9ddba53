using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.CIMaterialProcessing;
/// <summary>
///   Class CIMaterialClass
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("A1B51ABA-F903-47A4-9844-2CE208284C7C")]
public class _CIMaterialClass : ICIMaterial
{
  #region _CIMaterialClass interface definition

  /// <summary>
  /// Material name.
  /// </summary>
  [DispId(1)]
  public virtual extern string Name
  {
    // The extern InternalCall accessors have no managed body. The runtime forwards each call to
    // the COM object created from this class's CLSID. Their attributes must match ICIMaterial
    // exactly, or the class no longer implements the same contract.
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1)]
    get;
    // The setter states BStr and In explicitly. The string is therefore sent one way, to the COM
    // object, as a BSTR, and no changes made by the callee flow back into the managed string.
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [param: MarshalAs(UnmanagedType.BStr)]
    [param: In]
    set;
  }

  /// <summary>
  /// Material description.
  /// </summary>
  [DispId(2)]
  public virtual extern string Description
  {
    // The getter's return is marshaled from a BSTR. The interop layer converts it to a managed
    // string and frees the native BSTR, so callers have nothing to release themselves.
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(2)]
    get;
    // The In attribute marks the value as caller-owned input, so the callee gets it as a BSTR for
    // the duration of the call only. Keeping DispId 2 here keeps this setter aligned with
    // ICIMaterial.Description.
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    [param: MarshalAs(UnmanagedType.BStr)]
    [param: In]
    set;
  }

  /// <summary>
  /// [DEPRECATED]
  /// Compatibility with the CKT interop interface
  /// </summary>
  [DispId(3)]
  public virtual extern CIUnitSystem UserUnitSystem
  {
    // The deprecated property is still declared on the class because the class implements
    // ICIMaterial, and every interface member needs a matching extern member. Dropping it would
    // stop the class from compiling against the interface.
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    get;
    // The setter carries In but no MarshalAs, so CIUnitSystem uses its default interop marshaling.
    // Its DispId of 3 must keep matching the interface, or late-bound calls reach a different
    // member.
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [param: In]
    set;
  }


  /// <summary>
  /// Sets the value of the specified material property using defined unit.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(10)]
  public virtual extern void SetProperty([In] MaterialPropertyEnums.eMatlPropType ePropertyType,
    [In] double dPropertyValue, [In] [MarshalAs(UnmanagedType.BStr)] string UnitString);

  /// <summary>
  /// Sets the value of the Young's modulus of this material using defined unit.
  /// </summary>
  /// <remarks>
  /// Source software may not support certain unit and may be converted silently.
  /// </remarks>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(11)]
  public virtual extern void SetYoungsModulus([In] double dYoungsModulus,
    [In] [MarshalAs(UnmanagedType.BStr)] string UnitString);


  /// <summary>
  /// Sets the value of the Poisson's ratio of this material using defined unit.
  /// </summary>
  /// <remarks>
  /// Source software may not support certain unit and may be converted silently.
  /// </remarks>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(12)]
  public virtual extern void SetPoissonsRatio([In] double dPoissonsRatio, [In] [MarshalAs(UnmanagedType.BStr)] string UnitString);

  /// <summary>
  /// Sets the value of the mass density of this material using defined unit.
  /// </summary>
  /// <remarks>
  /// Source software may not support certain unit and may be converted silently.
  /// </remarks>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(13)]
  public virtual extern void SetMassDensity([In] double dMassDensity, [In] [MarshalAs(UnmanagedType.BStr)] string UnitString);

  /// <summary>
  /// Sets the value of the thermal expansion coefficient of this material using defined unit.
  /// </summary>
  /// <remarks>
  /// Source software may not support certain unit and may be converted silently.
  /// </remarks>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(14)]
  public virtual extern void SetThermalExpansion([In] double dThermalExpansion, [In] [MarshalAs(UnmanagedType.BStr)] string UnitString);

  /// <summary>
  /// Sets the value of the yield strength of this material using defined unit.
  /// </summary>
  /// <remarks>
  /// Source software may not support certain unit and may be converted silently.
  /// </remarks>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(15)]
  public virtual extern void SetTensileYieldStrength([In] double dTensileYieldStrength, [In] [MarshalAs(UnmanagedType.BStr)] string UnitString);


  /// <summary>
  /// Sets the value of the ultimate strength of this material using defined unit.
  /// </summary>
  /// <remarks>
  /// Source software may not support certain unit and may be converted silently.
  /// </remarks>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16)]
  public virtual extern void SetTensileUltimateStrength([In] double dTensileUltimateStrength, [In] [MarshalAs(UnmanagedType.BStr)] string UnitString);

  /// <summary>
  /// Sets the value of the specific heat of this material using defined unit.
  /// </summary>
  /// <remarks>
  /// Source software may not support certain unit and may be converted silently.
  /// </remarks>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(17)]
  public virtual extern void SetSpecificHeat([In] double dSpecificHeat, [In] [MarshalAs(UnmanagedType.BStr)] string UnitString);

  /// <summary>
  /// Sets the value of the thermal conductivity of this material using defined unit
  /// </summary>
  /// <remarks>
  /// Source software may not support certain unit and may be converted silently.
  /// </remarks>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(18)]
  public virtual extern void SetThermalConductivity([In] double dThermalConductivity, [In] [MarshalAs(UnmanagedType.BStr)] string UnitString);


  /// <summary>
  /// Returns material property definition in "key=“value”" format.
  /// </summary>
  /// <remarks>
  /// Source software may not support certain property or property constraints.
  /// </remarks>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  [DispId(29)]
  public virtual extern string GetMaterialDefinition();

  /// <summary>
  /// Reads the value of the specified material property in the specified units
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(30)]
  public virtual extern void ReadProperty([In] MaterialPropertyEnums.eMatlPropType ePropertyType,
    out double pdPropertyValue, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);


  /// <summary>
  /// Reads the value of the Young's modulus
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(31)]
  public virtual extern void ReadYoungsModulus(out double pdYoungsModulus, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);


  /// <summary>
  /// Reads the value of the Poisson's ratio
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(32)]
  public virtual extern void ReadPoissonsRatio(out double pdPoissonsRatio, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);


  /// <summary>
  /// Reads the value of the mass density
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(33)]
  public virtual extern void ReadMassDensity(out double pdMassDensity, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);

  /// <summary>
  /// Reads the value of the thermal expansion coefficient
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(34)]
  public virtual extern void ReadThermalExpansion(out double pdThermalExpansion, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);

  /// <summary>
  /// Reads the value of the yield strength
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(35)]
  public virtual extern void ReadTensileYieldStrength(out double pdTensileYieldStrength, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);


  /// <summary>
  /// Reads the value of the tensile ultimate strength
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(36)]
  public virtual extern void ReadTensileUltimateStrength(out double pdTensileUltimateStrength, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);


  /// <summary>
  /// Reads the value of the specific heat
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(37)]
  public virtual extern void ReadSpecificHeat(out double pdSpecificHeat, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);


  /// <summary>
  /// Reads the value of the thermal conductivity.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(38)]
  public virtual extern void ReadThermalConductivity(out double pdThermalConductivity, [MarshalAs(UnmanagedType.BStr)] out string pUnitString);


  /// <summary>
  /// Replaces the material definition with the given "key=“value”" formatted string
  /// </summary>
  /// <remarks>
  /// Source software may not support certain property or property constraints.
  /// </remarks>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(49)]
  public virtual extern void SetMaterialDefinition([In, MarshalAs(UnmanagedType.BStr)] string newVal);

  #endregion _CIMaterialClass interface definition
}
