/*
 * Declares IAGMEvents in Melmedex.Common.Interop.AGApplet, the same namespace as IAnsFeatureMgr
 * written as nested blocks, as the managed view of a COM dual interface. Every member is a
 * read-only property returning an AnsCoreObjects.IAnsDelegate, so callers read a property by name
 * to get the IAnsDelegate the native object exposes under that name. No member carries a DispId,
 * and calls from .NET go through vtable slots that follow declaration order. Adding, removing or
 * reordering a member therefore shifts every later slot, and each later call would reach the wrong
 * native entry. Members must stay in step with the native interface one for one.
 */
using System.Runtime.InteropServices;

namespace Melmedex
{
    namespace Common
    {
        namespace Interop
        {
            namespace AGApplet
            {
                /// <summary>
                /// The GUID must match the IID the native object answers to in QueryInterface.
                /// GuidAttribute, ComImportAttribute and InterfaceTypeAttribute are the same
                /// attributes written as Guid, ComImport and InterfaceType on IAnsFeatureMgr.
                /// </summary>
                [GuidAttribute("effe2c4c-03b8-4fce-bc9f-483b26e00998"),
                ComImportAttribute()]
                [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
                public interface IAGMEvents
                {
                    /// <summary>
                    /// Each getter carries only a return attribute. UnmanagedType.Interface hands
                    /// back the native pointer as the typed IAnsDelegate rather than as a
                    /// late-bound IDispatch object, as IAnsFeatureMgr does, so IAnsDelegate members
                    /// can be called on the result directly.
                    /// </summary>
                    AnsCoreObjects.IAnsDelegate OnTreeviewUpdate { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnSelectionChange { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnContextMenu { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnUpdateStatusbar { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnUpdateYesNoDialogBar { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnSketchUpdate { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnPreferencesChange { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    /// <summary>
                    /// OnGridOn and OnGridOff are separate slots with OnActivePlaneChanged between
                    /// them. Moving them together to group related names would shift those slots
                    /// and break the binding.
                    /// </summary>
                    AnsCoreObjects.IAnsDelegate OnGridOn { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnActivePlaneChanged { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnGridOff { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnUpdateFeatureSketchChildren { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnButtonCheck { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnToolboxClear { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnToolboxRefresh { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    /// <summary>
                    /// The ON and OFF suffixes are capitalized as declared, and C# member names are
                    /// case-sensitive, so code that reads these two must match them exactly.
                    /// </summary>
                    AnsCoreObjects.IAnsDelegate OnCursorWaitON { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnCursorWaitOFF { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnSplitTextUpdate { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnKeyUp { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnMouseButtonDown { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnToggleSelection { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnSaveCheck { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnUndoRedoButtons { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnCutCopyPasteState { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnChange { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnListviewActivateProp { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnDimEditNameValue { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnUpdateUnitStatus { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnToggleUnitsMenu { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnAddIcon { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnViewButtonChange { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnDMAbort { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnListviewRefresh { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnListviewReset { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnReloadParamTable { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnFileBrowserOpen { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnRedefineSlicePlanes { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnCritSelviewRefresh { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnRaiseProjectWindow { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnStateChange { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnFileSave { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnQueueFileForPostDMStopRemoval { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnAllowDMProcessTermination { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    /// <summary>
                    /// The five OnParameter members hold consecutive slots. A new parameter-related
                    /// member goes after the last slot, not inside this run, so that every later
                    /// slot stays fixed.
                    /// </summary>
                    AnsCoreObjects.IAnsDelegate OnParameterCreated { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnParameterChanged { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnParameterRenamed { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnParameterSetComment { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnParameterRemoved { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnCloseDM { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnSaveProject { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    /// <summary>
                    /// This member and UnRegisterDMImportFile, LogDM_WB1_Exit, PublishMessage and
                    /// ResetIconAndObjectState lack the On prefix. They are declared the same way
                    /// as every other member, as IAnsDelegate getters with an Interface return.
                    /// </summary>
                    AnsCoreObjects.IAnsDelegate RegisterDMImportFile { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnBusyStateChange { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnGetUserFolderPath { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnGetPermanentFilesFolderPath { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnRefreshInput { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnDoesDMNeedRefresh { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnCleanUpGeometryCell { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    /// <summary>
                    /// UnRegisterDMImportFile is not adjacent to RegisterDMImportFile. Its
                    /// position, between OnCleanUpGeometryCell and OnGetGeometryCellPreference, is
                    /// what sets its slot.
                    /// </summary>
                    AnsCoreObjects.IAnsDelegate UnRegisterDMImportFile { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnGetGeometryCellPreference { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnGetWb2TemporaryFolder { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnSetDMUnitInAddin { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate LogDM_WB1_Exit { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate PublishMessage { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate OnSetGeometryFile { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    AnsCoreObjects.IAnsDelegate ResetIconAndObjectState { [return: MarshalAs(UnmanagedType.Interface)] get; }
                    /// <summary>
                    /// This is the last slot. A new member can be appended after it without moving
                    /// any existing slot, but only if the native interface grows at its end the
                    /// same way.
                    /// </summary>
                    AnsCoreObjects.IAnsDelegate OnGetWbICEngineCellPreference { [return: MarshalAs(UnmanagedType.Interface)] get; }
                }
            }
        }
    }
}
