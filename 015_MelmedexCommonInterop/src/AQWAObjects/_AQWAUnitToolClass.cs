/*
 * Declares a managed proxy for a COM class. Every property accessor and method is extern with
 * InternalCall, so none has a managed body: the runtime forwards each call to the COM object and
 * marshals arguments and results across the boundary. The class declares no fields, so each get or
 * set is a round trip to the COM object, and any unit state lives there. The members cover six
 * enum-valued unit settings, double conversions chosen by a KAQWAType argument, string lookups,
 * drop-down builders that write through raw pointers, and a solver unit system with its own
 * conversions. No member sets PreserveSig, so a failure HRESULT from the server surfaces as a
 * managed exception rather than a return code.
 */
namespace Melmedex.Common.Interop.AQWAObjects;

/// <summary>
/// ComImport with this Guid makes it the CLSID that the runtime activates, and FCanCreate marks the
/// class creatable, so constructing it creates the registered COM object. Changing the Guid points
/// creation at a different registration. ClassInterfaceType.None means no class interface is
/// generated, so callers work through IAQWAUnitTool.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.Guid("FA021BE9-C056-45B9-8192-B33050DC4A1E")]
public class _AQWAUnitToolClass : IAQWAUnitTool
{
	/// <summary>
	/// Each accessor repeats its property's DispId, the number that late-bound IDispatch callers
	/// use to reach it. The number, not the declaration order, identifies the member, so the ids
	/// must match the server's even where they run out of sequence, as with 11 and 27 below.
	/// </summary>
	[System.Runtime.InteropServices.DispId(1)]
	public virtual extern KAQWALengthUnit LengthUnit { [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In] set; }

	[System.Runtime.InteropServices.DispId(2)]
	public virtual extern KAQWAMassUnit MassUnit { [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In] set; }

	[System.Runtime.InteropServices.DispId(3)]
	public virtual extern KAQWAForceUnit ForceUnit { [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In] set; }

