/*
 * Declares the COM contracts that managed code uses to drive construction lines in a native host:
 * two dispatch-ID enums, two dual interfaces, an operation-data interface, and one IUnknown-only
 * interface in the mesh-tools namespace. Every member is InternalCall with no managed body, so
 * each call goes through the runtime's COM wrapper to the native object. IDSConstructionLineAuto
 * extends IDSLinesPythonInteraction and repeats every inherited member with new, in the same
 * order, ahead of its own members. This matters because a ComImport interface's vtable is built
 * only from the members it declares itself. Fire_OnPythonOperation takes an
 * IDSConstructionLinePythonOperationData, which links the event member to the operation record
 * interface.
 */
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsSharedArrays;
using Melmedex.Common.Interop.DSLines;
using Melmedex.Common.Interop.DSMeshTools;
using Melmedex.Common.Interop.DSMeshingTools;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.DSSketching;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSLines
{
	/// <summary>
	/// Start is 215 and each later entry counts up by one, so CanRedoStraightLine is 216 and
	/// WalkPrevSketch is 228. These are the same numbers the DispId attributes on
	/// IDSConstructionLineAuto use. The attributes hard-code the numbers rather than reading this
	/// enum, so inserting or reordering an entry here shifts every later value without changing the
	/// interface.
	/// </summary>
	public enum kDispId_ConstructionLineAuto
	{
		DISPID_ConstructionLineAuto_Start = 215,
		DISPID_ConstructionLineAuto_CanRedoStraightLine,
		DISPID_ConstructionLineAuto_CanUndoStraightLine,
		DISPID_ConstructionLineAuto_CanWalkNextSketch,
		DISPID_ConstructionLineAuto_CanWalkPrevSketch,
		DISPID_ConstructionLineAuto_CoordinateSystemSelection,
		DISPID_ConstructionLineAuto_GeometryDefineBy,
		DISPID_ConstructionLineAuto_IsStraightLineEngineEmpty,
		DISPID_ConstructionLineAuto_ActivateCSysSketch,
		DISPID_ConstructionLineAuto_ActivateGeomRefSketch,
		DISPID_ConstructionLineAuto_ClearAll,
		DISPID_ConstructionLineAuto_GetCoordinateSystemData,
		DISPID_ConstructionLineAuto_WalkNextSketch,
		DISPID_ConstructionLineAuto_WalkPrevSketch,
		DISPID_ConstructionLineAuto_ActiveSketchAssociationId,
		DISPID_ConstructionLineAuto_ActiveSketchAssociationType,
		DISPID_ConstructionLineAuto_ActiveSketchId,
		DISPID_ConstructionLineAuto_ActiveSketchDetails,
		DISPID_ConstructionLineAuto_CoordinateSystemData,
		/// <summary>
		/// Counting on from Start, CoordinateSystemData lands on 233 and End on 234.
		/// </summary>
		DISPID_ConstructionLineAuto_End
	}

	/// <summary>
	/// Start is 100, so Comments is 101 and RemoveFromGeometry is 114, with End at 115. These match
	/// the literal DispIds 101 to 114 on IDSLinesPythonInteraction, and the two must be kept in
	/// step by hand.
	/// </summary>
	public enum kDispId_LinesPythonInteraction
	{
		DISPID_LinesPythonInteraction_Start = 100,
		DISPID_LinesPythonInteraction_Comments,
		DISPID_LinesPythonInteraction_Figures,
		DISPID_LinesPythonInteraction_Images,
		DISPID_LinesPythonInteraction_IsAddedToGeometry,
		DISPID_LinesPythonInteraction_OnPythonOperation,
		DISPID_LinesPythonInteraction_PrototypeIds,
		DISPID_LinesPythonInteraction_StraightLineBodyEngine,
		DISPID_LinesPythonInteraction_TransactionOperationTracker,
		DISPID_LinesPythonInteraction_AddComment,
		DISPID_LinesPythonInteraction_AddFigure,
		DISPID_LinesPythonInteraction_AddImage,
		DISPID_LinesPythonInteraction_AddToGeometry,
		DISPID_LinesPythonInteraction_FireOnPythonOperation,
		DISPID_LinesPythonInteraction_RemoveFromGeometry,
		DISPID_LinesPythonInteraction_End
	}

	/// <summary>
	/// As a dual interface it is reached two ways. Early-bound callers use vtable slots, taken from
	/// the order of declaration here. Late-bound IDispatch callers use the DispId numbers. Both
	/// must agree with the native type, so members must not be reordered or renumbered.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("5d867fc2-ed9f-4e80-b046-70207346a899")]
	public interface IDSLinesPythonInteraction
	{
		/// <summary>
		/// DispIds 1 to 7 and 10002 to 10006 form a general object surface of name, identity,
		/// parent, children, state and tags, ahead of the Python-interaction members numbered from
		/// 101.
		/// </summary>
		[DispId(5)]
		object Children
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(3)]
		int Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		[DispId(2)]
		int ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		/// <summary>
		/// Written as a get_ method because a C# property cannot take an argument. DispId 10005
		/// still lets late-bound callers treat it as a property that takes the tag string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10005)]
		bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		[DispId(1)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(4)]
		object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(7)]
		eObjectState State
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 as the getter and setter of one indexed value.
		/// The index is unsigned, so a negative value cannot be passed from C#.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Tag([In] uint index);

		[DispId(10002)]
		uint TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10002)]
			get;
		}

		/// <summary>
		/// Put_Name has no DispId attribute. Its vtable slot comes from its position right after
		/// TagCount, so moving it would shift every later slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_Name([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10003)]
		void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10004)]
		void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		[DispId(101)]
		object Comments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(101)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(102)]
		object Figures
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(102)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(103)]
		object Images
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(103)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(104)]
		bool IsAddedToGeometry
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(104)]
			get;
		}

		/// <summary>
		/// The delegate object returned here pairs with Fire_OnPythonOperation at DispId 113, which
		/// takes the operation data as an argument.
		/// </summary>
		[DispId(105)]
		IAnsDelegate OnPythonOperation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(105)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(106)]
		IAnsUINTColl PrototypeIds
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(106)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Marshalled as a bare IUnknown rather than IDispatch, so the caller gets no late-bound
		/// members from it. It must be cast to a known interface before use.
		/// </summary>
		[DispId(107)]
		object StraightLineBodyEngine
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(107)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
		}

		[DispId(108)]
		IAnsTransactionOperationTracker TransactionOperationTracker
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(108)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// AddComment, AddFigure and AddImage each return an IDispatch pointer typed only as
		/// object. Callers must cast the result or call it late-bound.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(109)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(110)]
		object AddFigure();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(111)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(112)]
		void AddToGeometry();

		/// <summary>
		/// The argument is marshalled as a COM interface pointer, so any object passed must
		/// implement IDSConstructionLinePythonOperationData as a COM-visible type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(113)]
		void Fire_OnPythonOperation([In][MarshalAs(UnmanagedType.Interface)] IDSConstructionLinePythonOperationData pOperationData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(114)]
		void RemoveFromGeometry();
	}

	/// <summary>
	/// Repeats every base member with new, in the base's order, before adding its own members.
	/// Deleting or reordering these copies would misalign vtable slots, because a ComImport
	/// interface's layout comes only from its own declarations, and calls would then land on the
	/// wrong native method.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("37c6d8d1-8133-4ba0-b609-b0b4d4113edc")]
	public interface IDSConstructionLineAuto : IDSLinesPythonInteraction
	{
		[DispId(5)]
		new object Children
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(3)]
		new int Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		[DispId(2)]
		new int ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10005)]
		new bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		[DispId(1)]
		new string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(4)]
		new object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(7)]
		new eObjectState State
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string get_Tag([In] uint index);

		[DispId(10002)]
		new uint TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10002)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void Put_Name([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		new void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10003)]
		new void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10004)]
		new void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		[DispId(101)]
		new object Comments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(101)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(102)]
		new object Figures
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(102)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(103)]
		new object Images
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(103)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(104)]
		new bool IsAddedToGeometry
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(104)]
			get;
		}

		[DispId(105)]
		new IAnsDelegate OnPythonOperation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(105)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(106)]
		new IAnsUINTColl PrototypeIds
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(106)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(107)]
		new object StraightLineBodyEngine
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(107)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
		}

		[DispId(108)]
		new IAnsTransactionOperationTracker TransactionOperationTracker
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(108)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(109)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object AddComment();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(110)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object AddFigure();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(111)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object AddImage();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(112)]
		new void AddToGeometry();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(113)]
		new void Fire_OnPythonOperation([In][MarshalAs(UnmanagedType.Interface)] IDSConstructionLinePythonOperationData pOperationData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(114)]
		new void RemoveFromGeometry();

		/// <summary>
		/// The interface's own members begin here and use DispIds 216 to 228, matching
		/// kDispId_ConstructionLineAuto.
		/// </summary>
		[DispId(216)]
		bool CanRedoStraightLine
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(216)]
			get;
		}

		[DispId(217)]
		bool CanUndoStraightLine
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(217)]
			get;
		}

		/// <summary>
		/// CanWalkPrevSketch (219) is declared before CanWalkNextSketch (218). Vtable order follows
		/// declaration, not DispId, so this order must match the native layout rather than be
		/// sorted by number.
		/// </summary>
		[DispId(219)]
		bool CanWalkPrevSketch
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(219)]
			get;
		}

		[DispId(218)]
		bool CanWalkNextSketch
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(218)]
			get;
		}

		/// <summary>
		/// The getter has DispId 220, while its setter Put_CoordinateSystemSelection further down
		/// has none. A late-bound caller therefore reaches only the getter through this number.
		/// </summary>
		[DispId(220)]
		uint CoordinateSystemSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(220)]
			get;
		}

		[DispId(221)]
		DSGeometryDefineByType GeometryDefineBy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(221)]
			get;
		}

		[DispId(222)]
		bool IsStraightLineEngineEmpty
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(222)]
			get;
		}

		/// <summary>
		/// Both Put_ setters come after all the getters and carry no DispId, so only their
		/// positions fix their vtable slots.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_CoordinateSystemSelection([In] uint pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_GeometryDefineBy([In] DSGeometryDefineByType pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(223)]
		void ActivateCSysSketch([In] uint csysId);

		/// <summary>
		/// Takes two unsigned ids, in order partId then topoId, and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(224)]
		void ActivateGeomRefSketch([In] uint partId, [In] uint topoId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(225)]
		void ClearAll();

		/// <summary>
		/// Returns void and takes a collection object that the caller supplies, so nothing comes
		/// back through a return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(226)]
		void GetCoordinateSystemData([In][MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pdVal);

		/// <summary>
		/// WalkNextSketch and WalkPrevSketch are paired with the CanWalkNextSketch and
		/// CanWalkPrevSketch getters, which callers can read first.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(227)]
		void WalkNextSketch();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(228)]
		void WalkPrevSketch();
	}

	/// <summary>
	/// Exposes only getters: the construction-line id, an operation-type enum, and a shared
	/// unsigned-integer array. Managed code can read an instance it receives but cannot change it
	/// through this interface.
	/// </summary>
	[ComImport]
	[Guid("52f8249c-a2c8-4e6c-a8c8-30191cfa0898")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSConstructionLinePythonOperationData
	{
		[DispId(1)]
		int ConstructionLineId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[DispId(2)]
		DsConstructionLinePythonOperation OperationType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		[DispId(3)]
		ISharedUIntArray Data
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}

namespace Melmedex.Common.Interop.DSMeshTools
{
	/// <summary>
	/// Declared IUnknown-only, so it has no IDispatch slots and its single method is reached purely
	/// by vtable position. That method takes a MESHTOOLTYPE value and a PREFSCHANGEDTYPE value and
	/// returns nothing.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("23bb9956-25b1-4069-9fce-e2ce2dc97486")]
	public interface IDSMESHINGTOOLS_DUMMY
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DUMMY_ENUM_REFERENCES(MESHTOOLTYPE _BIDL_NAME_0000, PREFSCHANGEDTYPE _BIDL_NAME_0001);
	}
}
