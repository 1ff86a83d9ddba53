/*
 * Lets managed code create and drive a COM object that keeps a tree of objects addressed by
 * unsigned 32-bit ids, and holds active-object, clipboard, parameter, filtering and message state
 * across calls. Every member is a virtual extern with no managed body, so each call, property read
 * or property write crosses into that COM object and its result is marshaled back. Ids returned by
 * members such as FindObjectByString or NextAvailableId are plain numbers that callers pass back
 * into GetObject, CopyObject, MoveObject, DeleteObject and the other id-taking members. A failing
 * HRESULT from any call is turned into a managed exception, and the declared return type is the
 * COM method's retval, not the HRESULT.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
/// <summary>
/// The Guid is the CLSID, so with ComImport and FCanCreate, writing new _DSTreeRootAutoClass()
/// makes the runtime create the registered COM object with that CLSID; if it is not registered,
/// construction throws. ClassInterfaceType.None means no class interface is generated, and callers
/// reach the object only through the interface it implements.
/// </summary>
[Guid("EA100DB6-E8C4-4a89-B694-3A35C9385FD9"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport]
public class _DSTreeRootAutoClass : IDSTreeRootAuto
{
	/// <summary>
	/// The DispId number is the identifier that late-bound IDispatch callers use for this member.
	/// Renumbering it silently breaks any caller that binds by that number, even though the C#
	/// still compiles.
	/// </summary>
	[DispId(2)]
	public virtual extern int ID
	{
		// InternalCall on each accessor and method tells the runtime that the body is supplied by
		// COM interop rather than by managed code. Removing it from an extern member makes the
		// type fail to load.
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		get;
	}

	[DispId(3)]
	public virtual extern int Class
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		get;
	}

	/// <summary>
	/// MarshalAs Struct on the return value means the COM side hands back a VARIANT, which is
	/// converted to a managed object. A VT_DISPATCH value arrives as a runtime callable wrapper,
	/// VT_EMPTY as null and VT_I4 as a boxed int, so callers must inspect or cast the result before
	/// using it.
	/// </summary>
	[DispId(10)]
	public virtual extern object Projects
	{
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		get;
	}

	[DispId(11)]
	public virtual extern object Branches
	{
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		get;
	}

	/// <summary>
	/// The id is a uint, so it covers 0 to 4294967295. A C# int id must be cast explicitly, and a
	/// negative int wraps, for example -1 becomes 4294967295.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(12)]
	[return: MarshalAs(UnmanagedType.Struct)]
	public virtual extern object GetObject([In] uint ulId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(13)]
	[return: MarshalAs(UnmanagedType.Struct)]
	public virtual extern object GetFirstBranch([In] uint ulId);

	/// <summary>
	/// The object to copy comes first and the new parent second. Both are uint, so swapping them
	/// compiles and passes the wrong ids to the COM side.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(14)]
	[return: MarshalAs(UnmanagedType.Struct)]
	public virtual extern object CopyObject([In] uint objId, [In] uint newParentId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(15)]
	public virtual extern void DeleteObject([In] uint ulId);

	/// <summary>
	/// The argument is passed as an IDispatch pointer, so it must be a COM object or a managed
	/// object that can be exposed through IDispatch. A null reference is passed as a null pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(16)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object NewAssemblyBranch([In][MarshalAs(UnmanagedType.IDispatch)] object pAsmDisp);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(17)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object NewEmptyBranch([In] uint ulParentId);

	/// <summary>
	/// Name crosses as a BSTR in both directions. Setting it to a C# null passes a null BSTR, and
	/// the getter returns a new managed string on each read.
	/// </summary>
	[DispId(18)]
	public virtual extern string Name
	{
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		get;
		[param: In]
		[param: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		set;
	}

	/// <summary>
	/// The argument order is object then parent, the same child-then-parent order that CanParent
	/// uses, so the same pair of ids can be checked with CanParent and then applied with
	/// MoveObject.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(21)]
	public virtual extern void MoveObject([In] uint objectId, [In] uint parentId);

	/// <summary>
	/// In COM interop a bool return is marshaled by default as a VARIANT_BOOL, where 0 is false and
	/// -1 is true, and any nonzero value reads as true on the managed side.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(22)]
	public virtual extern bool CanParent([In] uint childId, [In] uint parentId);

	[DispId(25)]
	public virtual extern object ActiveObjects
	{
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		get;
	}

	[DispId(26)]
	public virtual extern object ActiveObjectIDs
	{
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		get;
	}

	[DispId(27)]
	public virtual extern object ActiveBranches
	{
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		get;
	}

	/// <summary>
	/// SelectedObjects is read as a plain int, not as a collection.
	/// </summary>
	[DispId(28)]
	public virtual extern int SelectedObjects
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		get;
	}

	/// <summary>
	/// Passing the value by ref sends a pointer to a VARIANT, so the argument must be a variable,
	/// not a literal. The parameter name is the one carried by the type library.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(29)]
	public virtual extern void AddActiveObject([In][MarshalAs(UnmanagedType.Struct)] ref object _BIDL_NAME_0000);

	[DispId(30)]
	public virtual extern object FirstActiveObject
	{
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		get;
	}

	/// <summary>
	/// C# has no parameterized property getters, so this COM property getter appears as an ordinary
	/// method. The current value goes in by ref as a VARIANT pointer, and the VARIANT result is
	/// returned.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(31)]
	[return: MarshalAs(UnmanagedType.Struct)]
	public virtual extern object get_NextActiveObject([In][MarshalAs(UnmanagedType.Struct)] ref object pVal);

	/// <summary>
	/// This id is an int here, while LastActiveObjectID and ZeroIndexActiveObjectID are uint. An id
	/// such as 3000000000 fits the uint members but not this one, and moving values between them
	/// needs an explicit cast.
	/// </summary>
	[DispId(32)]
	public virtual extern int FirstActiveObjectID
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		get;
		[param: In]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		set;
	}

	/// <summary>
	/// Unlike get_NextActiveObject, this variant takes its int argument by value and returns an
	/// int, so no variable is needed for the argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(33)]
	public virtual extern int get_NextActiveObjectID([In] int pVal);

	/// <summary>
	/// The id goes in as a string passed by ref, which is a pointer to a BSTR, rather than as a
	/// number like the other id members.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(34)]
	public virtual extern void AddActiveObjectID([In][MarshalAs(UnmanagedType.BStr)] ref string newVal);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(35)]
	public virtual extern void ClearActiveObjects();

	[DispId(36)]
	public virtual extern object FirstActiveBranch
	{
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		get;
	}

	[DispId(37)]
	public virtual extern object AllObjects
	{
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		get;
	}

	[DispId(38)]
	public virtual extern object LastActiveObject
	{
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		get;
	}

	/// <summary>
	/// The getter and setter both use uint, so this value cannot be copied into
	/// FirstActiveObjectID, which is an int, without a cast.
	/// </summary>
	[DispId(39)]
	public virtual extern uint LastActiveObjectID
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(39)]
		get;
		[param: In]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(39)]
		set;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(40)]
	public virtual extern bool CanDelete([In] uint objId);

	/// <summary>
	/// The list crosses as a VARIANT, so its managed form decides the COM type. An int[] becomes a
	/// SAFEARRAY of VT_I4, a uint[] a SAFEARRAY of VT_UI4, and a COM object VT_DISPATCH. The paired
	/// DeleteItems takes the same shape, so one list object can be checked and then applied.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(50)]
	public virtual extern bool CanDeleteItems([In][MarshalAs(UnmanagedType.Struct)] object pObjectList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(51)]
	public virtual extern void DeleteItems([In][MarshalAs(UnmanagedType.Struct)] object pObjectList);

	/// <summary>
	/// DeleteItem takes an int id, while DeleteObject takes a uint, and its DispId 63 sits out of
	/// the surrounding numeric sequence; only the number itself matters to dispatch callers.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(63)]
	public virtual extern void DeleteItem([In] int newVal);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(52)]
	public virtual extern bool CanCopyItems([In][MarshalAs(UnmanagedType.Struct)] object pObjectList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(53)]
	public virtual extern void CopySelectedItems();

	/// <summary>
	/// The target id comes first and the list second, the same order PasteItems, CanMoveItems,
	/// MoveItems, CanReorderItems and ReorderItems use.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(54)]
	public virtual extern bool CanPasteItems([In] uint targetID, [In][MarshalAs(UnmanagedType.Struct)] object pObjectList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(55)]
	public virtual extern void PasteItems([In] uint targetID, [In][MarshalAs(UnmanagedType.Struct)] object pObjectList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(56)]
	public virtual extern bool CanCutItems([In][MarshalAs(UnmanagedType.Struct)] object pObjectList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(57)]
	public virtual extern void CutSelectedItems();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(58)]
	public virtual extern bool CanMoveItems([In] uint targetID, [In][MarshalAs(UnmanagedType.Struct)] object pObjectList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(59)]
	public virtual extern void MoveItems([In] uint targetID, [In][MarshalAs(UnmanagedType.Struct)] object pObjectList);

	/// <summary>
	/// The enum value is marshaled as its underlying integer, so a number the COM side returns that
	/// has no named member still converts and appears as that raw number.
	/// </summary>
	[DispId(60)]
	public virtual extern DSObjectTypes.DSClipboardOption ClipboardOption
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(60)]
		get;
	}

	[DispId(61)]
	public virtual extern uint ZeroIndexActiveObjectID
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(61)]
		get;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(62)]
	public virtual extern void CleanDSDB([In] uint startId);

	/// <summary>
	/// The answer comes back through the out bool, marshaled as VARIANT_BOOL, rather than as a
	/// return value. The caller must supply a variable, and the second argument is passed as an
	/// IDispatch pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(64)]
	public virtual extern void IsSourceOrTargetSolving([In] uint targetId, [In][MarshalAs(UnmanagedType.IDispatch)] object _BIDL_NAME_0000, out bool _BIDL_NAME_0001);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(65)]
	public virtual extern void IsClosestAnswerSetSolving([In] uint objId, out bool _BIDL_NAME_0000);

	[DispId(66)]
	public virtual extern uint ActiveSolveProcessSettingsSourceId
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(66)]
		get;
		[param: In]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(66)]
		set;
	}

	/// <summary>
	/// This parameterized COM getter is exposed as a method taking the relative id, and it returns
	/// an IDispatch wrapper or null.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(67)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object get_RelatedBranches([In] uint idRelative);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(68)]
	public virtual extern bool IsObjectBusy([In] uint objectID);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(69)]
	public virtual extern bool IsDBBusy();

	/// <summary>
	/// GeometryUpdating is write-only: it has a setter and no getter, so C# code cannot read it
	/// back. GeometryUpdatingId and GeometryUpdateWithMesh are declared the same way.
	/// </summary>
	[DispId(70)]
	public virtual extern bool GeometryUpdating
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(70)]
		[param: In]
		set;
	}

	[DispId(71)]
	public virtual extern object StateEngineObject
	{
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(71)]
		get;
	}

	/// <summary>
	/// CreateParameter and CreateCADParameter take the same four arguments: three int ids and a
	/// VARIANT value, whose COM type follows the boxed managed type (a double becomes VT_R8 and a
	/// string becomes VT_BSTR). CreateTableParameter instead takes uint ids and a plain double.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(72)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object CreateParameter([In] int classid, [In] int dispid, [In] int parentID, [In][MarshalAs(UnmanagedType.Struct)] object val);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(73)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object CreateTableParameter([In] uint conductor1ID, [In] uint conductor2ID, [In] uint resultTableID, [In] double val);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(74)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object CreateCADParameter([In] int classid, [In] int dispid, [In] int parentID, [In][MarshalAs(UnmanagedType.Struct)] object val);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(75)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object GetObjectByName([In][MarshalAs(UnmanagedType.BStr)] string _BIDL_NAME_0000);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(76)]
	public virtual extern void RemoveParameter([In][MarshalAs(UnmanagedType.IDispatch)] object _BIDL_NAME_0000);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(77)]
	public virtual extern void RefreshParameters([In][MarshalAs(UnmanagedType.IDispatch)] object _BIDL_NAME_0000);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(78)]
	public virtual extern void RefreshAllParameters();

	/// <summary>
	/// The two indices are uint after the table id, so negative index values from int code wrap on
	/// cast, for example -1 becomes 4294967295.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(79)]
	public virtual extern void RemoveTableParameter([In] uint resultTableID, [In] uint index1, [In] uint index2);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(80)]
	public virtual extern bool HasLicenseConflicts();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(81)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object CollectParameters([In] uint objectId);

	[DispId(82)]
	public virtual extern uint GeometryUpdatingId
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(82)]
		[param: In]
		set;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(83)]
	public virtual extern void RefreshCADParameters([In][MarshalAs(UnmanagedType.IDispatch)] object piParamSet, [In] int lParentId);

	[DispId(84)]
	public virtual extern object FirstActiveModel
	{
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(84)]
		get;
	}

	/// <summary>
	/// The three uint arguments are followed by three bool flags, each marshaled as VARIANT_BOOL.
	/// Because neighbouring arguments share a type, swapping two flags or two ids compiles and
	/// changes the request.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(85)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object CreateNewAnalysisBranch([In] uint ulModelId, [In] uint ulPhysicsType, [In] uint ulAnalysisType, [In] bool vbIsMultiphysics, [In] bool vbIsAcousticMultiphysics, [In] bool vbHasUpstreamEnvironment);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(86)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object FilterParameters([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispParamMgr, [In] uint ulModelId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(87)]
	public virtual extern void AttachUnitSystemInfo([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispParamItf);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(88)]
	public virtual extern void AttachUnitTypeInfo([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispParamItf);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(89)]
	public virtual extern void AttachUnitStringInfo([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispParamItf);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(90)]
	public virtual extern void AttachAngularVelocityInfo([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispParamItf);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(91)]
	public virtual extern void AttachAngleUnitsInfo([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispParamItf);

	/// <summary>
	/// UseInputParameterValues, UpdateInputParameters and UpdateOutputParameters each take the same
	/// kind of IDispatch object, so one object can be passed to all three.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(92)]
	public virtual extern void UseInputParameterValues([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispParamSetItf);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(93)]
	public virtual extern void UpdateInputParameters([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispParamSetItf);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(94)]
	public virtual extern void UpdateOutputParameters([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispParamSetItf);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(95)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object CreateNewChart([In] uint ulModelId);

	/// <summary>
	/// SelectingObjects can be both read and written, unlike the write-only geometry flags above.
	/// </summary>
	[DispId(96)]
	public virtual extern bool SelectingObjects
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(96)]
		get;
		[param: In]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(96)]
		set;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(97)]
	public virtual extern void SetDefaultSolveHandler([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispModel);

	[DispId(98)]
	public virtual extern DSObjectTypes.DSSolveProcessSiteType DefaultSolveProcessSiteType
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(98)]
		get;
	}

	[DispId(99)]
	public virtual extern object MessageDatabase
	{
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(99)]
		get;
	}

	[DispId(100)]
	public virtual extern bool GeometryUpdateWithMesh
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100)]
		[param: In]
		set;
	}

	/// <summary>
	/// The property holds an IDispatch reference in both directions. The setter passes the given
	/// object's dispatch pointer, and the getter returns a wrapper or null.
	/// </summary>
	[DispId(101)]
	public virtual extern object ParameterSetItf
	{
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(101)]
		get;
		[param: In]
		[param: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(101)]
		set;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(102)]
	public virtual extern void UpdatingGeometryConfiguration([In] uint ulPrototypeGroupId, [In] bool newVal);

	[DispId(103)]
	public virtual extern bool ParametersInDifferentUnitSystem
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(103)]
		get;
	}

	[DispId(104)]
	public virtual extern bool ParametersInDifferentAngularVelocity
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(104)]
		get;
	}

	[DispId(105)]
	public virtual extern bool ParametersInDifferentAngleUnits
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(105)]
		get;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(106)]
	public virtual extern void AttachCaptionInfo([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispParamItf);

	/// <summary>
	/// NextAvailableId is read-only, so code cannot set it. Each read is a separate COM call, and
	/// the shown code gives no guarantee that two reads return the same value.
	/// </summary>
	[DispId(107)]
	public virtual extern uint NextAvailableId
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(107)]
		get;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(108)]
	public virtual extern void RemoveCADParameters([In] uint ulModelID);

	[DispId(109)]
	public virtual extern bool DuplicateWithoutResults
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(109)]
		get;
		[param: In]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(109)]
		set;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(114)]
	public virtual extern bool IsFilteringEnabled();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(115)]
	public virtual extern bool CanCopySelectedItemsToClipboard();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(116)]
	public virtual extern bool CopySelectedItemsToClipboard();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(117)]
	public virtual extern bool CanPasteItemsFromClipboard();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(118)]
	public virtual extern bool PasteItemsFromClipboard();

	/// <summary>
	/// The result is a uint id that can be passed to GetObject. The two flags follow the string in
	/// the order searchUp and then vbCaseSensitive, and both are bool, so swapping them compiles.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(119)]
	public virtual extern uint FindObjectByString([In][MarshalAs(UnmanagedType.BStr)] string findStr, [In] bool searchUp, [In] bool vbCaseSensitive);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(120)]
	public virtual extern void ApplyFilterBasedOnEnvironments([In] bool vbAddEnvironment, [In] bool vbNotifyChange);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(121)]
	public virtual extern bool HasValidLicenseForSpatiallyVarryingloads([In] int iAnalysisType);

	/// <summary>
	/// Both results come back through out parameters, the section id as a uint and its type as the
	/// enum's underlying integer, so the caller must supply two variables.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(122)]
	public virtual extern void GetObjectTreeSection([In] uint idInputObject, out uint idTreeSectionId, out DSObjectTypes.DSTreeSectionType eTreeSectionType);

	/// <summary>
	/// Another parameterized getter exposed as a method. It takes the object id first and the class
	/// id second, both uint, and returns an IDispatch wrapper.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(124)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object get_RelativeByClsId([In] uint iObjId, [In] uint iClsId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(125)]
	public virtual extern bool IsBetaKeyOn();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(126)]
	public virtual extern void CheckOutACLEIfAvailable();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(127)]
	public virtual extern void CheckInACLE();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(128)]
	public virtual extern void CheckACLEAvailability();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(129)]
	public virtual extern void pushMessageForTime();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(130)]
	public virtual extern void AddMessage([In][MarshalAs(UnmanagedType.BStr)] string bsMessage, [In] int iFormatType, [In] uint idObj);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(131)]
	public virtual extern bool FilteringIsPropertySupported([In][MarshalAs(UnmanagedType.BStr)] string bsPropName, [In][MarshalAs(UnmanagedType.BStr)] string bsClassName);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(132)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object CreateNewSimplorerPin([In] uint ulModelId, [In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(133)]
	public virtual extern bool FilteringIsObjectSupported([In] uint idObj);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(134)]
	public virtual extern void SetContactDefaultSettingPreferences();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(135)]
	public virtual extern void CleanImportedData([In] uint startId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(136)]
	public virtual extern bool FilteringIsObjectClassSupported([In][MarshalAs(UnmanagedType.BStr)] string bsClassName);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(137)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object AddGeneralLoad([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] int parentId);

	[DispId(138)]
	public virtual extern bool DuplicateWithoutParameters
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(138)]
		get;
		[param: In]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(138)]
		set;
	}

	[DispId(139)]
	public virtual extern bool DuplicateWithoutGeometry
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(139)]
		get;
		[param: In]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(139)]
		set;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(140)]
	public virtual extern void SetIntelligentName([In] uint objectId, [In] uint relativeId, [In][MarshalAs(UnmanagedType.BStr)] string bsName, [In] bool vbEnsureUnique);

	/// <summary>
	/// The method has no return value and no out parameter, so in this signature the CSList
	/// interface the caller passes in is the only object handed to the COM side alongside the id.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(141)]
	public virtual extern void get_ItemsUsingCoordinateSystem([In] uint coordsysId, [In][MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper CSList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(142)]
	public virtual extern void DeleteGroupandChildren();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(143)]
	public virtual extern void SetResultDefaultSettingPreferences();

	/// <summary>
	/// Neither argument carries an In attribute, but value types passed by value are marshaled into
	/// the call only in either case.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(144)]
	public virtual extern void fireObjProcessingStateEvent(uint eventType, bool bStarted);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(145)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern AnsCoreObjects.IAnsBSTRColl GetImportedSourceAssemblyInternalNames();

	/// <summary>
	/// The input collection has the same type as the result of
	/// GetImportedSourceAssemblyInternalNames, so that result can be passed straight in.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(146)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern AnsCoreObjects.IAnsBSTRColl GetImportedSourceAssemblyDisplayNames([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl InternalNameColl);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(147)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern AnsCoreObjects.IAnsBSTRColl GetImportedAssemblySourceNames([In] ModelAssembly.ModelAssemblyInputSourceType sourceType);

	/// <summary>
	/// The int returned here has the same type as the numCopies argument of
	/// GetImportedSourceAssemblyInternalName, so the two can be used together for one source
	/// string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(148)]
	public virtual extern int GetNumCopiesForImportedAssemblySource([In][MarshalAs(UnmanagedType.BStr)] string bsSource);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(149)]
	[return: MarshalAs(UnmanagedType.BStr)]
	public virtual extern string GetImportedSourceAssemblyInternalName([In][MarshalAs(UnmanagedType.BStr)] string bsSource, [In] int numCopies);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(150)]
	public virtual extern void KeepObjectDeleteChildren([In] uint newVal);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(151)]
	public virtual extern bool CanRename([In] uint objId);

	/// <summary>
	/// CanGroup carries no DispId attribute, unlike almost every other member, so no dispatch
	/// number is pinned for it in this class. Calls from managed code still go through the
	/// implemented interface.
	/// </summary>
	public virtual extern bool CanGroup
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		set;
	}

	[DispId(152)]
	public virtual extern object AnalyticsObjects
	{
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(152)]
		get;
	}

	/// <summary>
	/// The path crosses as a BSTR, and the flag is a bool marshaled as VARIANT_BOOL.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(153)]
	public virtual extern void DoEKMExtractionToFiles([MarshalAs(UnmanagedType.BStr)] string bsFilePath, bool vbUseExternalFilePath);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(156)]
	public virtual extern void CleanCondensedGeometry([In] uint startId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(157)]
	public virtual extern void DeleteObjectRequestedByWB2([In] uint ulId);

	[DispId(158)]
	public virtual extern bool IsMeshSelectionDialogOpen
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(158)]
		get;
		[param: In]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(158)]
		set;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(159)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object PromoteToNamedSelection();

	/// <summary>
	/// PasteItem has no DispId and takes the target first and the source second, which is the
	/// reverse of CopyObject's object-then-parent order.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void PasteItem([In] uint targetID, [In] uint sourceID);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(160)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern AnsCoreObjects.IAnsBSTRColl GetImportedAssemblySourceNamesWithTransformType(
		[In] ModelAssembly.ModelAssemblyInputSourceType sourceType, 
		[In] ModelAssembly.ModelAssemblerTransformType transformType);

	/// <summary>
	/// CanReorderItems holds DispId 162 and ReorderItems 161. Declaration order does not set these
	/// numbers; each attribute does.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(162)]
	public virtual extern bool CanReorderItems([In] uint targetID, [In][MarshalAs(UnmanagedType.Struct)] object pObjectList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(161)]
	public virtual extern void ReorderItems([In] uint targetID, [In][MarshalAs(UnmanagedType.Struct)] object pObjectList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(163)]
	public virtual extern void QueueEvents([In] bool bBeginQueue);

	/// <summary>
	/// BrowserOnlyMode is a plain int in both directions, with no enum to limit its values.
	/// </summary>
	[DispId(164)]
	public virtual extern int BrowserOnlyMode
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(164)]
		get;
		[param: In]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(164)]
		set;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(165)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	public virtual extern object PromoteToExtFaceNamedSelection();

	/// <summary>
	/// The result is a collection interface of uint values rather than a single IDispatch, unlike
	/// PromoteToNamedSelection.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(166)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern AnsCoreObjects.IAnsUINTColl PromoteToNamedSelection2([In] uint newVal);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(167)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern AnsCoreObjects.IAnsUINTColl PromoteToExtFaceNamedSelection2([In] uint objectId);

	/// <summary>
	/// CleanDSDB2 takes a whole collection of ids where CleanDSDB takes a single starting uint.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(168)]
	public virtual extern void CleanDSDB2([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl idList);

	/// <summary>
	/// UpdateParametersUsingMaterial takes no arguments and carries no DispId attribute.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void UpdateParametersUsingMaterial();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(169)]
	public virtual extern bool IsSelectedObjectAssociatedWithAnySolvedCondensedPart();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(170)]
	public virtual extern void SetEngineeringModelPreferences();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(171)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern AnsCoreObjects.IAnsUINTColl PromoteToCoordinateSystem([In] uint newVal);

	/// <summary>
	/// CanAddTreeGroupingFolder returns a VARIANT_BOOL for a single object id.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(172)]
	public virtual extern bool CanAddTreeGroupingFolder([In] uint objectId);
}
}