	[System.Runtime.InteropServices.DispId(4)]
	public virtual extern KAQWARotationUnit RotationUnit { [System.Runtime.InteropServices.DispId(4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In] set; }

	[System.Runtime.InteropServices.DispId(5)]
	public virtual extern KAQWATimeUnit TimeUnit { [System.Runtime.InteropServices.DispId(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(5), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In] set; }

	/// <summary>
	/// LengthUnit through FrequencyUnit use the same six enum types that the Custom conversion
	/// methods take as parameters, so a set read from these properties can be passed straight into
	/// those calls.
	/// </summary>
	[System.Runtime.InteropServices.DispId(6)]
	public virtual extern KAQWAFrequencyUnit FrequencyUnit { [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In] set; }

	/// <summary>
	/// get_String has the shape of a property getter but is declared as a plain method with DispId
	/// 7. It takes a KAQWAType and returns a BSTR, which the marshaler turns into a managed string
	/// and then frees.
	/// </summary>
	[System.Runtime.InteropServices.DispId(7)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern string get_String([System.Runtime.InteropServices.In] KAQWAType Type);

	/// <summary>
	/// The value goes in as a double, together with the KAQWAType that selects which kind of
	/// quantity it is. The result comes back as the return value, computed entirely in the COM
	/// object. Both arguments are [In], so nothing is written back.
	/// </summary>
	[System.Runtime.InteropServices.DispId(8)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern double ConvertSIToUser([System.Runtime.InteropServices.In] KAQWAType Type, [System.Runtime.InteropServices.In] double SIValue);

	/// <summary>
	/// This single-precision variant has DispId 11, and both its input and its result are float.
	/// Callers holding doubles must narrow them first, which keeps only about seven significant
	/// digits, unlike the double-based methods around it.
	/// </summary>
	[System.Runtime.InteropServices.DispId(11)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern float ConvertSIToUserflt([System.Runtime.InteropServices.In] KAQWAType Type, [System.Runtime.InteropServices.In] float SIValue);

	/// <summary>
	/// This has the same shape as ConvertSIToUser: a KAQWAType and a double go in, and one double
	/// comes back from the server.
	/// </summary>
	[System.Runtime.InteropServices.DispId(9)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern double ConvertUserToSI([System.Runtime.InteropServices.In] KAQWAType Type, [System.Runtime.InteropServices.In] double LocalValue);

	/// <summary>
	/// This method and the two after it take the target unit system as six enum arguments, of the
	/// same types as the unit properties. A call can therefore name units other than those set on
	/// the properties. Every argument is [In], so nothing is copied back to the caller.
	/// </summary>
	[System.Runtime.InteropServices.DispId(10)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern double ConvertUserToCustom([System.Runtime.InteropServices.In] KAQWAType Type, [System.Runtime.InteropServices.In] double LocalValue, [System.Runtime.InteropServices.In] KAQWALengthUnit LengthUnit, [System.Runtime.InteropServices.In] KAQWAMassUnit MassUnit, [System.Runtime.InteropServices.In] KAQWAForceUnit ForceUnit, [System.Runtime.InteropServices.In] KAQWARotationUnit RotationUnit, [System.Runtime.InteropServices.In] KAQWATimeUnit TimeUnit, [System.Runtime.InteropServices.In] KAQWAFrequencyUnit FrequencyUnit);

	/// <summary>
	/// DispId 27 sits between 10 and 14 in declaration order. Late-bound callers reach this method
	/// only through 27, so keep the number if the declaration is moved.
	/// </summary>
	[System.Runtime.InteropServices.DispId(27)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern double ConvertSIToCustom([System.Runtime.InteropServices.In] KAQWAType Type, [System.Runtime.InteropServices.In] double SIValue, [System.Runtime.InteropServices.In] KAQWALengthUnit LengthUnit, [System.Runtime.InteropServices.In] KAQWAMassUnit MassUnit, [System.Runtime.InteropServices.In] KAQWAForceUnit ForceUnit, [System.Runtime.InteropServices.In] KAQWARotationUnit RotationUnit, [System.Runtime.InteropServices.In] KAQWATimeUnit TimeUnit, [System.Runtime.InteropServices.In] KAQWAFrequencyUnit FrequencyUnit);

	/// <summary>
	/// The argument layout matches ConvertSIToCustom: a KAQWAType, one double, then the six unit
	/// enums in the same order. The same unit set can therefore be passed to both calls.
	/// </summary>
	[System.Runtime.InteropServices.DispId(14)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern double ConvertCustomToSI([System.Runtime.InteropServices.In] KAQWAType Type, [System.Runtime.InteropServices.In] double CustomValue, [System.Runtime.InteropServices.In] KAQWALengthUnit LengthUnit, [System.Runtime.InteropServices.In] KAQWAMassUnit MassUnit, [System.Runtime.InteropServices.In] KAQWAForceUnit ForceUnit, [System.Runtime.InteropServices.In] KAQWARotationUnit RotationUnit, [System.Runtime.InteropServices.In] KAQWATimeUnit TimeUnit, [System.Runtime.InteropServices.In] KAQWAFrequencyUnit FrequencyUnit);

	/// <summary>
	/// CadLengthUnit has only a setter, so managed code cannot read back the KAQWALengthUnit it
	/// stored here. Keep the chosen value on the caller's side if it is needed later.
	/// </summary>
	[System.Runtime.InteropServices.DispId(15)]
	public virtual extern KAQWALengthUnit CadLengthUnit { [System.Runtime.InteropServices.DispId(15), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In] set; }

	/// <summary>
	/// Unlike the other conversions, ConvertSIDistToCad and ConvertCadToSIDist take no KAQWAType,
	/// so the kind of value is not chosen per call. Each takes and returns a single double.
	/// </summary>
	[System.Runtime.InteropServices.DispId(16)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern double ConvertSIDistToCad([System.Runtime.InteropServices.In] double SIValue);

	[System.Runtime.InteropServices.DispId(17)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern double ConvertCadToSIDist([System.Runtime.InteropServices.In] double CADValue);

	/// <summary>
	/// get_WB2String has the same signature as get_String, taking a KAQWAType and returning a BSTR,
	/// but its own DispId 18. The two are distinct server methods, so their text for the same type
	/// need not agree.
	/// </summary>
	[System.Runtime.InteropServices.DispId(18)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern string get_WB2String([System.Runtime.InteropServices.In] KAQWAType Type);

	/// <summary>
	/// The *UnitString properties (DispIds 21 to 26) are read-only BSTR getters with no argument,
	/// one for each unit setting. Each read is a fresh call into the COM object.
	/// </summary>
	[System.Runtime.InteropServices.DispId(21)]
	public virtual extern string LengthUnitString { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(21), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

	[System.Runtime.InteropServices.DispId(22)]
	public virtual extern string MassUnitString { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(22), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

	[System.Runtime.InteropServices.DispId(23)]
	public virtual extern string ForceUnitString { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(23), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

	[System.Runtime.InteropServices.DispId(24)]
	public virtual extern string RotationUnitString { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(24), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

	[System.Runtime.InteropServices.DispId(25)]
	public virtual extern string TimeUnitString { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(25), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

	[System.Runtime.InteropServices.DispId(26)]
	public virtual extern string FrequencyUnitString { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(26), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

	/// <summary>
	/// The *UnitStr properties (DispIds 45 to 50) form a second read-only set, parallel one for one
	/// to *UnitString. They are separate server members, so code should not assume both sets return
	/// the same text.
	/// </summary>
	[System.Runtime.InteropServices.DispId(45)]
	public virtual extern string LengthUnitStr { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(45), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

	[System.Runtime.InteropServices.DispId(46)]
	public virtual extern string MassUnitStr { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(46), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

	[System.Runtime.InteropServices.DispId(47)]
	public virtual extern string ForceUnitStr { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(47), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

	[System.Runtime.InteropServices.DispId(48)]
	public virtual extern string RotationUnitStr { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(48), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

	[System.Runtime.InteropServices.DispId(49)]
	public virtual extern string TimeUnitStr { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(49), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

	[System.Runtime.InteropServices.DispId(50)]
	public virtual extern string FrequencyUnitStr { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(50), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

	/// <summary>
	/// The Get*String methods take an explicit unit enum value instead of relying on a property. A
	/// label can therefore be requested for any unit of that kind, not only the one currently set.
	/// </summary>
	[System.Runtime.InteropServices.DispId(28)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern string GetLengthString([System.Runtime.InteropServices.In] KAQWALengthUnit Value);

	[System.Runtime.InteropServices.DispId(29)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern string GetMassString([System.Runtime.InteropServices.In] KAQWAMassUnit Value);

	[System.Runtime.InteropServices.DispId(30)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern string GetForceString([System.Runtime.InteropServices.In] KAQWAForceUnit Value);

	[System.Runtime.InteropServices.DispId(31)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern string GetRotationString([System.Runtime.InteropServices.In] KAQWARotationUnit Value);

	[System.Runtime.InteropServices.DispId(32)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern string GetTimeString([System.Runtime.InteropServices.In] KAQWATimeUnit Value);

	[System.Runtime.InteropServices.DispId(33)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern string GetFrequencyString([System.Runtime.InteropServices.In] KAQWAFrequencyUnit Value);

	/// <summary>
	/// GetString takes its type as a string rather than a KAQWAType. The runtime allocates a BSTR
	/// for the argument for the duration of the call and frees it afterward, and a null string goes
	/// across as a null BSTR.
	/// </summary>
	[System.Runtime.InteropServices.DispId(34)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern string GetString([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Type);

	/// <summary>
	/// The CreateDropDown* methods take both arguments as raw IntPtr, so the marshaler copies only
	/// the addresses, and a zero pointer passes through unchanged. The caller must supply memory
	/// laid out as the COM method expects and keep it valid for the call. The runtime releases
	/// nothing the server writes there.
	/// </summary>
	[System.Runtime.InteropServices.DispId(35)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void CreateDropDownLengthUnits(System.IntPtr pcaStringOut, System.IntPtr pcsCookiesOut);

	[System.Runtime.InteropServices.DispId(36)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void CreateDropDownMassUnits(System.IntPtr pcaStringOut, System.IntPtr pcsCookiesOut);

	[System.Runtime.InteropServices.DispId(37)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void CreateDropDownForceUnits(System.IntPtr pcaStringOut, System.IntPtr pcsCookiesOut);

	[System.Runtime.InteropServices.DispId(38)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void CreateDropDownRotationUnits(System.IntPtr pcaStringOut, System.IntPtr pcsCookiesOut);

	[System.Runtime.InteropServices.DispId(39)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void CreateDropDownTimeUnits(System.IntPtr pcaStringOut, System.IntPtr pcsCookiesOut);

	[System.Runtime.InteropServices.DispId(40)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void CreateDropDownFrequencyUnits(System.IntPtr pcaStringOut, System.IntPtr pcsCookiesOut);

	/// <summary>
	/// SolverUnitSystem is a read-write property of its own enum type, separate from the six unit
	/// properties. The solver conversions below take no unit arguments, so whatever units they
	/// apply are not passed in per call.
	/// </summary>
	[System.Runtime.InteropServices.DispId(41)]
	public virtual extern KAQWASolverUnitSystem SolverUnitSystem { [System.Runtime.InteropServices.DispId(41), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(41), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In] set; }

	/// <summary>
	/// ConvertSIToSolver and ConvertSolverToSI share the shape of ConvertSIToUser: a KAQWAType and
	/// a double go in, and a double comes back.
	/// </summary>
	[System.Runtime.InteropServices.DispId(42)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern double ConvertSIToSolver([System.Runtime.InteropServices.In] KAQWAType Type, [System.Runtime.InteropServices.In] double SIValue);

	[System.Runtime.InteropServices.DispId(43)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern double ConvertSolverToSI([System.Runtime.InteropServices.In] KAQWAType Type, [System.Runtime.InteropServices.In] double SolverValue);

	/// <summary>
	/// Unlike ConvertSolverToSI, this method takes no value to convert. It returns one double for
	/// each KAQWAType passed.
	/// </summary>
	[System.Runtime.InteropServices.DispId(44)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern double GetFactorSolverToSI([System.Runtime.InteropServices.In] KAQWAType Type);

	/// <summary>
	/// This is a BSTR-returning lookup keyed by KAQWAType, like get_String and get_WB2String, but
	/// with its own DispId 51, so its text may differ from theirs.
	/// </summary>
	[System.Runtime.InteropServices.DispId(51)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern string GetStringForResultUnitType([System.Runtime.InteropServices.In] KAQWAType Type);

	/// <summary>
	/// Six values come back through out parameters, in the same enum order as the Custom conversion
	/// arguments, so they can be passed straight into ConvertSIToCustom or ConvertCustomToSI. The
	/// marshaler copies each value back after the call returns.
	/// </summary>
	[System.Runtime.InteropServices.DispId(52)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void GetSolverUnits(out KAQWALengthUnit L, out KAQWAMassUnit M, out KAQWAForceUnit F, out KAQWARotationUnit R, out KAQWATimeUnit T, out KAQWAFrequencyUnit H);
}
