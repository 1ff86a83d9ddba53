/*
 * Declares the managed COM surface for a meshing state engine and the per-context meshing state
 * objects it returns. IMeshingStateEngine and IMeshingState are imported interfaces. Their CoClass
 * attributes let `new` on either interface create the matching _MeshingStateEngineClass or
 * _MeshingStateClass, which is identified by its Guid. Every class member is an extern
 * InternalCall stub with no managed body, so each call is marshaled to the native object: managers
 * go as IUnknown pointers, file names as BSTRs, and collections and streams as interface pointers.
 * The engine keys states by _MeshingContext and hands them out through GetMeshingState. A state
 * tracks per-reference flags by id, connection and extrude object states by key, and message info.
 * Both objects can save to and load from an IAnsMultiplatformStream.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
#pragma warning disable CS1591

    /// <summary>Defines methods to manage global mesh state object.</summary>
    [Guid("e4f47854-6d3a-4221-baa9-d121c2e89639")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FRestricted)]
    [CoClass(typeof(_MeshingStateEngineClass))]
    public interface IMeshingStateEngine : _MeshingStateEngine
    {
      /// <summary>Clear existing meshing state.</summary>
      [DispId(1)]
      new void Clear();

      /// <summary>SetReferenceManager method.</summary>
      [DispId(2)]
      new object ReferenceManager { [DispId(2)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

      /// <summary>SetWBConfigurationMgr method.</summary>
      [DispId(3)]
      new object WBConfigurationMgr { [DispId(3)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

      /// <summary>SetPmPartMgr method.</summary>
      [DispId(4)]
      new object PmPartMgr { [DispId(4)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

      /// <summary>InitializeMeshingState method.</summary>
      /// <param name="meshContext">Constant from MeshingContext</param>
      [DispId(5)]
      new void InitializeMeshingState([In] _MeshingContext meshContext);

      /// <summary>DeleteMeshingState method.</summary>
      /// <param name="meshContext">Constant from MeshingContext.</param>
      [DispId(6)]
      new void DeleteMeshingState([In] _MeshingContext meshContext);

      /// <summary>GetMeshingState method.</summary>
      /// <param name="meshContext">Constant from MeshingContext.</param>
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(7)]
      new IMeshingState GetMeshingState([In] _MeshingContext meshContext);

      /// <summary>Refresh method.</summary>
      /// <param name="configId">Configuration ID.</param>
      [DispId(8)]
      new bool Refresh([In] uint configId);

      /// <summary>SetConfigurationToNeedsMeshed method.</summary>
      /// <param name="configId">Configuration ID.</param>
      [DispId(9)]
      new void SetConfigurationToNeedsMeshed([In] uint configId);

      /// <summary>UpdateMeshingContext method.</summary>
      /// <param name="oldMeshContext">Old MeshingContext.</param>
      /// <param name="newMeshContext">New MeshingContext.</param>
      [DispId(10)]
      new void UpdateMeshingContext([In] _MeshingContext oldMeshContext, [In] _MeshingContext newMeshContext);

      /// <summary>isMeshingStateDefined method.</summary>
      /// <param name="meshContext">Constant from MeshingContext.</param>
      [DispId(11)]
      new bool isMeshingStateDefined([In] _MeshingContext meshContext);

      /// <summary>SetReferenceToNeedsMeshed method.</summary>
      [DispId(12)]
      new void SetReferenceToNeedsMeshed([In] ulong refId);

      /// <summary>SetReferenceListToNeedsMeshed method.</summary>
      /// <param name="refIdList">Array of Reference IDs.</param>
      [DispId(13)]
      new void SetReferenceListToNeedsMeshed([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl refIdList);

      /// <summary>SetReferenceToDirty method.</summary>
      /// <param name="refId">Reference set ID.</param>
      /// <param name="isDirty">Flag indicates whether the reference set is dirty.</param>
      [DispId(14)]
      new void SetReferenceToDirty([In] ulong refId, [In] bool isDirty = false);

      /// <summary>SetReferenceListToDirty method.</summary>
      /// <param name="refIdList">Array of Reference Ids.</param>
      /// <param name="isDirty">Flag indicates whether the reference set is dirty.</param>
      [DispId(15)]
      new void SetReferenceListToDirty([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl refIdList, [In] bool isDirty = false);

      /// <summary>DeleteReference method.</summary>
      /// <param name="refId">Reference set ID.</param>
      [DispId(16)]
      new void DeleteReference([In] ulong refId);

      /// <summary>DeleteReferenceList method.</summary>
      /// <param name="refIdList">Array of Reference Ids.</param>
      [DispId(17)]
      new void DeleteReferenceList([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl refIdList);

      /// <summary>SaveToFile method.</summary>
      /// <param name="fileName">Meshing State file for save to.</param>
      [DispId(18)]
      new void SaveToFile([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

      /// <summary>LoadFromFile method.</summary>
      /// <param name="fileName">Meshing State file to load from.</param>
      /// <param name="iRefManager">Reference manager object.</param>
      /// <param name="iConfigManager">Configuration manager object.</param>
      [DispId(19)]
      new void LoadFromFile([In] [MarshalAs(UnmanagedType.BStr)] string fileName, [In] [MarshalAs(UnmanagedType.IUnknown)] object iRefManager, [In] [MarshalAs(UnmanagedType.IUnknown)] object iConfigManager);

      /// <summary>SaveToStream method.</summary>
      /// <param name="pStream">Object that implements ISMPStream interface.</param>
      [DispId(20)]
      new void SaveToStream([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream);

      /// <summary>LoadFromStream method.</summary>
      /// <param name="pStream">Object that implements ISMPStream interface.</param>
      /// <param name="iRefManager">Reference manager object.</param>
      /// <param name="iCADManager">Configuration manager object.</param>
      [DispId(21)]
      new void LoadFromStream([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream, [In] [MarshalAs(UnmanagedType.IUnknown)] object iRefManager, [In] [MarshalAs(UnmanagedType.IUnknown)] object iCADManager);
    }

  /// <summary>
  /// Interface for one meshing state. Every member is redeclared with new, hiding the same member
  /// of _MeshingState. For calls through this interface, COM interop assigns method slots from this
  /// interface's own declaration order, so reordering, inserting or removing members here shifts
  /// the slot of every later member. The CoClass attribute makes `new IMeshingState()` create a
  /// _MeshingStateClass. DispIds are not contiguous: they jump from 32 to 50, and the extrude
  /// members 87 to 92 are declared before 80 to 86.
  /// </summary>
  [Guid("b10e9e0c-2e3a-4cca-8c33-2d76d4f72ca9")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FRestricted)]
    [CoClass(typeof(_MeshingStateClass))]
    public interface IMeshingState : _MeshingState
    {
      /// <summary>Reference manager object.</summary>
      [DispId(1)]
      new object ReferenceManager { [DispId(1)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

      /// <summary>WB configuration manager object.</summary>
      [DispId(2)]
      new object WBConfigurationMgr { [DispId(2)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

      /// <summary>Part manager object.</summary>
      [DispId(3)]
      new object PmPartMgr { [DispId(3)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

      /// <summary>Meshing context of the state.</summary>
      [DispId(4)]
      new _MeshingContext MeshingStateContext { [DispId(4)] [param: In] set; }

      /// <summary>InitializeMeshState method.</summary>
      [DispId(5)]
      new void InitializeMeshingState();

      /// <summary>Refresh method.</summary>
      /// <param name="updateType">UpdateStateType.</param>
      [DispId(6)]
      new bool Refresh([In] UpdateStateType updateType);

      /// <summary>Clear method.</summary>
      [DispId(7)]
      new void Clear();

      /// <summary>GetConfigurationState method.</summary>
      [DispId(8)]
      new _MeshingProcessState GetConfigurationState();

      /// <summary>SetConfigurationState method.</summary>
      /// <param name="meshState">Flag indicates the configuration state.</param>
      [DispId(9)]
      new void SetConfigurationState([In] _MeshingProcessState meshState);

      /// <summary>isConfigurationConnected method.</summary>
      [DispId(10)]
      new bool isConfigurationConnected();

      /// <summary>isReferenceInitialized method.</summary>
      [DispId(11)]
      new bool isReferenceInitialized([In] uint refId);

      /// <summary>isEntityListMeshed method.</summary>
      /// <param name="entityList">Array of Reference Ids.</param>
      [DispId(12)]
      new bool isEntityListMeshed([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl entityList);

      /// <summary>InitializeReference method.</summary>
      /// <param name="iRefId">Reference Id.</param>
      /// <param name="iPartId">Part Id of the reference.</param>
      [DispId(13)]
      new void InitializeReference([In] ulong iRefId, [In] ulong iPartId);

      /// <summary>DeleteReference method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(14)]
      new void DeleteReference([In] ulong refId);

      /// <summary>SetMessageInfo method.</summary>
      /// <param name="meshMsgInfo">MeshingMessageInfo.</param>
      [DispId(15)]
      new void SetMessageInfo([In] MeshingMessageInfo meshMsgInfo);

      /// <summary>GetMessageInfo method.</summary>
      /// <param name="numMsgInfo">Number of messages in list</param>
      /// <param name="meshMsgInfo">MeshingMessageInfo.</param>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DispId(16)]
      new void GetMessageInfo(out uint numMsgInfo, [In] [Out] IntPtr meshMsgInfo);

      /// <summary>GetMessageInfoByIndex method.</summary>
      /// <param name="index">Index in message list.</param>
      /// <returns>MeshingMessageInfo.</returns>
      [DispId(17)]
      new MeshingMessageInfo GetMessageInfoByIndex([In] uint index);

      /// <summary>GetNumberofMessageInfo method.</summary>
      /// <returns>Number of messages in list.</returns>
      [DispId(18)]
      new uint GetNumberofMessageInfo();

      /// <summary>ClearMessageInfo method.</summary>
      [DispId(19)]
      new void ClearMessageInfo();

      /// <summary>SetSuppressed method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(20)]
      new void SetSuppressed([In] ulong refId);

      /// <summary>SetUnSuppressed method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(21)]
      new void SetUnSuppressed([In] ulong refId);

      /// <summary>SetMeshed method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(22)]
      new void SetMeshed([In] ulong refId);

      /// <summary>SetNeedsMeshed method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(23)]
      new void SetNeedsMeshed([In] ulong refId);

      /// <summary>SetRefined method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(24)]
      new void SetRefined([In] ulong refId);

      /// <summary>SetNeedsRefined method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(25)]
      new void SetNeedsRefined([In] ulong refId);

      /// <summary>SetConnected method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(26)]
      new void SetConnected([In] ulong refId);

      /// <summary>SetNeedsConnected method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(27)]
      new void SetNeedsConnected([In] ulong refId);

      /// <summary>SetActive method.</summary>
      /// <param name="refId">Reference Id.</param>
      /// <param name="setFlag">Flag indicates the state is active or not.</param>
      [DispId(28)]
      new void SetActive([In] ulong refId, [In] bool setFlag = false);

      /// <summary>SetFailed method.</summary>
      /// <param name="refId">Reference Id.</param>
      /// <param name="setFlag">Flag indicates the state is failed or not.</param>
      [DispId(29)]
      new void SetFailed([In] ulong refId, [In] bool setFlag = false);

      /// <summary>SetDirty method.</summary>
      /// <param name="refId">Reference Id.</param>
      /// <param name="isDirty">Flag indicates the state is dirty or not.</param>
      [DispId(30)]
      new void SetDirty([In] ulong refId, [In] bool isDirty = false);

      /// <summary>SetDefeatured method.</summary>
      /// <param name="refId">Reference Id.</param>
      /// <param name="isDefeatured">Flag indicates the state is defeatured or not.</param>
      [DispId(31)]
      new void SetDefeatured([In] ulong refId, [In] bool isDefeatured = false);

      /// <summary>SetPartiallyDefeatured method.</summary>
      /// <param name="refId">Reference Id.</param>
      /// <param name="isPartialDefeatured">Flag indicates the state is partial defeatured or not.</param>
      [DispId(32)]
      new void SetPartiallyDefeatured([In] ulong refId, [In] bool isPartialDefeatured = false);

      /// <summary>isSuppressed method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(50)]
      new bool isSuppressed([In] ulong refId);

      /// <summary>isMeshed method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(51)]
      new bool isMeshed([In] ulong refId);

      /// <summary>isRefined method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(52)]
      new bool isRefined([In] ulong refId);

      /// <summary>isNeedsRefined method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(53)]
      new bool isNeedsRefined([In] ulong refId);

      /// <summary>isConnected method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(54)]
      new bool isConnected([In] ulong refId);

      /// <summary>isNeedsConnected method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(55)]
      new bool isNeedsConnected([In] ulong refId);

      /// <summary>isActive method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(56)]
      new bool isActive([In] ulong refId);

      /// <summary>isFailed method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(57)]
      new bool isFailed([In] ulong refId);

      /// <summary>isDirty method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(58)]
      new bool isDirty([In] ulong refId);

      /// <summary>isDefeatured method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(59)]
      new bool isDefeatured([In] ulong refId);

      /// <summary>isPartiallyDefeatured method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(60)]
      new bool isPartiallyDefeatured([In] ulong refId);

      /// <summary>hasMeshData method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(61)]
      new bool hasMeshData([In] ulong refId);

      /// <summary>UpdateConnectionObjectStates method.</summary>
      [DispId(70)]
      new void UpdateConnectionObjectStates([In] bool isTurnedOn);

      /// <summary>DeleteConnectionObject method.</summary>
      /// <param name="objKey">Unique key of the object.</param>
      [DispId(71)]
      new void DeleteConnectionObject([In] ulong objKey);

      /// <summary>SetConnectionObjectState mthod.</summary>
      /// <param name="objKey">Unique key of the object.</param>
      /// <param name="objState">Object state.</param>
      [DispId(72)]
      new void SetConnectionObjectState([In] ulong objKey, [In] global::Melmedex.Common.Interop.MelvirenMeshingDriver.ConnectionObjectState objState);

      /// <summary>GetConnectionObjectState method.</summary>
      /// <param name="objKey">Unique key of the object</param>
      [DispId(73)]
      new global::Melmedex.Common.Interop.MelvirenMeshingDriver.ConnectionObjectState GetConnectionObjectState([In] ulong objKey);

      /// <summary>GetActiveConfigurationState method.</summary>
      [DispId(74)]
      new _MeshingProcessState GetActiveConfigurationState();

      /// <summary>SetExtruded method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(87)]
      new void SetExtruded([In] ulong refId);

      /// <summary>SetNeedsExtruded method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(88)]
      new void SetNeedsExtruded([In] ulong refId);

      /// <summary>UpdateExtrudeObjectStates method.</summary>
      /// <param name="isTurnedOn">Indicates whether an extrusion data should be turned on or off.</param>
      [DispId(89)]
      new void UpdateExtrudeObjectStates([In] bool isTurnedOn);

      /// <summary>DeleteExtrudeObject method.</summary>
      /// <param name="objKey">Unique key of the object.</param>
      [DispId(90)]
      new void DeleteExtrudeObject([In] ulong objKey);

      /// <summary>SetExtrudeObjectState method.</summary>
      /// <param name="objKey">Unique key of the object.</param>
      /// <param name="objState">Object state.</param>
      [DispId(91)]
      new void SetExtrudeObjectState([In] ulong objKey, [In] global::Melmedex.Common.Interop.MelvirenMeshingDriver.ExtrudeObjectState objState);

      /// <summary>GetExtrudeObjectState method.</summary>
      /// <param name="objKey">Unique key of the object.</param>
      [DispId(92)]
      new global::Melmedex.Common.Interop.MelvirenMeshingDriver.ExtrudeObjectState GetExtrudeObjectState([In] ulong objKey);

      /// <summary>SaveToStream method.</summary>
      /// <param name="pStream">Object that implements ISMPStream interface.</param>
      [DispId(80)]
      new void SaveToStream([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream);

      /// <summary>LoadFromStream method.</summary>
      /// <param name="pStream">Object that implements ISMPStream interface.</param>
      /// <param name="iRefManager">Reference manager object.</param>
      /// <param name="iConfigManager">Configuration manager object.</param>
      /// <param name="version">Version of project</param>
      [DispId(81)]
      new void LoadFromStream([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream, [In] [MarshalAs(UnmanagedType.IUnknown)] object iRefManager, [In] [MarshalAs(UnmanagedType.IUnknown)] object iConfigManager, [In] uint version);

      /// <summary>LogMeshingStateInfo method.</summary>
      [DispId(82)]
      new void LogMeshingStateInfo();

      /// <summary>GetReferencesWithState method.</summary>
      /// <param name="inputId">Configuration or Part Id.</param>
      /// <param name="iState">Mesh or connection state.</param>
      /// <param name="listRefIds">List of reference Ids with the specified state.</param>
      [DispId(83)]
      new void GetReferencesWithState([In] uint inputId, [In] _MeshingProcessState iState, [In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl listRefIds, [In] uint topoType);

      /// <summary>isConfigurationExtruded method.</summary>
      [DispId(84)]
      new bool isConfigurationExtruded();

      /// <summary>isExtruded method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(85)]
      new bool isExtruded([In] ulong refId);

      /// <summary>isNeedsExtruded method.</summary>
      /// <param name="refId">Reference Id.</param>
      [DispId(86)]
      new bool isNeedsExtruded([In] ulong refId);
    }

    /// <summary>COM class of the meshing state.</summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("b10e9e0c-2e3a-4cca-8c33-2d76d4f72ca9")]
    public class _MeshingStateClass : IMeshingState
    {
      /// <summary>
      /// Declares only a setter and has no managed body. Assigning it hands the object to the
      /// native state as a raw IUnknown pointer. With no getter, code that needs this manager later
      /// must keep its own reference.
      /// </summary>
      [DispId(1)]
      public virtual extern object ReferenceManager { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

      /// <summary>
      /// Same write-only IUnknown pattern as ReferenceManager, under DispId 2.
      /// </summary>
      [DispId(2)]
      public virtual extern object WBConfigurationMgr { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

      /// <summary>
      /// Third write-only manager slot. Because the type is object, any value compiles, and only
      /// the native side receives and interprets the IUnknown.
      /// </summary>
      [DispId(3)]
      public virtual extern object PmPartMgr { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

      /// <summary>
      /// The enum value is passed in by value. With no getter, the context a state was given cannot
      /// be read back through this class.
      /// </summary>
      [DispId(4)]
      public virtual extern _MeshingContext MeshingStateContext { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] set; }

      /// <summary>
      /// Takes no context, unlike the engine's InitializeMeshingState. On this class the context
      /// only reaches the object through the MeshingStateContext setter above.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(5)]
      public virtual extern void InitializeMeshingState();

      /// <summary>
      /// The bool result comes straight from the native call. The UpdateStateType argument is
      /// passed through unchanged as its enum value.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(6)]
      public virtual extern bool Refresh([In] UpdateStateType updateType);

      /// <summary>
      /// Takes and returns nothing. A failing HRESULT from the native call surfaces as an exception
      /// from the interop layer rather than as a return code.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(7)]
      public virtual extern void Clear();

      /// <summary>
      /// Returns the configuration-level _MeshingProcessState. GetActiveConfigurationState (DispId
      /// 74) is a separate native entry point with the same return type.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(8)]
      public virtual extern _MeshingProcessState GetConfigurationState();

      /// <summary>
      /// Setter paired with GetConfigurationState; the process state value is passed in by value.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(9)]
      public virtual extern void SetConfigurationState([In] _MeshingProcessState meshState);

      /// <summary>
      /// Configuration-level query with no id argument, unlike isConnected, which takes a reference
      /// id.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(10)]
      public virtual extern bool isConfigurationConnected();

      /// <summary>
      /// Takes a uint reference id, while the other per-reference methods take ulong. Passing a
      /// ulong needs an explicit cast, which in an unchecked context keeps only the low 32 bits;
      /// for example, 0x1_0000_0005 becomes 5.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(11)]
      public virtual extern bool isReferenceInitialized([In] uint refId);

      /// <summary>
      /// The whole collection crosses as one interface pointer, so a single native call answers for
      /// all the ids it holds rather than one call per id.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(12)]
      public virtual extern bool isEntityListMeshed([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl entityList);

      /// <summary>
      /// Associates a reference id with a part id. Both are 64-bit here, whereas
      /// isReferenceInitialized checks with a 32-bit id.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(13)]
      public virtual extern void InitializeReference([In] ulong iRefId, [In] ulong iPartId);

      /// <summary>
      /// Deletes one reference on this state object. The engine has its own DeleteReference at
      /// DispId 16, which is a call on a different object.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(14)]
      public virtual extern void DeleteReference([In] ulong refId);

      /// <summary>
      /// Sends one MeshingMessageInfo to the native state as an [In] argument.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(15)]
      public virtual extern void SetMessageInfo([In] MeshingMessageInfo meshMsgInfo);

      /// <summary>
      /// Hidden from IntelliSense by EditorBrowsable(Never). The message count comes back through
      /// the out parameter. meshMsgInfo is a plain IntPtr passed by value, so the native side can
      /// only write into memory at that address; the caller must allocate and size that buffer and
      /// release it afterwards.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(16)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public virtual extern void GetMessageInfo(out uint numMsgInfo, [Out] IntPtr meshMsgInfo);

      /// <summary>
      /// Managed alternative to GetMessageInfo: it returns one MeshingMessageInfo per call for a
      /// given index, with no raw buffer to manage.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(17)]
      public virtual extern MeshingMessageInfo GetMessageInfoByIndex([In] uint index);

      /// <summary>
      /// Returns the message count as uint, the same type as the index taken by
      /// GetMessageInfoByIndex.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(18)]
      public virtual extern uint GetNumberofMessageInfo();

      /// <summary>
      /// Resets message info through its own entry point, DispId 19, separate from Clear at DispId
      /// 7.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(19)]
      public virtual extern void ClearMessageInfo();

      /// <summary>
      /// Suppression is toggled by two methods, SetSuppressed and SetUnSuppressed, instead of by a
      /// bool flag as in SetActive or SetDirty.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(20)]
      public virtual extern void SetSuppressed([In] ulong refId);

      /// <summary>
      /// Counterpart of SetSuppressed; isSuppressed (DispId 50) is the matching query.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(21)]
      public virtual extern void SetUnSuppressed([In] ulong refId);

      /// <summary>
      /// Meshed and needs-meshed are set through two separate methods with no flag. isMeshed
      /// queries one side, and no isNeedsMeshed query is declared here.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(22)]
      public virtual extern void SetMeshed([In] ulong refId);

      /// <summary>
      /// Per-reference form on the state. The engine exposes SetReferenceToNeedsMeshed and
      /// SetReferenceListToNeedsMeshed for the same purpose at engine level.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(23)]
      public virtual extern void SetNeedsMeshed([In] ulong refId);

      /// <summary>
      /// First of the refined pair. Its queries are isRefined and isNeedsRefined at DispIds 52 and
      /// 53.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(24)]
      public virtual extern void SetRefined([In] ulong refId);

      /// <summary>
      /// Second half of the refined pair; it also takes a ulong id and no flag.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(25)]
      public virtual extern void SetNeedsRefined([In] ulong refId);

      /// <summary>
      /// First of the connected pair, whose queries are isConnected and isNeedsConnected.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(26)]
      public virtual extern void SetConnected([In] ulong refId);

      /// <summary>
      /// Second half of the connected pair.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(27)]
      public virtual extern void SetNeedsConnected([In] ulong refId);

      /// <summary>
      /// Omitting setFlag passes false, so SetActive(id) sends false, not true; pass true
      /// explicitly to set the flag.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(28)]
      public virtual extern void SetActive([In] ulong refId, [In] bool setFlag = false);

      /// <summary>
      /// Same default as SetActive: SetFailed(42) is sent as SetFailed(42, false).
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(29)]
      public virtual extern void SetFailed([In] ulong refId, [In] bool setFlag = false);

      /// <summary>
      /// Default is false again, so SetDirty(id) without a flag sends isDirty = false.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(30)]
      public virtual extern void SetDirty([In] ulong refId, [In] bool isDirty = false);

      /// <summary>
      /// Defaults to false; isDefeatured (DispId 59) is the matching query.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(31)]
      public virtual extern void SetDefeatured([In] ulong refId, [In] bool isDefeatured = false);

      /// <summary>
      /// Kept as a flag separate from SetDefeatured, with its own query isPartiallyDefeatured.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(32)]
      public virtual extern void SetPartiallyDefeatured([In] ulong refId, [In] bool isPartialDefeatured = false);

      /// <summary>
      /// Queries start at DispId 50, after the setters end at 32. Each takes a ulong id and returns
      /// the native bool.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(50)]
      public virtual extern bool isSuppressed([In] ulong refId);

      /// <summary>
      /// Query counterpart of SetMeshed.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(51)]
      public virtual extern bool isMeshed([In] ulong refId);

      /// <summary>
      /// Query counterpart of SetRefined.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(52)]
      public virtual extern bool isRefined([In] ulong refId);

      /// <summary>
      /// Query counterpart of SetNeedsRefined.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(53)]
      public virtual extern bool isNeedsRefined([In] ulong refId);

      /// <summary>
      /// Query counterpart of SetConnected.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(54)]
      public virtual extern bool isConnected([In] ulong refId);

      /// <summary>
      /// Query counterpart of SetNeedsConnected.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(55)]
      public virtual extern bool isNeedsConnected([In] ulong refId);

      /// <summary>
      /// Query counterpart of the SetActive flag.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(56)]
      public virtual extern bool isActive([In] ulong refId);

      /// <summary>
      /// Query counterpart of the SetFailed flag.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(57)]
      public virtual extern bool isFailed([In] ulong refId);

      /// <summary>
      /// Query counterpart of the SetDirty flag.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(58)]
      public virtual extern bool isDirty([In] ulong refId);

      /// <summary>
      /// Query counterpart of the SetDefeatured flag.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(59)]
      public virtual extern bool isDefeatured([In] ulong refId);

      /// <summary>
      /// Query counterpart of the SetPartiallyDefeatured flag.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(60)]
      public virtual extern bool isPartiallyDefeatured([In] ulong refId);

      /// <summary>
      /// No setter for this flag is declared in this class, so it can only be read from managed
      /// code.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(61)]
      public virtual extern bool hasMeshData([In] ulong refId);

      /// <summary>
      /// Takes only a bool and no key, so it acts on the state as a whole rather than on one
      /// connection object.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(70)]
      public virtual extern void UpdateConnectionObjectStates([In] bool isTurnedOn);

      /// <summary>
      /// Connection objects are addressed by a ulong object key, not by a reference id.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(71)]
      public virtual extern void DeleteConnectionObject([In] ulong objKey);

      /// <summary>
      /// The state type is qualified with global:: so the name resolves from the root namespace and
      /// cannot be captured by a closer namespace or type with the same name.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(72)]
      public virtual extern void SetConnectionObjectState([In] ulong objKey, [In] global::Melmedex.Common.Interop.MelvirenMeshingDriver.ConnectionObjectState objState);

      /// <summary>
      /// Returns the ConnectionObjectState enum value held natively for the given key.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(73)]
      public virtual extern global::Melmedex.Common.Interop.MelvirenMeshingDriver.ConnectionObjectState GetConnectionObjectState([In] ulong objKey);

      /// <summary>
      /// Distinct from GetConfigurationState (DispId 8), although both return _MeshingProcessState.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(74)]
      public virtual extern _MeshingProcessState GetActiveConfigurationState();

      /// <summary>
      /// The stream crosses as an interface pointer, so the native side works on the caller's own
      /// stream object.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(80)]
      public virtual extern void SaveToStream([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream);

      /// <summary>
      /// Unlike the engine's LoadFromStream, this takes a uint version. The reference and
      /// configuration managers are passed again as IUnknown pointers, and because both are typed
      /// object, swapping them still compiles.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(81)]
      public virtual extern void LoadFromStream([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream, [In] [MarshalAs(UnmanagedType.IUnknown)] object iRefManager, [In] [MarshalAs(UnmanagedType.IUnknown)] object iConfigManager, [In] uint version);

      /// <summary>
      /// Takes and returns nothing; its whole effect happens on the native side.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(82)]
      public virtual extern void LogMeshingStateInfo();

      /// <summary>
      /// listRefIds is marked [In] but is an interface pointer, so the native side works on the
      /// caller's collection object itself. The caller must create the collection before the call
      /// and read the ids from it afterwards. inputId and topoType are both 32-bit.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(83)]
      public virtual extern void GetReferencesWithState([In] uint inputId, [In] _MeshingProcessState iState, [In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl listRefIds, [In] uint topoType);

      /// <summary>
      /// Configuration-level extrude query with no id, parallel to isConfigurationConnected.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(84)]
      public virtual extern bool isConfigurationExtruded();

      /// <summary>
      /// Per-reference extrude query; SetExtruded is its setter.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(85)]
      public virtual extern bool isExtruded([In] ulong refId);

      /// <summary>
      /// Per-reference query paired with SetNeedsExtruded.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(86)]
      public virtual extern bool isNeedsExtruded([In] ulong refId);

      /// <summary>
      /// First of the extrude pair. Like the other pairs it takes no flag, so the two states are
      /// chosen by which method is called.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(87)]
      public virtual extern void SetExtruded([In] ulong refId);

      /// <summary>
      /// Second half of the extrude pair.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(88)]
      public virtual extern void SetNeedsExtruded([In] ulong refId);

      /// <summary>
      /// Extrude counterpart of UpdateConnectionObjectStates: one bool and no key.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(89)]
      public virtual extern void UpdateExtrudeObjectStates([In] bool isTurnedOn);

      /// <summary>
      /// Extrude objects are addressed by ulong object key, like connection objects.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(90)]
      public virtual extern void DeleteExtrudeObject([In] ulong objKey);

      /// <summary>
      /// ExtrudeObjectState is qualified with global:: for the same root-namespace resolution as
      /// ConnectionObjectState.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(91)]
      public virtual extern void SetExtrudeObjectState([In] ulong objKey, [In] global::Melmedex.Common.Interop.MelvirenMeshingDriver.ExtrudeObjectState objState);

      /// <summary>
      /// Returns the ExtrudeObjectState enum value held natively for the key.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(92)]
      public virtual extern global::Melmedex.Common.Interop.MelvirenMeshingDriver.ExtrudeObjectState GetExtrudeObjectState([In] ulong objKey);
    }

    /// <summary>COM class of the global meshing state engine.</summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("e4f47854-6d3a-4221-baa9-d121c2e89639")]
    public class _MeshingStateEngineClass : IMeshingStateEngine
    {
      /// <summary>
      /// On the engine, Clear is DispId 1, whereas Clear on a state object is DispId 7.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1)]
      public virtual extern void Clear();

      /// <summary>
      /// Write-only like the state's ReferenceManager, but at DispId 2 rather than 1.
      /// </summary>
      [DispId(2)]
      public virtual extern object ReferenceManager { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

      /// <summary>
      /// Write-only IUnknown setter at DispId 3 on the engine.
      /// </summary>
      [DispId(3)]
      public virtual extern object WBConfigurationMgr { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

      /// <summary>
      /// Write-only IUnknown setter at DispId 4 on the engine.
      /// </summary>
      [DispId(4)]
      public virtual extern object PmPartMgr { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

      /// <summary>
      /// Context-keyed counterpart of the state's parameterless InitializeMeshingState; the context
      /// value is passed by value.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(5)]
      public virtual extern void InitializeMeshingState([In] _MeshingContext meshContext);

      /// <summary>
      /// Context-keyed removal on the engine.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(6)]
      public virtual extern void DeleteMeshingState([In] _MeshingContext meshContext);

      /// <summary>
      /// The result is marshaled as an interface pointer and wrapped as IMeshingState, so calls on
      /// it go to the native state for that context through the IMeshingState slot layout.
      /// isMeshingStateDefined lets a caller test a context first.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(7)]
      [return: MarshalAs(UnmanagedType.Interface)]
      public virtual extern IMeshingState GetMeshingState([In] _MeshingContext meshContext);

      /// <summary>
      /// Engine Refresh takes a uint configuration id and returns bool, unlike the state's Refresh,
      /// which takes an UpdateStateType.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(8)]
      public virtual extern bool Refresh([In] uint configId);

      /// <summary>
      /// Configuration-wide counterpart of SetReferenceToNeedsMeshed, keyed by a uint configuration
      /// id.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(9)]
      public virtual extern void SetConfigurationToNeedsMeshed([In] uint configId);

      /// <summary>
      /// Both context values are passed in, old first and new second; swapping them still compiles
      /// because they share one type.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(10)]
      public virtual extern void UpdateMeshingContext([In] _MeshingContext oldMeshContext, [In] _MeshingContext newMeshContext);

      /// <summary>
      /// Bool test for a context, usable before calling GetMeshingState.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(11)]
      public virtual extern bool isMeshingStateDefined([In] _MeshingContext meshContext);

      /// <summary>
      /// Single-id form. SetReferenceListToNeedsMeshed takes many ids in one IAnsUINTColl.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(12)]
      public virtual extern void SetReferenceToNeedsMeshed([In] ulong refId);

      /// <summary>
      /// One interface pointer carries the whole list, so a single call covers all the ids in it.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(13)]
      public virtual extern void SetReferenceListToNeedsMeshed([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl refIdList);

      /// <summary>
      /// Omitting isDirty passes false, so SetReferenceToDirty(9) is sent as (9, false).
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(14)]
      public virtual extern void SetReferenceToDirty([In] ulong refId, [In] bool isDirty = false);

      /// <summary>
      /// List form with the same false default for isDirty.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(15)]
      public virtual extern void SetReferenceListToDirty([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl refIdList, [In] bool isDirty = false);

      /// <summary>
      /// Engine-level delete of one id; a state object has its own DeleteReference at DispId 14.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(16)]
      public virtual extern void DeleteReference([In] ulong refId);

      /// <summary>
      /// List form of DeleteReference, taking the ids as one collection pointer.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(17)]
      public virtual extern void DeleteReferenceList([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl refIdList);

      /// <summary>
      /// The file name is marshaled as a BSTR, which the interop layer allocates for the call and
      /// frees afterwards.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(18)]
      public virtual extern void SaveToFile([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

      /// <summary>
      /// Loading also takes the reference and configuration managers as IUnknown pointers, in that
      /// order. Passing them swapped still compiles because both are typed object.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(19)]
      public virtual extern void LoadFromFile([In] [MarshalAs(UnmanagedType.BStr)] string fileName, [In] [MarshalAs(UnmanagedType.IUnknown)] object iRefManager, [In] [MarshalAs(UnmanagedType.IUnknown)] object iConfigManager);

      /// <summary>
      /// Stream counterpart of SaveToFile; the stream crosses as an interface pointer.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(20)]
      public virtual extern void SaveToStream([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream);

      /// <summary>
      /// Takes the managers in the same order as LoadFromFile. Unlike the state's LoadFromStream,
      /// it takes no version number.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(21)]
      public virtual extern void LoadFromStream([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream, [In] [MarshalAs(UnmanagedType.IUnknown)] object iRefManager, [In] [MarshalAs(UnmanagedType.IUnknown)] object iCADManager);
    }

#pragma warning restore CS1591
}
