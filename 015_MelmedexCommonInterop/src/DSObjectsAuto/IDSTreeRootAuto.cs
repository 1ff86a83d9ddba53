/*
 * Declares a managed view of a native COM object whose members take and return numeric object ids
 * and VARIANT or IDispatch values. The members cover lookup, creation, copy, move and delete of
 * tree objects, tracking of an active set, clipboard operations, parameter handling and
 * imported-assembly queries. No managed code runs here: every member is an InternalCall stub on a
 * ComImport interface, so the runtime forwards each call to the native object. Because the
 * interface is dual, early-bound callers reach members by their position in this declaration,
 * while late-bound callers use the DispId values. Both the member order and the ids must therefore
 * match the native type library.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using Melmedex.Common.Interop.idlDSLibrary;
    using Melmedex.Common.Interop.ModelAssembly;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface id that the runtime asks the native object for when a wrapper is
    /// cast to this type, so it must not change. As a dual interface, the vtable starts with the
    /// three IUnknown slots and the four IDispatch slots. The ID getter is therefore slot 7
    /// (zero-based), the Class getter slot 8, and so on down the file. A property adds its getter,
    /// then its setter, as consecutive slots. Inserting, removing or reordering any member shifts
    /// every later slot and sends early-bound calls to the wrong native method.
    /// </summary>
    [Guid("79f7d1cf-554a-4caa-b8e7-0d232289d5ac"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSTreeRootAuto
    {
        /// <summary>
        /// ID and Class come back as signed int, while most methods below take ids as uint, so
        /// callers must convert between the two.
        /// </summary>
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        /// <summary>
        /// Marshalled as a VARIANT, so the caller gets a boxed object whose runtime type depends on
        /// what the native side put in the variant, and it must cast before use.
        /// </summary>
        [DispId(10)]
        object Projects { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(11)]
        object Branches { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// Takes the id as uint and returns a VARIANT. Any failure the native side reports as an
        /// HRESULT surfaces as a managed exception, because the signature keeps the default HRESULT
        /// translation.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetObject([In] uint ulId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetFirstBranch([In] uint ulId);
        /// <summary>
        /// Takes two ids, the object to copy and the new parent, both uint, in that order. Swapping
        /// them still compiles, because the two parameters have the same type.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object CopyObject([In] uint objId, [In] uint newParentId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void DeleteObject([In] uint ulId);
        /// <summary>
        /// A managed object passed here is exposed to the native side through IDispatch, and the
        /// result comes back as an IDispatch wrapper rather than a VARIANT.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object NewAssemblyBranch([In, MarshalAs(UnmanagedType.IDispatch)] object pAsmDisp);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object NewEmptyBranch([In] uint ulParentId);
        /// <summary>
        /// Name has both a getter and a setter, so it takes two consecutive vtable slots, getter
        /// first, and both share DispId 0x12.
        /// </summary>
        [DispId(0x12)]
        string Name { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        void MoveObject([In] uint objectId, [In] uint parentId);
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanParent([In] uint childId, [In] uint parentId);
        [DispId(0x19)]
        object ActiveObjects { [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x1a)]
        object ActiveObjectIDs { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x1b)]
        object ActiveBranches { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Typed as int, not as a collection, unlike the ActiveObjects-style properties above it.
        /// </summary>
        [DispId(0x1c)]
        int SelectedObjects { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] get; }
        /// <summary>
        /// The ref parameter with [In] restricts marshalling to the caller-to-callee direction, so
        /// changes the native side makes to the variant are not copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        void AddActiveObject([In, MarshalAs(UnmanagedType.Struct)] ref object activeObject);
        [DispId(30)]
        object FirstActiveObject { [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// Declared as a method rather than a property because it takes an argument. Its input is a
        /// VARIANT of the same shape FirstActiveObject returns, so a returned value can be passed
        /// straight back in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_NextActiveObject([In, MarshalAs(UnmanagedType.Struct)] ref object pVal);
        /// <summary>
        /// The ID-based counterpart of the pair above uses int here and in get_NextActiveObjectID,
        /// while LastActiveObjectID below is uint.
        /// </summary>
        [DispId(0x20)]
        int FirstActiveObjectID { [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] [param: In] set; }
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        int get_NextActiveObjectID([In] int pVal);
        /// <summary>
        /// Takes the id as a BSTR string passed by ref, not as a number, so numeric ids must be
        /// formatted as text before the call.
        /// </summary>
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)]
        void AddActiveObjectID([In, MarshalAs(UnmanagedType.BStr)] ref string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        void ClearActiveObjects();
        [DispId(0x24)]
        object FirstActiveBranch { [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(0x25)]
        object AllObjects { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(0x26)]
        object LastActiveObject { [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(0x27)]
        uint LastActiveObjectID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        bool CanDelete([In] uint objId);
        /// <summary>
        /// The Can/Do pairs that follow (delete, copy, paste, cut, move and later reorder) pass the
        /// item list as a VARIANT. The checking method and the acting method for the same operation
        /// accept the same argument shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        bool CanDeleteItems([In, MarshalAs(UnmanagedType.Struct)] object pObjectList);
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteItems([In, MarshalAs(UnmanagedType.Struct)] object pObjectList);
        /// <summary>
        /// Takes a signed int id and has DispId 0x3f, yet it is declared between 0x33 and 0x34. Its
        /// vtable slot follows declaration order while late-bound calls use 0x3f, so neither the
        /// slot nor the id can be moved independently.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
        void DeleteItem([In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        bool CanCopyItems([In, MarshalAs(UnmanagedType.Struct)] object pObjectList);
        /// <summary>
        /// Unlike CanCopyItems, this method takes no list, so the items it acts on come from state
        /// held by the native object.
        /// </summary>
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
        void CopySelectedItems();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
        bool CanPasteItems([In] uint targetID, [In, MarshalAs(UnmanagedType.Struct)] object pObjectList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
        void PasteItems([In] uint targetID, [In, MarshalAs(UnmanagedType.Struct)] object pObjectList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        bool CanCutItems([In, MarshalAs(UnmanagedType.Struct)] object pObjectList);
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)]
        void CutSelectedItems();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
        bool CanMoveItems([In] uint targetID, [In, MarshalAs(UnmanagedType.Struct)] object pObjectList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        void MoveItems([In] uint targetID, [In, MarshalAs(UnmanagedType.Struct)] object pObjectList);
        /// <summary>
        /// The enum travels as its underlying integer value, so values the native side adds that
        /// have no member in DSClipboardOption still arrive, just unnamed.
        /// </summary>
        [DispId(60)]
        DSClipboardOption ClipboardOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }
        [DispId(0x3d)]
        uint ZeroIndexActiveObjectID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }
        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)]
        void CleanDSDB([In] uint startId);
        /// <summary>
        /// Reports its answer through the out parameter rather than a return value. A bool on a COM
        /// interface marshals by default as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)]
        void IsSourceOrTargetSolving([In] uint targetId, [MarshalAs(UnmanagedType.IDispatch), In] object pITree, out bool isSolving);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
        void IsClosestAnswerSetSolving([In] uint objId, out bool isSolving);
        [DispId(0x42)]
        uint ActiveSolveProcessSettingsSourceId { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)] get; [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The get_ prefix with a parameter makes this an ordinary method to C#, so it cannot be
        /// used with property syntax.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_RelatedBranches([In] uint idRelative);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)]
        bool IsObjectBusy([In] uint objectID);
        [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsDBBusy();
        /// <summary>
        /// A set-only property, so it takes a single vtable slot. Its current value cannot be read
        /// back through this interface; the same holds for GeometryUpdatingId and
        /// GeometryUpdateWithMesh.
        /// </summary>
        [DispId(70)]
        bool GeometryUpdating { [DispId(70), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x47)]
        object StateEngineObject { [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// CreateCADParameter below has an identical signature under a different DispId, so
        /// choosing the wrong one compiles without warning. Both take the class, dispatch and
        /// parent ids as signed int.
        /// </summary>
        [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateParameter([In] int classid, [In] int dispid, [In] int parentID, [In, MarshalAs(UnmanagedType.Struct)] object val);
        /// <summary>
        /// Unlike CreateParameter, the value is a plain double, and the three ids are uint.
        /// </summary>
        [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateTableParameter([In] uint conductor1ID, [In] uint conductor2ID, [In] uint resultTableID, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateCADParameter([In] int classid, [In] int dispid, [In] int parentID, [In, MarshalAs(UnmanagedType.Struct)] object val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetObjectByName([In, MarshalAs(UnmanagedType.BStr)] string name);
        [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveParameter([In, MarshalAs(UnmanagedType.IDispatch)] object parameter);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4d)]
        void RefreshParameters([In, MarshalAs(UnmanagedType.IDispatch)] object parameterSet);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e)]
        void RefreshAllParameters();
        [DispId(0x4f), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTableParameter([In] uint resultTableID, [In] uint index1, [In] uint index2);
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)]
        bool HasLicenseConflicts();
        [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CollectParameters([In] uint objectId);
        [DispId(0x52)]
        uint GeometryUpdatingId { [DispId(0x52), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)]
        void RefreshCADParameters([In, MarshalAs(UnmanagedType.IDispatch)] object piParamSet, [In] int lParentId);
        [DispId(0x54)]
        object FirstActiveModel { [DispId(0x54), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// The three uint arguments precede three bool flags. Every flag marshals as VARIANT_BOOL,
        /// and a misordered flag is not caught at compile time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x55)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateNewAnalysisBranch([In] uint ulModelId, [In] uint ulPhysicsType, [In] uint ulAnalysisType, [In] bool vbIsMultiphysics, [In] bool vbIsAcousticMultiphysics, [In] bool vbHasUpstreamEnvironment);
        [DispId(0x56), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object FilterParameters([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamMgr, [In] uint ulModelId);
        /// <summary>
        /// The Attach methods in this group, together with AttachCaptionInfo further down, share
        /// one signature taking an IDispatch. They differ only by DispId and slot, so the method
        /// name alone selects what the native side attaches.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)]
        void AttachUnitSystemInfo([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamItf);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x58)]
        void AttachUnitTypeInfo([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamItf);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x59)]
        void AttachUnitStringInfo([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamItf);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
        void AttachAngularVelocityInfo([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamItf);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)]
        void AttachAngleUnitsInfo([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamItf);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5c)]
        void UseInputParameterValues([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamSetItf);
        [DispId(0x5d), MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateInputParameters([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamSetItf);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5e)]
        void UpdateOutputParameters([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamSetItf);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5f)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateNewChart([In] uint ulModelId);
        [DispId(0x60)]
        bool SelectingObjects { [DispId(0x60), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60)] [param: In] set; }
        [DispId(0x61), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDefaultSolveHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispModel);
        [DispId(0x62)]
        DSSolveProcessSiteType DefaultSolveProcessSiteType { [DispId(0x62), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x63)]
        object MessageDatabase { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x63)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(100)]
        bool GeometryUpdateWithMesh { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] [param: In] set; }
        /// <summary>
        /// Both accessors marshal the value as IDispatch. A managed object assigned here is exposed
        /// to the native side through IDispatch.
        /// </summary>
        [DispId(0x65)]
        object ParameterSetItf { [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        void UpdatingGeometryConfiguration([In] uint ulPrototypeGroupId, [In] bool newVal);
        [DispId(0x67)]
        bool ParametersInDifferentUnitSystem { [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x68)]
        bool ParametersInDifferentAngularVelocity { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] get; }
        [DispId(0x69)]
        bool ParametersInDifferentAngleUnits { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)]
        void AttachCaptionInfo([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamItf);
        /// <summary>
        /// Read-only. The native side alone decides the returned uint; this interface gives no way
        /// to reserve it.
        /// </summary>
        [DispId(0x6b)]
        uint NextAvailableId { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        void RemoveCADParameters([In] uint ulModelID);
        [DispId(0x6d)]
        bool DuplicateWithoutResults { [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsFilteringEnabled();
        [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanCopySelectedItemsToClipboard();
        [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall)]
        bool CopySelectedItemsToClipboard();
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPasteItemsFromClipboard();
        [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall)]
        bool PasteItemsFromClipboard();
        /// <summary>
        /// Returns the found object id as uint. The two bool flags select search direction and case
        /// sensitivity, in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)]
        uint FindObjectByString([In, MarshalAs(UnmanagedType.BStr)] string findStr, [In] bool searchUp, [In] bool vbCaseSensitive);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
        void ApplyFilterBasedOnEnvironments([In] bool vbAddEnvironment, [In] bool vbNotifyChange);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)]
        bool HasValidLicenseForSpatiallyVarryingloads([In] int iAnalysisType);
        /// <summary>
        /// Both results come back through out parameters, the section id as uint and its kind as a
        /// DSTreeSectionType value.
        /// </summary>
        [DispId(0x7a), MethodImpl(MethodImplOptions.InternalCall)]
        void GetObjectTreeSection([In] uint idInputObject, out uint idTreeSectionId, out DSTreeSectionType eTreeSectionType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_RelativeByClsId([In] uint iObjId, [In] uint iClsId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)]
        bool IsBetaKeyOn();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e)]
        void CheckOutACLEIfAvailable();
        [DispId(0x7f), MethodImpl(MethodImplOptions.InternalCall)]
        void CheckInACLE();
        [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall)]
        void CheckACLEAvailability();
        [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall)]
        void pushMessageForTime();
        /// <summary>
        /// The message goes as a BSTR, with an int format selector and the uint id of the object it
        /// concerns.
        /// </summary>
        [DispId(130), MethodImpl(MethodImplOptions.InternalCall)]
        void AddMessage([In, MarshalAs(UnmanagedType.BStr)] string bsMessage, [In] int iFormatType, [In] uint idObj);
        [DispId(0x83), MethodImpl(MethodImplOptions.InternalCall)]
        bool FilteringIsPropertySupported([In, MarshalAs(UnmanagedType.BStr)] string bsPropName, [In, MarshalAs(UnmanagedType.BStr)] string bsClassName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x84)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateNewSimplorerPin([In] uint ulModelId, [In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [DispId(0x85), MethodImpl(MethodImplOptions.InternalCall)]
        bool FilteringIsObjectSupported([In] uint idObj);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x86)]
        void SetContactDefaultSettingPreferences();
        [DispId(0x87), MethodImpl(MethodImplOptions.InternalCall)]
        void CleanImportedData([In] uint startId);
        [DispId(0x88), MethodImpl(MethodImplOptions.InternalCall)]
        bool FilteringIsObjectClassSupported([In, MarshalAs(UnmanagedType.BStr)] string bsClassName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x89)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddGeneralLoad([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] int parentId);
        [DispId(0x8a)]
        bool DuplicateWithoutParameters { [DispId(0x8a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x8a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x8b)]
        bool DuplicateWithoutGeometry { [DispId(0x8b), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8b)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(140)]
        void SetIntelligentName([In] uint objectId, [In] uint relativeId, [In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] bool vbEnsureUnique);
        /// <summary>
        /// Returns void, so any result can only reach the caller through the IDSListWrapper passed
        /// in, which is marshalled as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d)]
        void get_ItemsUsingCoordinateSystem([In] uint coordsysId, [In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper CSList);
        [DispId(0x8e), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteGroupandChildren();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8f)]
        void SetResultDefaultSettingPreferences();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x90)]
        void fireObjProcessingStateEvent(uint eventType, bool bStarted);
        /// <summary>
        /// The result is an IAnsBSTRColl, the same interface type the next method accepts, so it
        /// can be passed directly into GetImportedSourceAssemblyDisplayNames.
        /// </summary>
        [DispId(0x91), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl GetImportedSourceAssemblyInternalNames();
        [DispId(0x92), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl GetImportedSourceAssemblyDisplayNames([In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl InternalNameColl);
        [DispId(0x93), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl GetImportedAssemblySourceNames([In] ModelAssemblyInputSourceType sourceType);
        /// <summary>
        /// The int count returned here has the same type as the numCopies argument of
        /// GetImportedSourceAssemblyInternalName, so the two calls line up by signature.
        /// </summary>
        [DispId(0x94), MethodImpl(MethodImplOptions.InternalCall)]
        int GetNumCopiesForImportedAssemblySource([In, MarshalAs(UnmanagedType.BStr)] string bsSource);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x95)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetImportedSourceAssemblyInternalName([In, MarshalAs(UnmanagedType.BStr)] string bsSource, [In] int numCopies);
        [DispId(150), MethodImpl(MethodImplOptions.InternalCall)]
        void KeepObjectDeleteChildren([In] uint newVal);
        [DispId(0x97), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanRename([In] uint objId);
        /// <summary>
        /// CanGroup carries no DispId on either the property or its accessors. Early-bound calls
        /// still reach it through its two vtable slots, getter then setter, placed between
        /// CanRename and AnalyticsObjects.
        /// </summary>
        bool CanGroup { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x98)]
        object AnalyticsObjects { [DispId(0x98), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(0x99), MethodImpl(MethodImplOptions.InternalCall)]
        void DoEKMExtractionToFiles([MarshalAs(UnmanagedType.BStr)] string bsFilePath, bool vbUseExternalFilePath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9c)]
        void CleanCondensedGeometry([In] uint startId);
        [DispId(0x9d), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteObjectRequestedByWB2([In] uint ulId);
        [DispId(0x9e)]
        bool IsMeshSelectionDialogOpen { [DispId(0x9e), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x9e), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9f)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object PromoteToNamedSelection();
        /// <summary>
        /// Has no DispId attribute. Its position between PromoteToNamedSelection and the 0xa0
        /// method fixes its vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PasteItem([In] uint targetID, [In] uint sourceID);
        [DispId(0xa0), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl GetImportedAssemblySourceNamesWithTransformType([In] ModelAssemblyInputSourceType sourceType, [In] ModelAssemblerTransformType transformType);
        /// <summary>
        /// DispId 0xa2 is declared before 0xa1, so the vtable order of this pair is the reverse of
        /// its DispId order, and both must be kept as they stand.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa2)]
        bool CanReorderItems([In] uint targetID, [In, MarshalAs(UnmanagedType.Struct)] object pObjectList);
        [DispId(0xa1), MethodImpl(MethodImplOptions.InternalCall)]
        void ReorderItems([In] uint targetID, [In, MarshalAs(UnmanagedType.Struct)] object pObjectList);
        /// <summary>
        /// A single bool argument selects whether queuing starts or stops, so a matching call with
        /// the opposite value is needed to reach the other state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa3)]
        void QueueEvents([In] bool bBeginQueue);
        [DispId(0xa4)]
        int BrowserOnlyMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa4)] [param: In] set; }
        [DispId(0xa5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object PromoteToExtFaceNamedSelection();
        /// <summary>
        /// Unlike PromoteToNamedSelection, this variant takes a uint id and returns an IAnsUINTColl
        /// of ids rather than an IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsUINTColl PromoteToNamedSelection2([In] uint newVal);
        [DispId(0xa7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsUINTColl PromoteToExtFaceNamedSelection2([In] uint objectId);
        /// <summary>
        /// Takes an IAnsUINTColl of ids, where CleanDSDB takes a single starting id.
        /// </summary>
        [DispId(0xa8), MethodImpl(MethodImplOptions.InternalCall)]
        void CleanDSDB2([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl idList);
        /// <summary>
        /// Has no DispId attribute, so only its vtable slot between CleanDSDB2 and the 0xa9 method
        /// binds it for early-bound calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateParametersUsingMaterial();
        [DispId(0xa9), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSelectedObjectAssociatedWithAnySolvedCondensedPart();
        [DispId(0xaa), MethodImpl(MethodImplOptions.InternalCall)]
        void SetEngineeringModelPreferences();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xab)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsUINTColl PromoteToCoordinateSystem([In] uint newVal);
        /// <summary>
        /// This is the last slot. A member declared after it gets the next slot without moving any
        /// earlier ones, which is the only place a member can be added without shifting existing
        /// slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xac)]
        bool CanAddTreeGroupingFolder([In] uint objectId);
    }
}
