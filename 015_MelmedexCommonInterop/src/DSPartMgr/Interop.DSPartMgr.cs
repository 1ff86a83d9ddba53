/*
 * Exposes a COM class to managed code: constructing _DSPartMgrClass with new asks COM to create
 * the object registered under the class GUID, and the runtime forwards each extern member to that
 * object instead of running managed code. The class implements IPmPartMgr, IDSPartMgr and the
 * plug-in event interface, so one instance can be held through any of them. Members with a DispId
 * attribute carry fixed dispatch identifiers for late-bound calls. The event interface's three
 * methods are implemented explicitly so their names can coexist with same-named properties.
 * Parameter and return attributes fix how each value crosses the boundary, such as strings as BSTR
 * and object values as VARIANT or raw interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.MelvirenCoreObjects;

namespace Melmedex.Common.Interop.DSPartMgr
{
	/// <summary>
	/// TypeLibType 2 is TypeLibTypeFlags.FCanCreate, marking the class creatable. ClassInterface 0
	/// is ClassInterfaceType.None, so no class interface is generated and callers work through the
	/// implemented interfaces. With ComImport, new activates the COM class by this GUID, so
	/// construction throws if no server is registered for it.
	/// </summary>
	[TypeLibType((short) 2)]
	[Guid("f83cc143-cfe6-433f-9fbc-8953e084a904")]
	[ComImport]
	[ClassInterface((short)0)]
	public class _DSPartMgrClass : IPmPartMgr, WBPlugInPM._IPmPlugInEvents, IDSPartMgr
	{
		/// <summary>
		/// InternalCall with extern means there is no C# body; the runtime dispatches to the COM
		/// object, so signatures and marshaling attributes here must match the native interface
		/// exactly or calls misbehave at run time.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Initialize();
		/// <summary>
		/// Read-only; the returned interface pointer is wrapped in a runtime callable wrapper typed
		/// as IPmAssembly's collection interface.
		/// </summary>
		[DispId(2)]
		public virtual extern IPmAssemblyColl Assemblies
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2)]
			get;
		}
		/// <summary>
		/// Both names go across as BSTRs allocated and freed by the interop marshaler; the returned
		/// interface pointer comes back wrapped as IPmAssembly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(4)]
		public virtual extern IPmAssembly AttachAssembly([In][MarshalAs(UnmanagedType.BStr)] string bsGPIName, [In][MarshalAs(UnmanagedType.BStr)] string bsDocName);
		/// <summary>
		/// The defaults for bUseMarks and eStateFlags are compiled into each calling site, so
		/// changing them here affects callers only after they are rebuilt. The first argument is
		/// marshaled as a bare IUnknown, so its actual type is not checked on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void Save([In][MarshalAs(UnmanagedType.IUnknown)] object piStgOrStrm, [In] int bUseMarks = 0, [In] DSPartMgrTypes.eEntityState eStateFlags = DSPartMgrTypes.eEntityState.kEntityStateActive);
		/// <summary>
		/// Takes the same IUnknown-marshaled storage-or-stream argument as Save.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void Resume([In][MarshalAs(UnmanagedType.IUnknown)] object piStgOrStrm);
		/// <summary>
		/// Because it takes an argument, this getter is declared as an ordinary method rather than
		/// a C# property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPmAssembly get_AssemblyByName([In][MarshalAs(UnmanagedType.BStr)] string bsName);
		[DispId(13)]
		public virtual extern IPmComponentColl RootComponents
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(13)]
			get;
		}
		/// <summary>
		/// Shares Save's optional defaults, which are likewise baked into calling code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void SaveToFile([In][MarshalAs(UnmanagedType.BStr)] string bsFilename, [In] int bUseMarks = 0, [In] DSPartMgrTypes.eEntityState eStateFlags = DSPartMgrTypes.eEntityState.kEntityStateActive);
		/// <summary>
		/// LoadFromFile2 adds an int argument and LoadFromFile3 returns a pair collection;
		/// otherwise the three take the same file name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void LoadFromFile([In][MarshalAs(UnmanagedType.BStr)] string bsFilename);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void CancelOperation();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPmAssembly get_AssemblyById([In] uint uiId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void DeleteAssembly([In] uint uiAsmId);
		/// <summary>
		/// The returned enum crosses the boundary as its underlying integer value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern ePartComparison CompareParts([In] uint uiPartId1, [In] uint uiPartId2);
		/// <summary>
		/// The table name is the same kind of key that LoadStringTable accepts below.
		/// </summary>
		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalizedString([In][MarshalAs(UnmanagedType.BStr)] string bsSourceTable, [In][MarshalAs(UnmanagedType.BStr)] string bsStringId);
		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LoadStringTable([In][MarshalAs(UnmanagedType.BStr)] string bsSourceTable, [In][MarshalAs(UnmanagedType.BStr)] string bsTableLocation);
		/// <summary>
		/// vPrefVal is marshaled as a VARIANT, so the managed type of the value picks the variant
		/// type, for example an int becomes VT_I4 and a string VT_BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void SetPref([In] ePrefType ePrefVal, [In][MarshalAs(UnmanagedType.Struct)] object vPrefVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern void WriteLogFile([In][MarshalAs(UnmanagedType.BStr)] string bsLogFilename);
		/// <summary>
		/// Both flags are plain 32-bit ints, so any nonzero value is passed through unchanged.
		/// </summary>
		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateAssembly([In][MarshalAs(UnmanagedType.Interface)] IPmAssembly piAsm, [In] int bForceUpdate, [In] int bUpdatingForEdit);
		/// <summary>
		/// The VARIANT result is converted back to a boxed managed value, so callers must cast to
		/// the type they expect.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(28)]
		public virtual extern object GetPref([In] ePrefType ePrefVal);
		/// <summary>
		/// Optional defaults here are also compiled into calling code.
		/// </summary>
		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RefreshAssembly2([In][MarshalAs(UnmanagedType.Interface)] IPmAssembly piAsm, [In] eParamUpdateMethod eUpdateMethod = eParamUpdateMethod.kUpdateFromCAD, [In] int bForce = 0);
		/// <summary>
		/// Only a setter is declared, so C# can assign but never read this property; the value is
		/// marshaled as IDispatch, so the object passed must be reachable through that interface.
		/// </summary>
		[DispId(32)]
		public virtual extern object PreferenceManager
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(32)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		public virtual extern void UpdateForCloning([In][MarshalAs(UnmanagedType.Interface)] IPmAssembly piAsm);
		/// <summary>
		/// Write-only int, like the other setter-only properties in this class.
		/// </summary>
		[DispId(34)]
		public virtual extern int ReleaseHold
		{
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(34)]
			set;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		public virtual extern void OnTerminate();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		public virtual extern void CleanCache();
		/// <summary>
		/// The getter returns an IDispatch pointer typed as object, so callers need late binding or
		/// a cast to a known interface.
		/// </summary>
		[DispId(37)]
		public virtual extern object BRepCache
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(37)]
			get;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(38)]
		public virtual extern IPmPart get_PartById([In] uint uiId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		public virtual extern void AttachAttribute([In] uint uiPartId, [In] uint uiRefId);
		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int VerifyReference([In] uint uiPartId, [In] uint uiRefId);
		/// <summary>
		/// Write-only and IDispatch-marshaled, the same as PreferenceManager.
		/// </summary>
		[DispId(42)]
		public virtual extern object ParameterManager
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(42)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
		/// <summary>
		/// global:: forces lookup from the root namespace, so the AnsCoreObjects types cannot be
		/// confused with a same-named namespace nested under the current one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		public virtual extern int UpdateCoordinateSystems([In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystemColl piCSysColl);
		[DispId(44)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int UpdateCoordinateSystem([In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem piCSys);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		public virtual extern int DidLastUpdateChangeAssemblyComponents();
		/// <summary>
		/// This count and NumberPartsLostOnRefresh are unsigned.
		/// </summary>
		[DispId(46)]
		public virtual extern uint NumberPartsAddedOnRefresh
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(46)]
			get;
		}
		[DispId(47)]
		public virtual extern uint NumberPartsLostOnRefresh
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(47)]
			get;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(48)]
		public virtual extern void LoadFromFile2([In][MarshalAs(UnmanagedType.BStr)] string bsFilename, [In] int bKeepTopoRefs);
		/// <summary>
		/// This property shares its name with the event interface's OnProgress method; the explicit
		/// implementation further down is what lets both exist in one class. The same holds for
		/// OnError and OnWarning.
		/// </summary>
		[DispId(49)]
		public virtual extern object OnProgress
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(49)]
			get;
		}

		[DispId(50)]
		public virtual extern object OnError
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(50)]
			get;
		}

		[DispId(51)]
		public virtual extern object OnWarning
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(51)]
			get;
		}
		/// <summary>
		/// Same as SelectiveAssemblyUpdateByName except that parts are chosen by a uint collection
		/// rather than a BSTR collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		public virtual extern void SelectiveAssemblyUpdateByID([In][MarshalAs(UnmanagedType.Interface)] IPmAssembly piAsm, [In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piPartIds, [In] eParamUpdateMethod ePassCurrPs = eParamUpdateMethod.kUpdateFromCAD);
		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SelectiveAssemblyUpdateByName([In][MarshalAs(UnmanagedType.Interface)] IPmAssembly piAsm, [In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl piPartNames, [In] eParamUpdateMethod ePassCurrPs = eParamUpdateMethod.kUpdateFromCAD);
		[DispId(54)]
		public virtual extern string LastErrorMessages
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(54)]
			get;
		}
		[DispId(55)]
		public virtual extern string LastWarningMessages
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(55)]
			get;
		}
		/// <summary>
		/// The count is uint but GetErrorMessage takes an int index, so a loop over the count needs
		/// a cast. The warning pair below has the same mismatch.
		/// </summary>
		[DispId(56)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint NumberErrorMessages();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(57)]
		public virtual extern string GetErrorMessage([In] int iIndex);
		[DispId(58)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint NumberWarningMessages();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(59)]
		public virtual extern string GetWarningMessage([In] int iIndex);
		/// <summary>
		/// piBRepCreator is passed as a bare IUnknown, as in CreateAndAddPart.
		/// </summary>
		[DispId(61)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdatePartCADMAP([In][MarshalAs(UnmanagedType.IUnknown)] object piBRepCreator, [In][MarshalAs(UnmanagedType.Interface)] IPmPart piPart);
		[DispId(63)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPmAssembly DuplicateAssembly([In][MarshalAs(UnmanagedType.Interface)] IPmAssembly piAsm);
		/// <summary>
		/// SourceReferenceId and OffsetReferenceId each map one uint id to another; ClearOffsetMaps
		/// takes no arguments.
		/// </summary>
		[DispId(65)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint SourceReferenceId([In] uint uiCopyId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(66)]
		public virtual extern uint OffsetReferenceId([In] uint uiSourceId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(67)]
		public virtual extern void ClearOffsetMaps();
		[DispId(68)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeASim([In][MarshalAs(UnmanagedType.IUnknown)] object piStgOrStrm);
		[DispId(69)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LoadFromFileASim([In][MarshalAs(UnmanagedType.BStr)] string bsFilename);
		[DispId(70)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReInstancePart([In] uint uiPart1ID, [In] uint uiPart2ID);
		[DispId(71)]
		public virtual extern object OnFirstStageComplete
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[DispId(71)]
			get;
		}
		/// <summary>
		/// ImportTime and FacetMemoryUsage are read-only doubles.
		/// </summary>
		[DispId(72)]
		public virtual extern double ImportTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(72)]
			get;
		}
		[DispId(73)]
		public virtual extern double FacetMemoryUsage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(73)]
			get;
		}
		[DispId(74)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemovePartById([In] uint uiPartID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(75)]
		public virtual extern string ConvertAssembly([In][MarshalAs(UnmanagedType.BStr)] string bsGPIName, [In][MarshalAs(UnmanagedType.BStr)] string bsDocName, [In] WBPlugInPM.eOutputFileType eFileType);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(76)]
		public virtual extern void UpdateFromFile([In][MarshalAs(UnmanagedType.BStr)] string bsPMDBFile);
		[DispId(77)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateAssemblyFromFile([In] uint uiAssemblyId, [In][MarshalAs(UnmanagedType.BStr)] string bsPMDBFile);
		/// <summary>
		/// Same argument list and defaults as Save.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(79)]
		public virtual extern void SaveLightweight([In][MarshalAs(UnmanagedType.IUnknown)] object piStgOrStrm, [In] int bUseMarks = 0, [In] DSPartMgrTypes.eEntityState eStateFlags = DSPartMgrTypes.eEntityState.kEntityStateActive);
		/// <summary>
		/// Unlike LoadFromFile, this variant returns a collection of uint pairs.
		/// </summary>
		[DispId(81)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTUINTPairColl LoadFromFile3([In][MarshalAs(UnmanagedType.BStr)] string bsFilename);
		[DispId(82)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTUINTPairColl UpdateFromFile2([In][MarshalAs(UnmanagedType.BStr)] string bsPMDBFile);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(83)]
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTUINTPairColl UpdateAssemblyFromFile2([In] uint uiAssemblyId, [In][MarshalAs(UnmanagedType.BStr)] string bsPMDBFile);
		/// <summary>
		/// The two IAnsXYZ arguments are also the shape UpdateBoxPrimitive takes for an existing
		/// part id.
		/// </summary>
		[DispId(84)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPmPart AddBoxToAssembly([In][MarshalAs(UnmanagedType.BStr)] string bsName, [In][MarshalAs(UnmanagedType.Interface)] IPmAssembly piAssembly, [In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ piP1, [In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ piP2);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(85)]
		public virtual extern void UpdateBoxPrimitive([In] uint uiPartId, [In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ piP1, [In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ piP2);
		[DispId(86)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPmPart CreateAndAddPart([In][MarshalAs(UnmanagedType.Interface)] IPmAssembly piParentAsm, [In][MarshalAs(UnmanagedType.IUnknown)] object piBRepCreator);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(87)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPmPart CreateAndAddInstancePart([In][MarshalAs(UnmanagedType.Interface)] IPmAssembly piParentAsm, [In][MarshalAs(UnmanagedType.Interface)] IPmPart piInstancePart);
		/// <summary>
		/// Takes no parent, unlike CreateAndAddAssembly, which attaches under piParentAsm.
		/// </summary>
		[DispId(88)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPmAssembly CreateAndAddRootAssembly();
		[DispId(89)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IPmAssembly CreateAndAddAssembly([In][MarshalAs(UnmanagedType.Interface)] IPmAssembly piParentAsm);
		/// <summary>
		/// The components to write are passed as a uint collection, and piFlags carries the save
		/// options.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(90)]
		public virtual extern void SaveToMultiPlatformStream([In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piMultiPlatformStream, [In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piComponentsToSave, [In][MarshalAs(UnmanagedType.Interface)] IPmSaveOptions piFlags);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(91)]
		public virtual extern void LoadFromMultiPlatformStream([In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piMultiPlatformStream);
		[DispId(92)]
		public virtual extern IPmPreferenceObject PreferenceObject
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(92)]
			get;
		}
		/// <summary>
		/// Same argument shape as SaveToMultiPlatformStream, but writes to an IHasDSStream.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(93)]
		public virtual extern void SaveToDSStream([In][MarshalAs(UnmanagedType.Interface)] IHasDSStream piDSStream, [In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piComponentsToSave, [In][MarshalAs(UnmanagedType.Interface)] IPmSaveOptions piFlags);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(94)]
		public virtual extern void LoadFromDSStream([In][MarshalAs(UnmanagedType.Interface)] IHasDSStream piDSStream);
		/// <summary>
		/// The part id comes back through an out parameter filled by the native side rather than as
		/// a return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(95)]
		public virtual extern void GetPartIdForRefId([In] uint uiRefId, out uint puiPartId);

		/// <summary>
		/// Being an explicit implementation, this is callable only through a _IPmPlugInEvents
		/// reference. Its DispIds 1 to 3 belong to that interface's dispatch space, so they do not
		/// clash with Initialize or Assemblies.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		extern void WBPlugInPM._IPmPlugInEvents.OnProgress([In]uint uiTotalProgress, [In]uint uiPhaseProgress, [MarshalAs(UnmanagedType.BStr)][In]string bsPhaseMessage);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		extern void WBPlugInPM._IPmPlugInEvents.OnError([MarshalAs(UnmanagedType.BStr)][In]string bsErrorMessage);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		extern void WBPlugInPM._IPmPlugInEvents.OnWarning([MarshalAs(UnmanagedType.BStr)][In]string bsWarningMessage);
		
		/// <summary>
		/// This member carries no DispId attribute. Both results come back through out parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetReferenceData([In] uint uiPartId, [In] uint uiTopoId, out uint puiReferenceId, out epmRefType peReferenceType);

		/// <summary>
		/// The id goes in by reference and the part interface comes back through the out parameter;
		/// GetAssembly below has the same shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPart([In] ref uint puiPartId, [MarshalAs(UnmanagedType.Interface), Out] out IDSPart ppiPart);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAssembly([In] ref uint puiDSAsmId, [MarshalAs(UnmanagedType.Interface), Out] out IDSAssembly ppiAsm);

		/// <summary>
		/// The chosen reference type selects the id returned through puiRefId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetUniqueId([In] epmRefType eType, out uint puiRefId);

		/// <summary>
		/// No DispId attribute; the getter returns a bare IUnknown typed as object, as
		/// OnParameterValueChanged does.
		/// </summary>
		public virtual extern object OnRemoveParameter
		{
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[MethodImpl(MethodImplOptions.InternalCall)] get;
		}

		public virtual extern object OnParameterValueChanged
		{
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetComparePartsOnUpdate([In] eComparePartsMethod eCompareParts);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize2();

		/// <summary>
		/// The new assembly is returned through ppiNewAsm rather than as the method's result.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAsmFromPlugIn([In] [MarshalAs(UnmanagedType.Interface)] IPmAssembly piExistingAsm, [In] [MarshalAs(UnmanagedType.BStr)] string bsDocName, [In] [MarshalAs(UnmanagedType.Interface)] WBPlugInPM.IPmPlugIn piPlugIn, [In] [MarshalAs(UnmanagedType.BStr)] string bsPlugInName, [MarshalAs(UnmanagedType.Interface)] [Out] out IPmAssembly ppiNewAsm);

		/// <summary>
		/// Unlike the other int properties, this one declares both a setter and a getter, so its
		/// value can be read back.
		/// </summary>
		public virtual extern int SkipInternalApplicationAttach
		{
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Turns a BSTR key into a part id and a reference id through two out parameters;
		/// GetRefKeyFromRefId takes a reference id and returns a BSTR key.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetTopologyReferenceFromRefKey([In] [MarshalAs(UnmanagedType.BStr)] string refKey, out uint partId, out uint refId);

		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern string GetRefKeyFromRefId([In] uint refId);
	}

}
