/*
 * Exposes a creatable COM cable object to managed code, with every member declared extern and
 * InternalCall so that each get, set or call goes straight to the COM object and no managed logic
 * runs here. The cable members cover the end connections and fixed points, stiffness, length and
 * polynomial coefficients, section, section-type and joint members numbered 1 to 25, and two sets
 * of pulley members. The common object members appear twice, once public and once as an explicit
 * IAQWAObjectCommonHelper implementation, and each pair carries one shared dispatch id.
 * StateCheck, SetupTable and CloseTable take no arguments and return nothing, and nothing here
 * records or enforces an order between them. None of the members sets PreserveSig, so a failing
 * HRESULT from the COM side reaches the caller as an exception rather than as a return code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
	/// <summary>
	/// ComImport with the Guid ties this class to a COM class, so constructing it with new asks COM
	/// for an instance, and FCanCreate marks that class as creatable. ClassInterfaceType.None means
	/// no class interface is generated for it. The object is reached through the members declared
	/// here and through the two interfaces listed after the colon. Each DispId attribute records
	/// the dispatch id of the COM member a property or method stands for, and the ids do not follow
	/// source order.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("43CC8D4F-F62F-48A6-9864-98D51BD43EB8")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _AQWACableClass : IAQWACable, IAQWAObjectCommonHelper
	{
		/// <summary>
		/// Enum-typed connection setting at dispatch id 102. Which values are accepted, and how
		/// they affect the start and end connection members, is decided by the COM object.
		/// </summary>
		[DispId(102)]
		public virtual extern KAQWACableConnectionType Connectivity
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(102)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(102)]
			[param: In]
			set;
		}

		/// <summary>
		/// The getter result is marshaled from a BSTR. The setter has no explicit MarshalAs, unlike
		/// Name and the other common string setters, so it relies on the default string marshaling
		/// for COM calls, which is BSTR.
		/// </summary>
		[DispId(103)]
		public virtual extern string StartConnectionPoint
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(103)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(103)]
			[param: In]
			set;
		}

		/// <summary>
		/// Declared like StartConnectionPoint, one id above it at 104, with the same split between
		/// an explicit BStr getter and a default-marshaled setter.
		/// </summary>
		[DispId(104)]
		public virtual extern string EndConnectionPoint
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(104)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(104)]
			[param: In]
			set;
		}

		/// <summary>
		/// Unsigned 32-bit value at id 105, so negative numbers cannot be passed. Its counterpart
		/// EndFixedPoint sits at 172 rather than next to it, so an id here cannot be inferred from
		/// the member's neighbours.
		/// </summary>
		[DispId(105)]
		public virtual extern uint StartFixedPoint
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(105)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(105)]
			[param: In]
			set;
		}

		/// <summary>
		/// Id 172 is in the later block of ids that follows the pulley members, not next to
		/// StartFixedPoint at 105.
		/// </summary>
		[DispId(172)]
		public virtual extern uint EndFixedPoint
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(172)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(172)]
			[param: In]
			set;
		}

		/// <summary>
		/// The only cable method that returns a value, and it returns a BSTR string rather than a
		/// number. It takes no arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(173)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetGeometricDistance();

		/// <summary>
		/// Double-precision value at id 106. Any range check on what is assigned happens on the COM
		/// side, because the setter has no managed body.
		/// </summary>
		[DispId(106)]
		public virtual extern double Stiffness
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(106)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(106)]
			[param: In]
			set;
		}

		/// <summary>
		/// Double at id 107, next to Stiffness in id order as well as in source order.
		/// </summary>
		[DispId(107)]
		public virtual extern double UnstretchedLength
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(107)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(107)]
			[param: In]
			set;
		}

		/// <summary>
		/// Boolean at id 108. No MarshalAs is given, so the interop default for bool on a COM
		/// interface applies.
		/// </summary>
		[DispId(108)]
		public virtual extern bool UseDynamics
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(108)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(108)]
			[param: In]
			set;
		}

		/// <summary>
		/// Unsigned count at id 109. A negative value cannot be expressed, and what zero means is
		/// left to the COM object.
		/// </summary>
		[DispId(109)]
		public virtual extern uint NoOfElements
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(109)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(109)]
			[param: In]
			set;
		}

		/// <summary>
		/// PolyCoefA to PolyCoefE take the consecutive ids 110 to 114. No member in this class uses
		/// ids 115 to 123, and AsympStiff resumes the sequence at 124.
		/// </summary>
		[DispId(110)]
		public virtual extern double PolyCoefA
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(110)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(110)]
			[param: In]
			set;
		}

		[DispId(111)]
		public virtual extern double PolyCoefB
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(111)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(111)]
			[param: In]
			set;
		}

		[DispId(112)]
		public virtual extern double PolyCoefC
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(112)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(112)]
			[param: In]
			set;
		}

		[DispId(113)]
		public virtual extern double PolyCoefD
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(113)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(113)]
			[param: In]
			set;
		}

		[DispId(114)]
		public virtual extern double PolyCoefE
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(114)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(114)]
			[param: In]
			set;
		}

		/// <summary>
		/// AsympStiff (124) and AsympOffset (125) form an adjacent pair of doubles.
		/// </summary>
		[DispId(124)]
		public virtual extern double AsympStiff
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(124)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(124)]
			[param: In]
			set;
		}

		/// <summary>
		/// Id 125, directly after AsympStiff.
		/// </summary>
		[DispId(125)]
		public virtual extern double AsympOffset
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(125)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(125)]
			[param: In]
			set;
		}

		/// <summary>
		/// The end connection offsets sit at ids 126 and 127. The matching start offsets are at 174
		/// and 175, and StartConnectionMaxRadius at 176 has no end counterpart in this class.
		/// </summary>
		[DispId(126)]
		public virtual extern double EndConnectionNegativeDZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(126)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(126)]
			[param: In]
			set;
		}

		/// <summary>
		/// Id 127, one above EndConnectionNegativeDZ.
		/// </summary>
		[DispId(127)]
		public virtual extern double EndConnectionPositiveDZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(127)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(127)]
			[param: In]
			set;
		}

		/// <summary>
		/// Boolean at id 177. It is declared before the start connection members, but its id comes
		/// after theirs.
		/// </summary>
		[DispId(177)]
		public virtual extern bool WriteSSCB
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(177)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(177)]
			[param: In]
			set;
		}

		/// <summary>
		/// Id 174, with StartConnectionPositiveDZ at 175 and StartConnectionMaxRadius at 176
		/// following in both source and id order.
		/// </summary>
		[DispId(174)]
		public virtual extern double StartConnectionNegativeDZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(174)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(174)]
			[param: In]
			set;
		}

		[DispId(175)]
		public virtual extern double StartConnectionPositiveDZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(175)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(175)]
			[param: In]
			set;
		}

		/// <summary>
		/// Double at id 176. It is the last start connection member by id, just before WriteSSCB at
		/// 177.
		/// </summary>
		[DispId(176)]
		public virtual extern double StartConnectionMaxRadius
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(176)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(176)]
			[param: In]
			set;
		}

		/// <summary>
		/// Double at id 128, between the end connection offsets and the coordinate counts.
		/// </summary>
		[DispId(128)]
		public virtual extern double BedSlope
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(128)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(128)]
			[param: In]
			set;
		}

		/// <summary>
		/// Unsigned count at id 129. The Z count comes before the X count in id order (130).
		/// </summary>
		[DispId(129)]
		public virtual extern uint NoOfZCoords
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(129)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(129)]
			[param: In]
			set;
		}

		/// <summary>
		/// Unsigned count at id 130, one above NoOfZCoords.
		/// </summary>
		[DispId(130)]
		public virtual extern uint NoOfXCoords
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(130)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(130)]
			[param: In]
			set;
		}

		/// <summary>
		/// Id 131 takes no arguments and returns nothing, so any outcome shows only through later
		/// property reads or as an exception raised from a failing HRESULT. No member in this class
		/// uses id 132.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(131)]
		public virtual extern void StateCheck();

		/// <summary>
		/// Id 133 takes no arguments. The class keeps no managed record of whether SetupTable has
		/// been called, so nothing here ties it to CloseTable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(133)]
		public virtual extern void SetupTable();

		/// <summary>
		/// Id 134, one above SetupTable. No managed code checks whether SetupTable was called
		/// first.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(134)]
		public virtual extern void CloseTable();

		/// <summary>
		/// Section members are interleaved by id in groups of three, type then length then the
		/// following joint. For sections 1 to 10 the length of section n sits at 136 + 3×(n−1); for
		/// example, section 4 is at 145 and section 10 at 163.
		/// </summary>
		[DispId(136)]
		public virtual extern double SectionLength1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(136)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(136)]
			[param: In]
			set;
		}

		[DispId(139)]
		public virtual extern double SectionLength2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(139)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(139)]
			[param: In]
			set;
		}

		[DispId(142)]
		public virtual extern double SectionLength3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(142)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(142)]
			[param: In]
			set;
		}

		[DispId(145)]
		public virtual extern double SectionLength4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(145)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(145)]
			[param: In]
			set;
		}

		[DispId(148)]
		public virtual extern double SectionLength5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(148)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(148)]
			[param: In]
			set;
		}

		[DispId(151)]
		public virtual extern double SectionLength6
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(151)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(151)]
			[param: In]
			set;
		}

		[DispId(154)]
		public virtual extern double SectionLength7
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(154)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(154)]
			[param: In]
			set;
		}

		[DispId(157)]
		public virtual extern double SectionLength8
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(157)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(157)]
			[param: In]
			set;
		}

		[DispId(160)]
		public virtual extern double SectionLength9
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(160)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(160)]
			[param: In]
			set;
		}

		[DispId(163)]
		public virtual extern double SectionLength10
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(163)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(163)]
			[param: In]
			set;
		}

		/// <summary>
		/// From section 11 the lengths move to a second block at 180 + 3×(n−11); for example,
		/// section 11 is at 180 and section 25 at 222. That block starts after the pulley,
		/// fixed-point and start connection ids 164 to 177.
		/// </summary>
		[DispId(180)]
		public virtual extern double SectionLength11
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(180)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(180)]
			[param: In]
			set;
		}

		[DispId(183)]
		public virtual extern double SectionLength12
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(183)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(183)]
			[param: In]
			set;
		}

		[DispId(186)]
		public virtual extern double SectionLength13
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(186)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(186)]
			[param: In]
			set;
		}

		[DispId(189)]
		public virtual extern double SectionLength14
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(189)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(189)]
			[param: In]
			set;
		}

		[DispId(192)]
		public virtual extern double SectionLength15
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(192)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(192)]
			[param: In]
			set;
		}

		[DispId(195)]
		public virtual extern double SectionLength16
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(195)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(195)]
			[param: In]
			set;
		}

		[DispId(198)]
		public virtual extern double SectionLength17
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(198)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(198)]
			[param: In]
			set;
		}

		[DispId(201)]
		public virtual extern double SectionLength18
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(201)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(201)]
			[param: In]
			set;
		}

		[DispId(204)]
		public virtual extern double SectionLength19
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(204)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(204)]
			[param: In]
			set;
		}

		[DispId(207)]
		public virtual extern double SectionLength20
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(207)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(207)]
			[param: In]
			set;
		}

		[DispId(210)]
		public virtual extern double SectionLength21
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(210)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(210)]
			[param: In]
			set;
		}

		[DispId(213)]
		public virtual extern double SectionLength22
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(213)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(213)]
			[param: In]
			set;
		}

		[DispId(216)]
		public virtual extern double SectionLength23
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(216)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(216)]
			[param: In]
			set;
		}

		[DispId(219)]
		public virtual extern double SectionLength24
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(219)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(219)]
			[param: In]
			set;
		}

		[DispId(222)]
		public virtual extern double SectionLength25
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(222)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(222)]
			[param: In]
			set;
		}

		/// <summary>
		/// Section types follow the same grouping at 135 + 3×(n−1) for n up to 10. For example,
		/// section 1 is at 135 and section 10 at 162, each one below the matching length.
		/// </summary>
		[DispId(135)]
		public virtual extern uint SectionType1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(135)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(135)]
			[param: In]
			set;
		}

		[DispId(138)]
		public virtual extern uint SectionType2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(138)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(138)]
			[param: In]
			set;
		}

		[DispId(141)]
		public virtual extern uint SectionType3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(141)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(141)]
			[param: In]
			set;
		}

		[DispId(144)]
		public virtual extern uint SectionType4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(144)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(144)]
			[param: In]
			set;
		}

		[DispId(147)]
		public virtual extern uint SectionType5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(147)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(147)]
			[param: In]
			set;
		}

		[DispId(150)]
		public virtual extern uint SectionType6
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(150)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(150)]
			[param: In]
			set;
		}

		[DispId(153)]
		public virtual extern uint SectionType7
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(153)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(153)]
			[param: In]
			set;
		}

		[DispId(156)]
		public virtual extern uint SectionType8
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(156)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(156)]
			[param: In]
			set;
		}

		[DispId(159)]
		public virtual extern uint SectionType9
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(159)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(159)]
			[param: In]
			set;
		}

		[DispId(162)]
		public virtual extern uint SectionType10
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(162)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(162)]
			[param: In]
			set;
		}

		/// <summary>
		/// Section types 11 to 25 use 179 + 3×(n−11), so section 11 is at 179 and section 25 at
		/// 221, again one below each matching length.
		/// </summary>
		[DispId(179)]
		public virtual extern uint SectionType11
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(179)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(179)]
			[param: In]
			set;
		}

		[DispId(182)]
		public virtual extern uint SectionType12
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(182)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(182)]
			[param: In]
			set;
		}

		[DispId(185)]
		public virtual extern uint SectionType13
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(185)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(185)]
			[param: In]
			set;
		}

		[DispId(188)]
		public virtual extern uint SectionType14
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(188)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(188)]
			[param: In]
			set;
		}

		[DispId(191)]
		public virtual extern uint SectionType15
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(191)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(191)]
			[param: In]
			set;
		}

		[DispId(194)]
		public virtual extern uint SectionType16
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(194)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(194)]
			[param: In]
			set;
		}

		[DispId(197)]
		public virtual extern uint SectionType17
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(197)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(197)]
			[param: In]
			set;
		}

		[DispId(200)]
		public virtual extern uint SectionType18
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(200)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(200)]
			[param: In]
			set;
		}

		[DispId(203)]
		public virtual extern uint SectionType19
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(203)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(203)]
			[param: In]
			set;
		}

		[DispId(206)]
		public virtual extern uint SectionType20
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(206)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(206)]
			[param: In]
			set;
		}

		[DispId(209)]
		public virtual extern uint SectionType21
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(209)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(209)]
			[param: In]
			set;
		}

		[DispId(212)]
		public virtual extern uint SectionType22
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(212)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(212)]
			[param: In]
			set;
		}

		[DispId(215)]
		public virtual extern uint SectionType23
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(215)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(215)]
			[param: In]
			set;
		}

		[DispId(218)]
		public virtual extern uint SectionType24
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(218)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(218)]
			[param: In]
			set;
		}

		[DispId(221)]
		public virtual extern uint SectionType25
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(221)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(221)]
			[param: In]
			set;
		}

		/// <summary>
		/// Joints sit between adjacent sections, so the 25 sections have 24 joint members.
		/// JointType n-to-(n+1) is at 137 + 3×(n−1) for n up to 9; for example, JointType1to2 is at
		/// 137 and JointType9to10 at 161.
		/// </summary>
		[DispId(137)]
		public virtual extern uint JointType1to2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(137)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(137)]
			[param: In]
			set;
		}

		[DispId(140)]
		public virtual extern uint JointType2to3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(140)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(140)]
			[param: In]
			set;
		}

		[DispId(143)]
		public virtual extern uint JointType3to4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(143)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(143)]
			[param: In]
			set;
		}

		[DispId(146)]
		public virtual extern uint JointType4to5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(146)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(146)]
			[param: In]
			set;
		}

		[DispId(149)]
		public virtual extern uint JointType5to6
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(149)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(149)]
			[param: In]
			set;
		}

		[DispId(152)]
		public virtual extern uint JointType6to7
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(152)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(152)]
			[param: In]
			set;
		}

		[DispId(155)]
		public virtual extern uint JointType7to8
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(155)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(155)]
			[param: In]
			set;
		}

		[DispId(158)]
		public virtual extern uint JointType8to9
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(158)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(158)]
			[param: In]
			set;
		}

		[DispId(161)]
		public virtual extern uint JointType9to10
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(161)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(161)]
			[param: In]
			set;
		}

		/// <summary>
		/// JointType10to11 opens the second block at 178, just before SectionType11 at 179. Each
		/// later joint is 3 higher, ending with JointType24to25 at 220.
		/// </summary>
		[DispId(178)]
		public virtual extern uint JointType10to11
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(178)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(178)]
			[param: In]
			set;
		}

		[DispId(181)]
		public virtual extern uint JointType11to12
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(181)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(181)]
			[param: In]
			set;
		}

		[DispId(184)]
		public virtual extern uint JointType12to13
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(184)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(184)]
			[param: In]
			set;
		}

		[DispId(187)]
		public virtual extern uint JointType13to14
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(187)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(187)]
			[param: In]
			set;
		}

		[DispId(190)]
		public virtual extern uint JointType14to15
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(190)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(190)]
			[param: In]
			set;
		}

		[DispId(193)]
		public virtual extern uint JointType15to16
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(193)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(193)]
			[param: In]
			set;
		}

		[DispId(196)]
		public virtual extern uint JointType16to17
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(196)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(196)]
			[param: In]
			set;
		}

		[DispId(199)]
		public virtual extern uint JointType17to18
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(199)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(199)]
			[param: In]
			set;
		}

		[DispId(202)]
		public virtual extern uint JointType18to19
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(202)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(202)]
			[param: In]
			set;
		}

		[DispId(205)]
		public virtual extern uint JointType19to20
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(205)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(205)]
			[param: In]
			set;
		}

		[DispId(208)]
		public virtual extern uint JointType20to21
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(208)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(208)]
			[param: In]
			set;
		}

		[DispId(211)]
		public virtual extern uint JointType21to22
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(211)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(211)]
			[param: In]
			set;
		}

		[DispId(214)]
		public virtual extern uint JointType22to23
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(214)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(214)]
			[param: In]
			set;
		}

		[DispId(217)]
		public virtual extern uint JointType23to24
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(217)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(217)]
			[param: In]
			set;
		}

		[DispId(220)]
		public virtual extern uint JointType24to25
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(220)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(220)]
			[param: In]
			set;
		}

		/// <summary>
		/// The pulley members interleave by id: vertex 1 at 164, friction 1 at 165, vertex 2 at 166
		/// and friction 2 at 167. The two friction definitions follow at 170 and 171, after the
		/// tension members.
		/// </summary>
		[DispId(164)]
		public virtual extern string PulleyVertex1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(164)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(164)]
			[param: In]
			set;
		}

		/// <summary>
		/// Id 166 sits between PulleyFriction1 and PulleyFriction2. Its getter uses BStr, and its
		/// setter uses the default string marshaling.
		/// </summary>
		[DispId(166)]
		public virtual extern string PulleyVertex2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(166)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(166)]
			[param: In]
			set;
		}

		/// <summary>
		/// Double at id 165, directly after PulleyVertex1.
		/// </summary>
		[DispId(165)]
		public virtual extern double PulleyFriction1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(165)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(165)]
			[param: In]
			set;
		}

		[DispId(167)]
		public virtual extern double PulleyFriction2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(167)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(167)]
			[param: In]
			set;
		}

		/// <summary>
		/// Enum-typed setting at id 170. Its numeric pairing with PulleyFriction1 by index 1 is a
		/// matter of naming only, since the ids are not adjacent.
		/// </summary>
		[DispId(170)]
		public virtual extern KAQWAPulleyFrictionType PulleyFrictionDefinition1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(170)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(170)]
			[param: In]
			set;
		}

		[DispId(171)]
		public virtual extern KAQWAPulleyFrictionType PulleyFrictionDefinition2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(171)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(171)]
			[param: In]
			set;
		}

		/// <summary>
		/// Read-only, with no setter declared, so assigning to it does not compile. The value comes
		/// back as a BSTR string, like TensionEnd at 169.
		/// </summary>
		[DispId(168)]
		public virtual extern string TensionStart
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(168)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(169)]
		public virtual extern string TensionEnd
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(169)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Read-only unsigned value at id 51. The explicit helper version below carries the same
		/// dispatch id.
		/// </summary>
		[DispId(51)]
		public virtual extern uint ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(51)]
			get;
		}

		/// <summary>
		/// An explicit implementation that is visible only through an IAQWAObjectCommonHelper
		/// reference, not on the class itself. Every explicit helper member below follows the same
		/// rule.
		/// </summary>
		[DispId(51)]
		extern uint IAQWAObjectCommonHelper.ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(51)]
			get;
		}

		/// <summary>
		/// Read-only enum at id 52, paired with the helper version that shares that id.
		/// </summary>
		[DispId(52)]
		public virtual extern KAQWAClassID Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(52)]
			get;
		}

		[DispId(52)]
		extern KAQWAClassID IAQWAObjectCommonHelper.Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(52)]
			get;
		}

		/// <summary>
		/// Unlike the cable string setters, both accessors here state BStr marshaling explicitly.
		/// The helper version below does the same.
		/// </summary>
		[DispId(1)]
		public virtual extern string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1)]
		extern string IAQWAObjectCommonHelper.Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Read-only flag at id 64. Neither this version nor the helper version declares a setter.
		/// </summary>
		[DispId(64)]
		public virtual extern bool IsPropagated
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(64)]
			get;
		}

		[DispId(64)]
		extern bool IAQWAObjectCommonHelper.IsPropagated
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(64)]
			get;
		}

		/// <summary>
		/// Read-only flag at id 65. LinkedItemName at 63 is also read-only, so neither can be
		/// changed through this class.
		/// </summary>
		[DispId(65)]
		public virtual extern bool IsLinked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(65)]
			get;
		}

		[DispId(65)]
		extern bool IAQWAObjectCommonHelper.IsLinked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(65)]
			get;
		}

		/// <summary>
		/// Read-only BSTR at id 63. Its id is one below IsPropagated, although it is declared after
		/// it.
		/// </summary>
		[DispId(63)]
		public virtual extern string LinkedItemName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(63)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(63)]
		extern string IAQWAObjectCommonHelper.LinkedItemName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(63)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Read and write string at id 5, with explicit BStr marshaling on both accessors, in both
		/// this version and the helper version.
		/// </summary>
		[DispId(5)]
		public virtual extern string NameSuffix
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

		[DispId(5)]
		extern string IAQWAObjectCommonHelper.NameSuffix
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

		/// <summary>
		/// Read and write string at id 6, declared the same way as NameSuffix.
		/// </summary>
		[DispId(6)]
		public virtual extern string Hash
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

		[DispId(6)]
		extern string IAQWAObjectCommonHelper.Hash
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

		/// <summary>
		/// The public property has a setter, but the helper version below has only a getter. As a
		/// result, code that holds the object as IAQWAObjectCommonHelper cannot assign Image.
		/// </summary>
		[DispId(53)]
		public virtual extern string Image
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(53)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(53)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(53)]
		extern string IAQWAObjectCommonHelper.Image
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(53)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Read-only BSTR at id 54, paired with a helper getter at the same id.
		/// </summary>
		[DispId(54)]
		public virtual extern string SelectedImage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(54)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(54)]
		extern string IAQWAObjectCommonHelper.SelectedImage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(54)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Signed int at id 55, unlike the unsigned counts on the cable side. get_Children also
		/// takes an int index.
		/// </summary>
		[DispId(55)]
		public virtual extern int ChildrenCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(55)]
			get;
		}

		[DispId(55)]
		extern int IAQWAObjectCommonHelper.ChildrenCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(55)]
			get;
		}

		/// <summary>
		/// Signed read-only count at id 56.
		/// </summary>
		[DispId(56)]
		public virtual extern int PropertiesCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(56)]
			get;
		}

		[DispId(56)]
		extern int IAQWAObjectCommonHelper.PropertiesCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(56)]
			get;
		}

		/// <summary>
		/// Read and write string at id 2. The getter is marshaled as BStr, while the setter has no
		/// explicit MarshalAs, which differs from Name.
		/// </summary>
		[DispId(2)]
		public virtual extern string Visibility
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}

		[DispId(2)]
		extern string IAQWAObjectCommonHelper.Visibility
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}

		/// <summary>
		/// Takes a dispatch id and a second argument that is handed to COM as an IDispatch pointer.
		/// The helper version below shares id 59.
		/// </summary>
		[DispId(59)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

		[DispId(59)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

		/// <summary>
		/// Read and write enum at id 4, available through both the class and the helper interface.
		/// </summary>
		[DispId(4)]
		public virtual extern KAQWAUpdateType UpdateType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			set;
		}

		[DispId(4)]
		extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			set;
		}

		/// <summary>
		/// Read and write flag at id 7, declared on both the class and the helper interface.
		/// </summary>
		[DispId(7)]
		public virtual extern bool ShowIfBetaOnly
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[param: In]
			set;
		}

		[DispId(7)]
		extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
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
		/// Read-only enum at id 60. The helper version at the same id also has only a getter.
		/// </summary>
		[DispId(60)]
		public virtual extern KAQWAIconState UptoDateState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(60)]
			get;
		}

		[DispId(60)]
		extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(60)]
			get;
		}

		/// <summary>
		/// Read-only flag at id 61, paired with its helper version.
		/// </summary>
		[DispId(61)]
		public virtual extern bool IsAnalysisSpecific
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61)]
			get;
		}

		[DispId(61)]
		extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61)]
			get;
		}

		/// <summary>
		/// Read-only flag at id 62, paired with its helper version.
		/// </summary>
		[DispId(62)]
		public virtual extern bool IsHiddenFromTree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(62)]
			get;
		}

		[DispId(62)]
		extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(62)]
			get;
		}

		/// <summary>
		/// The get_ prefix follows the COM accessor naming for a property that takes an argument,
		/// so it is called here as a method with a dispatch id. The result is a BSTR.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_ParamNameByDispid([In] int dispid);

		/// <summary>
		/// Like get_ParamNameByDispid, it takes a dispatch id, but it returns a KAQWAType enum
		/// value instead of a string.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern KAQWAType get_UnitType([In] int dispid);

		/// <summary>
		/// UnmanagedType.Struct on an object result means a VARIANT, which the runtime converts
		/// into a matching managed value. Callers therefore receive an object and must cast it.
		/// </summary>
		[DispId(57)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_Children([In] int i);

		/// <summary>
		/// This is the only member in the class with no DispId attribute. It is read-only and
		/// unsigned, and it has no helper counterpart here.
		/// </summary>
		public virtual extern uint ParentID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Id 101 is the lowest of the cable-specific ids, even though the property is declared
		/// last.
		/// </summary>
		[DispId(101)]
		public virtual extern KAQWACableType Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(101)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(101)]
			[param: In]
			set;
		}
	}
}
