/*
 * Declares the managed side of a COM dual interface for a results node. Calls from managed code go
 * through vtable slots in declaration order, while late-bound clients reach the same members by
 * their DispId numbers. The members cover node identity, tree display state, child access,
 * clearing results, subtitle lookup and Min/Max values. Strings cross the boundary as BSTRs, and
 * the child accessor returns a VARIANT, which the marshaller converts to managed strings and
 * objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects;

/// <summary>
/// A cast of a COM object to this interface works only if the object answers QueryInterface for
/// this GUID, so changing it breaks every cast.
/// </summary>
[Guid("9d817906-36ad-48c3-84fd-7b81292c26e4")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAQWAResultsPressuresMotions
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
	/// Getter and setter share DispId 1, and late-bound calls tell them apart by the get or put
	/// invoke flag, not by the number.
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

	[DispId(65)]
	bool IsLinked
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(65)]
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

	/// <summary>
	/// dispid selects the member the press applies to, and pDisp is passed as a raw IDispatch
	/// pointer rather than wrapped in a VARIANT.
	/// </summary>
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

	/// <summary>
	/// It takes an argument, so it is declared as a plain method and not as a C# property. It
	/// returns a BSTR for the given dispid.
	/// </summary>
	[DispId(8)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string get_ParamNameByDispid([In] int dispid);

	[DispId(9)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	KAQWAType get_UnitType([In] int dispid);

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
	/// The VARIANT result arrives as object. A COM object inside it comes back as a runtime
	/// callable wrapper and must be cast to the interface the caller expects.
	/// </summary>
	[DispId(57)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object get_Children([In] int i);

	[DispId(81)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void ClearResults();

	[DispId(118)]
	uint NoOfSubtitles
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(118)]
		get;
	}

	/// <summary>
	/// The text comes back through the out BSTR and not as a return value. The default pos of -1 is
	/// compiled into each C# caller, so changing it here affects callers only after they are
	/// rebuilt.
	/// </summary>
	[DispId(119)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void GetSubtitle([In] uint Subtitle, [MarshalAs(UnmanagedType.BStr)] out string pBSTR, int pos = -1);

	[DispId(121)]
	double Min
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(121)]
		get;
	}

	[DispId(122)]
	double Max
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(122)]
		get;
	}
}
