/*
 * Exposes a COM-created cable object to managed code. Every member is an extern stub with no
 * managed body, so the runtime forwards each call to the underlying COM object and marshals
 * arguments and results. The first block mirrors the general object members twice: once as
 * explicit IAQWAObjectCommonHelper implementations and once as public virtual members, with
 * matching DispId values so both routes reach the same COM member. The rest are cable-only
 * settings grouped into numbered families, such as catenary sections, joints, tether sections and
 * tether node constraints. No member keeps managed state; every read and write goes to the COM
 * object.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Melmedex.Common.Interop.AQWAObjects
{
	/// <summary>
	/// Because of ComImport with this Guid, `new _AQWACableClass()` does not run managed
	/// construction logic; the runtime creates the COM object whose class identifier is this Guid
	/// and wraps it. FCanCreate marks the type-library class as creatable. ClassInterfaceType.None
	/// means no class interface is generated, so the members are reached through this class type or
	/// the interfaces it lists. A COM failure on creation or on any member call surfaces as an
	/// exception, usually a COMException that carries the failing HRESULT.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("43cc8d4f-f62f-48a6-9864-98d51bd43eb8")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _AQWACableClass : IAQWACable, IAQWAObjectCommonHelper
	{

		/// <summary>
		/// Explicit implementation for callers that hold an IAQWAObjectCommonHelper reference. It
		/// has the same DispId as the public ID below, so a read through the interface and a read
		/// through the class reach the same COM member and give the same value. Each pair in this
		/// first block follows this pattern: an explicit interface member followed by a public
		/// virtual twin with a matching DispId.
		/// </summary>
		[DispId(11)]
		extern uint IAQWAObjectCommonHelper.ID
		{
			// InternalCall with extern means there is no IL body; the runtime supplies the call
			// into the COM object. DispId on the accessor matches the one on the property.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
		}

		/// <summary>
		/// Read-only unsigned 32-bit identifier fetched from the COM object on each access; it is
		/// not cached, so two reads may differ if the COM side changes it.
		/// </summary>
		[DispId(11)]
		public virtual extern uint ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
		}

		/// <summary>
		/// Read-only enum value through the helper interface; the enum travels as its underlying
		/// integer and is cast back to KAQWAClassID unchanged, so values with no named member can
		/// still come back.
		/// </summary>
		[DispId(12)]
		extern KAQWAClassID IAQWAObjectCommonHelper.Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			get;
		}

		/// <summary>
		/// Public twin of the class read above. It uses DispId 12 as well and can be overridden
		/// because it is virtual.
		/// </summary>
		[DispId(12)]
		public virtual extern KAQWAClassID Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			get;
		}

		/// <summary>
		/// Read and write name through the helper interface. Both directions are marshaled as BSTR,
		/// so a managed string is copied into a native BSTR on set, and the returned BSTR is
		/// converted into a new managed string on get.
		/// </summary>
		[DispId(1)]
		extern string IAQWAObjectCommonHelper.Name
		{
			// The return value is marshaled from BSTR, so the managed caller receives its own
			// string copy and the marshaler releases the native string.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// [In] makes the marshaling one-way: the BSTR built from the value is passed to the
			// COM object and nothing is copied back into the managed string.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Public form of the name property with the same DispId 1 and identical BSTR marshaling,
		/// so a value set here reads back through the interface form and the reverse.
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

		/// <summary>
		/// Read-only flag through the helper interface. A bool on a COM interop member is marshaled
		/// by default as a VARIANT_BOOL, so any nonzero native value reads as true.
		/// </summary>
		[DispId(24)]
		extern bool IAQWAObjectCommonHelper.IsPropagated
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			get;
		}

		/// <summary>
		/// Public twin of the propagated flag on DispId 24.
		/// </summary>
		[DispId(24)]
		public virtual extern bool IsPropagated
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			get;
		}

		/// <summary>
		/// Read-only linked flag; it is paired with LinkedItemName below, which shares the
		/// neighbouring DispId range 23–25.
		/// </summary>
		[DispId(25)]
		extern bool IAQWAObjectCommonHelper.IsLinked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			get;
		}

		[DispId(25)]
		public virtual extern bool IsLinked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			get;
		}

		/// <summary>
		/// Read-only string through the helper interface, returned as a BSTR copy. No setter exists
		/// in either form, so a caller cannot change the linked item through this wrapper.
		/// </summary>
		[DispId(23)]
		extern string IAQWAObjectCommonHelper.LinkedItemName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Public read-only twin on DispId 23.
		/// </summary>
		[DispId(23)]
		public virtual extern string LinkedItemName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Read and write suffix string through the helper interface, marshaled as BSTR in both
		/// directions like Name.
		/// </summary>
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
		/// Public twin of the suffix property on DispId 5.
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

		/// <summary>
		/// Read and write string on DispId 6 through the helper interface. The wrapper does no
		/// checking of its own, so any string, including an empty one, is handed to the COM object
		/// as it is.
		/// </summary>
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
		/// Public twin of the hash property on DispId 6.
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

		/// <summary>
		/// Through IAQWAObjectCommonHelper this property is read-only; only the public form below
		/// also declares a setter.
		/// </summary>
		[DispId(13)]
		extern string IAQWAObjectCommonHelper.Image
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Unlike its interface twin, this public form has a setter, so an image can be assigned
		/// only through a reference typed as this class and not through an IAQWAObjectCommonHelper
		/// reference.
		/// </summary>
		[DispId(13)]
		public virtual extern string Image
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
		/// Read-only BSTR string through the helper interface; neither form declares a setter.
		/// </summary>
		[DispId(14)]
		extern string IAQWAObjectCommonHelper.SelectedImage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Public read-only twin on DispId 14.
		/// </summary>
		[DispId(14)]
		public virtual extern string SelectedImage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Signed 32-bit child count, read from the COM object on each access rather than held on
		/// the managed side.
		/// </summary>
		[DispId(15)]
		extern int IAQWAObjectCommonHelper.ChildrenCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
		}

		/// <summary>
		/// Public twin of the child count on DispId 15; it is int rather than uint, unlike ID.
		/// </summary>
		[DispId(15)]
		public virtual extern int ChildrenCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
		}

		/// <summary>
		/// Read and write visibility string through the helper interface; the getter is marshaled
		/// from BSTR and the setter passes its value in only.
		/// </summary>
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
		/// Public twin of visibility on DispId 2 with the same accessor attributes.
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

		/// <summary>
		/// Explicit helper-interface method. The int is passed by value and pDisp is marshaled as
		/// an IDispatch pointer; a managed object passed here is exposed to the COM side through a
		/// COM callable wrapper. The attribute order differs from the public twin below, but the
		/// attributes are the same.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

		/// <summary>
		/// Public twin of the button method on DispId 19. It returns nothing, so the only sign that
		/// the COM call failed is an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

		/// <summary>
		/// Read and write enum through the helper interface; the value is passed as its underlying
		/// integer, so a cast integer with no named member is still sent.
		/// </summary>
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
		/// Public twin of the update type on DispId 4.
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

		/// <summary>
		/// Read and write flag on DispId 7, marshaled like the other bool members.
		/// </summary>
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
		/// Public twin of the beta flag on DispId 7.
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

		/// <summary>
		/// Read-only enum of type KAQWAIconState on DispId 20; it is fetched from the COM object
		/// each time.
		/// </summary>
		[DispId(20)]
		extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			get;
		}

		[DispId(20)]
		public virtual extern KAQWAIconState UptoDateState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			get;
		}

		/// <summary>
		/// Read-only flag on DispId 21 through the helper interface.
		/// </summary>
		[DispId(21)]
		extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			get;
		}

		[DispId(21)]
		public virtual extern bool IsAnalysisSpecific
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			get;
		}

		/// <summary>
		/// Read-only flag on DispId 22; with 20 and 21 it forms a run of three consecutive
		/// read-only state members.
		/// </summary>
		[DispId(22)]
		extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			get;
		}

		[DispId(22)]
		public virtual extern bool IsHiddenFromTree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			get;
		}

		/// <summary>
		/// A COM parameterized getter written as a plain method, which is why it carries a get_
		/// prefix. The int is passed in by value, and the COM object computes the BSTR result,
		/// which comes back as a new managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_ParamNameByDispid([In] int dispid);

		/// <summary>
		/// A parameterized getter like the one above, on DispId 9. It returns a KAQWAType enum
		/// value for the int argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern KAQWAType get_UnitType([In] int dispid);

		/// <summary>
		/// Returns a VARIANT, as UnmanagedType.Struct on an object return means. The managed result
		/// can therefore be a boxed value, a string, a wrapped COM object or null, and the caller
		/// must check its type before casting. The COM object decides which values of i it accepts.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_Children([In] int i);

		/// <summary>
		/// From here on the members are cable-only. They use DispIds from 101 upward and have no
		/// explicit interface twin. This one reads and writes a KAQWACableType enum as its
		/// underlying integer.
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

		/// <summary>
		/// Read and write connection mode as a KAQWACableConnectionType enum on DispId 102.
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
		/// The start connection point is exchanged as a string. The getter is marshaled from BSTR
		/// and the setter passes its value in only.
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
		/// End-side counterpart of the string above, on DispId 104.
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
		/// Unsigned start fixed point on DispId 105. Its end counterpart uses DispId 172 rather
		/// than an adjacent number, so the dispatch numbers of related start and end members cannot
		/// be inferred from each other.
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
		/// End fixed point on DispId 172, uint like the start member on DispId 105.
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
		/// A method rather than a property. It takes no arguments and returns a BSTR string, not a
		/// number, so a caller needing a numeric distance must parse the text itself.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(173)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern string GetGeometricDistance();

		/// <summary>
		/// Double-precision stiffness on DispId 106, written to and read from the COM object
		/// directly with no range check in this wrapper.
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
		/// Double on DispId 107. It is passed through unchanged, so zero or negative values reach
		/// the COM object as given.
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
		/// Read and write flag on DispId 108.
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
		/// Unsigned element count. A caller starting from an int must cast, and in an unchecked
		/// context -1 becomes 4294967295 before it is sent.
		/// </summary>
		[DispId(109)]
		public virtual extern uint CatenaryElements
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
		/// First of five double coefficients, PolyCoefA to PolyCoefE, on consecutive DispIds 110 to
		/// 114. Each is a separate property, so setting several takes one COM call per coefficient.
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

		/// <summary>
		/// Second coefficient on DispId 111.
		/// </summary>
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

		/// <summary>
		/// Third coefficient on DispId 112.
		/// </summary>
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

		/// <summary>
		/// Fourth coefficient on DispId 113.
		/// </summary>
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

		/// <summary>
		/// Fifth and last coefficient on DispId 114. The next member jumps to DispId 124, so no
		/// member of this class uses 115 to 123.
		/// </summary>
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
		/// Double on DispId 124, paired with the offset on DispId 125 below.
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
		/// Double offset on DispId 125.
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
		/// The end connection has two double limits on DispIds 126 and 127. The start connection
		/// has the matching pair on 174 and 175 plus a radius on 176, so the two ends are not
		/// symmetric in this class.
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
		/// Positive partner of the end limit above, on DispId 127.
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
		/// Read and write flag on DispId 177; it sits between the start connection members on
		/// 174–176 and the joint on 178.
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
		/// Start-side negative limit on DispId 174, a double like its end counterpart on 126.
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

		/// <summary>
		/// Start-side positive limit on DispId 175.
		/// </summary>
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
		/// Double on DispId 176. No end-side radius member exists in this class.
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
		/// Double on DispId 128, passed through without conversion.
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
		/// Unsigned count on DispId 129, with its X counterpart on 130. Both are plain settable
		/// values; changing them does not resize anything on the managed side.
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
		/// Unsigned X count on DispId 130.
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
		/// Method with no arguments and no return value on DispId 131; failures show only as
		/// exceptions. No member here uses DispId 132.
		/// </summary>
		[DispId(131)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StateCheck();

		/// <summary>
		/// Method with no arguments and no result on DispId 133. It appears next to the method on
		/// DispId 134 below, but nothing in this wrapper enforces any order between the two.
		/// </summary>
		[DispId(133)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetupTable();

		/// <summary>
		/// Method with no arguments and no result on DispId 134.
		/// </summary>
		[DispId(134)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CloseTable();

		/// <summary>
		/// Catenary sections 1 to 25 each have a length, a type and, for all but the last, a joint
		/// to the next section. For sections 1 to 10 the DispIds come in triples: type at
		/// 135+3(n−1), length at 136+3(n−1), and joint n to n+1 at 137+3(n−1). For example, section
		/// 4 has type 144, length 145 and joint 4to5 on 146.
		/// </summary>
		[DispId(136)]
		public virtual extern double CatSectionLength1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(136)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(136)]
			[param: In]
			set;
		}

		/// <summary>
		/// Section 2 length on DispId 139, which is 136 plus 3.
		/// </summary>
		[DispId(139)]
		public virtual extern double CatSectionLength2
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
		public virtual extern double CatSectionLength3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(142)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(142)]
			[param: In]
			set;
		}

		/// <summary>
		/// Section 4 length on DispId 145; the section 4 type is 144 and joint 4to5 is 146, as the
		/// triple pattern gives.
		/// </summary>
		[DispId(145)]
		public virtual extern double CatSectionLength4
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
		public virtual extern double CatSectionLength5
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
		public virtual extern double CatSectionLength6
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
		public virtual extern double CatSectionLength7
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
		public virtual extern double CatSectionLength8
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
		public virtual extern double CatSectionLength9
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(160)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(160)]
			[param: In]
			set;
		}

		/// <summary>
		/// Section 10 length on DispId 163. The triple pattern would put joint 10to11 on 164, but
		/// 164 is already PulleyVertex1, so that joint is on 178 instead.
		/// </summary>
		[DispId(163)]
		public virtual extern double CatSectionLength10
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
		/// From section 11 a second triple run starts: type at 179+3(n−11), length at 180+3(n−11),
		/// and joint n to n+1 at 181+3(n−11). For example, section 11 has length 180, and section
		/// 25 has length 180+42=222 with type 221.
		/// </summary>
		[DispId(180)]
		public virtual extern double CatSectionLength11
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
		public virtual extern double CatSectionLength12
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
		public virtual extern double CatSectionLength13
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
		public virtual extern double CatSectionLength14
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(189)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(189)]
			[param: In]
			set;
		}

		/// <summary>
		/// Section 15 length on DispId 192, which is 180+3×4.
		/// </summary>
		[DispId(192)]
		public virtual extern double CatSectionLength15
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
		public virtual extern double CatSectionLength16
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
		public virtual extern double CatSectionLength17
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
		public virtual extern double CatSectionLength18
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
		public virtual extern double CatSectionLength19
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
		public virtual extern double CatSectionLength20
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
		public virtual extern double CatSectionLength21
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
		public virtual extern double CatSectionLength22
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
		public virtual extern double CatSectionLength23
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
		public virtual extern double CatSectionLength24
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(219)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(219)]
			[param: In]
			set;
		}

		/// <summary>
		/// Last catenary length, section 25, on DispId 222; no section 26 member exists.
		/// </summary>
		[DispId(222)]
		public virtual extern double CatSectionLength25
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
		/// Unsigned section type codes, one per catenary section, on DispIds 135, 138 … 162 for
		/// sections 1 to 10. The wrapper passes the number unchanged and does no checking against
		/// any list of allowed codes.
		/// </summary>
		[DispId(135)]
		public virtual extern uint CatSectionType1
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
		public virtual extern uint CatSectionType2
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
		public virtual extern uint CatSectionType3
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
		public virtual extern uint CatSectionType4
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
		public virtual extern uint CatSectionType5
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
		public virtual extern uint CatSectionType6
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
		public virtual extern uint CatSectionType7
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
		public virtual extern uint CatSectionType8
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
		public virtual extern uint CatSectionType9
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(159)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(159)]
			[param: In]
			set;
		}

		/// <summary>
		/// Section 10 type on DispId 162, the last of the first triple run.
		/// </summary>
		[DispId(162)]
		public virtual extern uint CatSectionType10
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
		/// Section 11 type opens the second run on DispId 179; types 11 to 25 then step by 3 up to
		/// 221.
		/// </summary>
		[DispId(179)]
		public virtual extern uint CatSectionType11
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
		public virtual extern uint CatSectionType12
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
		public virtual extern uint CatSectionType13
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
		public virtual extern uint CatSectionType14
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
		public virtual extern uint CatSectionType15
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
		public virtual extern uint CatSectionType16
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
		public virtual extern uint CatSectionType17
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
		public virtual extern uint CatSectionType18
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
		public virtual extern uint CatSectionType19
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
		public virtual extern uint CatSectionType20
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
		public virtual extern uint CatSectionType21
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
		public virtual extern uint CatSectionType22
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
		public virtual extern uint CatSectionType23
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
		public virtual extern uint CatSectionType24
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(218)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(218)]
			[param: In]
			set;
		}

		/// <summary>
		/// Section 25 type on DispId 221, directly before its length on 222.
		/// </summary>
		[DispId(221)]
		public virtual extern uint CatSectionType25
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
		/// Joint members link consecutive sections, so 25 sections give 24 joints, 1to2 to 24to25.
		/// Each is an unsigned code. The joint after section n (n ≤ 9) is on 137+3(n−1); for
		/// example 1to2 is on 137 and 9to10 is on 161.
		/// </summary>
		[DispId(137)]
		public virtual extern uint CatJointType1to2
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
		public virtual extern uint CatJointType2to3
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
		public virtual extern uint CatJointType3to4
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
		public virtual extern uint CatJointType4to5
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
		public virtual extern uint CatJointType5to6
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
		public virtual extern uint CatJointType6to7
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
		public virtual extern uint CatJointType7to8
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
		public virtual extern uint CatJointType8to9
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(158)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(158)]
			[param: In]
			set;
		}

		/// <summary>
		/// Joint 9to10 on DispId 161, the last joint in the first run.
		/// </summary>
		[DispId(161)]
		public virtual extern uint CatJointType9to10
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
		/// Joint 10to11 on DispId 178, outside both triple runs, because 164 is taken by the pulley
		/// members.
		/// </summary>
		[DispId(178)]
		public virtual extern uint CatJointType10to11
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(178)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(178)]
			[param: In]
			set;
		}

		/// <summary>
		/// Joint 11to12 on DispId 181, the first joint of the second run; joint n to n+1 for n ≥ 11
		/// is on 181+3(n−11).
		/// </summary>
		[DispId(181)]
		public virtual extern uint CatJointType11to12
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
		public virtual extern uint CatJointType12to13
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
		public virtual extern uint CatJointType13to14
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
		public virtual extern uint CatJointType14to15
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
		public virtual extern uint CatJointType15to16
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
		public virtual extern uint CatJointType16to17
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
		public virtual extern uint CatJointType17to18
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
		public virtual extern uint CatJointType18to19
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
		public virtual extern uint CatJointType19to20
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
		public virtual extern uint CatJointType20to21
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
		public virtual extern uint CatJointType21to22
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
		public virtual extern uint CatJointType22to23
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
		public virtual extern uint CatJointType23to24
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(217)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(217)]
			[param: In]
			set;
		}

		/// <summary>
		/// Last joint, 24to25, on DispId 220, which is 181+3×13.
		/// </summary>
		[DispId(220)]
		public virtual extern uint CatJointType24to25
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
		/// Tether sections are limited to 24, one fewer than the catenary sections. Their double
		/// lengths use consecutive DispIds 223 to 246, so section n is on 222+n; for example,
		/// section 10 is on 232.
		/// </summary>
		[DispId(223)]
		public virtual extern double TetherSectionLength1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(223)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(223)]
			[param: In]
			set;
		}

		[DispId(224)]
		public virtual extern double TetherSectionLength2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(224)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(224)]
			[param: In]
			set;
		}

		[DispId(225)]
		public virtual extern double TetherSectionLength3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(225)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(225)]
			[param: In]
			set;
		}

		[DispId(226)]
		public virtual extern double TetherSectionLength4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(226)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(226)]
			[param: In]
			set;
		}

		[DispId(227)]
		public virtual extern double TetherSectionLength5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(227)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(227)]
			[param: In]
			set;
		}

		[DispId(228)]
		public virtual extern double TetherSectionLength6
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(228)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(228)]
			[param: In]
			set;
		}

		[DispId(229)]
		public virtual extern double TetherSectionLength7
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(229)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(229)]
			[param: In]
			set;
		}

		[DispId(230)]
		public virtual extern double TetherSectionLength8
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(230)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(230)]
			[param: In]
			set;
		}

		[DispId(231)]
		public virtual extern double TetherSectionLength9
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(231)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(231)]
			[param: In]
			set;
		}

		/// <summary>
		/// Tether section 10 length on DispId 232, which is 222+10.
		/// </summary>
		[DispId(232)]
		public virtual extern double TetherSectionLength10
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(232)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(232)]
			[param: In]
			set;
		}

		[DispId(233)]
		public virtual extern double TetherSectionLength11
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(233)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(233)]
			[param: In]
			set;
		}

		[DispId(234)]
		public virtual extern double TetherSectionLength12
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(234)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(234)]
			[param: In]
			set;
		}

		[DispId(235)]
		public virtual extern double TetherSectionLength13
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(235)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(235)]
			[param: In]
			set;
		}

		[DispId(236)]
		public virtual extern double TetherSectionLength14
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(236)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(236)]
			[param: In]
			set;
		}

		[DispId(237)]
		public virtual extern double TetherSectionLength15
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(237)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(237)]
			[param: In]
			set;
		}

		[DispId(238)]
		public virtual extern double TetherSectionLength16
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(238)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(238)]
			[param: In]
			set;
		}

		[DispId(239)]
		public virtual extern double TetherSectionLength17
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(239)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(239)]
			[param: In]
			set;
		}

		[DispId(240)]
		public virtual extern double TetherSectionLength18
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(240)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(240)]
			[param: In]
			set;
		}

		[DispId(241)]
		public virtual extern double TetherSectionLength19
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(241)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(241)]
			[param: In]
			set;
		}

		[DispId(242)]
		public virtual extern double TetherSectionLength20
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(242)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(242)]
			[param: In]
			set;
		}

		[DispId(243)]
		public virtual extern double TetherSectionLength21
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(243)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(243)]
			[param: In]
			set;
		}

		[DispId(244)]
		public virtual extern double TetherSectionLength22
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(244)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(244)]
			[param: In]
			set;
		}

		[DispId(245)]
		public virtual extern double TetherSectionLength23
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(245)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(245)]
			[param: In]
			set;
		}

		/// <summary>
		/// Last tether length, section 24, on DispId 246.
		/// </summary>
		[DispId(246)]
		public virtual extern double TetherSectionLength24
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(246)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(246)]
			[param: In]
			set;
		}

		/// <summary>
		/// Unsigned tether section type codes on consecutive DispIds 247 to 270, so section n is on
		/// 246+n. There are no tether joint members, unlike the catenary sections.
		/// </summary>
		[DispId(247)]
		public virtual extern uint TetherSectionType1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(247)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(247)]
			[param: In]
			set;
		}

		[DispId(248)]
		public virtual extern uint TetherSectionType2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(248)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(248)]
			[param: In]
			set;
		}

		[DispId(249)]
		public virtual extern uint TetherSectionType3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(249)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(249)]
			[param: In]
			set;
		}

		[DispId(250)]
		public virtual extern uint TetherSectionType4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(250)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(250)]
			[param: In]
			set;
		}

		[DispId(251)]
		public virtual extern uint TetherSectionType5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(251)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(251)]
			[param: In]
			set;
		}

		[DispId(252)]
		public virtual extern uint TetherSectionType6
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(252)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(252)]
			[param: In]
			set;
		}

		[DispId(253)]
		public virtual extern uint TetherSectionType7
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(253)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(253)]
			[param: In]
			set;
		}

		[DispId(254)]
		public virtual extern uint TetherSectionType8
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(254)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(254)]
			[param: In]
			set;
		}

		[DispId(255)]
		public virtual extern uint TetherSectionType9
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(255)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(255)]
			[param: In]
			set;
		}

		/// <summary>
		/// Tether section 10 type on DispId 256, which is 246+10.
		/// </summary>
		[DispId(256)]
		public virtual extern uint TetherSectionType10
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(256)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(256)]
			[param: In]
			set;
		}

		[DispId(257)]
		public virtual extern uint TetherSectionType11
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(257)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(257)]
			[param: In]
			set;
		}

		[DispId(258)]
		public virtual extern uint TetherSectionType12
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(258)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(258)]
			[param: In]
			set;
		}

		[DispId(259)]
		public virtual extern uint TetherSectionType13
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(259)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(259)]
			[param: In]
			set;
		}

		[DispId(260)]
		public virtual extern uint TetherSectionType14
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(260)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(260)]
			[param: In]
			set;
		}

		[DispId(261)]
		public virtual extern uint TetherSectionType15
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(261)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(261)]
			[param: In]
			set;
		}

		[DispId(262)]
		public virtual extern uint TetherSectionType16
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(262)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(262)]
			[param: In]
			set;
		}

		[DispId(263)]
		public virtual extern uint TetherSectionType17
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(263)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(263)]
			[param: In]
			set;
		}

		[DispId(264)]
		public virtual extern uint TetherSectionType18
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(264)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(264)]
			[param: In]
			set;
		}

		[DispId(265)]
		public virtual extern uint TetherSectionType19
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(265)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(265)]
			[param: In]
			set;
		}

		[DispId(266)]
		public virtual extern uint TetherSectionType20
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(266)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(266)]
			[param: In]
			set;
		}

		[DispId(267)]
		public virtual extern uint TetherSectionType21
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(267)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(267)]
			[param: In]
			set;
		}

		[DispId(268)]
		public virtual extern uint TetherSectionType22
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(268)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(268)]
			[param: In]
			set;
		}

		[DispId(269)]
		public virtual extern uint TetherSectionType23
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(269)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(269)]
			[param: In]
			set;
		}

		/// <summary>
		/// Last tether type, section 24, on DispId 270.
		/// </summary>
		[DispId(270)]
		public virtual extern uint TetherSectionType24
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(270)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(270)]
			[param: In]
			set;
		}

		/// <summary>
		/// The anchor end takes a KAQWATetherConstraint enum plus three double stiffnesses on
		/// DispIds 272 to 274. The vessel end repeats the same shape on 275 to 278, so both ends
		/// use one enum type.
		/// </summary>
		[DispId(271)]
		public virtual extern KAQWATetherConstraint TetherAnchorConstraint
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(271)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(271)]
			[param: In]
			set;
		}

		/// <summary>
		/// Anchor stiffness Z on DispId 272, a double passed through unchanged.
		/// </summary>
		[DispId(272)]
		public virtual extern double TetherAnchorStiffnessZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(272)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(272)]
			[param: In]
			set;
		}

		/// <summary>
		/// Anchor rotational stiffness RX on DispId 273.
		/// </summary>
		[DispId(273)]
		public virtual extern double TetherAnchorStiffnessRX
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(273)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(273)]
			[param: In]
			set;
		}

		/// <summary>
		/// Anchor rotational stiffness RY on DispId 274.
		/// </summary>
		[DispId(274)]
		public virtual extern double TetherAnchorStiffnessRY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(274)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(274)]
			[param: In]
			set;
		}

		/// <summary>
		/// Vessel-end constraint on DispId 275, the same enum type as the anchor constraint on 271.
		/// </summary>
		[DispId(275)]
		public virtual extern KAQWATetherConstraint TetherVesselConstraint
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(275)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(275)]
			[param: In]
			set;
		}

		/// <summary>
		/// Vessel stiffness Z on DispId 276.
		/// </summary>
		[DispId(276)]
		public virtual extern double TetherVesselStiffnessZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(276)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(276)]
			[param: In]
			set;
		}

		/// <summary>
		/// Vessel stiffness RX on DispId 277.
		/// </summary>
		[DispId(277)]
		public virtual extern double TetherVesselStiffnessRX
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(277)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(277)]
			[param: In]
			set;
		}

		/// <summary>
		/// Vessel stiffness RY on DispId 278.
		/// </summary>
		[DispId(278)]
		public virtual extern double TetherVesselStiffnessRY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(278)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(278)]
			[param: In]
			set;
		}

		/// <summary>
		/// There are four tether node slots, each with three members: an unsigned value at
		/// 279+3(k−1), a KAQWATetherNodeConstraint type at 280+3(k−1) and a double gap at
		/// 281+3(k−1). For example, node 3 uses 285, 286 and 287. The three members of a slot are
		/// separate properties, so setting one does not change the others in this wrapper.
		/// </summary>
		[DispId(279)]
		public virtual extern uint TetherNodeConstraint1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(279)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(279)]
			[param: In]
			set;
		}

		[DispId(282)]
		public virtual extern uint TetherNodeConstraint2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(282)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(282)]
			[param: In]
			set;
		}

		[DispId(285)]
		public virtual extern uint TetherNodeConstraint3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(285)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(285)]
			[param: In]
			set;
		}

		/// <summary>
		/// Node slot 4 value on DispId 288, the last slot; there is no fifth.
		/// </summary>
		[DispId(288)]
		public virtual extern uint TetherNodeConstraint4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(288)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(288)]
			[param: In]
			set;
		}

		/// <summary>
		/// Constraint type for node slot 1 on DispId 280, the middle member of that slot's triple.
		/// </summary>
		[DispId(280)]
		public virtual extern KAQWATetherNodeConstraint TetherNodeConstraintType1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(280)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(280)]
			[param: In]
			set;
		}

		[DispId(283)]
		public virtual extern KAQWATetherNodeConstraint TetherNodeConstraintType2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(283)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(283)]
			[param: In]
			set;
		}

		[DispId(286)]
		public virtual extern KAQWATetherNodeConstraint TetherNodeConstraintType3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(286)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(286)]
			[param: In]
			set;
		}

		/// <summary>
		/// Constraint type for node slot 4 on DispId 289.
		/// </summary>
		[DispId(289)]
		public virtual extern KAQWATetherNodeConstraint TetherNodeConstraintType4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(289)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(289)]
			[param: In]
			set;
		}

		/// <summary>
		/// Gap for node slot 1 on DispId 281, the third member of that slot's triple.
		/// </summary>
		[DispId(281)]
		public virtual extern double TetherNodeConstraintGap1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(281)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(281)]
			[param: In]
			set;
		}

		[DispId(284)]
		public virtual extern double TetherNodeConstraintGap2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(284)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(284)]
			[param: In]
			set;
		}

		[DispId(287)]
		public virtual extern double TetherNodeConstraintGap3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(287)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(287)]
			[param: In]
			set;
		}

		/// <summary>
		/// Gap for node slot 4 on DispId 290, which closes the node triples; the tether settings
		/// continue at 291.
		/// </summary>
		[DispId(290)]
		public virtual extern double TetherNodeConstraintGap4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(290)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(290)]
			[param: In]
			set;
		}

		/// <summary>
		/// Unsigned element count on DispId 299, the highest tether DispId even though it is
		/// declared before 291 to 298.
		/// </summary>
		[DispId(299)]
		public virtual extern uint TetherElements
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(299)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(299)]
			[param: In]
			set;
		}

		/// <summary>
		/// Unsigned factor on DispId 291. Because it is uint, fractional values cannot be expressed
		/// through this property.
		/// </summary>
		[DispId(291)]
		public virtual extern uint TetherGroupFactor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(291)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(291)]
			[param: In]
			set;
		}

		/// <summary>
		/// Double area at the anchor end on DispId 292; the vessel end has its own value on 293.
		/// </summary>
		[DispId(292)]
		public virtual extern double TetherAnchorCapArea
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(292)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(292)]
			[param: In]
			set;
		}

		/// <summary>
		/// Double area at the vessel end on DispId 293.
		/// </summary>
		[DispId(293)]
		public virtual extern double TetherVesselCapArea
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(293)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(293)]
			[param: In]
			set;
		}

		/// <summary>
		/// Double pressure on DispId 294, passed through with no unit conversion in this wrapper.
		/// </summary>
		[DispId(294)]
		public virtual extern double TetherFluidPressure
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(294)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(294)]
			[param: In]
			set;
		}

		/// <summary>
		/// Double density on DispId 295.
		/// </summary>
		[DispId(295)]
		public virtual extern double TetherFluidDensity
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(295)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(295)]
			[param: In]
			set;
		}

		/// <summary>
		/// Double factor on DispId 296, paired with the half-life on 297.
		/// </summary>
		[DispId(296)]
		public virtual extern double TetherImpactFactor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(296)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(296)]
			[param: In]
			set;
		}

		/// <summary>
		/// Double on DispId 297.
		/// </summary>
		[DispId(297)]
		public virtual extern double TetherImpactHalfLife
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(297)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(297)]
			[param: In]
			set;
		}

		/// <summary>
		/// Double position on DispId 298, the last tether DispId before the element count on 299.
		/// </summary>
		[DispId(298)]
		public virtual extern double TetherLowerStopPosition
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
		/// The two pulley slots interleave their DispIds: vertex 1 is on 164 and friction 1 on 165,
		/// vertex 2 on 166 and friction 2 on 167, while the friction definitions sit apart on 170
		/// and 171. The vertex is a string, returned as a BSTR copy and passed in only on set.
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
		/// Second pulley vertex string on DispId 166.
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
		/// Double friction for pulley slot 1 on DispId 165.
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

		/// <summary>
		/// Double friction for pulley slot 2 on DispId 167.
		/// </summary>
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
		/// Friction definition for pulley slot 1 as a KAQWAPulleyFrictionType enum on DispId 170.
		/// It is a separate property from the numeric friction on 165, so each must be set on its
		/// own.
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

		/// <summary>
		/// Friction definition for pulley slot 2 on DispId 171.
		/// </summary>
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
		/// Read-only string on DispId 168 with its end counterpart on 169. Both are returned as
		/// text, so numeric use needs parsing by the caller.
		/// </summary>
		[DispId(168)]
		public virtual extern string TensionStart
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(168)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Read-only end-side string on DispId 169.
		/// </summary>
		[DispId(169)]
		public virtual extern string TensionEnd
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(169)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Read-only unsigned value. Unlike the members around it, this one declares no DispId
		/// attribute.
		/// </summary>
		public virtual extern uint ParentID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
        /// <summary>
        /// Read-only signed count on DispId 56. MethodCodeType.Runtime states that the runtime
        /// supplies the getter's implementation, the same forwarding as InternalCall on the other
        /// members.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

	}
}
