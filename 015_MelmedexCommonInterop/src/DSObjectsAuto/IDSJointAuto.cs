/*
 * Declares the managed view of a dual COM interface for a joint object, so managed code can read
 * and change that object through a runtime-callable wrapper; no member has a managed body, and
 * every call is forwarded to the native object. Late-bound callers reach each member through its
 * DispId, while early-bound callers go through vtable slots fixed by declaration order. Strings
 * cross as BSTRs, sub-objects as IDispatch pointers, and loosely typed values as VARIANTs. COM
 * properties that take arguments appear as get_/set_ method pairs sharing one DispId, because C#
 * cannot declare named indexed properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// ComImport binds this declaration to an existing COM interface, and the GUID must equal the
	/// IID the native object accepts in QueryInterface; otherwise casting the wrapper to this
	/// interface throws InvalidCastException. InterfaceIsDual puts the IUnknown and IDispatch slots
	/// first, followed by the members below in the order written, so inserting, removing or
	/// reordering a member shifts every later vtable slot even though the DispIds stay the same.
	/// </summary>
	[ComImport]
	[Guid("a6b45128-4703-44ce-ac0d-943cc016550f")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSJointAuto
	{
		// IDSJoint Methods & Properties
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string Name
		{
			// Getter and setter both carry DispId 1: an IDispatch caller reaches either through
			// the same ID and picks the direction with the property-get or property-put invoke
			// flag. The returned BSTR is converted to a managed string.
			[MethodImpl(MethodImplOptions.InternalCall)] 
			[return: MarshalAs(UnmanagedType.BStr)] 
			[DispId(1)]
			get;
			// Because signatures are not PreserveSig, a failing HRESULT from the native put is
			// raised as an exception instead of being returned, so callers see errors as
			// exceptions throughout this interface.
			[MethodImpl(MethodImplOptions.InternalCall)] 
			[DispId(1)]
			set;
		}
		
		/// <summary>
		/// Only a get accessor exists, so assigning ID from C# does not compile; the 32-bit integer
		/// crosses without conversion.
		/// </summary>
		[DispId(2)]
		int ID
		{[MethodImpl(MethodImplOptions.InternalCall)]
		 [DispId(2)]
		 get;
		}
		
		/// <summary>
		/// Read-only 32-bit value under DispId 3, with the same shape as ID above.
		/// </summary>
		[DispId(3)]
		int Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}
		
		/// <summary>
		/// The native result arrives as an IDispatch pointer wrapped in a plain object, so the
		/// static type offers no members; callers must cast it to a known interface or invoke it
		/// late-bound.
		/// </summary>
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)] 
			[return: MarshalAs(UnmanagedType.IDispatch)] 
			[DispId(4)]
			get;
		}
		
		/// <summary>
		/// Children and Parameters below follow the same IDispatch-return pattern as Parent, and
		/// their shape is likewise not expressed in the signature.
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Children
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)] 
			[DispId(5)]
			get;
		}
		
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Parameters
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(6)]
			get;
		}
		
		/// <summary>
		/// Enum-typed members cross as their underlying integer, and .NET does not range-check
		/// enums, so a native value outside the declared members still arrives unchanged as that
		/// enum type.
		/// </summary>
		[DispId(7)]
		Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[MethodImpl(MethodImplOptions.InternalCall)] 
			[DispId(7)]
			get;
		}
		
		/// <summary>
		/// From here the DispIds leave numeric order (26, then 33, 34, 73, 12...). The DispId only
		/// identifies the member to IDispatch, while the position in this list fixes the vtable
		/// slot, so the two orders are independent and neither may be "tidied".
		/// </summary>
		[DispId(26)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointScopingType JointScopingType
		{
			[MethodImpl(MethodImplOptions.InternalCall)] 
			[DispId(26)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(26)]
			set;
		}
		
		[DispId(33)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType ReferenceGeometryDefineBy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(33)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(33)]
			set;
		}
		
		/// <summary>
		/// Read-write 32-bit integer under DispId 34; the Mobile counterpart further down is
		/// MobileComponent with DispId 35.
		/// </summary>
		[DispId(34)]
		int ReferenceComponent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(34)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(34)]
			set;
		}
		
		/// <summary>
		/// uint crosses as an unsigned 32-bit value, so values above int.MaxValue are representable
		/// and negative values are not.
		/// </summary>
		[DispId(73)]
		uint ReferenceRemotePointSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)] 
			[DispId(73)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(73)]
			set;
		}
		
		/// <summary>
		/// Write-only: only a setter exists, so reading ReferenceSet from C# does not compile. The
		/// parameter attribute sends the value as an IDispatch pointer, whereas an unattributed
		/// object parameter would travel as a VARIANT.
		/// </summary>
		[DispId(12)]
		object ReferenceSet
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
		
		/// <summary>
		/// Read-only BSTR under DispId 23; MobileBodyName (24) is its Mobile counterpart.
		/// </summary>
		[DispId(23)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string ReferenceBodyName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(23)]
			get;
		}
		
		[DispId(14)]
		int ReferenceCoordinateSystemSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			set;
		}
		
		/// <summary>
		/// The Mobile members mirror the Reference group above type for type and accessor for
		/// accessor: GeometryDefineBy 33/37, Component 34/35, RemotePointSelection 73/74,
		/// write-only Set 12/13, BodyName 23/24, CoordinateSystemSelection 14/29.
		/// </summary>
		[DispId(37)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType MobileGeometryDefineBy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(37)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(37)]
			set;
		}
		
		[DispId(35)]
		int MobileComponent
		{ [MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(35)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(35)]
			set;
		}
		
		[DispId(74)]
		uint MobileRemotePointSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)] [DispId(74)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(74)]
			set;
		}
		
		[DispId(13)]
		object MobileSet
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
		
		[DispId(24)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string MobileBodyName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(24)]
			get;
		}
		
		[DispId(29)]
		int MobileCoordinateSystemSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(29)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(29)]
			set;
		}
		
		/// <summary>
		/// Read-write enum under DispId 10, declared after the Mobile group although its ID is
		/// lower; only position decides the slot.
		/// </summary>
		[DispId(10)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointType JointType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			set;
		}
		
		[DispId(85)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointBushingType JointBushingType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(85)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(85)]
			set;
		}
		
		/// <summary>
		/// In COM interop a bool is marshalled by default as VARIANT_BOOL, where true is -1. The
		/// runtime converts in both directions, so managed code sees an ordinary bool.
		/// </summary>
		[DispId(11)]
		bool Suppressed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			set;
		}
		
		/// <summary>
		/// Comments and Figures both return IDispatch-wrapped objects; AddComment (80) and
		/// AddFigure (81) further down also return IDispatch results.
		/// </summary>
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Comments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(15)]
			get;
		}
		
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Figures
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(25)]
			get;
		}
		
		/// <summary>
		/// UnmanagedType.Struct on an object means VARIANT, and the VARIANT's content decides the
		/// managed type received; for example, a SAFEARRAY arrives as a managed array and a BSTR as
		/// a string. get_PrototypesForSubset (131) returns the same kind of value but takes an
		/// argument.
		/// </summary>
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object Prototypes
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(16)]
			get;
		}
		
		/// <summary>
		/// DispId 152 is the highest in the main range, yet the member sits early in the list;
		/// moving it would change its vtable slot, not its DispId.
		/// </summary>
		[DispId(152)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointGeneralPrimitiveType GeneralPrimitiveType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(152)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(152)]
			set;
		}
		
		/// <summary>
		/// The three translation flags (17, 18, 19) are read-write, while the rotation flags (20,
		/// 21, 22) further down are get-only. RotationDOF (84), which sits between them, is
		/// read-write.
		/// </summary>
		[DispId(17)]
		Melmedex.Common.Interop.DSObjectTypes.FixedOrFree TranslationXFixedOrFree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			get; 
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			set;
		}
		
		[DispId(18)]
		Melmedex.Common.Interop.DSObjectTypes.FixedOrFree TranslationYFixedOrFree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			set;
		}
		
		[DispId(19)]
		Melmedex.Common.Interop.DSObjectTypes.FixedOrFree TranslationZFixedOrFree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			set;
		}
		
		[DispId(84)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointRotationDOFType RotationDOF
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(84)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(84)]
			set;
		}
		
		/// <summary>
		/// Get-only: assigning RotationXFixedOrFree, RotationYFixedOrFree or RotationZFixedOrFree
		/// from C# does not compile, unlike the translation flags above.
		/// </summary>
		[DispId(20)]
		Melmedex.Common.Interop.DSObjectTypes.FixedOrFree RotationXFixedOrFree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			get;
		}
		
		[DispId(21)]
		Melmedex.Common.Interop.DSObjectTypes.FixedOrFree RotationYFixedOrFree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			get;
		}
		
		[DispId(22)]
		Melmedex.Common.Interop.DSObjectTypes.FixedOrFree RotationZFixedOrFree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			get;
		}
		
		/// <summary>
		/// Each of the six axes X, Y, Z, RX, RY, RZ has a min type, min value, max type and max
		/// value. Each type's DispId is one above its value's: XMinType 44 over XMin 43, XMaxType
		/// 46 over XMax 45. Each axis block starts one number after the last, e.g. X uses 43–46 and
		/// Y uses 48–51.
		/// </summary>
		[DispId(44)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointStopType JointStopsXMinType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(44)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(44)]
			set;
		}
		
		/// <summary>
		/// The limit values are plain doubles, passed without unit conversion on the managed side.
		/// </summary>
		[DispId(43)]
		double JointStopsXMin
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(43)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(43)]
			set;
		}
		
		[DispId(46)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointStopType JointStopsXMaxType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(46)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(46)]
			set;
		}
		
		[DispId(45)]
		double JointStopsXMax
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(45)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(45)]
			set;
		}
		
		[DispId(49)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointStopType JointStopsYMinType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(49)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(49)]
			set;
		}
		
		[DispId(48)]
		double JointStopsYMin
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(48)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(48)]
			set;
		}
		
		[DispId(51)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointStopType JointStopsYMaxType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(51)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(51)]
			set;
		}
		
		[DispId(50)]
		double JointStopsYMax
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(50)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(50)]
			set;
		}
		
		[DispId(54)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointStopType JointStopsZMinType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(54)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(54)]
			set;
		}
		
		[DispId(53)]
		double JointStopsZMin
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(53)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(53)]
			set;
		}
		
		[DispId(56)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointStopType JointStopsZMaxType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(56)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(56)]
			set;
		}
		
		[DispId(55)]
		double JointStopsZMax
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(55)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(55)]
			set;
		}
		
		/// <summary>
		/// The rotational stop blocks continue the same numbering: RX 58–61, RY 63–66, RZ 68–71,
		/// with the same type-one-above-value layout.
		/// </summary>
		[DispId(59)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointStopType JointStopsRXMinType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(59)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(59)]
			set;
		}
		
		[DispId(58)]
		double JointStopsRXMin
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(58)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(58)]
			set;
		}
		
		[DispId(61)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointStopType JointStopsRXMaxType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61)]
			set;
		}
		
		[DispId(60)]
		double JointStopsRXMax
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(60)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(60)]
			set;
		}
		
		[DispId(64)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointStopType JointStopsRYMinType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(64)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(64)]
			set;
		}
		
		[DispId(63)]
		double JointStopsRYMin
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(63)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(63)]
			set;
		}

		[DispId(66)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointStopType JointStopsRYMaxType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(66)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(66)]
			set;
		}
		
		[DispId(65)]
		double JointStopsRYMax
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(65)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(65)]
			set;
		}
		
		[DispId(69)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointStopType JointStopsRZMinType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(69)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(69)]
			set;
		}
		
		[DispId(68)]
		double JointStopsRZMin
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(68)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(68)]
			set;
		}

		[DispId(71)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointStopType JointStopsRZMaxType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(71)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(71)]
			set;
		}
		
		[DispId(70)]
		double JointStopsRZMax
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(70)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(70)]
			set;
		}
		
		/// <summary>
		/// Single double under DispId 72, following directly after the last RZ stop ID (71).
		/// </summary>
		[DispId(72)]
		double JointStopsRestitution
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(72)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(72)]
			set;
		}
		
		/// <summary>
		/// BushingStiffnessCoefficients (86) and BushingDampingCoefficients (87) use the same enum
		/// type as JointBushingType (85), so values of that type are interchangeable among the
		/// three properties as far as the compiler is concerned.
		/// </summary>
		[DispId(86)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointBushingType BushingStiffnessCoefficients
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(86)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(86)]
			set;
		}
		
		[DispId(87)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointBushingType BushingDampingCoefficients
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(87)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(87)]
			set;
		}
		
		/// <summary>
		/// Takes no arguments and returns an IDispatch result; errors arrive as exceptions rather
		/// than through the return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(80)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(81)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();
		
		/// <summary>
		/// ReferenceSetString (30) and MobileSetString (31) are read-only BSTRs, whereas the
		/// similarly named ReferenceSet (12) and MobileSet (13) are write-only and take IDispatch
		/// values.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(30)]
		string ReferenceSetString
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(30)]
			get;
		}

		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(31)]
		string MobileSetString
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(31)]
			get;
		}

		/// <summary>
		/// Takes no arguments and returns nothing; any outcome is visible only through the
		/// properties that change, or through an exception if the HRESULT fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		void FlipReferenceMobileSurfaces();

		/// <summary>
		/// Images (36) returns IDispatch, and AddImage (82) just below also returns IDispatch,
		/// following the Comments/AddComment shape.
		/// </summary>
		[DispId(36)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Images
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(36)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(82)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();

		/// <summary>
		/// Capability (38) and InitialPosition (39) are read-write enums.
		/// </summary>
		[DispId(38)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointCapability Capability
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(38)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(38)]
			set;
		}

		[DispId(39)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointInitialPosition InitialPosition
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(39)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(39)]
			set;
		}

		/// <summary>
		/// Read-only VARIANT_BOOL under DispId 40; ElementReference (41) below is a read-only
		/// unsigned 32-bit value.
		/// </summary>
		[DispId(40)]
		bool HasValidGeoSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(40)]
			get;
		}

		[DispId(41)]
		uint ElementReference
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(41)]
			get;
		}

		/// <summary>
		/// AddCommandEditor (83) returns IDispatch, and CommandEditors (42) follows as an IDispatch
		/// getter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(83)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddCommandEditor();

		[DispId(42)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object CommandEditors
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(42)]
			get;
		}

		/// <summary>
		/// get_UnitTypeByDispid, get_UnitStringByDispid and get_ParamNameByDispid are getters of
		/// argument-taking COM properties, exposed as methods. Each passes one 32-bit integer by
		/// value ([In] only), and nothing on the managed side restricts it to the DispIds declared
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(75)]
		int get_UnitTypeByDispid([MarshalAs(UnmanagedType.I4), In] int dispid);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(76)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_UnitStringByDispid([MarshalAs(UnmanagedType.I4), In] int dispid);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(77)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ParamNameByDispid([MarshalAs(UnmanagedType.I4), In] int dispid);

		/// <summary>
		/// JointBehaviorReference/JointBehaviorMobile (100/101) and
		/// JointPinballSizeReference/JointPinballSizeMobile (102/103) are Reference/Mobile pairs,
		/// enum and double respectively.
		/// </summary>
		[DispId(100)]
		Melmedex.Common.Interop.DSObjectTypes.DSLoadBehavior JointBehaviorReference
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(100)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(100)]
			set;
		}

		[DispId(101)]
		Melmedex.Common.Interop.DSObjectTypes.DSLoadBehavior JointBehaviorMobile
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(101)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(101)]
			set;
		}

		[DispId(102)]
		double JointPinballSizeReference
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(102)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(102)]
			set;
		}

		[DispId(103)]
		double JointPinballSizeMobile
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(103)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(103)]
			set;
		}

		/// <summary>
		/// The twelve bushing per-unit properties (DispIds 88–99) are indexed COM properties, so
		/// each one becomes a get_ and set_ method pair sharing one DispId. For example,
		/// set_BushingStiffnessPerUnitX(2, 1.5) invokes DispId 88 as a property put with arguments
		/// 2 and 1.5, and get_BushingStiffnessPerUnitX(2) reads through the same ID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(88)]
		double get_BushingStiffnessPerUnitX([MarshalAs(UnmanagedType.I4), In] int iIndexVal);
		
		/// <summary>
		/// The index is I4 and the new value R8, with the value last, as a COM property put
		/// requires. The setter must stay directly after its getter, since each pair occupies two
		/// consecutive vtable slots.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(88)]
		void set_BushingStiffnessPerUnitX([MarshalAs(UnmanagedType.I4), In] int iIndexVal, [MarshalAs(UnmanagedType.R8), In] double newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(89)]
		double get_BushingStiffnessPerUnitY([MarshalAs(UnmanagedType.I4), In] int iIndexVal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(89)]
		void set_BushingStiffnessPerUnitY([MarshalAs(UnmanagedType.I4), In] int iIndexVal, [MarshalAs(UnmanagedType.R8), In] double newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(90)]
		double get_BushingStiffnessPerUnitZ([MarshalAs(UnmanagedType.I4), In] int iIndexVal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(90)]
		void set_BushingStiffnessPerUnitZ([MarshalAs(UnmanagedType.I4), In] int iIndexVal, [MarshalAs(UnmanagedType.R8), In] double newVal);

		/// <summary>
		/// The "PerThetaUnit" stiffness variants take DispIds 91–93, after the linear X, Y, Z
		/// variants at 88–90.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(91)]
		double get_BushingStiffnessPerThetaUnitX([MarshalAs(UnmanagedType.I4), In] int iIndexVal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(91)]
		void set_BushingStiffnessPerThetaUnitX([MarshalAs(UnmanagedType.I4), In] int iIndexVal, [MarshalAs(UnmanagedType.R8), In] double newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(92)]
		double get_BushingStiffnessPerThetaUnitY([MarshalAs(UnmanagedType.I4), In] int iIndexVal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(92)]
		void set_BushingStiffnessPerThetaUnitY([MarshalAs(UnmanagedType.I4), In] int iIndexVal, [MarshalAs(UnmanagedType.R8), In] double newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(93)]
		double get_BushingStiffnessPerThetaUnitZ([MarshalAs(UnmanagedType.I4), In] int iIndexVal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(93)]
		void set_BushingStiffnessPerThetaUnitZ([MarshalAs(UnmanagedType.I4), In] int iIndexVal, [MarshalAs(UnmanagedType.R8), In] double newVal);

		/// <summary>
		/// The damping members mirror the stiffness ones, offset by six: DampingPerUnitX is 94
		/// against StiffnessPerUnitX 88, and DampingPerThetaUnitZ is 99 against 93.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(94)]
		double get_BushingDampingPerUnitX([MarshalAs(UnmanagedType.I4), In] int iIndexVal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(94)]
		void set_BushingDampingPerUnitX([MarshalAs(UnmanagedType.I4), In] int iIndexVal, [MarshalAs(UnmanagedType.R8), In] double newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(95)]
		double get_BushingDampingPerUnitY([MarshalAs(UnmanagedType.I4), In] int iIndexVal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(95)]
		void set_BushingDampingPerUnitY([MarshalAs(UnmanagedType.I4), In] int iIndexVal, [MarshalAs(UnmanagedType.R8), In] double newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(96)]
		double get_BushingDampingPerUnitZ([MarshalAs(UnmanagedType.I4), In] int iIndexVal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(96)]
		void set_BushingDampingPerUnitZ([MarshalAs(UnmanagedType.I4), In] int iIndexVal, [MarshalAs(UnmanagedType.R8), In] double newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(97)]
		double get_BushingDampingPerThetaUnitX([MarshalAs(UnmanagedType.I4), In] int iIndexVal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(97)]
		void set_BushingDampingPerThetaUnitX([MarshalAs(UnmanagedType.I4), In] int iIndexVal, [MarshalAs(UnmanagedType.R8), In] double newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(98)]
		double get_BushingDampingPerThetaUnitY([MarshalAs(UnmanagedType.I4), In] int iIndexVal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(98)]
		void set_BushingDampingPerThetaUnitY([MarshalAs(UnmanagedType.I4), In] int iIndexVal, [MarshalAs(UnmanagedType.R8), In] double newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(99)]
		double get_BushingDampingPerThetaUnitZ([MarshalAs(UnmanagedType.I4), In] int iIndexVal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(99)]
		void set_BushingDampingPerThetaUnitZ([MarshalAs(UnmanagedType.I4), In] int iIndexVal, [MarshalAs(UnmanagedType.R8), In] double newVal);

		/// <summary>
		/// GeometryDefineBy (104) shares its enum type with ReferenceGeometryDefineBy (33) and
		/// MobileGeometryDefineBy (37).
		/// </summary>
		[DispId(104)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(104)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(104)]
			set;
		}

		/// <summary>
		/// JointTorsStiffness (105) and JointTorsDamping (106) are read-write doubles.
		/// </summary>
		[DispId(105)]
		double JointTorsStiffness
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(105)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(105)]
			set;
		}

		[DispId(106)]
		double JointTorsDamping
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(106)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(106)]
			set;
		}

		/// <summary>
		/// The matrix members are addressed by three I4 arguments: matrix type, row and column.
		/// get_IsEditableMatrixEntry (107) and get_IsApplicableMatrixEntry (108) are read-only
		/// boolean flags per cell, and get_MatrixEntry/set_MatrixEntry share 109. No managed check
		/// bounds the indices.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(107)]
		bool get_IsEditableMatrixEntry([MarshalAs(UnmanagedType.I4), In] int iMatrixType, [MarshalAs(UnmanagedType.I4), In] int iRow, [MarshalAs(UnmanagedType.I4), In] int iCol);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(108)]
		bool get_IsApplicableMatrixEntry([MarshalAs(UnmanagedType.I4), In] int iMatrixType, [MarshalAs(UnmanagedType.I4), In] int iRow, [MarshalAs(UnmanagedType.I4), In] int iCol);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(109)]
		double get_MatrixEntry([MarshalAs(UnmanagedType.I4), In] int iMatrixType, [MarshalAs(UnmanagedType.I4), In] int iRow, [MarshalAs(UnmanagedType.I4), In] int iCol);
		
		/// <summary>
		/// The new value pVal comes after the three indices, so set_MatrixEntry(t, r, c, v) writes
		/// the cell that get_MatrixEntry(t, r, c) reads.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(109)]
		void set_MatrixEntry([MarshalAs(UnmanagedType.I4), In] int iMatrixType, [MarshalAs(UnmanagedType.I4), In] int iRow, [MarshalAs(UnmanagedType.I4), In] int iCol, [MarshalAs(UnmanagedType.R8), In] double pVal);

		/// <summary>
		/// Read-only BSTR under DispId 110; its format is not expressed in the signature.
		/// </summary>
		[DispId(110)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string DOFMask
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(110)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(113)]
		void PromoteRemotePoint();

		/// <summary>
		/// Read-only flag under DispId 114, separate from the read-write Suppressed (11).
		/// </summary>
		[DispId(114)]
		bool SuppressedForSolve
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(114)]
			get;
		}

		/// <summary>
		/// Returned as a VARIANT, so the managed type depends on what the native side stores, as
		/// with Prototypes.
		/// </summary>
		[DispId(115)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object ObjectsShareGeometriesList
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(115)]
			get;
		}

		/// <summary>
		/// NumReference (116) and NumMobile (117) are read-only 32-bit counts.
		/// </summary>
		[DispId(116)]
		int NumReference
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(116)]
			get;
		}

		[DispId(117)]
		int NumMobile
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(117)]
			get;
		}

		/// <summary>
		/// The tag members use DispIds in the 10002–10006 range: TagCount 10002, AddTag 10003,
		/// RemoveTag 10004, get_IsTagInUse 10005, and get_Tag/set_Tag sharing 10006. The index is
		/// marshalled as U4, so a negative index cannot be expressed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Tag([MarshalAs(UnmanagedType.U4), In] uint index);

		/// <summary>
		/// The new BSTR value comes after the index, matching the COM property-put convention.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		void set_Tag([MarshalAs(UnmanagedType.U4), In] uint index,[MarshalAs(UnmanagedType.BStr), In] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10003)]
		void AddTag([MarshalAs(UnmanagedType.BStr), In] string newVal);

		/// <summary>
		/// Write-only like ReferenceSet: only a setter exists, and its value is sent as an
		/// IDispatch pointer.
		/// </summary>
		[DispId(118)]
		object RefEdgeSurfaceSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(118)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// The radial gap type reuses the stop enum DSJointStopType, and its three dimensions
		/// (120–122) are read-write doubles.
		/// </summary>
		[DispId(119)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointStopType JointRadialGapType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(119)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(119)]
			set;
		}

		[DispId(120)]
		double JointRadialGapInnerDiameter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(120)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(120)]
			set;
		}

		[DispId(121)]
		double JointRadialGapOuterDiameter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(121)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(121)]
			set;
		}

		[DispId(122)]
		double JointRadialGapHeight
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(122)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(122)]
			set;
		}

		/// <summary>
		/// RemoveTag and get_IsTagInUse are declared here, apart from AddTag, though their DispIds
		/// are adjacent; their vtable slots follow this position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10004)]
		void RemoveTag([MarshalAs(UnmanagedType.BStr), In] string tagToRemove);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10005)]
		bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);

		[DispId(10002)]
		uint TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10002)]
			get;
		}

		/// <summary>
		/// The getter returns a VARIANT, and the setter takes an unattributed object, which also
		/// marshals as a VARIANT by default, so both directions use VARIANT.
		/// </summary>
		[DispId(123)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object JointNonlinLongStiffness
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(123)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(123)]
			set;
		}

		/// <summary>
		/// Read-only 32-bit integer under DispId 124.
		/// </summary>
		[DispId(124)]
		int AnsBCType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(124)]
			get;
		}

		[DispId(125)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object LoadVariation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(125)]
			get;
		}

		/// <summary>
		/// Getter with a single I4 argument returning a 32-bit integer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(126)]
		int get_DataViewType([MarshalAs(UnmanagedType.I4), In] int iAnsBCLVType);

		/// <summary>
		/// bIsNonlinear is sent as a VARIANT, ahead of the row and column. ActiveNonlinearCell,
		/// get_IsThisCellNolinear and get_IsNolinearCellDataValid (140) take the same row/column
		/// pair, all as I4.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(127)]
		void JointNonlinearCell([MarshalAs(UnmanagedType.Struct), In] object bIsNonlinear, [MarshalAs(UnmanagedType.I4), In] int rowId, [MarshalAs(UnmanagedType.I4), In] int colId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(128)]
		void ActiveNonlinearCell([MarshalAs(UnmanagedType.I4), In] int rowId, [MarshalAs(UnmanagedType.I4), In] int colId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(129)]
		bool get_IsThisCellNolinear([MarshalAs(UnmanagedType.I4), In] int rowId, [MarshalAs(UnmanagedType.I4), In] int colId);

		[DispId(130)]
		bool IsSolutionRBD
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(130)]
			get;
		}

		/// <summary>
		/// Unlike Prototypes (16), which takes no argument, this getter takes one I4 and returns a
		/// VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(131)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_PrototypesForSubset([MarshalAs(UnmanagedType.I4), In] int subset);

		/// <summary>
		/// ReferenceAppliedBy (132) and MobileAppliedBy (133) are a Reference/Mobile pair of
		/// read-write enums.
		/// </summary>
		[DispId(132)]
		Melmedex.Common.Interop.DSObjectTypes.DSRemoteApplicationType ReferenceAppliedBy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(132)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(132)]
			set;
		}

		[DispId(133)]
		Melmedex.Common.Interop.DSObjectTypes.DSRemoteApplicationType MobileAppliedBy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(133)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(133)]
			set;
		}

		[DispId(134)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointSolverElementType SolverElementType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(134)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(134)]
			set;
		}

		/// <summary>
		/// The beam members are declared as ReferenceBeamMaterialName 135, MobileBeamMaterialName
		/// 137, UncheckRemotePointRelatedParameters 139, MobileBeamRadius 138 and
		/// ReferenceBeamRadius 136. Slots follow this written order, not the numbers.
		/// </summary>
		[DispId(135)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string ReferenceBeamMaterialName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(135)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(135)]
			set;
		}

		[DispId(137)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string MobileBeamMaterialName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(137)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(137)]
			set;
		}

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(139)]
		void UncheckRemotePointRelatedParameters();

		[DispId(138)]
		double MobileBeamRadius
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(138)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(138)]
			set;
		}

		[DispId(136)]
		double ReferenceBeamRadius
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(136)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(136)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(140)]
		bool get_IsNolinearCellDataValid([MarshalAs(UnmanagedType.I4), In] int rowId, [MarshalAs(UnmanagedType.I4), In] int colId);

		/// <summary>
		/// The friction values are read-write doubles at 141–145, and JointFrictionType is an enum
		/// at 151.
		/// </summary>
		[DispId(141)]
		double JointDynamicFrictionCoefficient
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(141)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(141)]
			set;
		}

		[DispId(142)]
		double JointFrictionRadius
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(142)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(142)]
			set;
		}

		[DispId(143)]
		double JointFrictionInnerRadius
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(143)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(143)]
			set;
		}

		[DispId(144)]
		double JointFrictionOuterRadius
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(144)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(144)]
			set;
		}

		[DispId(145)]
		double JointFrictionEffectiveLength
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(145)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(145)]
			set;
		}

		[DispId(151)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointFrictionType JointFrictionType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(151)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(151)]
			set;
		}

		/// <summary>
		/// Read-write VARIANT_BOOL under DispId 146.
		/// </summary>
		[DispId(146)]
		bool JointRBDInternalForceKinematic
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(146)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(146)]
			set;
		}

		[DispId(147)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string JointElementName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(147)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(147)]
			set;
		}

		/// <summary>
		/// Formulation (148), ElementCoordinateSystem (149) and JointScrewPitch (150) close the
		/// interface. A member added after JointScrewPitch leaves every existing vtable slot where
		/// it is.
		/// </summary>
		[DispId(148)]
		Melmedex.Common.Interop.DSObjectTypes.DSJointFormulation Formulation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(148)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(148)]
			set;
		}

		[DispId(149)]
		int ElementCoordinateSystem
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(149)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(149)]
			set;
		}

		[DispId(150)]
		double JointScrewPitch
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(150)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(150)]
			set;
		}
	}
}
