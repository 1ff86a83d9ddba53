using System;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
	/// <summary>
	/// Wrapper class for the component AQWAResultsFrequencyDomainStatistics.
	/// </summary>
	
	[ComImport]
	[Guid("3a21bbc0-f10a-4974-b513-3b947dbe220c")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _AQWAResultsFrequencyDomainStatisticsClass :
		IAQWAResultsFrequencyDomainStatistics,
		IAQWAObjectCommonHelper
	{
		// defined in the imported class
		#pragma warning disable 108
		
		[DispId(11)]
		extern public virtual uint ID
		{
			// Read-only, because no setter is declared, so assigning ID does not compile. The
			// value comes back as an unsigned 32-bit integer. The explicit
			// IAQWAObjectCommonHelper.ID further down carries the same DispId 11, so both routes
			// name one dispatch member.
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
#region IAQWAResultsFrequencyDomainStatistics Members
		
		/// <summary>
		/// The value is cast into KAQWAClassID with no mapping in this wrapper. A C# enum can hold
		/// any value of its underlying type, so a number with no named member still arrives without
		/// error.
		/// </summary>
		[DispId(12)]
		extern public virtual KAQWAClassID Class
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(1)]
		extern public virtual string Name
		{
			// The COM side returns a BSTR, which the runtime turns into a managed string and then
			// frees. A null BSTR arrives as a null string, so callers should not assume Name is
			// non-null.
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return:MarshalAs(UnmanagedType.BStr)]
			get;
			// For the call, the runtime builds a BSTR from the managed string and releases it
			// afterwards. Passing null sends a null BSTR. The getter and setter share DispId 1,
			// which is how dispatch tells a property read from a write of the same member.
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			[param:MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// A plain dispatch read with no caching here. Each access crosses into the COM object
		/// again, so two reads can differ if the object changes between them.
		/// </summary>
		[DispId(24)]
		extern public virtual bool IsPropagated
		{
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// IsLinked and LinkedItemName below are separate dispatch reads. Nothing in this wrapper
		/// ties them together, so a caller that checks IsLinked and then reads LinkedItemName makes
		/// two calls and sees whatever the object reports at each moment.
		/// </summary>
		[DispId(25)]
		extern public virtual bool IsLinked
		{
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Getter only. The BSTR result is converted and freed by the runtime, as with Name.
		/// </summary>
		[DispId(23)]
		extern public virtual string LinkedItemName
		{
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return:MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		/// <summary>
		/// Read-write string on DispId 5. It has the same BSTR handling as Name in both directions.
		/// </summary>
		[DispId(5)]
		extern public virtual string NameSuffix
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return:MarshalAs(UnmanagedType.BStr)]
			get;
			// The setter mirrors the getter's DispId. Changing the number on only one accessor
			// would send the write to a different dispatch member than the read.
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			[param:MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Read-write here and through IAQWAObjectCommonHelper.Hash, which declares both accessors
		/// on the same DispId 6.
		/// </summary>
		[DispId(6)]
		extern public virtual string Hash
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return:MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			[param:MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Read-write on the class, but IAQWAObjectCommonHelper.Image further down declares only a
		/// getter. Code holding the object as that interface therefore cannot assign Image without
		/// casting back to this class.
		/// </summary>
		[DispId(13)]
		extern public virtual string Image
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return:MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			[param:MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Getter only, both here and on the helper interface.
		/// </summary>
		[DispId(14)]
		extern public virtual string SelectedImage
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return:MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		/// <summary>
		/// A signed int. get_Children below also takes a signed int index, so a loop from 0 to
		/// ChildrenCount - 1 needs no casts. With a count of 0, such a loop makes no get_Children
		/// calls at all.
		/// </summary>
		[DispId(15)]
		extern public virtual int ChildrenCount
		{
			[DispId(15)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// The object in pDisp is handed to the COM side as an IDispatch pointer. The int dispid is
		/// passed by value with nothing else attached. Nothing is returned, so any effect shows
		/// only in the object's later state.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern public virtual void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] Object pDisp);
		
		/// <summary>
		/// The enum crosses as its underlying integer in both directions. As with Class, a value
		/// without a named member is carried unchanged.
		/// </summary>
		[DispId(4)]
		extern public virtual KAQWAUpdateType UpdateType
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			set;
		}
		
		/// <summary>
		/// Read-write bool on DispId 7. The helper interface's ShowIfBetaOnly declares both
		/// accessors on the same number.
		/// </summary>
		[DispId(7)]
		extern public virtual bool ShowIfBetaOnly
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			set;
		}
		
		/// <summary>
		/// Getter only. It returns a KAQWAIconState enum value taken straight from the COM object.
		/// </summary>
		[DispId(20)]
		extern public virtual KAQWAIconState UptoDateState
		{
			[DispId(20)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// IsAnalysisSpecific and IsHiddenFromTree below are independent read-only flags on DispIds
		/// 21 and 22. Each access is its own dispatch call.
		/// </summary>
		[DispId(21)]
		extern public virtual bool IsAnalysisSpecific
		{
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(22)]
		extern public virtual bool IsHiddenFromTree
		{
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// A read that takes an argument, exposed as a method because C# properties other than
		/// indexers cannot take parameters. The int goes in by value, and the BSTR result becomes a
		/// managed string.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.BStr)]
		extern public virtual string get_ParamNameByDispid([In] int dispid);
		
		/// <summary>
		/// Same argument shape as get_ParamNameByDispid, an int passed by value. It returns a
		/// KAQWAType enum value instead of a string.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern public virtual KAQWAType get_UnitType([In] int dispid);
		
		/// <summary>
		/// The result is marshaled as a VARIANT into object, so the runtime type depends on what
		/// the COM side puts in it. An interface pointer becomes a runtime-callable wrapper, while
		/// numbers and strings arrive boxed. Callers must cast or test the result.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.Struct)]
		extern public virtual object get_Children([In] int i);
		
		/// <summary>
		/// Takes no arguments and returns nothing. Whatever it clears lives in the COM object, not
		/// in any field of this wrapper, which holds no state.
		/// </summary>
		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern public virtual void ClearResults();
		
		/// <summary>
		/// Read-write enum on DispId 296. Measure, Duration and Fractile below are the only
		/// settable members in this block of statistics settings.
		/// </summary>
		[DispId(296)]
		extern public virtual KAQWAResultFDSMeasure Measure
		{
			[DispId(296)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(296)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			set;
		}
		
		/// <summary>
		/// A double passed by value both ways. No range is checked in this wrapper, so any double,
		/// including zero, negatives or NaN, reaches the COM object as given.
		/// </summary>
		[DispId(297)]
		extern public virtual double Duration
		{
			[DispId(297)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(297)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			set;
		}
		
		/// <summary>
		/// Like Duration, it is a double on its own DispId, 298, with no validation on the managed
		/// side.
		/// </summary>
		[DispId(298)]
		extern public virtual double Fractile
		{
			[DispId(298)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(298)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			set;
		}
		
		/// <summary>
		/// Getter only on DispId 300. It sits next to Fractile (298) and GetHeader (299) in number,
		/// though it is declared separately from them.
		/// </summary>
		[DispId(300)]
		extern public virtual double Tz
		{
			[DispId(300)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Start of five blocks of 28 read-only doubles, with suffixes _1 through _5. DispIds run
		/// on without gaps, so a member's number is 141 + 28 × (block − 1) + offset, where X has
		/// offset 0. For example, AX_3 has offset 12 in block 3, giving 141 + 56 + 12 = 209.
		/// </summary>
		[DispId(141)]
		extern public virtual double X_1
		{
			[DispId(141)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Offset 1 in the block pattern, so Y_n has DispId 142 + 28 × (n − 1). For example, Y_4 is
		/// 142 + 84 = 226.
		/// </summary>
		[DispId(142)]
		extern public virtual double Y_1
		{
			[DispId(142)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(143)]
		extern public virtual double Z_1
		{
			[DispId(143)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(144)]
		extern public virtual double RX_1
		{
			[DispId(144)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(145)]
		extern public virtual double RY_1
		{
			[DispId(145)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(146)]
		extern public virtual double RZ_1
		{
			[DispId(146)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// VX opens the third group of three within each block, at offset 6, so VX_1 is 147. Every
		/// block keeps the same member order, and the numbering depends on it.
		/// </summary>
		[DispId(147)]
		extern public virtual double VX_1
		{
			[DispId(147)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(148)]
		extern public virtual double VY_1
		{
			[DispId(148)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(149)]
		extern public virtual double VZ_1
		{
			[DispId(149)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(150)]
		extern public virtual double VRX_1
		{
			[DispId(150)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(151)]
		extern public virtual double VRY_1
		{
			[DispId(151)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(152)]
		extern public virtual double VRZ_1
		{
			[DispId(152)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(153)]
		extern public virtual double AX_1
		{
			[DispId(153)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(154)]
		extern public virtual double AY_1
		{
			[DispId(154)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(155)]
		extern public virtual double AZ_1
		{
			[DispId(155)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(156)]
		extern public virtual double ARX_1
		{
			[DispId(156)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(157)]
		extern public virtual double ARY_1
		{
			[DispId(157)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(158)]
		extern public virtual double ARZ_1
		{
			[DispId(158)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// The F-prefixed six start at offset 18. For example, FX_1 is 141 + 18 = 159, and FX_5 is
		/// 141 + 112 + 18 = 271.
		/// </summary>
		[DispId(159)]
		extern public virtual double FX_1
		{
			[DispId(159)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(160)]
		extern public virtual double FY_1
		{
			[DispId(160)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(161)]
		extern public virtual double FZ_1
		{
			[DispId(161)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(162)]
		extern public virtual double FRX_1
		{
			[DispId(162)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(163)]
		extern public virtual double FRY_1
		{
			[DispId(163)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(164)]
		extern public virtual double FRZ_1
		{
			[DispId(164)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// TS, TE, FF and FC fill the last four slots of each block, at offsets 24 to 27. TS_1 is
		/// therefore 165 and FC_1 is 168.
		/// </summary>
		[DispId(165)]
		extern public virtual double TS_1
		{
			[DispId(165)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(166)]
		extern public virtual double TE_1
		{
			[DispId(166)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(167)]
		extern public virtual double FF_1
		{
			[DispId(167)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Last member of block 1. The next DispId, 169, starts block 2 with X_2.
		/// </summary>
		[DispId(168)]
		extern public virtual double FC_1
		{
			[DispId(168)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Block 2 starts at 141 + 28 = 169. Inserting or removing a member in any block would
		/// shift these numbers only if the DispId attributes were edited to match, since each
		/// number is written out by hand.
		/// </summary>
		[DispId(169)]
		extern public virtual double X_2
		{
			[DispId(169)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(170)]
		extern public virtual double Y_2
		{
			[DispId(170)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(171)]
		extern public virtual double Z_2
		{
			[DispId(171)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(172)]
		extern public virtual double RX_2
		{
			[DispId(172)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(173)]
		extern public virtual double RY_2
		{
			[DispId(173)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(174)]
		extern public virtual double RZ_2
		{
			[DispId(174)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(175)]
		extern public virtual double VX_2
		{
			[DispId(175)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(176)]
		extern public virtual double VY_2
		{
			[DispId(176)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(177)]
		extern public virtual double VZ_2
		{
			[DispId(177)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(178)]
		extern public virtual double VRX_2
		{
			[DispId(178)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(179)]
		extern public virtual double VRY_2
		{
			[DispId(179)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(180)]
		extern public virtual double VRZ_2
		{
			[DispId(180)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(181)]
		extern public virtual double AX_2
		{
			[DispId(181)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(182)]
		extern public virtual double AY_2
		{
			[DispId(182)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(183)]
		extern public virtual double AZ_2
		{
			[DispId(183)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(184)]
		extern public virtual double ARX_2
		{
			[DispId(184)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(185)]
		extern public virtual double ARY_2
		{
			[DispId(185)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(186)]
		extern public virtual double ARZ_2
		{
			[DispId(186)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(187)]
		extern public virtual double FX_2
		{
			[DispId(187)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(188)]
		extern public virtual double FY_2
		{
			[DispId(188)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(189)]
		extern public virtual double FZ_2
		{
			[DispId(189)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(190)]
		extern public virtual double FRX_2
		{
			[DispId(190)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(191)]
		extern public virtual double FRY_2
		{
			[DispId(191)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(192)]
		extern public virtual double FRZ_2
		{
			[DispId(192)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(193)]
		extern public virtual double TS_2
		{
			[DispId(193)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(194)]
		extern public virtual double TE_2
		{
			[DispId(194)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(195)]
		extern public virtual double FF_2
		{
			[DispId(195)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(196)]
		extern public virtual double FC_2
		{
			[DispId(196)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Block 3 starts at 141 + 2 × 28 = 197.
		/// </summary>
		[DispId(197)]
		extern public virtual double X_3
		{
			[DispId(197)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(198)]
		extern public virtual double Y_3
		{
			[DispId(198)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(199)]
		extern public virtual double Z_3
		{
			[DispId(199)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(200)]
		extern public virtual double RX_3
		{
			[DispId(200)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(201)]
		extern public virtual double RY_3
		{
			[DispId(201)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(202)]
		extern public virtual double RZ_3
		{
			[DispId(202)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(203)]
		extern public virtual double VX_3
		{
			[DispId(203)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(204)]
		extern public virtual double VY_3
		{
			[DispId(204)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(205)]
		extern public virtual double VZ_3
		{
			[DispId(205)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(206)]
		extern public virtual double VRX_3
		{
			[DispId(206)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(207)]
		extern public virtual double VRY_3
		{
			[DispId(207)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(208)]
		extern public virtual double VRZ_3
		{
			[DispId(208)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(209)]
		extern public virtual double AX_3
		{
			[DispId(209)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(210)]
		extern public virtual double AY_3
		{
			[DispId(210)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(211)]
		extern public virtual double AZ_3
		{
			[DispId(211)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(212)]
		extern public virtual double ARX_3
		{
			[DispId(212)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(213)]
		extern public virtual double ARY_3
		{
			[DispId(213)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(214)]
		extern public virtual double ARZ_3
		{
			[DispId(214)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(215)]
		extern public virtual double FX_3
		{
			[DispId(215)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(216)]
		extern public virtual double FY_3
		{
			[DispId(216)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(217)]
		extern public virtual double FZ_3
		{
			[DispId(217)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(218)]
		extern public virtual double FRX_3
		{
			[DispId(218)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(219)]
		extern public virtual double FRY_3
		{
			[DispId(219)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(220)]
		extern public virtual double FRZ_3
		{
			[DispId(220)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(221)]
		extern public virtual double TS_3
		{
			[DispId(221)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(222)]
		extern public virtual double TE_3
		{
			[DispId(222)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(223)]
		extern public virtual double FF_3
		{
			[DispId(223)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(224)]
		extern public virtual double FC_3
		{
			[DispId(224)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Block 4 starts at 141 + 3 × 28 = 225.
		/// </summary>
		[DispId(225)]
		extern public virtual double X_4
		{
			[DispId(225)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(226)]
		extern public virtual double Y_4
		{
			[DispId(226)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(227)]
		extern public virtual double Z_4
		{
			[DispId(227)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(228)]
		extern public virtual double RX_4
		{
			[DispId(228)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(229)]
		extern public virtual double RY_4
		{
			[DispId(229)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(230)]
		extern public virtual double RZ_4
		{
			[DispId(230)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(231)]
		extern public virtual double VX_4
		{
			[DispId(231)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(232)]
		extern public virtual double VY_4
		{
			[DispId(232)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(233)]
		extern public virtual double VZ_4
		{
			[DispId(233)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(234)]
		extern public virtual double VRX_4
		{
			[DispId(234)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(235)]
		extern public virtual double VRY_4
		{
			[DispId(235)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(236)]
		extern public virtual double VRZ_4
		{
			[DispId(236)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(237)]
		extern public virtual double AX_4
		{
			[DispId(237)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(238)]
		extern public virtual double AY_4
		{
			[DispId(238)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(239)]
		extern public virtual double AZ_4
		{
			[DispId(239)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(240)]
		extern public virtual double ARX_4
		{
			[DispId(240)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(241)]
		extern public virtual double ARY_4
		{
			[DispId(241)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(242)]
		extern public virtual double ARZ_4
		{
			[DispId(242)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(243)]
		extern public virtual double FX_4
		{
			[DispId(243)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(244)]
		extern public virtual double FY_4
		{
			[DispId(244)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(245)]
		extern public virtual double FZ_4
		{
			[DispId(245)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(246)]
		extern public virtual double FRX_4
		{
			[DispId(246)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(247)]
		extern public virtual double FRY_4
		{
			[DispId(247)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(248)]
		extern public virtual double FRZ_4
		{
			[DispId(248)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(249)]
		extern public virtual double TS_4
		{
			[DispId(249)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(250)]
		extern public virtual double TE_4
		{
			[DispId(250)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(251)]
		extern public virtual double FF_4
		{
			[DispId(251)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(252)]
		extern public virtual double FC_4
		{
			[DispId(252)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Block 5 starts at 141 + 4 × 28 = 253. Its last member, FC_5, lands on 253 + 27 = 280.
		/// </summary>
		[DispId(253)]
		extern public virtual double X_5
		{
			[DispId(253)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(254)]
		extern public virtual double Y_5
		{
			[DispId(254)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(255)]
		extern public virtual double Z_5
		{
			[DispId(255)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(256)]
		extern public virtual double RX_5
		{
			[DispId(256)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(257)]
		extern public virtual double RY_5
		{
			[DispId(257)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(258)]
		extern public virtual double RZ_5
		{
			[DispId(258)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(259)]
		extern public virtual double VX_5
		{
			[DispId(259)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(260)]
		extern public virtual double VY_5
		{
			[DispId(260)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(261)]
		extern public virtual double VZ_5
		{
			[DispId(261)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(262)]
		extern public virtual double VRX_5
		{
			[DispId(262)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(263)]
		extern public virtual double VRY_5
		{
			[DispId(263)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(264)]
		extern public virtual double VRZ_5
		{
			[DispId(264)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(265)]
		extern public virtual double AX_5
		{
			[DispId(265)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(266)]
		extern public virtual double AY_5
		{
			[DispId(266)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(267)]
		extern public virtual double AZ_5
		{
			[DispId(267)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(268)]
		extern public virtual double ARX_5
		{
			[DispId(268)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(269)]
		extern public virtual double ARY_5
		{
			[DispId(269)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(270)]
		extern public virtual double ARZ_5
		{
			[DispId(270)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(271)]
		extern public virtual double FX_5
		{
			[DispId(271)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(272)]
		extern public virtual double FY_5
		{
			[DispId(272)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(273)]
		extern public virtual double FZ_5
		{
			[DispId(273)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(274)]
		extern public virtual double FRX_5
		{
			[DispId(274)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(275)]
		extern public virtual double FRY_5
		{
			[DispId(275)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(276)]
		extern public virtual double FRZ_5
		{
			[DispId(276)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(277)]
		extern public virtual double TS_5
		{
			[DispId(277)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(278)]
		extern public virtual double TE_5
		{
			[DispId(278)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(279)]
		extern public virtual double FF_5
		{
			[DispId(279)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Final numbered member. 280 = 141 + 5 × 28 − 1, which confirms the five blocks cover
		/// DispIds 141 to 280 with no gap.
		/// </summary>
		[DispId(280)]
		extern public virtual double FC_5
		{
			[DispId(280)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Takes no arguments. It returns a BSTR converted to a managed string, which may be null
		/// if the COM side returns a null BSTR.
		/// </summary>
		[DispId(299)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.BStr)]
		extern public virtual string GetHeader();
		
		/// <summary>
		/// An unsigned count. With a value of 0, a loop over SourceIdx from 0 to the count minus 1
		/// never runs, which avoids computing 0 − 1 in uint and wrapping to 4294967295.
		/// </summary>
		[DispId(306)]
		extern public virtual uint NumberOfResultSources
		{
			[DispId(306)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// SourceIdx is a uint, so a negative int must be cast before the call. In an unchecked
		/// context, (uint)(-1) becomes 4294967295 and is passed through as is. Any bound on the
		/// index is applied by the COM object, not by this wrapper.
		/// </summary>
		[DispId(307)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.BStr)]
		extern public virtual string GetResultSource([In] uint SourceIdx);
		
		/// <summary>
		/// A parameterized read exposed as a method, like get_Children. It takes the same uint
		/// SourceIdx shape as GetResultSource.
		/// </summary>
		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern public virtual uint get_NumberOfReactions([In] uint SourceIdx);
		
		/// <summary>
		/// All four arguments are uint and are marshaled by position. The compiler cannot catch two
		/// indices passed in the wrong order, and the mistake only shows as a wrong value or a
		/// COM-side error.
		/// </summary>
		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern public virtual double GetMotions([In] uint SourceIdx, [In] uint ResultIdx, [In] uint MotionIdx, [In] uint DOF);
		
		/// <summary>
		/// Three uint arguments in the order SourceIdx, ReactionIdx, DOF. As with GetMotions,
		/// swapped indices still compile.
		/// </summary>
		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern public virtual double GetReactions([In] uint SourceIdx, [In] uint ReactionIdx, [In] uint DOF);
		
		/// <summary>
		/// Takes the same SourceIdx and ReactionIdx pair as the first two arguments of
		/// GetReactions. The BSTR result becomes a managed string.
		/// </summary>
		[DispId(106)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.BStr)]
		extern public virtual string GetJointName([In] uint SourceIdx, [In] uint ReactionIdx);
		
		/// <summary>
		/// An unsigned count per source, read through a get_ method because it takes an argument.
		/// </summary>
		[DispId(107)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern public virtual uint get_NumberOfCables([In] uint SourceIdx);
		
		/// <summary>
		/// The third argument is named End, while GetCableEndName names its second one EndIdx. Both
		/// are plain uints with no range check here.
		/// </summary>
		[DispId(108)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern public virtual double GetTensions([In] uint SourceIdx, [In] uint CableIdx, [In] uint End);
		
		/// <summary>
		/// Takes SourceIdx and CableIdx in the same positions as the first two arguments of
		/// GetTensions.
		/// </summary>
		[DispId(109)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.BStr)]
		extern public virtual string GetCableName([In] uint SourceIdx, [In] uint CableIdx);
		
		/// <summary>
		/// Same shape as GetCableName: SourceIdx, then an index, with a BSTR result.
		/// </summary>
		[DispId(283)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.BStr)]
		extern public virtual string GetFenderName([In] uint SourceIdx, [In] uint FenderIdx);
		
		/// <summary>
		/// Unlike GetCableName, it takes no SourceIdx. The name depends only on the cable and end
		/// indices passed.
		/// </summary>
		[DispId(110)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.BStr)]
		extern public virtual string GetCableEndName([In] uint CableIdx, [In] uint EndIdx);
		
		/// <summary>
		/// An unsigned count per source, with the same get_ shape as get_NumberOfCables and
		/// get_NumberOfReactions.
		/// </summary>
		[DispId(281)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern public virtual uint get_NumberOfMotions([In] uint SourceIdx);
		
		/// <summary>
		/// Takes SourceIdx and ResultIdx, the same pair that leads the GetMotions argument list.
		/// </summary>
		[DispId(282)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.BStr)]
		extern public virtual string GetStructureName([In] uint SourceIdx, [In] uint ResultIdx);
		
		/// <summary>
		/// The bool sits between the two uints, so argument order matters. Under default COM
		/// interop marshaling, a bool parameter crosses as VARIANT_BOOL.
		/// </summary>
		[DispId(290)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.BStr)]
		extern public virtual string GetRefPtName([In] uint SourceIdx, [In] bool IncludeStr, [In] uint ResultIdx);
		
		/// <summary>
		/// Three uints, where the third, uiResType, is a plain number with no enum type. Any value
		/// reaches the COM object unchecked.
		/// </summary>
		[DispId(284)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.BStr)]
		extern public virtual string GetAxisSystem([In] uint SourceIdx, [In] uint ResultIdx, [In] uint uiResType);
#endregion
		#region IAQWAObjectCommonHelper Members
		
		/// <summary>
		/// Explicit implementations below can only be reached through an IAQWAObjectCommonHelper
		/// reference. Each reuses the DispId of the matching public member above, so both routes
		/// name the same dispatch member.
		/// </summary>
		[DispId(11)]
		extern uint IAQWAObjectCommonHelper.ID
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(12)]
		extern KAQWAClassID IAQWAObjectCommonHelper.Class
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Read-write, matching the public Name, with identical BSTR marshaling on both accessors.
		/// </summary>
		[DispId(1)]
		extern string IAQWAObjectCommonHelper.Name
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return:MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			[param:MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(24)]
		extern bool IAQWAObjectCommonHelper.IsPropagated
		{
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(25)]
		extern bool IAQWAObjectCommonHelper.IsLinked
		{
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(23)]
		extern string IAQWAObjectCommonHelper.LinkedItemName
		{
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return:MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		[DispId(5)]
		extern string IAQWAObjectCommonHelper.NameSuffix
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return:MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			[param:MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		[DispId(6)]
		extern string IAQWAObjectCommonHelper.Hash
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return:MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			[param:MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Only a getter is declared here, so through this interface Image is read-only even though
		/// the public property also has a setter.
		/// </summary>
		[DispId(13)]
		extern string IAQWAObjectCommonHelper.Image
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return:MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(14)]
		extern string IAQWAObjectCommonHelper.SelectedImage
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return:MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		[DispId(15)]
		extern int IAQWAObjectCommonHelper.ChildrenCount
		{
			[DispId(15)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Public rather than explicit, and declared with no DispId attribute, unlike its
		/// neighbors. The getter states BSTR marshaling. The setter gives no MarshalAs, but COM
		/// interop's default for string is also BSTR.
		/// </summary>
		extern public virtual string Visibility
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return:MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			set;
		}

		/// <summary>
		/// Same signature and DispId 19 as the public ButtonPress. pDisp is again sent as an
		/// IDispatch pointer.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] Object pDisp);
		
		[DispId(4)]
		extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			set;
		}
		
		[DispId(7)]
		extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param:In]
			set;
		}
		
		[DispId(20)]
		extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
		{
			[DispId(20)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(21)]
		extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
		{
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(22)]
		extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
		{
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Public, getter only, with no DispId attribute. It returns an unsigned 32-bit value, like
		/// ID.
		/// </summary>
		extern public virtual uint ParentID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		#endregion
        /// <summary>
        /// Declared outside both regions, on DispId 56. MethodCodeType.Runtime marks the getter's
        /// body as supplied by the runtime, consistent with the other extern stubs in this class.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

	}
}
