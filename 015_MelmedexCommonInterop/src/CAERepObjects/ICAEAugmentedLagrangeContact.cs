/*
 * Declares the COM interface for augmented Lagrange contact settings. It has three bool switches
 * for automatic normal stiffness, thermal conductance and electrical conductance, plus an
 * UpdateStiffness string, all read-write through IUnknown vtable calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
  /// <summary>
  /// COM interface ICAEAugmentedLagrangeContact
  /// </summary>
  [Guid("61ca708c-3f3d-4511-af74-129093556057")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface ICAEAugmentedLagrangeContact
  {
    /// <summary>
    /// ICAEAugmentedLagrangeContact.UseAutoNormalStiffness property accessors
    /// </summary>
    [DispId(2)]
    bool UseAutoNormalStiffness
    {
      // This getter is slot 3. The DispIds run 2, 3, 5 and 7, but the gaps reserve no vtable
      // slots, so the four properties fill slots 3 through 10 with no gaps.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get;
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In]
      set;
    }

    /// <summary>
    /// ICAEAugmentedLagrangeContact.UpdateStiffness property accessors
    /// </summary>
    [DispId(3)]
    string UpdateStiffness
    {
      // UpdateStiffness is a BSTR-marshalled string at slots 5 and 6, not a bool like the
      // properties around it.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [
        return: MarshalAs(UnmanagedType.BStr)]
      get;

      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// ICAEAugmentedLagrangeContact.UseAutoThermalConductance property accessors
    /// </summary>
    [DispId(5)]
    bool UseAutoThermalConductance
    {
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get;
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: In]
      set;
    }

    /// <summary>
    /// ICAEAugmentedLagrangeContact.UseAutoElectricalConductance property accessors
    /// </summary>
    [DispId(7)]
    bool UseAutoElectricalConductance
    {
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get;
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [param: In]
      set;
    }
  } ;
}
