/*
 * Declares the managed view of a native COM object that handles engineering units. Through it a
 * caller reads and sets the active unit for length, mass, force, rotation, time and frequency, and
 * gets display strings for those units. It also converts values between SI, the active user units,
 * any custom set of six units, a CAD length unit and a solver unit system. The runtime builds a
 * proxy from the attributes below, so calls go to the native object with no managed body in
 * between. Most conversions take a KAQWAType that picks the kind of quantity. Their results depend
 * on unit properties set earlier on the same object, so set the units before converting.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects;

/// <summary>
/// ComImport with this Guid binds the interface to the native interface ID, and InterfaceIsDual
/// lets calls go through either the vtable or IDispatch. For vtable calls, each member's slot
/// follows its place in the declaration order. Reordering, inserting or removing a member shifts
/// every later slot and calls the wrong native method, even though the DispIds are still right.
/// </summary>
[ComImport]
[Guid("49e0c304-35f2-481b-98c2-894643d336ac")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAQWAUnitTool
{
    /// <summary>
    /// Getter and setter share DispId 1, as COM property get/put pairs do. The [param: In] on the
    /// setter marks the value as flowing only into the native side.
    /// </summary>
    [DispId(1)]
    KAQWALengthUnit LengthUnit
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [param: In]
        set;
    }

    [DispId(2)]
    KAQWAMassUnit MassUnit
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [param: In]
        set;
    }

    [DispId(3)]
    KAQWAForceUnit ForceUnit
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [param: In]
        set;
    }

    [DispId(4)]
    KAQWARotationUnit RotationUnit
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [DispId(5)]
    KAQWATimeUnit TimeUnit
    {
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [DispId(6)]
    KAQWAFrequencyUnit FrequencyUnit
    {
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// This is declared as a method named get_String, not as a property, so C# callers call it
    /// directly. The marshaler turns the returned BStr into a managed string.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_String([In] KAQWAType Type);

    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double ConvertSIToUser([In] KAQWAType Type, [In] double SIValue);

    /// <summary>
    /// DispIds do not follow declaration order: this float variant carries 11 but sits right after
    /// DispId 8. Track the DispId and the vtable position separately when adding members.
    /// </summary>
    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    float ConvertSIToUserflt([In] KAQWAType Type, [In] float SIValue);

    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double ConvertUserToSI([In] KAQWAType Type, [In] double LocalValue);

    /// <summary>
    /// The six unit arguments describe the target unit set, and all six are required for every
    /// call. ConvertSIToCustom and ConvertCustomToSI take the same list of units but work from or
    /// to SI instead of the current user units.
    /// </summary>
    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double ConvertUserToCustom([In] KAQWAType Type, [In] double LocalValue, [In] KAQWALengthUnit LengthUnit, [In] KAQWAMassUnit MassUnit, [In] KAQWAForceUnit ForceUnit, [In] KAQWARotationUnit RotationUnit, [In] KAQWATimeUnit TimeUnit, [In] KAQWAFrequencyUnit FrequencyUnit);

    [DispId(27)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double ConvertSIToCustom([In] KAQWAType Type, [In] double SIValue, [In] KAQWALengthUnit LengthUnit, [In] KAQWAMassUnit MassUnit, [In] KAQWAForceUnit ForceUnit, [In] KAQWARotationUnit RotationUnit, [In] KAQWATimeUnit TimeUnit, [In] KAQWAFrequencyUnit FrequencyUnit);

    [DispId(14)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double ConvertCustomToSI([In] KAQWAType Type, [In] double CustomValue, [In] KAQWALengthUnit LengthUnit, [In] KAQWAMassUnit MassUnit, [In] KAQWAForceUnit ForceUnit, [In] KAQWARotationUnit RotationUnit, [In] KAQWATimeUnit TimeUnit, [In] KAQWAFrequencyUnit FrequencyUnit);

    /// <summary>
    /// This property is write-only, so the current CAD length unit cannot be read back through this
    /// interface. The two Cad distance conversions below take no KAQWAType and work on plain
    /// doubles only.
    /// </summary>
    [DispId(15)]
    KAQWALengthUnit CadLengthUnit
    {
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [DispId(16)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double ConvertSIDistToCad([In] double SIValue);

    [DispId(17)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double ConvertCadToSIDist([In] double CADValue);

    /// <summary>
    /// This has the same shape as get_String, a KAQWAType in and a BStr out, but it is a separate
    /// native entry with its own DispId.
    /// </summary>
    [DispId(18)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_WB2String([In] KAQWAType Type);

    /// <summary>
    /// These read-only strings describe the current units. A second set covering the same six
    /// quantities appears under DispIds 45 to 50. Both sets are separate native entries, so nothing
    /// shown here guarantees that their text matches.
    /// </summary>
    [DispId(21)]
    string LengthUnitString
    {
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(22)]
    string MassUnitString
    {
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(23)]
    string ForceUnitString
    {
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(24)]
    string RotationUnitString
    {
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(25)]
    string TimeUnitString
    {
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(26)]
    string FrequencyUnitString
    {
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(45)]
    string LengthUnitStr
    {
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(46)]
    string MassUnitStr
    {
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(47)]
    string ForceUnitStr
    {
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(48)]
    string RotationUnitStr
    {
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(49)]
    string TimeUnitStr
    {
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(50)]
    string FrequencyUnitStr
    {
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// These return display text for the unit passed in rather than for the one currently set, so
    /// callers can label units other than the active ones.
    /// </summary>
    [DispId(28)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLengthString([In] KAQWALengthUnit Value);

    [DispId(29)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetMassString([In] KAQWAMassUnit Value);

    [DispId(30)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetForceString([In] KAQWAForceUnit Value);

    [DispId(31)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetRotationString([In] KAQWARotationUnit Value);

    [DispId(32)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetTimeString([In] KAQWATimeUnit Value);

    [DispId(33)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetFrequencyString([In] KAQWAFrequencyUnit Value);

    /// <summary>
    /// Here the quantity kind is passed as a string, marshaled to a BStr on the way in, unlike
    /// get_String, which takes a KAQWAType.
    /// </summary>
    [DispId(34)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetString([In][MarshalAs(UnmanagedType.BStr)] string Type);

    /// <summary>
    /// Both arguments are raw pointers, so the marshaler does no conversion. The caller must pass
    /// addresses of storage for the native side to write into and is responsible for that storage.
    /// The same holds for the five CreateDropDown methods that follow.
    /// </summary>
    [DispId(35)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateDropDownLengthUnits(IntPtr pcaStringOut, IntPtr pcsCookiesOut);

    [DispId(36)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateDropDownMassUnits(IntPtr pcaStringOut, IntPtr pcsCookiesOut);

    [DispId(37)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateDropDownForceUnits(IntPtr pcaStringOut, IntPtr pcsCookiesOut);

    [DispId(38)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateDropDownRotationUnits(IntPtr pcaStringOut, IntPtr pcsCookiesOut);

    [DispId(39)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateDropDownTimeUnits(IntPtr pcaStringOut, IntPtr pcsCookiesOut);

    [DispId(40)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateDropDownFrequencyUnits(IntPtr pcaStringOut, IntPtr pcsCookiesOut);

    /// <summary>
    /// This selects the unit system that ConvertSIToSolver, ConvertSolverToSI and
    /// GetFactorSolverToSI work against, so set it before calling them.
    /// </summary>
    [DispId(41)]
    KAQWASolverUnitSystem SolverUnitSystem
    {
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [DispId(42)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double ConvertSIToSolver([In] KAQWAType Type, [In] double SIValue);

    [DispId(43)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double ConvertSolverToSI([In] KAQWAType Type, [In] double SolverValue);

    /// <summary>
    /// This returns a single factor for the given quantity kind instead of converting a value, so a
    /// caller can apply it to many values without a native call for each one.
    /// </summary>
    [DispId(44)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double GetFactorSolverToSI([In] KAQWAType Type);

    [DispId(51)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetStringForResultUnitType([In] KAQWAType Type);

    /// <summary>
    /// All six out parameters receive values from one native call. By their types, L, M, F, R, T
    /// and H stand for length, mass, force, rotation, time and frequency.
    /// </summary>
    [DispId(52)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetSolverUnits(out KAQWALengthUnit L, out KAQWAMassUnit M, out KAQWAForceUnit F, out KAQWARotationUnit R, out KAQWATimeUnit T, out KAQWAFrequencyUnit H);
}
