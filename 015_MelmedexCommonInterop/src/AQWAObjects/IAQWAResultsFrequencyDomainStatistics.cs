/*
 * Declares a dual COM interface through which managed code reads and edits one native results
 * object. No member has a managed body, so every call is forwarded by COM interop, either to the
 * object's vtable or, for late-bound callers, through IDispatch by the DispId given. The first
 * members cover identity, naming, tree display and child access. The rest expose a few writable
 * settings, five numbered blocks of read-only doubles, and indexed accessors keyed by a source
 * index. Strings cross as BSTRs, and failing HRESULTs surface as exceptions because no member uses
 * PreserveSig.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
	/// <summary>
	/// ComImport with this Guid makes the runtime bind the interface by IID to an existing COM
	/// object instead of implementing it. InterfaceIsDual means early-bound calls use vtable slots
	/// in declaration order, while late-bound ones use the DispId values. Reordering, inserting or
	/// removing any member therefore shifts every later slot and breaks early binding, even though
	/// the DispIds stay the same.
	/// </summary>
	[ComImport]
	[Guid("54cbcdb2-e0f8-4028-90ca-d6a41968a78c")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAQWAResultsFrequencyDomainStatistics
	{
		/// <summary>
		/// The identifier is get-only and unsigned. Only declared accessors take vtable slots, so
		/// adding a setter here would move every slot below it.
		/// </summary>
		[DispId(11)]
		uint ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
		}

		[DispId(12)]
		KAQWAClassID Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			get;
		}

		/// <summary>
		/// Both accessors share DispId 1, so late-bound callers reach them as property get and put
		/// of one member. In the vtable the getter comes first because it is declared first.
		/// </summary>
		[DispId(1)]
		string Name
		{
			// The marshaler converts the returned BSTR to a managed string and releases the native
			// buffer, so callers never free it.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// The managed string is copied into a BSTR for the duration of the call only, and
			// nothing is copied back.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// No MarshalAs is given, so the COM default for bool applies: a two-byte VARIANT_BOOL
		/// where -1 is true and 0 is false. The same holds for every bool property and parameter in
		/// this interface.
		/// </summary>
		[DispId(24)]
		bool IsPropagated
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			get;
		}

		[DispId(25)]
		bool IsLinked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			get;
		}

		/// <summary>
		/// This name is readable but has no setter, so link state cannot be changed through this
		/// interface.
		/// </summary>
		[DispId(23)]
		string LinkedItemName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// NameSuffix, Hash and Image follow the same read-write BSTR pattern as Name, each with a
		/// getter slot followed by a setter slot.
		/// </summary>
		[DispId(5)]
		string NameSuffix
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(6)]
		string Hash
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(13)]
		string Image
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// SelectedImage is get-only, unlike Image just above, so it occupies a single vtable slot.
		/// </summary>
		[DispId(14)]
		string SelectedImage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The count is a signed int, the same type as the index get_Children accepts, so a loop
		/// bounded by it needs no conversion.
		/// </summary>
		[DispId(15)]
		int ChildrenCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
		}

		/// <summary>
		/// A managed object passed as pDisp is exposed to the native side through an IDispatch
		/// wrapper. DispId 19 identifies this method itself and is unrelated to the dispid argument
		/// value.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

		/// <summary>
		/// Enum values carry no MarshalAs and cross as their underlying integer, so the enum's
		/// numeric values must match the native ones.
		/// </summary>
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
		/// This state value is read-only, so it can only be observed here.
		/// </summary>
		[DispId(20)]
		KAQWAIconState UptoDateState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			get;
		}

		[DispId(21)]
		bool IsAnalysisSpecific
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			get;
		}

		[DispId(22)]
		bool IsHiddenFromTree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			get;
		}

		/// <summary>
		/// C# interfaces cannot declare named properties with arguments, so this parameterized
		/// getter appears as a get_ method taking a dispatch identifier and returning a
		/// BSTR-marshaled string.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ParamNameByDispid([In] int dispid);

		/// <summary>
		/// Same parameterized-getter shape as get_ParamNameByDispid, but the result is an enum that
		/// crosses as its underlying integer.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		KAQWAType get_UnitType([In] int dispid);

		/// <summary>
		/// The return is marshaled as Struct, meaning a VARIANT. The managed result can be any type
		/// the variant holds: a COM object arrives as a runtime-callable wrapper and an empty
		/// variant as null, so check the result before casting.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_Children([In] int i);

		/// <summary>
		/// Takes no arguments and returns nothing. The only feedback is an exception raised from a
		/// failing HRESULT.
		/// </summary>
		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearResults();

		/// <summary>
		/// Measure, Duration and Fractile are read-write with getter and setter slots. Tz and all
		/// the numbered doubles after them are get-only.
		/// </summary>
		[DispId(296)]
		KAQWAResultFDSMeasure Measure
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(296)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(296)]
			[param: In]
			set;
		}

		[DispId(297)]
		double Duration
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(297)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(297)]
			[param: In]
			set;
		}

		[DispId(298)]
		double Fractile
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(298)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(298)]
			[param: In]
			set;
		}

		/// <summary>
		/// DispId 300 falls outside the 296–298 run of the settings above; 299 belongs to
		/// GetHeader, which is declared much further down.
		/// </summary>
		[DispId(300)]
		double Tz
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(300)]
			get;
		}

		/// <summary>
		/// This starts the first of five blocks of 28 get-only doubles. Block n spans DispIds
		/// 141+28(n-1) to 168+28(n-1), with members in the same order in each block. For example,
		/// FC_3 is 141+56+27=224 and X_5 is 141+112=253.
		/// </summary>
		[DispId(141)]
		double X_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(141)]
			get;
		}

		[DispId(142)]
		double Y_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(142)]
			get;
		}

		[DispId(143)]
		double Z_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(143)]
			get;
		}

		[DispId(144)]
		double RX_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(144)]
			get;
		}

		[DispId(145)]
		double RY_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(145)]
			get;
		}

		[DispId(146)]
		double RZ_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(146)]
			get;
		}

		[DispId(147)]
		double VX_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(147)]
			get;
		}

		[DispId(148)]
		double VY_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(148)]
			get;
		}

		[DispId(149)]
		double VZ_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(149)]
			get;
		}

		[DispId(150)]
		double VRX_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(150)]
			get;
		}

		[DispId(151)]
		double VRY_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(151)]
			get;
		}

		[DispId(152)]
		double VRZ_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(152)]
			get;
		}

		[DispId(153)]
		double AX_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(153)]
			get;
		}

		[DispId(154)]
		double AY_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(154)]
			get;
		}

		[DispId(155)]
		double AZ_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(155)]
			get;
		}

		[DispId(156)]
		double ARX_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(156)]
			get;
		}

		[DispId(157)]
		double ARY_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(157)]
			get;
		}

		[DispId(158)]
		double ARZ_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(158)]
			get;
		}

		[DispId(159)]
		double FX_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(159)]
			get;
		}

		[DispId(160)]
		double FY_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(160)]
			get;
		}

		[DispId(161)]
		double FZ_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(161)]
			get;
		}

		[DispId(162)]
		double FRX_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(162)]
			get;
		}

		[DispId(163)]
		double FRY_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(163)]
			get;
		}

		[DispId(164)]
		double FRZ_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(164)]
			get;
		}

		[DispId(165)]
		double TS_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(165)]
			get;
		}

		[DispId(166)]
		double TE_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(166)]
			get;
		}

		[DispId(167)]
		double FF_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(167)]
			get;
		}

		[DispId(168)]
		double FC_1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(168)]
			get;
		}

		/// <summary>
		/// The second block starts at 169, which is 141+28. Its member order repeats block one
		/// exactly, which keeps both the vtable layout and the DispId arithmetic consistent.
		/// </summary>
		[DispId(169)]
		double X_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(169)]
			get;
		}

		[DispId(170)]
		double Y_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(170)]
			get;
		}

		[DispId(171)]
		double Z_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(171)]
			get;
		}

		[DispId(172)]
		double RX_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(172)]
			get;
		}

		[DispId(173)]
		double RY_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(173)]
			get;
		}

		[DispId(174)]
		double RZ_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(174)]
			get;
		}

		[DispId(175)]
		double VX_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(175)]
			get;
		}

		[DispId(176)]
		double VY_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(176)]
			get;
		}

		[DispId(177)]
		double VZ_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(177)]
			get;
		}

		[DispId(178)]
		double VRX_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(178)]
			get;
		}

		[DispId(179)]
		double VRY_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(179)]
			get;
		}

		[DispId(180)]
		double VRZ_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(180)]
			get;
		}

		[DispId(181)]
		double AX_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(181)]
			get;
		}

		[DispId(182)]
		double AY_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(182)]
			get;
		}

		[DispId(183)]
		double AZ_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(183)]
			get;
		}

		[DispId(184)]
		double ARX_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(184)]
			get;
		}

		[DispId(185)]
		double ARY_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(185)]
			get;
		}

		[DispId(186)]
		double ARZ_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(186)]
			get;
		}

		[DispId(187)]
		double FX_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(187)]
			get;
		}

		[DispId(188)]
		double FY_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(188)]
			get;
		}

		[DispId(189)]
		double FZ_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(189)]
			get;
		}

		[DispId(190)]
		double FRX_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(190)]
			get;
		}

		[DispId(191)]
		double FRY_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(191)]
			get;
		}

		[DispId(192)]
		double FRZ_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(192)]
			get;
		}

		[DispId(193)]
		double TS_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(193)]
			get;
		}

		[DispId(194)]
		double TE_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(194)]
			get;
		}

		[DispId(195)]
		double FF_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(195)]
			get;
		}

		[DispId(196)]
		double FC_2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(196)]
			get;
		}

		/// <summary>
		/// The third block starts at 197, which is 141+56, and again follows the same 28-member
		/// order.
		/// </summary>
		[DispId(197)]
		double X_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(197)]
			get;
		}

		[DispId(198)]
		double Y_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(198)]
			get;
		}

		[DispId(199)]
		double Z_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(199)]
			get;
		}

		[DispId(200)]
		double RX_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(200)]
			get;
		}

		[DispId(201)]
		double RY_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(201)]
			get;
		}

		[DispId(202)]
		double RZ_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(202)]
			get;
		}

		[DispId(203)]
		double VX_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(203)]
			get;
		}

		[DispId(204)]
		double VY_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(204)]
			get;
		}

		[DispId(205)]
		double VZ_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(205)]
			get;
		}

		[DispId(206)]
		double VRX_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(206)]
			get;
		}

		[DispId(207)]
		double VRY_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(207)]
			get;
		}

		[DispId(208)]
		double VRZ_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(208)]
			get;
		}

		[DispId(209)]
		double AX_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(209)]
			get;
		}

		[DispId(210)]
		double AY_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(210)]
			get;
		}

		[DispId(211)]
		double AZ_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(211)]
			get;
		}

		[DispId(212)]
		double ARX_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(212)]
			get;
		}

		[DispId(213)]
		double ARY_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(213)]
			get;
		}

		[DispId(214)]
		double ARZ_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(214)]
			get;
		}

		[DispId(215)]
		double FX_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(215)]
			get;
		}

		[DispId(216)]
		double FY_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(216)]
			get;
		}

		[DispId(217)]
		double FZ_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(217)]
			get;
		}

		[DispId(218)]
		double FRX_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(218)]
			get;
		}

		[DispId(219)]
		double FRY_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(219)]
			get;
		}

		[DispId(220)]
		double FRZ_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(220)]
			get;
		}

		[DispId(221)]
		double TS_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(221)]
			get;
		}

		[DispId(222)]
		double TE_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(222)]
			get;
		}

		[DispId(223)]
		double FF_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(223)]
			get;
		}

		[DispId(224)]
		double FC_3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(224)]
			get;
		}

		/// <summary>
		/// The fourth block starts at 225, which is 141+84.
		/// </summary>
		[DispId(225)]
		double X_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(225)]
			get;
		}

		[DispId(226)]
		double Y_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(226)]
			get;
		}

		[DispId(227)]
		double Z_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(227)]
			get;
		}

		[DispId(228)]
		double RX_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(228)]
			get;
		}

		[DispId(229)]
		double RY_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(229)]
			get;
		}

		[DispId(230)]
		double RZ_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(230)]
			get;
		}

		[DispId(231)]
		double VX_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(231)]
			get;
		}

		[DispId(232)]
		double VY_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(232)]
			get;
		}

		[DispId(233)]
		double VZ_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(233)]
			get;
		}

		[DispId(234)]
		double VRX_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(234)]
			get;
		}

		[DispId(235)]
		double VRY_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(235)]
			get;
		}

		[DispId(236)]
		double VRZ_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(236)]
			get;
		}

		[DispId(237)]
		double AX_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(237)]
			get;
		}

		[DispId(238)]
		double AY_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(238)]
			get;
		}

		[DispId(239)]
		double AZ_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(239)]
			get;
		}

		[DispId(240)]
		double ARX_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(240)]
			get;
		}

		[DispId(241)]
		double ARY_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(241)]
			get;
		}

		[DispId(242)]
		double ARZ_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(242)]
			get;
		}

		[DispId(243)]
		double FX_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(243)]
			get;
		}

		[DispId(244)]
		double FY_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(244)]
			get;
		}

		[DispId(245)]
		double FZ_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(245)]
			get;
		}

		[DispId(246)]
		double FRX_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(246)]
			get;
		}

		[DispId(247)]
		double FRY_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(247)]
			get;
		}

		[DispId(248)]
		double FRZ_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(248)]
			get;
		}

		[DispId(249)]
		double TS_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(249)]
			get;
		}

		[DispId(250)]
		double TE_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(250)]
			get;
		}

		[DispId(251)]
		double FF_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(251)]
			get;
		}

		[DispId(252)]
		double FC_4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(252)]
			get;
		}

		/// <summary>
		/// The fifth block starts at 253, which is 141+112, and ends with FC_5 at 280. DispIds 281
		/// and 282 go to get_NumberOfMotions and GetStructureName.
		/// </summary>
		[DispId(253)]
		double X_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(253)]
			get;
		}

		[DispId(254)]
		double Y_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(254)]
			get;
		}

		[DispId(255)]
		double Z_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(255)]
			get;
		}

		[DispId(256)]
		double RX_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(256)]
			get;
		}

		[DispId(257)]
		double RY_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(257)]
			get;
		}

		[DispId(258)]
		double RZ_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(258)]
			get;
		}

		[DispId(259)]
		double VX_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(259)]
			get;
		}

		[DispId(260)]
		double VY_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(260)]
			get;
		}

		[DispId(261)]
		double VZ_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(261)]
			get;
		}

		[DispId(262)]
		double VRX_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(262)]
			get;
		}

		[DispId(263)]
		double VRY_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(263)]
			get;
		}

		[DispId(264)]
		double VRZ_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(264)]
			get;
		}

		[DispId(265)]
		double AX_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(265)]
			get;
		}

		[DispId(266)]
		double AY_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(266)]
			get;
		}

		[DispId(267)]
		double AZ_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(267)]
			get;
		}

		[DispId(268)]
		double ARX_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(268)]
			get;
		}

		[DispId(269)]
		double ARY_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(269)]
			get;
		}

		[DispId(270)]
		double ARZ_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(270)]
			get;
		}

		[DispId(271)]
		double FX_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(271)]
			get;
		}

		[DispId(272)]
		double FY_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(272)]
			get;
		}

		[DispId(273)]
		double FZ_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(273)]
			get;
		}

		[DispId(274)]
		double FRX_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(274)]
			get;
		}

		[DispId(275)]
		double FRY_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(275)]
			get;
		}

		[DispId(276)]
		double FRZ_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(276)]
			get;
		}

		[DispId(277)]
		double TS_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(277)]
			get;
		}

		[DispId(278)]
		double TE_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(278)]
			get;
		}

		[DispId(279)]
		double FF_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(279)]
			get;
		}

		/// <summary>
		/// This is the last numbered value: DispId 280 closes the run 141–280, which holds 5×28=140
		/// members.
		/// </summary>
		[DispId(280)]
		double FC_5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(280)]
			get;
		}

		/// <summary>
		/// Returns a single BSTR-marshaled string and takes no arguments.
		/// </summary>
		[DispId(299)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetHeader();

		/// <summary>
		/// The count is unsigned, matching the uint SourceIdx parameter that the accessors below
		/// take.
		/// </summary>
		[DispId(306)]
		uint NumberOfResultSources
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(306)]
			get;
		}

		/// <summary>
		/// SourceIdx is unsigned, so an int index must be cast. Under unchecked arithmetic, -1
		/// becomes 4294967295 rather than being rejected on the managed side.
		/// </summary>
		[DispId(307)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetResultSource([In] uint SourceIdx);

		/// <summary>
		/// This is a per-source count exposed as a parameterized getter, so it is called as a
		/// method with the source index.
		/// </summary>
		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint get_NumberOfReactions([In] uint SourceIdx);

		/// <summary>
		/// Each call returns one double for one combination of four unsigned indexes. Reading k
		/// values therefore costs k cross-boundary calls, because the interface offers no array
		/// form.
		/// </summary>
		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetMotions([In] uint SourceIdx, [In] uint ResultIdx, [In] uint MotionIdx, [In] uint DOF);

		/// <summary>
		/// Takes three indexes instead of four: no ResultIdx, only a ReactionIdx and a DOF beside
		/// the source.
		/// </summary>
		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetReactions([In] uint SourceIdx, [In] uint ReactionIdx, [In] uint DOF);

		/// <summary>
		/// Takes the same SourceIdx and ReactionIdx pair as GetReactions and returns a BSTR name.
		/// </summary>
		[DispId(106)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetJointName([In] uint SourceIdx, [In] uint ReactionIdx);

		/// <summary>
		/// Another per-source unsigned count, exposed as a parameterized getter like
		/// get_NumberOfReactions.
		/// </summary>
		[DispId(107)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint get_NumberOfCables([In] uint SourceIdx);

		/// <summary>
		/// The third argument is End instead of a DOF. Each call still returns a single double for
		/// one source, cable and end.
		/// </summary>
		[DispId(108)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetTensions([In] uint SourceIdx, [In] uint CableIdx, [In] uint End);

		/// <summary>
		/// Takes the same SourceIdx and CableIdx pair as GetTensions, without End.
		/// </summary>
		[DispId(109)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCableName([In] uint SourceIdx, [In] uint CableIdx);

		/// <summary>
		/// Pairs SourceIdx with a FenderIdx and returns a BSTR name. Its DispId of 283 sits apart
		/// from the 105–110 range used by the cable and reaction members.
		/// </summary>
		[DispId(283)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetFenderName([In] uint SourceIdx, [In] uint FenderIdx);

		/// <summary>
		/// Unlike the other cable accessors, this takes no SourceIdx, only a cable index and an end
		/// index.
		/// </summary>
		[DispId(110)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCableEndName([In] uint CableIdx, [In] uint EndIdx);

		/// <summary>
		/// This per-source count is declared here, although it precedes GetMotions and
		/// GetStructureName in meaning. Its slot position still follows declaration order, not
		/// DispId order.
		/// </summary>
		[DispId(281)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint get_NumberOfMotions([In] uint SourceIdx);

		/// <summary>
		/// Takes the same SourceIdx and ResultIdx pair as the first two arguments of GetMotions.
		/// </summary>
		[DispId(282)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetStructureName([In] uint SourceIdx, [In] uint ResultIdx);

		/// <summary>
		/// The bool IncludeStr sits between the two unsigned indexes, so positional callers must
		/// pass source, flag and result index in that order. The flag crosses as a VARIANT_BOOL.
		/// </summary>
		[DispId(290)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetRefPtName([In] uint SourceIdx, [In] bool IncludeStr, [In] uint ResultIdx);

		/// <summary>
		/// Takes a third unsigned argument, uiResType, after the source and result indexes. The
		/// order of the attributes above it has no effect on the vtable slot or the marshaling.
		/// </summary>
		[DispId(284)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string GetAxisSystem([In] uint SourceIdx, [In] uint ResultIdx, [In] uint uiResType);
	}
}
