/*
 * Declares the managed side of a COM dual interface for a stability eigenmode result node. It
 * carries the common node members and adds scan settings, per-mode queries, quality-check values
 * and animation calls. Managed calls bind to vtable slots in declaration order, while late-bound
 * clients use the DispIds. These are unique within this interface but stand for other members
 * elsewhere: 121 here is MaxNumberOfScanningPoints, while in the pressures-and-motions interface
 * it is Min. Count properties sit beside getters that take uint indices for modes, structures and
 * iterations.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects;

/// <summary>
/// The GUID is the IID that QueryInterface must recognise for a cast to this interface to succeed.
/// </summary>
[Guid("13b257e2-fd4e-47bb-8feb-54fb490c1d6a")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAQWAResultsStabilityEigenModes
{
	[DispId(51)]
	uint ID
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		get;
	}

	[DispId(52)]
	KAQWAClassID Class
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		get;
	}

	/// <summary>
	/// Both accessors use DispId 1, and a dispatch caller picks one through the get or put flag.
	/// </summary>
	[DispId(1)]
	string Name
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		[param: MarshalAs(UnmanagedType.BStr)]
		set;
	}

	[DispId(64)]
	bool IsPropagated
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64)]
		get;
	}

	[DispId(63)]
	string LinkedItemName
	{
		[DispId(63)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
	}

	[DispId(5)]
	string NameSuffix
	{
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		[param: MarshalAs(UnmanagedType.BStr)]
		set;
	}

	[DispId(6)]
	string Hash
	{
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		[param: MarshalAs(UnmanagedType.BStr)]
		set;
	}

	[DispId(53)]
	string Image
	{
		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		[param: MarshalAs(UnmanagedType.BStr)]
		set;
	}

	[DispId(54)]
	string SelectedImage
	{
		[DispId(54)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
	}

	[DispId(55)]
	int ChildrenCount
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		get;
	}

	[DispId(56)]
	int PropertiesCount
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		get;
	}

	[DispId(59)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

	[DispId(4)]
	KAQWAUpdateType UpdateType
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[param: In]
		set;
	}

	[DispId(7)]
	bool ShowIfBetaOnly
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[param: In]
		set;
	}

	[DispId(60)]
	KAQWAIconState UptoDateState
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(60)]
		get;
	}

	[DispId(61)]
	bool IsAnalysisSpecific
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(61)]
		get;
	}

	[DispId(62)]
	bool IsHiddenFromTree
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(62)]
		get;
	}

	/// <summary>
	/// It takes an argument, so it is a method and not a property. It returns the BSTR the object
	/// gives for that dispid.
	/// </summary>
	[DispId(8)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string get_ParamNameByDispid([In] int dispid);

	[DispId(9)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	KAQWAType get_UnitType([In] int dispid);

	/// <summary>
	/// The VARIANT result comes back as object. A COM object inside it arrives as a runtime
	/// callable wrapper and needs a cast before use.
	/// </summary>
	[DispId(57)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object get_Children([In] int i);

	[DispId(81)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void ClearResults();

	/// <summary>
	/// This and the three scan values that follow have both getters and setters, unlike the
	/// scanning-point counts below, which are read-only.
	/// </summary>
	[DispId(100)]
	bool UseAdvancedOptions
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100)]
		[param: In]
		set;
	}

	[DispId(101)]
	double ScanStartFreq
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(101)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(101)]
		[param: In]
		set;
	}

	[DispId(102)]
	double ScanEndFreq
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(102)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(102)]
		[param: In]
		set;
	}

	[DispId(103)]
	double ScanRelativePrecision
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(103)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(103)]
		[param: In]
		set;
	}

	[DispId(121)]
	uint MaxNumberOfScanningPoints
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(121)]
		get;
	}

	[DispId(118)]
	uint NumberOfScanningPoints
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(118)]
		get;
	}

	[DispId(117)]
	bool UseLinearizedStiffness
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(117)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(117)]
		[param: In]
		set;
	}

	[DispId(104)]
	uint NumberOfStructures
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(104)]
		get;
	}

	/// <summary>
	/// StructIdx is a uint, so a negative index cannot be passed. The name returns as a BSTR
	/// converted to a managed string.
	/// </summary>
	[DispId(105)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetStructureName([In] uint StructIdx);

	[DispId(106)]
	uint NumberOfModes
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(106)]
		get;
	}

	/// <summary>
	/// GetModeFrequency, GetModePeriod, GetModeDamping and GetModeStability each take only a mode
	/// index. Their DispIds are 107, 122, 108 and 119, which do not follow declaration order.
	/// </summary>
	[DispId(107)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	double GetModeFrequency([In] uint ModeIdx);

	[DispId(122)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	double GetModePeriod([In] uint ModeIdx);

	[DispId(108)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	double GetModeDamping([In] uint ModeIdx);

	[DispId(119)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	bool GetModeStability([In] uint ModeIdx);

	/// <summary>
	/// Three uint arguments select mode, structure and degree of freedom. GetModePhase and
	/// GetModeAmplitudeColor take the same triple in the same order, so one set of arguments fits
	/// all three calls.
	/// </summary>
	[DispId(109)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	double GetModeAmplitude([In] uint ModeIdx, [In] uint Struct, [In] uint DOF);

	[DispId(110)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	double GetModePhase([In] uint ModeIdx, [In] uint Struct, [In] uint DOF);

	[DispId(111)]
	uint NumberOfIteration
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(111)]
		get;
	}

	/// <summary>
	/// GetQCFrequency and GetQCDistance take the same single index. NumberOfIteration is the count
	/// property declared next to them.
	/// </summary>
	[DispId(112)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	double GetQCFrequency([In] uint Idx);

	[DispId(113)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	double GetQCDistance([In] uint Idx);

	/// <summary>
	/// Animate takes a mode index, while StopAnimation takes no argument and so names no mode.
	/// </summary>
	[DispId(114)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void Animate([In] uint Mode);

	[DispId(115)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void StopAnimation();

	/// <summary>
	/// It takes no arguments and returns one BSTR, which the marshaller converts to a managed
	/// string.
	/// </summary>
	[DispId(116)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetDataToPlot();

	/// <summary>
	/// It takes the same mode, structure and DOF triple as GetModeAmplitude, but returns a BSTR
	/// instead of a double.
	/// </summary>
	[DispId(120)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetModeAmplitudeColor([In] uint ModeIdx, [In] uint Struct, [In] uint DOF);
}
