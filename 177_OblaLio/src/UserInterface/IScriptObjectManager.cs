/*
 * Declares the registry of script objects and smart variables. It covers lookup by name or Guid,
 * renaming with optional rewriting of a script string, loading and completion of referenced
 * persisted objects, and get-or-create factories for master, occurrence, feature and script smart
 * variables. The get-or-create methods come in parallel overloads taking an evaluation, a
 * selection point or a smart-variable object, so a caller can start from whichever it holds. Added
 * smart variables are announced through two events.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IScriptObjectManager
    {
        event SmartVariableAddedEvent SmartVariableAdded;
        event EventHandler<IMasterSmartVariable> MasterSmartVariableAdded;
        /// <summary>
        /// No setter is declared, so callers can only read this unsigned 64-bit value.
        /// </summary>
        ulong UpdateState { get; }
        bool ConvertBeams { get; set; }
        void UnbindAll();
        void ClearEvalFeatureMap();
        void AddExternalSearch(ISearchCharacteristic characteristic, Type type);
        void AddExternalRefinement(IRefineCharacteristic characteristic, Type type);
        void AddCustomRefinement(IRefineCharacteristic characteristic, Type type);
        void RemoveScriptObject(IScriptObject obj);
        /// <summary>
        /// Only smartVariable is required; force defaults to false, and checkMatch and fireEvent
        /// both default to true.
        /// </summary>
        void AddSmartVariable(OblaLio.ISmartVariable smartVariable, bool force = false, bool checkMatch = true, bool fireEvent = true);
        bool RenameScriptObject(IScriptObject obj, string newName);
        /// <summary>
        /// The ref overload lets the implementation rewrite the caller's script text as part of the
        /// rename; both overloads report the outcome as a bool.
        /// </summary>
        bool RenameScriptObject(IScriptObject obj, string newName, ref string script);
        void LoadObjectsWithRename(ICollection<IScriptObject> objs, ref string script);
        /// <summary>
        /// The ref variant above may rewrite the script in place, while this one returns the
        /// old-to-new names through an out dictionary, which C# requires to be assigned on every
        /// normal return.
        /// </summary>
        void LoadObjectsWithRename(ICollection<IScriptObject> objs, out Dictionary<string, string> nameChanges);
        bool LoadInternalObjects(IEnumerable<IPersistedScriptObject> var);
        ICollection<IScriptObject> GetAllScriptObjects();
        ICollection<IPersistedScriptObject> GetAllReferencedObjects(IEnumerable<IPersistedScriptObject> objs);
        /// <summary>
        /// GetAllReferencedObjects returns a collection, whereas this method receives a mutable
        /// HashSet, a shape that lets it add entries to the caller's set directly.
        /// </summary>
        void CompleteReferencedObjects(HashSet<IPersistedScriptObject> objs);
        void UnbindTemp();
        void LogCreated(Guid infoId, ICollection<OblaLio.IEvaluation> created);
        /// <summary>
        /// The redirect maps any object to a name; GetRedirectedSmartVariableName takes the same
        /// object type.
        /// </summary>
        void AddNameRedirect(Func<object, string> redirect);
        string GetRedirectedSmartVariableName(object obj);
        IScriptObject CreateCommandInfo();
        IScriptObject CreateTempCommandInfo();
        IScriptObject GetCreateScriptObject(object obj);
        ICollection<IScriptObject> GetUsedScriptObjects(string script);
        IScriptObject GetScriptObject(string name);
        /// <summary>
        /// GetSmartVariable returns IScriptSmartVariable when given a name but
        /// OblaLio.ISmartVariable when given a Guid, so the overload chosen changes the result
        /// type.
        /// </summary>
        IScriptSmartVariable GetSmartVariable(string name);
        IScriptObject GetScriptObject(Guid id);
        bool HasId(Guid id);
        OblaLio.ISmartVariable GetSmartVariable(Guid id);
        IMasterSmartVariable GetMasterSmartVariable(Guid id);
        IMasterSmartVariable GetMasterSmartVariable(IEvaluation eval);
        /// <summary>
        /// In the master-variable factories searchLevel has no default and must be passed
        /// explicitly, even as null; the occurrence factories below default it to null.
        /// </summary>
        IMasterSmartVariable GetCreateMasterSmartVariable(IEvaluation eval, ushort? searchLevel);
        IMasterSmartVariable GetCreateMasterSmartVariable(ISelectionPoint selectionPoint, ushort? searchLevel);
        IMasterSmartVariable GetCreateMasterSmartVariable(ISmartVariableObject evalConnection, ushort? searchLevel);
        /// <summary>
        /// removeOcc defaults to false.
        /// </summary>
        void RemoveMasterSmartVariable(IEvaluation eval, bool removeOcc = false);
        void RemoveFeatureSmartVariable(IEvaluation eval);
        IMasterSmartVariable GetFeatureSmartVariable(IEvaluation eval);
        IMasterSmartVariable CreateFeatureSmartVariable(IEvaluation eval, Guid commandId);
        IMasterSmartVariable GetCreateFeatureSmartVariable(IEvaluation eval, Guid commandId);
        bool UpgradeSmartVariable(IMasterSmartVariable smartVariable, ushort? searchLevel, bool fullReinitialize);
        IOccurrenceSmartVariable GetOccurrenceSmartVariable(Guid id);
        IOccurrenceSmartVariable GetCreateOccurrenceSmartVariable(IEvaluation eval, ushort? searchLevel = null);
        IOccurrenceSmartVariable GetCreateOccurrenceSmartVariable(ISelectionPoint selectionPoint, ushort? searchLevel = null);
        IOccurrenceSmartVariable GetCreateOccurrenceSmartVariable(ISmartVariableObject evalConnection, ushort? searchLevel = null);
        /// <summary>
        /// Unlike the GetCreate overloads, this method adds forceCreate, which defaults to true.
        /// </summary>
        IOccurrenceSmartVariable CreateOccurrenceSmartVariable(IEvaluation eval, ushort? searchLevel = null, bool forceCreate = true);
        IScriptSmartVariable GetCreateScriptSmartVariable(IOccurrenceSmartVariable sv);
        IScriptSmartVariable GetCreateScriptSmartVariable(IEvaluation eval);
        IScriptSmartVariable GetCreateScriptSmartVariable(ISelectionPoint selectionPoint);
        IScriptSmartVariable GetCreateScriptSmartVariable(ISmartVariableObject evalConnection);
    }
}
