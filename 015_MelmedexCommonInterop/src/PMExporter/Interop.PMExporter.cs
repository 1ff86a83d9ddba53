/*
 * Declares .NET wrappers for three COM classes: an exporter that carries export settings and
 * export methods, a record describing one parameter-space curve, and a collection of those curves.
 * Every member is extern and marked InternalCall, so the runtime forwards each property access or
 * method call to the underlying COM object, matched by its DispId. No state is kept on the .NET
 * side; every value read or written lives in the COM object. The curve collection holds IPCurve
 * items, which is the interface _PCurveClass implements, and it can be walked with foreach through
 * a COM enumerator.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.PMExporter
{
	/// <summary>
	/// ComImport with this Guid makes new _BrExportClass() create the COM object registered under
	/// that class id. ClassInterfaceType.None means no class interface is generated, so the members
	/// are reached through IBrExport.
	/// </summary>
	[TypeLibType(2)]
	[Guid("5ce6480e-9dab-4b80-bb1d-936db01b0675")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _BrExportClass : IBrExport
	{
		/// <summary>
		/// The value is marshalled as IDispatch in both directions, so an object assigned here must
		/// expose IDispatch to COM, and the getter hands back a plain object.
		/// </summary>
		[DispId(1)]
		public virtual extern object PartManager
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// This property is write-only because no getter is declared, so a value set here cannot be
		/// read back from .NET. Output, Type, ExportStructure, Frustrum, LargeModelSupportEnabled,
		/// Version and FeatureVersion follow the same pattern. The string is passed to COM as a
		/// BSTR.
		/// </summary>
		[DispId(2)]
		public virtual extern string DocName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(3)]
		public virtual extern string ExportName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The enum value is passed in by value. The same eXpExpOut type is also the argument of
		/// Export and of the other Export methods.
		/// </summary>
		[DispId(4)]
		public virtual extern exportTypes.eXpExpOut Output
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			set;
		}

		[DispId(5)]
		public virtual extern exportTypes.eXpExpType Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			set;
		}

		[DispId(6)]
		public virtual extern int ExportStructure
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void Export(exportTypes.eXpExpOut expType);

		/// <summary>
		/// Because piPart is marshalled as IUnknown, the .NET side accepts any object and hands
		/// over its IUnknown pointer. This declaration does not check the object's type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void ExportPart([In] [MarshalAs(UnmanagedType.IUnknown)] object piPart, [In] exportTypes.eXpExpOut eType);

		/// <summary>
		/// The default of 0.0 is compiled into each call site. An ExportAssembly call that omits
		/// exportUnit therefore sends 0.0, whereas ExportPart2 sends 1.0 when its argument is left
		/// out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void ExportAssembly([In] [MarshalAs(UnmanagedType.IUnknown)] object piAsm, [In] exportTypes.eXpExpOut eType, [In] double exportUnit = 0.0);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void ExportEntity([In] [MarshalAs(UnmanagedType.IUnknown)] object piTopo, [In] [MarshalAs(UnmanagedType.IUnknown)] object piParentPart, [In] exportTypes.eXpExpOut eType);

		/// <summary>
		/// entityArray is passed by reference, so the COM side receives a pointer to that uint
		/// together with the count nEntities.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void ExportEntities([In] int nEntities, [In] ref uint entityArray, [In] [MarshalAs(UnmanagedType.IUnknown)] object piParentPart, [In] exportTypes.eXpExpOut eType);

		/// <summary>
		/// Follows the same count-plus-pointer pattern as ExportEntities, applied to bodies.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		public virtual extern void ExportBodies([In] int nBodies, [In] ref uint bodyArray, [In] [MarshalAs(UnmanagedType.IUnknown)] object piParentPart, [In] exportTypes.eXpExpOut eType);

		/// <summary>
		/// The result arrives through an out uint instead of a return value, so the caller supplies
		/// a variable to receive it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void GetPartAttDef(out uint pPartAttDef);

		/// <summary>
		/// This property is read-only. The collection interface comes straight from the COM object.
		/// </summary>
		[DispId(21)]
		public virtual extern AnsCoreObjects.IAnsUINTColl PartList
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The return value is marshalled as an interface pointer. unitType is a plain int rather
		/// than an enum, unlike expType.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ITrimmedSurface ExportFaceAsBody([In] [MarshalAs(UnmanagedType.IUnknown)] object piFace, [In] exportTypes.eXpExpOut expType, [In] int unitType);

		/// <summary>
		/// This property is read-only, so its value comes only from the COM object.
		/// </summary>
		[DispId(41)]
		public virtual extern int ErrorCode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(41)]
			get;
		}

		/// <summary>
		/// This read-only string collection comes from the COM object, as do
		/// PartiallyImportedBodies and FaceByFaceImportedBodies.
		/// </summary>
		[DispId(42)]
		public virtual extern AnsCoreObjects.IAnsBSTRColl FailedBodies
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(42)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Each get and set below is a separate dispatch to the COM object. Nothing is cached, so
		/// reading a value right after setting it returns whatever the COM object reports.
		/// </summary>
		[DispId(43)]
		public virtual extern int Healing
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(43)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(43)]
			[param: In]
			set;
		}

		[DispId(44)]
		public virtual extern int Cleaning
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(44)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(44)]
			[param: In]
			set;
		}

		[DispId(45)]
		public virtual extern int GeomSimplification
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(45)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(45)]
			[param: In]
			set;
		}

		[DispId(46)]
		public virtual extern agmTypes.ansCleanLevel CleanLevel
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(46)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(46)]
			[param: In]
			set;
		}

		/// <summary>
		/// This property is write-only like DocName, with an int value.
		/// </summary>
		[DispId(51)]
		public virtual extern int Frustrum
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(51)]
			[param: In]
			set;
		}

		[DispId(52)]
		public virtual extern AnsCoreObjects.IAnsBSTRColl PartiallyImportedBodies
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(52)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(53)]
		public virtual extern AnsCoreObjects.IAnsBSTRColl FaceByFaceImportedBodies
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(53)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(54)]
		public virtual extern int LargeModelSupportEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(54)]
			[param: In]
			set;
		}

		/// <summary>
		/// Version and FeatureVersion are write-only uint values.
		/// </summary>
		[DispId(55)]
		public virtual extern uint Version
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(55)]
			[param: In]
			set;
		}

		[DispId(56)]
		public virtual extern uint FeatureVersion
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(56)]
			[param: In]
			set;
		}

		[DispId(57)]
		public virtual extern int LineBodies
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(57)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(57)]
			[param: In]
			set;
		}

		[DispId(60)]
		public virtual extern int AutoHealing
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(60)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(60)]
			[param: In]
			set;
		}

		[DispId(61)]
		public virtual extern int TolerantStitch
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61)]
			[param: In]
			set;
		}

		/// <summary>
		/// The double tolerance settings here and below can be both read and written, unlike the
		/// write-only settings above.
		/// </summary>
		[DispId(62)]
		public virtual extern double TolerantStitch_Tolerance
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(62)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(62)]
			[param: In]
			set;
		}

		[DispId(63)]
		public virtual extern int TolerantStitch_StopAfterError
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(63)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(63)]
			[param: In]
			set;
		}

		[DispId(64)]
		public virtual extern int GeomSimplification_DoCurves
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(64)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(64)]
			[param: In]
			set;
		}

		[DispId(65)]
		public virtual extern int GeomSimplification_DoSurfaces
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(65)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(65)]
			[param: In]
			set;
		}

		[DispId(66)]
		public virtual extern double GeomSimplification_Tolerance
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(66)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(66)]
			[param: In]
			set;
		}

		[DispId(67)]
		public virtual extern double GeomSimplification_MaxRadius
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(67)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(67)]
			[param: In]
			set;
		}

		[DispId(68)]
		public virtual extern int TightenGaps
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(68)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(68)]
			[param: In]
			set;
		}

		[DispId(69)]
		public virtual extern double TightenGaps_Tolerance
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(69)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(69)]
			[param: In]
			set;
		}

		[DispId(70)]
		public virtual extern int CheckLevel
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(70)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(70)]
			[param: In]
			set;
		}

		[DispId(71)]
		public virtual extern int BodyTypeChangeAllowed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(71)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(71)]
			[param: In]
			set;
		}

		/// <summary>
		/// Takes the same arguments as ExportPart plus exportUnit, which defaults to 1.0 at the
		/// call site when omitted.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(72)]
		public virtual extern void ExportPart2([In] [MarshalAs(UnmanagedType.IUnknown)] object piPart, [In] exportTypes.eXpExpOut eType, [In] double exportUnit = 1.0);

		/// <summary>
		/// Unlike Type and Output, this enum property has a getter, so its current value can be
		/// read back.
		/// </summary>
		[DispId(73)]
		public virtual extern exportTypes.eXpFileFormat FileFormat
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(73)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(73)]
			[param: In]
			set;
		}

		[DispId(74)]
		public virtual extern int ExportAsNURBS
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(74)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(74)]
			[param: In]
			set;
		}
	}

	/// <summary>
	/// Uses the same ComImport pattern as _BrExportClass, this time exposing curve data through
	/// IPCurve. Every property on this class is read-only.
	/// </summary>
	[TypeLibType(2)]
	[Guid("1a287dd3-a95b-4ed7-b09d-78ab38a3cd23")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _PCurveClass : IPCurve
	{
		[DispId(1)]
		public virtual extern int TrimSet
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[DispId(2)]
		public virtual extern int LoopIndex
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		/// <summary>
		/// Unlike the other int properties of this class, EdgeId is a uint.
		/// </summary>
		[DispId(3)]
		public virtual extern uint EdgeId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		[DispId(11)]
		public virtual extern int Sense
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
		}

		[DispId(12)]
		public virtual extern int Degree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			get;
		}

		[DispId(13)]
		public virtual extern int Rational
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			get;
		}

		[DispId(14)]
		public virtual extern int Dimension
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			get;
		}

		[DispId(15)]
		public virtual extern int Closed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
		}

		[DispId(16)]
		public virtual extern int Periodic
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16)]
			get;
		}

		/// <summary>
		/// Knots and Ctrls both return double collections from the COM object, and each read makes
		/// a fresh call.
		/// </summary>
		[DispId(21)]
		public virtual extern AnsCoreObjects.IAnsDoubleColl Knots
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(22)]
		public virtual extern AnsCoreObjects.IAnsDoubleColl Ctrls
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Fetches nine values in one call instead of nine property reads. Note that the order of
		/// per and cls is the reverse of the Closed and Periodic DispIds, so argument position must
		/// be matched with care.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		public virtual extern void GetCurveData(out int iSet, out int iLoop, out uint eId, out int sense, out int deg, out int rat, out int dim, out int per, out int cls);
	}

	/// <summary>
	/// Implementing IEnumerable lets foreach walk the collection through GetEnumerator.
	/// </summary>
	[TypeLibType(2)]
	[Guid("e9770766-97c9-449a-a998-99b20efc54cc")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _PCurveCollClass : IPCurveColl, System.Collections.IEnumerable
	{
		/// <summary>
		/// The count is a uint, and so is the indexer's argument.
		/// </summary>
		[DispId(1)]
		public virtual extern uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// The curve is passed as an interface pointer, so any IPCurve implementation exposed to
		/// COM can be added.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Add([MarshalAs(UnmanagedType.Interface)] IPCurve piPCurve);

		/// <summary>
		/// DispId 0 makes the indexer the default member, so coll[i] maps to the COM object's
		/// default value call.
		/// </summary>
		[DispId(0)]
		public virtual extern IPCurve this[[In] uint lNum]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// DispId -4 marks the COM new-enum member. The custom marshaler wraps the returned COM
		/// enumerator as a .NET IEnumerator, which is what makes foreach over the collection work.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
}
