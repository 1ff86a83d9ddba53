/*
 * Declares the COM interface for an acoustic wave source, called through its IUnknown vtable, so
 * each call binds by declared position and not by DispId. Four uint properties come first, then
 * fifteen set/get method pairs for double quantities, then a uint PortNumber. Each double travels
 * with a units string marshalled as a BSTR, which is why these are methods and not C# properties.
 * Both methods of a pair share a DispId, the form a parameterised property takes in COM. A failing
 * HRESULT from any call is raised as a .NET exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
  /// <summary>
  /// COM interface ICAEAcousticWaveSource
  /// </summary>
  [Guid("0dad61e7-36f3-4a68-9bf4-2050d3398c04")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface ICAEAcousticWaveSource
  {
    /// <summary>
    /// ICAEAcousticWaveSource.WaveNumber property accessors
    /// </summary>
    [DispId(1)]
    uint WaveNumber
    {
      // The getter is vtable slot 3, the first after QueryInterface, AddRef and Release. Each
      // later accessor or method takes the next slot in source order, so inserting or reordering
      // members would route every call below that point to the wrong native function.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
      // This setter is slot 4. [param: In] marshals the value one way only, into the native
      // object. For a uint passed by value this changes nothing, because by-value arguments are
      // never copied back.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In]
      set;
    }

    /// <summary>
    /// ICAEAcousticWaveSource.WaveType property accessors
    /// </summary>
    [DispId(2)]
    uint WaveType
    {
      // The WaveType getter is slot 5. Its DispId of 2 plays no part in this binding, because
      // DispIds matter only to IDispatch calls, which .NET does not make for an interface declared
      // InterfaceIsIUnknown.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get;
      // This setter is slot 6. A uint crosses as an unsigned 32-bit value, so anything up to
      // 4294967295 passes unchanged. A caller holding an int must cast, and a negative value
      // wraps: (uint)-1 becomes 4294967295.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In]
      set;
    }

    /// <summary>
    /// ICAEAcousticWaveSource.ExcitationType property accessors
    /// </summary>
    [DispId(3)]
    uint ExcitationType
    {
      // The ExcitationType getter is slot 7. Its result comes back through the native method's
      // hidden out/retval argument. The marshaler consumes the HRESULT itself, so a caller sees
      // only the uint or an exception.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get;
      // This setter is slot 8. The declaration imposes no order between getting and setting any of
      // these values, or between different properties.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: In]
      set;
    }

    /// <summary>
    /// ICAEAcousticWaveSource.IncidentWaveLocation property accessors
    /// </summary>
    [DispId(4)]
    uint IncidentWaveLocation
    {
      // The IncidentWaveLocation getter is slot 9 and its setter is slot 10. These are the last
      // plain property slots before the unit-qualified methods begin at slot 11.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get;
      // The method pairs after this setter put set before get, the reverse of the property
      // accessors. So set_PressureAmplitude is slot 11 and get_PressureAmplitude is slot 12, and
      // the slots rise by twos up to get_ZCoordinateOfSourceOrigin at slot 40. Swapping a pair to
      // match the property order would cross the two native calls.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In]
      set;
    }

    /// <summary>
    /// void ICAEAcousticWaveSource.set_PressureAmplitude
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_PressureAmplitude(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dPressureAmplitude);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_PressureAmplitude
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_PressureAmplitude(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// void ICAEAcousticWaveSource.set_VelocityAmplitude
    /// </summary>
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_VelocityAmplitude(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dVelocityAmplitude);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_VelocityAmplitude
    /// </summary>
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_VelocityAmplitude(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// void ICAEAcousticWaveSource.set_PhaseAngle
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_PhaseAngle(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dPhaseAngle);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_PhaseAngle
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_PhaseAngle(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// void ICAEAcousticWaveSource.set_AnglePhi
    /// </summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_AnglePhi(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dAnglePhi);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_AnglePhi
    /// </summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_AnglePhi(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// void ICAEAcousticWaveSource.set_AngleTheta
    /// </summary>
    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_AngleTheta(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dAngleTheta);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_AngleTheta
    /// </summary>
    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_AngleTheta(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// void ICAEAcousticWaveSource.set_MassDensity
    /// </summary>
    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_MassDensity(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dMassDensity);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_MassDensity
    /// </summary>
    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_MassDensity(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// void ICAEAcousticWaveSource.set_SoundSpeed
    /// </summary>
    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_SoundSpeed(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dSoundSpeed);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_SoundSpeed
    /// </summary>
    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_SoundSpeed(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// void ICAEAcousticWaveSource.set_RadiusOfPulsatingSphere
    /// </summary>
    [DispId(12)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_RadiusOfPulsatingSphere(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dRadiusOfPulsatingSphere);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_RadiusOfPulsatingSphere
    /// </summary>
    [DispId(12)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_RadiusOfPulsatingSphere(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// void ICAEAcousticWaveSource.set_LengthOfDipole
    /// </summary>
    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_LengthOfDipole(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dLengthOfDipole);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_LengthOfDipole
    /// </summary>
    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_LengthOfDipole(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// void ICAEAcousticWaveSource.set_XComponentOfUnitDipoleVector
    /// </summary>
    [DispId(14)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_XComponentOfUnitDipoleVector(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dXComponentOfUnitDipoleVector);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_XComponentOfUnitDipoleVector
    /// </summary>
    [DispId(14)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_XComponentOfUnitDipoleVector(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// void ICAEAcousticWaveSource.set_YComponentOfUnitDipoleVector
    /// </summary>
    [DispId(15)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_YComponentOfUnitDipoleVector(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dYComponentOfUnitDipoleVector);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_YComponentOfUnitDipoleVector
    /// </summary>
    [DispId(15)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_YComponentOfUnitDipoleVector(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// void ICAEAcousticWaveSource.set_ZComponentOfUnitDipoleVector
    /// </summary>
    [DispId(16)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_ZComponentOfUnitDipoleVector(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dZComponentOfUnitDipoleVector);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_ZComponentOfUnitDipoleVector
    /// </summary>
    [DispId(16)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_ZComponentOfUnitDipoleVector(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// void ICAEAcousticWaveSource.set_XCoordinateOfSourceOrigin
    /// </summary>
    [DispId(17)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_XCoordinateOfSourceOrigin(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dXCoordinateOfSourceOrigin);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_XCoordinateOfSourceOrigin
    /// </summary>
    [DispId(17)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_XCoordinateOfSourceOrigin(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// void ICAEAcousticWaveSource.set_YCoordinateOfSourceOrigin
    /// </summary>
    [DispId(18)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_YCoordinateOfSourceOrigin(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dYCoordinateOfSourceOrigin);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_YCoordinateOfSourceOrigin
    /// </summary>
    [DispId(18)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_YCoordinateOfSourceOrigin(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// void ICAEAcousticWaveSource.set_ZCoordinateOfSourceOrigin
    /// </summary>
    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_ZCoordinateOfSourceOrigin(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits,
      [In] double dZCoordinateOfSourceOrigin);

    /// <summary>
    /// double ICAEAcousticWaveSource.get_ZCoordinateOfSourceOrigin
    /// </summary>
    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_ZCoordinateOfSourceOrigin(
      [MarshalAs(UnmanagedType.BStr), In]
      string sUnits);

    /// <summary>
    /// ICAEAcousticWaveSource.PortNumber property accessors
    /// </summary>
    [DispId(20)]
    uint PortNumber
    {
      // The PortNumber getter is slot 41: three IUnknown slots, plus eight for the four leading
      // properties, plus thirty for the fifteen method pairs. Unlike the doubles above, it takes
      // no units argument.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] get;
      // This setter is slot 42, the last in the vtable. Any member declared after it would claim
      // slot 43, so the native interface would have to expose that slot as well.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] [param: In]
      set;
    }
  } ;
}
