/*
 * Lets managed code read a set of named IAnsDelegate objects from a native COM object.
 * Constructing _AGMEventsClass makes the runtime create the COM object identified by the class
 * GUID. Every property getter is an extern runtime call that is forwarded to that object's
 * IAGMEvents implementation. Each getter returns an interface pointer, which the marshaler wraps
 * as an IAnsDelegate. The class holds no fields of its own, so every value read comes straight
 * from the native object at the moment of the call.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGApplet
{
	/// <summary>
	/// ComImport together with this Guid makes the GUID the COM class identifier, so new
	/// _AGMEventsClass() asks COM to activate that registered class and throws a COMException if it
	/// is not registered or cannot be created. TypeLibType FCanCreate records that the class may be
	/// created from its type library. ClassInterfaceType.None means the runtime exposes no class
	/// interface, which leaves IAGMEvents as the route to these members.
	/// </summary>
	[ComImport()]
	[GuidAttribute("c3dfa2c5-1875-4499-a42b-9d1f18f27782")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _AGMEventsClass : IAGMEvents
	{
		/// <summary>
		/// Each property is declared virtual extern with only a getter, so the runtime supplies the
		/// body and forwards the call to the native object. No managed logic runs here, and there
		/// is nothing to set from managed code. The property implements the IAGMEvents member of
		/// the same name and type, so renaming it or changing its type breaks that interface
		/// implementation.
		/// </summary>
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnTreeviewUpdate
		{
			// MarshalAs Interface makes the marshaler wrap the returned COM interface pointer in a
			// runtime callable wrapper typed as IAnsDelegate. A null pointer comes back as null,
			// so callers should check the result before using it. The wrapper keeps the native
			// object alive until the wrapper is released or collected.
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Reading this or any other property here is a call into the native object, not a field
		/// read. Code that needs the same delegate several times should keep it in a local rather
		/// than reading the property again.
		/// </summary>
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSelectionChange
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnContextMenu
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUpdateStatusbar
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// The return type is written in full because the AnsCoreObjects namespace is not imported
		/// by the using directives above. Every property here returns that same interface type, so
		/// callers can handle them alike.
		/// </summary>
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUpdateYesNoDialogBar
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSketchUpdate
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnPreferencesChange
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGridOn
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnActivePlaneChanged
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGridOff
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUpdateFeatureSketchChildren
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// A new property belongs here only together with a matching member on IAGMEvents, because
		/// this class serves as that interface's implementation and its getters are reached through
		/// it.
		/// </summary>
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnButtonCheck
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnToolboxClear
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnToolboxRefresh
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// OnCursorWaitON and OnCursorWaitOFF are separate getters, each returning its own
		/// IAnsDelegate, and nothing in this class ties the two together.
		/// </summary>
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCursorWaitON
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCursorWaitOFF
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSplitTextUpdate
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// The value comes back as an IAnsDelegate object, not as a .NET delegate or event. Managed
		/// code therefore cannot subscribe with += here and must use whatever members IAnsDelegate
		/// exposes.
		/// </summary>
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyUp
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseButtonDown
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnToggleSelection
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSaveCheck
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUndoRedoButtons
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCutCopyPasteState
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnChange
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnListviewActivateProp
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDimEditNameValue
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUpdateUnitStatus
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnToggleUnitsMenu
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAddIcon
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnViewButtonChange
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// No getter takes arguments, so anything a caller needs beyond the returned object must
		/// come through that object's own members.
		/// </summary>
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDMAbort
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnListviewRefresh
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnListviewReset
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnReloadParamTable
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnFileBrowserOpen
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRedefineSlicePlanes
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCritSelviewRefresh
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRaiseProjectWindow
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnStateChange
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnFileSave
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnQueueFileForPostDMStopRemoval
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAllowDMProcessTermination
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnParameterCreated
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnParameterChanged
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnParameterRenamed
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnParameterSetComment
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnParameterRemoved
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCloseDM
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSaveProject
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Although its name lacks the On prefix, this member has the same shape as the rest: a
		/// read-only getter that returns an IAnsDelegate from the native object.
		/// </summary>
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate RegisterDMImportFile
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnBusyStateChange
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGetUserFolderPath
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGetPermanentFilesFolderPath
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRefreshInput
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDoesDMNeedRefresh
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCleanUpGeometryCell
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// UnRegisterDMImportFile is a separate getter from RegisterDMImportFile. Reading one has
		/// no effect on the other from the managed side, and any pairing between them is left to
		/// the native object.
		/// </summary>
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate UnRegisterDMImportFile
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGetGeometryCellPreference
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGetWb2TemporaryFolder
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSetDMUnitInAddin
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// LogDM_WB1_Exit, like PublishMessage below, keeps its name exactly as written, case and
		/// underscores included. The implicit interface implementation matches by exact name, so
		/// tidying it to another spelling would break the match with IAGMEvents.
		/// </summary>
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate LogDM_WB1_Exit
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate PublishMessage
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSetGeometryFile
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate ResetIconAndObjectState
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Each distinct native object returned through these getters leaves one wrapper reference
		/// on the managed side. Callers that manage COM lifetimes explicitly can release it with
		/// Marshal.ReleaseComObject once they are done with the IAnsDelegate.
		/// </summary>
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGetWbICEngineCellPreference
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
