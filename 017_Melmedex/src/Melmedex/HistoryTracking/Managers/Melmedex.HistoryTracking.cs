/*
 * Keeps the registry that ties model objects (evaluations, selection points, segments turned into
 * beams) to the script objects and smart variables that name them in scripts. Each get-or-create
 * entry point first looks in an object- or moniker-keyed cache, checks that the cached variable
 * still matches and passes UpgradeSmartVariable, and only then wraps a new variable through a
 * factory and registers it with AddSmartVariable or AddScriptObject. Bind events from registered
 * variables refill the caches. Undo position changes unbind temporary masters whose objects are
 * gone and bump UpdateState. Script objects are held under unique names, with helpers that rename
 * clashes when loading and rewrite script text.
 */
using OblaLio.UserInterface;
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using TypeDerivationContracts.Namespace;
using InterpreterContracts.Interpreter;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio;
using OblaLio.Scripting;
using OblaLio.Commands.Script;
using static OblaLio.Commands.ScriptObject.SmartVariableFactories;
using OblaLio.Commands.ScriptObject;
using OblaLio.Commands.ScriptObject.V1;
using OblaLio.Commands.ScriptObject.V2;

namespace Melmedex.HistoryTracking.Managers
{
    /// <summary>
    /// Master and feature caches are keyed by the matched model object or its moniker, while every
    /// registered script object or smart variable is also held by Guid in _idMap, which lookups by
    /// id, UnbindAll and duplicate checks rely on.
    /// </summary>
    public class ScriptObjectManager : IScriptObjectManager
    {
        /// <summary>
        /// Moniker of each created evaluation mapped to the command id passed to LogCreated;
        /// DoGetCommandInfo reads it to link new masters to their command, and ClearEvalFeatureMap
        /// leaves it intact.
        /// </summary>
        private readonly ConcurrentDictionary<IMoniker<IEvaluation>, Guid> _createdInfoMap;
        /// <summary>
        /// Cache for GetCreateScriptObject, keyed by the wrapped model object with the default
        /// comparer.
        /// </summary>
        private readonly ConcurrentDictionary<object, IScriptObject> _objectScriptObjectMap;

        /// <summary>
        /// Model object to the master smart variable last bound to it; entries are dropped lazily
        /// by GetMasterSmartVariableFromMap once the master no longer matches that object.
        /// </summary>
        private readonly ConcurrentDictionary<object, IMasterSmartVariable> _objectMasterSmartVariableMap;
        /// <summary>
        /// Reverse of the map above, written only in VariableBound for non-temporary bindings, so a
        /// master's previous object can be found and its entry removed when it rebinds.
        /// </summary>
        private readonly ConcurrentDictionary<IMasterSmartVariable, object> _masterSmartVariableObjectMap;

        private readonly ConcurrentDictionary<IMoniker<IEvaluation>, IFeatureSmartVariable>
            _objectFeatureSmartVariableMap;

        /// <summary>
        /// Temporary bindings by object, filled by VariableBound when the event is flagged Temp and
        /// emptied on each undo position change, after deleted ones are unbound.
        /// </summary>
        private readonly ConcurrentDictionary<object, HashSet<IMasterSmartVariable>> _objectMasterSmartVariableMapTemp;

        /// <summary>
        /// Model object to its occurrence variable; AddSmartVariable fills it from the match, and
        /// RemoveMasterSmartVariable can clear a master's occurrences from it.
        /// </summary>
        private readonly ConcurrentDictionary<object, IOccurrenceSmartVariable> _objectOccurrenceSmartVariableMap;
        /// <summary>
        /// Every registered script object and smart variable by its own Id; a second
        /// AddSmartVariable with the same Id is ignored unless forced.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IPersistedScriptObject> _idMap;
        /// <summary>
        /// Script smart variables keyed by the Id of their occurrence variable, not by their own
        /// Id, so DoGetCreateScriptSmartVariable can find the wrapper for an occurrence.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IScriptSmartVariable> _idScriptSmartVariableMap;

        /// <summary>
        /// Named script objects; names are made unique by SetName before insertion, and the map is
        /// exposed as ScriptObjects.
        /// </summary>
        private readonly ConcurrentDictionary<string, IScriptObject> _scriptObjects;
        /// <summary>
        /// Master Id to the occurrence variables registered for it, used by
        /// RemoveMasterSmartVariable to clean up a master's occurrences.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, ISet<IOccurrenceSmartVariable>> _masterToOccurrenceMap;

        /// <summary>
        /// Last suffix number handed out per base name, so numbering resumes from there instead of
        /// rescanning from 1; unlike the other maps it is a plain Dictionary.
        /// </summary>
        private readonly Dictionary<string, int> _scriptObjectSuffix = new Dictionary<string, int>();

        /// <summary>
        /// Static, so redirects added through any instance apply to all instances.
        /// </summary>
        private static readonly List<Func<object, string>> _nameRedirects = new List<Func<object, string>>();

        /// <summary>
        /// Returns the cached master for obj only if it still resolves to obj: either the match is
        /// that same evaluation, or obj is a connection and the match is a collection whose every
        /// item is one of the connection's evaluations. A stale entry is removed before returning
        /// null.
        /// </summary>
        private IMasterSmartVariable GetMasterSmartVariableFromMap(object obj)
        {
            IMasterSmartVariable smartVariable;
            _objectMasterSmartVariableMap.TryGetValue(obj, out smartVariable);
            if (smartVariable == null)
                return null;
            // A master recorded in an initialized block that is not yet applied is hidden, but its
            // cache entry is kept so it reappears once the block is applied.
            var block = Session.Current.ScriptingContext?.FeatureTrackEnvironment?.FeatureTrackContext
                ?.ScriptObjectTracker?.GetRecordingBlock(smartVariable);
            if (block != null && block.__Initialized && !Session.Current.ScriptingContext.FeatureTrackEnvironment
                    .FeatureTrackContext.BlockTracker.IsApplied(block))
                return null;
            // A null match also returns null without removing the entry, unlike the mismatch paths
            // below.
            var match = smartVariable.Match(new InternalAcceptanceCriteria());
            if (match == null)
                return null;
            // Plain reference comparison, since obj is typed object.
            if (match.Object is IEvaluation evaluation && evaluation == obj)
                return smartVariable;
            // An empty collection passes the loop below, so a connection whose master matched
            // nothing still gets the cached master.
            if (match.Object is ICollection collection)
            {
                if (obj is IEvalConnection connection)
                {
#pragma warning disable IDE0042 // Deconstruct variable declaration
                    // Any item that is not an evaluation or not part of the connection makes the
                    // whole cached entry stale.
                    foreach (var eval in collection)
                    {
                        var evalEval = eval as IEvaluation;
                        if (evalEval == null || !connection.Evaluations.Contains(evalEval))
                        {
                            _objectMasterSmartVariableMap.TryRemove(obj, out smartVariable);
                            return null;
                        }
                    }
#pragma warning restore IDE0042 // Deconstruct variable declaration
                    return smartVariable;
                }
            }
            // Reached for a match that is neither the same evaluation nor a collection checked
            // against a connection; the entry is dropped so the next lookup creates a fresh
            // master.
            _objectMasterSmartVariableMap.TryRemove(obj, out smartVariable);
            return null;
        }

        /// <summary>
        /// Feature counterpart of GetMasterSmartVariableFromMap, keyed by the evaluation's moniker
        /// and with no block check; the entry survives only while the match is the same evaluation
        /// instance.
        /// </summary>
        private IFeatureSmartVariable GetFeatureSmartVariableFromMap(IEvaluation evaluation)
        {
            _objectFeatureSmartVariableMap.TryGetValue(evaluation.Moniker, out var smartVariable);
            if (smartVariable == null)
                return null;
            var match = smartVariable.Match(new InternalAcceptanceCriteria());
            if (match == null)
                return null;
            if (match.Object is IEvaluation matchedEval && matchedEval == evaluation)
                return smartVariable;
            _objectFeatureSmartVariableMap.TryRemove(evaluation.Moniker, out smartVariable);
            return null;
        }

        /// <summary>
        /// Registers obj and returns (old name, new name) when SetName had to change its name, or
        /// null when the name was kept or was empty.
        /// </summary>
        Tuple<string, string> LoadObjectWithRename(IScriptObject obj)
        {
            string originalName = obj.Name;
            string finalName = AddScriptObject(obj);
            if (originalName == finalName)
                return null;
            return new Tuple<string, string>(originalName, finalName);
        }

        /// <summary>
        /// Runs the same cleanup as an undo position change: unbinds deleted temporary masters,
        /// increments UpdateState and clears the temporary map.
        /// </summary>
        public void UnbindTemp()
        {
            InstanceOnPositionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Later calls overwrite the id for a moniker already logged.
        /// </summary>
        public void LogCreated(Guid id, ICollection<IEvaluation> created)
        {
            foreach (var evaluation in created)
            {
                var moniker = evaluation.Moniker;
                _createdInfoMap[moniker] = id;
            }
        }

        /// <summary>
        /// Redirects are tried in the order they were added.
        /// </summary>
        public void AddNameRedirect(Func<object, string> redirect)
        {
            _nameRedirects.Add(redirect);
        }

        /// <summary>
        /// The first redirect returning non-null is invoked a second time to produce the result, so
        /// a redirect must return the same value for the same object; null means no redirect
        /// matched.
        /// </summary>
        public string GetRedirectedSmartVariableName(object obj)
        {
            return _nameRedirects.FirstOrDefault(redirect => redirect(obj) != null)?.Invoke(obj);
        }
        
        public event EventHandler<IMasterSmartVariable> MasterSmartVariableAdded;
        public event SmartVariableAddedEvent SmartVariableAdded;

        /// <summary>
        /// Starts at 1 and is incremented on every undo position change, so callers can compare
        /// values to tell whether an undo or redo happened since they last looked.
        /// </summary>
        public ulong UpdateState { get; private set; }

        /// <summary>
        /// Subscribes to the global undo manager for the life of the process; object-keyed maps use
        /// ObjectComparer, while moniker- and Guid-keyed maps use default equality.
        /// </summary>
        public ScriptObjectManager()
        {
            UndoManagerBase.Instance.PositionChanged += InstanceOnPositionChanged;
            _createdInfoMap = new ConcurrentDictionary<IMoniker<IEvaluation>, Guid>();

            _objectMasterSmartVariableMap =
                new ConcurrentDictionary<object, IMasterSmartVariable>(new ObjectComparer());
            _masterSmartVariableObjectMap =
                new ConcurrentDictionary<IMasterSmartVariable, object>(new ObjectComparer());

            _objectFeatureSmartVariableMap =
                new ConcurrentDictionary<IMoniker<IEvaluation>, IFeatureSmartVariable>();

            _objectMasterSmartVariableMapTemp =
                new ConcurrentDictionary<object, HashSet<IMasterSmartVariable>>(new ObjectComparer());

            _objectOccurrenceSmartVariableMap =
                new ConcurrentDictionary<object, IOccurrenceSmartVariable>(new ObjectComparer());
            _masterToOccurrenceMap = new ConcurrentDictionary<Guid, ISet<IOccurrenceSmartVariable>>();
            _idMap = new ConcurrentDictionary<Guid, IPersistedScriptObject>();
            _objectScriptObjectMap = new ConcurrentDictionary<object, IScriptObject>();
            _idScriptSmartVariableMap = new ConcurrentDictionary<Guid, IScriptSmartVariable>();
            _scriptObjects = new ConcurrentDictionary<string, IScriptObject>();
            UpdateState = 1;
            ConvertBeams = true;
        }

        /// <summary>
        /// Only temporary bindings whose state is BoundDeleted are unbound; the rest are simply
        /// forgotten when the map is cleared.
        /// </summary>
        void InstanceOnPositionChanged(object sender, EventArgs eventArgs)
        {
            var accCriteria = new InternalAcceptanceCriteria();
            foreach (var smartVariables in _objectMasterSmartVariableMapTemp.Values)
            {
                foreach (var smartVariable in smartVariables)
                {
                    if (smartVariable.State(accCriteria) == SmartVariableState.BoundDeleted)
                        smartVariable.Unbind();
                }
            }

            // Incremented before the clear, even when there were no temporary bindings.
            UpdateState++;

            _objectMasterSmartVariableMapTemp.Clear();
        }

        /// <summary>
        /// When true, every entry point taking an evaluation or selection point replaces a segment
        /// by its beam, if one exists, before lookup or creation.
        /// </summary>
        public bool ConvertBeams { get; set; }

        /// <summary>
        /// Strips trailing digits, e.g. "Beam12" gives "Beam", "Beam" stays "Beam", and "12" gives
        /// an empty base.
        /// </summary>
        private string GetBaseName(string name)
        {
            var match = Regex.Match(name, @"\d+$");
            return match.Success ? name.Substring(0, match.Index) : name;
        }

        /// <summary>
        /// Resumes from the stored suffix and skips numbers already taken in _scriptObjects; e.g.
        /// stored 2 for "Beam" with "Beam3" present returns 4 and stores 4.
        /// </summary>
        private int GetScriptObjectIndex(string baseName)
        {
            if (!_scriptObjectSuffix.TryGetValue(baseName, out var currIndex))
            {
                currIndex = 0;
            }
            currIndex++;
            // Only _scriptObjects is checked here; the document check happens in SetName's loop.
            while (_scriptObjects.ContainsKey(baseName + currIndex))
            {
                currIndex++;
            }
            _scriptObjectSuffix[baseName] = currIndex;
            return currIndex;
        }

        /// <summary>
        /// Gives the object a name unused in _scriptObjects and free in the active document,
        /// keeping its own name when possible, and writes the result back to the object.
        /// </summary>
        private string SetName(IScriptObject scriptObject)
        {
            string name = scriptObject.Name;
            
            // Null or empty names are returned unchanged, and AddScriptObject then skips
            // registration.
            if (string.IsNullOrEmpty(name)) return name;
            string baseName = GetBaseName(name);
            // A suffix is reserved even when the original name turns out to be free, so numbering
            // for this base still advances.
            int increment = GetScriptObjectIndex(baseName);
            // Example: "Beam" taken and first index 1 gives "Beam1" if free, otherwise "Beam2",
            // and so on, each candidate re-checked against both the registry and the document.
            while (_scriptObjects.ContainsKey(name) || !Session.Current.ScriptingContext.ActiveEnvironment.Document.IsNameFree(name))
            {
                name = baseName + increment;
                increment++;
            }

            scriptObject.Name = name;
            return scriptObject.Name;
        }

        /// <summary>
        /// Registration order matters: the name is fixed first, since it is the key in
        /// _scriptObjects, and the event fires only after the object is findable by name and id.
        /// </summary>
        private string AddScriptObject(IScriptObject obj)
        {
            string name = SetName(obj);
            if (string.IsNullOrEmpty(name)) return name;
            // Indexer assignment, so a different object already under this name would be replaced;
            // SetName prevents that for names it assigned.
            _scriptObjects[name] = obj;
            _idMap[obj.Id] = obj;
            SmartVariableAdded?.Invoke(obj);
            // Script smart variables are also indexed by their occurrence's Id so
            // DoGetCreateScriptSmartVariable reuses them instead of wrapping again.
            if (!(obj is IScriptSmartVariable sVariable)) return name;
            var id = sVariable.OccurrenceSmartVariable.Id;
            _idScriptSmartVariableMap[id] = sVariable;
            return name;
        }

        /// <summary>
        /// Drops every object-keyed cache and then unbinds all registered smart variables, so later
        /// lookups must rebind or recreate; _idMap, named script objects, the created-command log
        /// and the script-variable-by-occurrence map are kept.
        /// </summary>
        public void ClearEvalFeatureMap()
        {
            _objectFeatureSmartVariableMap.Clear();
            _objectMasterSmartVariableMap.Clear();
            _objectMasterSmartVariableMapTemp.Clear();
            _objectOccurrenceSmartVariableMap.Clear();
            _masterToOccurrenceMap.Clear();
            _objectScriptObjectMap.Clear();
            UnbindAll();
        }

        /// <summary>
        /// Search and refinement characteristics are always registered with both the feature and
        /// master factories so the two kinds of variable resolve objects the same way.
        /// </summary>
        public void AddExternalSearch(ISearchCharacteristic characteristic, Type type)
        {
            FeatureFactory.AddExternalSearch(characteristic, type);
            MasterFactory.AddExternalSearch(characteristic, type);
        }

        public void AddExternalRefinement(IRefineCharacteristic characteristic, Type type)
        {
            FeatureFactory.AddExternalRefinement(characteristic, type);
            MasterFactory.AddExternalRefinement(characteristic, type);
        }

        public void AddCustomRefinement(IRefineCharacteristic characteristic, Type type)
        {
            FeatureFactory.AddCustomRefinement(characteristic, type);
            MasterFactory.AddCustomRefinement(characteristic, type);
        }

        public ICollection<IScriptObject> GetAllScriptObjects()
        {
            return ScriptObjects.Values;
        }
        /// <summary>
        /// Removing by name could hit a different object that now owns that name; in that case it
        /// is put back and only obj's id entries are removed.
        /// </summary>
        public void RemoveScriptObject(IScriptObject obj)
        {
            ScriptObjects.TryRemove(obj.Name, out var old);
            if (old != null && obj != old)
                ScriptObjects.TryAdd(obj.Name, old);
            _idMap.TryRemove(obj.Id, out var smartVariable);
            if (obj is IScriptSmartVariable sVariable)
                _idScriptSmartVariableMap.TryRemove(sVariable.OccurrenceSmartVariable.Id, out var scriptsmartVariable);
        }

        /// <summary>
        /// Registers a smart variable by Id and, when checkMatch is set, caches it under the object
        /// it currently matches; every added variable also gets VariableBound attached so later
        /// bindings refresh the caches.
        /// </summary>
        public void AddSmartVariable(ISmartVariable smartVariable, bool force = false, bool checkMatch = true,
            bool fireEvent = true)
        {
            // A known Id is a no-op unless force is set, so repeated calls with the same variable
            // do not reattach the handler.
            if (_idMap.TryGetValue(smartVariable.Id, out var old) && !force)
                return;
            _idMap[smartVariable.Id] = smartVariable;

            // External criteria are used here, while cache reads use internal criteria; with
            // checkMatch false no cache entry is written and the variable appears in lookups only
            // after it raises VariableBound.
            ISmartVariableMatch match = checkMatch
                ? smartVariable.Match(new ExternalAcceptanceCriteria())
                : null;

            if (smartVariable is IFeatureSmartVariable feature)
            {
                if (match != null && match.Object != null)
                {
                    var eval = match.Object as IEvaluation;
                    // Features are keyed by the evaluation's moniker, so the match object is
                    // expected to be an evaluation.
                    _objectFeatureSmartVariableMap[eval.Moniker] = feature;
                }

                feature.VariableBound += VariableBound;
            }
            else if (smartVariable is IMasterSmartVariable master)
            {
                if (match != null && match.Object != null)
                {
                    _objectMasterSmartVariableMap[match.Object] = master;
                }

                master.VariableBound += VariableBound;
                // fireEvent lets callers register masters silently; LoadInternalObjects leaves it
                // at true.
                if (fireEvent) MasterSmartVariableAdded?.Invoke(this, master);
            }
            else if (smartVariable is IOccurrenceSmartVariable occurrence)
            {
                if (match != null && match.Object != null)
                {
                    _objectOccurrenceSmartVariableMap[match.Object] = occurrence;


                    // The occurrence is grouped under its master's Id so RemoveMasterSmartVariable
                    // can reach all occurrences of one master.
                    if (!_masterToOccurrenceMap.TryGetValue(occurrence.Master.Id, out var map))
                        map = _masterToOccurrenceMap[occurrence.Master.Id] = new HashSet<IOccurrenceSmartVariable>();

                    map.Add(occurrence);
                }

                occurrence.VariableBound += VariableBound;
            }
        }

        /// <summary>
        /// Keeps the caches in step with bindings made after registration: features by moniker,
        /// non-temporary masters by object, temporary masters in a set emptied at the next undo
        /// position change.
        /// </summary>
        private void VariableBound(object sender, SmartVariableBoundEventArgs args)
        {
            if (sender is IFeatureSmartVariable feature)
            {
                var match = args.Match.Object as IEvaluation;
                _objectFeatureSmartVariableMap[match.Moniker] = feature;
                return;
            }

            // Occurrence bindings do not refresh any cache; their object entry is written only
            // when added with a match.
            if (sender is IOccurrenceSmartVariable)
            {
                return;
            }

            var master = sender as IMasterSmartVariable;
            if (master == null)
            {
                return;
            }

            // Several masters can be temporarily bound to the same object, hence a set per object.
            if (args.Temp)
            {
                if (!_objectMasterSmartVariableMapTemp.TryGetValue(args.Match.Object,
                    out var tempMaster))
                    tempMaster = _objectMasterSmartVariableMapTemp[args.Match.Object] =
                        new HashSet<IMasterSmartVariable>();

                tempMaster.Add(master);
            }
            else
            {
                // A master maps to one object at a time. Its previous object's entry is removed,
                // unless another master has since taken it, before the new one is written.
                if (_masterSmartVariableObjectMap.TryGetValue(master, out var old)
                    && _objectMasterSmartVariableMap.TryGetValue(old, out var current)
                    && current == master)
                {
                    _objectMasterSmartVariableMap.TryRemove(old, out var cached);
                }

                _objectMasterSmartVariableMap[args.Match.Object] = master;
                _masterSmartVariableObjectMap[master] = args.Match.Object;
            }
        }

        /// <summary>
        /// A cached master that fails UpgradeSmartVariable is reported as missing, so get-or-create
        /// callers fall through to creating a new one.
        /// </summary>
        private ISmartVariable DoGetMasterSmartVariable(object eval, ushort? searchLevel)
        {
            var smartVariable = GetMasterSmartVariableFromMap(eval);
            if (smartVariable != null)
            {
                if (!UpgradeSmartVariable(smartVariable, searchLevel))
                    return null;

                return smartVariable;
            }

            return null;
        }

        /// <summary>
        /// Accepts an evaluation or a selection point's target; an unlogged moniker yields
        /// Guid.Empty from TryGetValue, which is treated as no command.
        /// </summary>
        private Guid? DoGetCommandInfo(object obj)
        {
            var target = obj as IEvaluation;
            if (target == null)
            {
                var sp = obj as ISelectionPoint;
                if (sp != null)
                    target = sp.Target;
            }

            if (target == null)
                return null;
            _createdInfoMap.TryGetValue(target.Moniker, out var commandInfo);
            if (commandInfo == Guid.Empty)
                return null;
            return commandInfo;
        }

        /// <summary>
        /// Same target resolution as DoGetCommandInfo, then the moniker cache with the upgrade
        /// check applied to the hit.
        /// </summary>
        private IFeatureSmartVariable DoGetFeatureSmartVariable(object obj, ushort? searchLevel)
        {
            var target = obj as IEvaluation;
            if (target == null)
            {
                var sp = obj as ISelectionPoint;
                if (sp != null)
                    target = sp.Target;
            }

            if (target == null)
                return null;
            var smartVariable = GetFeatureSmartVariableFromMap(target);
            if (smartVariable != null)
            {
                if (!UpgradeSmartVariable(smartVariable, searchLevel))
                    return null;

                return smartVariable;
            }

            return null;
        }

        /// <summary>
        /// The factory may return another kind or null; only a feature variable is registered.
        /// </summary>
        private IFeatureSmartVariable DoCreateFeatureSmartVariable(object obj, ushort? searchLevel)
        {
            IFeatureSmartVariable result =
                FeatureFactory.Wrap(obj, searchLevel) as IFeatureSmartVariable;
            if (result != null)
                AddSmartVariable(result);
            return result;
        }

        /// <summary>
        /// A new master is linked to an existing feature variable found at search level 1 and to
        /// the command that created the object, if logged, before it is registered.
        /// </summary>
        private ISmartVariable DoCreateMasterSmartVariable(object obj, ushort? searchLevel)
        {
            IMasterSmartVariable result =
                MasterFactory.Wrap(obj, searchLevel) as IMasterSmartVariable;
            // Searched on the same object the master wraps, which may be a selection point;
            // DoGetFeatureSmartVariable resolves its target.
            var feature = DoGetFeatureSmartVariable(obj, 1);
            if (feature != null)
                result?.LinkToFeatureVariable(feature);
            var commandInfo = DoGetCommandInfo(obj);
            if (commandInfo != null)
                result?.LinkToCommandInfo(commandInfo.Value);
            if (result != null)
                AddSmartVariable(result);
            return result;
        }

        /// <summary>
        /// Returns the cached occurrence after checking its recording block and upgrading its
        /// master; unlike the master lookup, the block check uses the active context's tracker and
        /// has no initialization test.
        /// </summary>
        private ISmartVariable DoGetOccurrenceSmartVariable(object obj, ushort? searchLevel)
        {
            if (_objectOccurrenceSmartVariableMap.TryGetValue(obj, out var smartVariable))
            {
                var block = Session.Current.ScriptingContext?.FeatureTrackEnvironment?.FeatureTrackContext
                    ?.ScriptObjectTracker?.GetRecordingBlock(smartVariable);
                // A hidden occurrence keeps its cache entry so it can be found again once its
                // block is applied.
                if (block != null && !Session.Current.ScriptingContext.ActiveContext.BlockTracker.IsApplied(block))
                    return null;

                // The occurrence itself is not upgraded; only its master must still resolve at the
                // requested level.
                if (!UpgradeSmartVariable(smartVariable.Master, searchLevel))
                    return null;
            }

            return smartVariable;
        }

        private ISmartVariable DoCreateOccurrenceSmartVariable(object obj, ushort? searchLevel)
        {
            IOccurrenceSmartVariable result =
                SmartVariableFactories.OccurrenceFactory.Wrap(obj, searchLevel) as IOccurrenceSmartVariable;
            if (result != null)
                AddSmartVariable(result);
            return result;
        }

        /// <summary>
        /// Returns the existing script wrapper for the occurrence if one is registered under the
        /// occurrence's Id, otherwise wraps and registers a new one, which gives it a unique name.
        /// </summary>
        private IScriptSmartVariable DoGetCreateScriptSmartVariable(IOccurrenceSmartVariable occ)
        {
            if (occ == null)
                return null;
            if (_idScriptSmartVariableMap.TryGetValue(occ.Id, out var scriptSmartVariable))
                return scriptSmartVariable;
            var result = ScriptFactory.Wrap(occ);
            if (result != null)
                AddScriptObject(result);
            return result;
        }

        /// <summary>
        /// Unbinds each smart variable registered by Id; script objects in _idMap that are not
        /// smart variables are skipped.
        /// </summary>
        public void UnbindAll()
        {
            foreach (var item in _idMap.Values.OfType<ISmartVariable>())
            {
                item.Unbind();
            }
        }

        /// <summary>
        /// Only the interpreter scope is checked; on failure nothing changes and false is returned.
        /// </summary>
        public bool RenameScriptObject(IScriptObject obj, string newName)
        {
            if (!Session.Current.ScriptingContext.ActiveEnvironment.Interpreter.Scope.IsNameFree(newName, null))
                return false;
            var oldName = obj.Name;
            _scriptObjects.TryRemove(oldName, out var oldObj);
            obj.Name = newName;
            _scriptObjects[obj.Name] = obj;
            return true;
        }

        /// <summary>
        /// Renames without any name check and always returns true, and also rewrites references in
        /// script text when it is non-empty.
        /// </summary>
        public bool RenameScriptObject(IScriptObject obj, string newName, ref string script)
        {
            var oldName = obj.Name;
            _scriptObjects.TryRemove(oldName, out var oldObj);
            obj.Name = newName;
            _scriptObjects[obj.Name] = obj;
            if (!string.IsNullOrEmpty(script))
                script = ScriptHelper.RenameVariable(oldName, newName, script);
            return true;
        }

        /// <summary>
        /// Tests the object's current name against the interpreter scope only, not against
        /// _scriptObjects.
        /// </summary>
        public bool NameFree(IScriptObject name)
        {
            return Session.Current.ScriptingContext.ActiveEnvironment.Interpreter.Scope.IsNameFree(name.Name, null);
        }

        /// <summary>
        /// Null entries are tested as empty names.
        /// </summary>
        public bool NamesFree(ICollection<IScriptObject> objs)
        {
            return Session.Current.ScriptingContext.ActiveEnvironment.Interpreter.Scope.AreNamesFree(
                objs.Select(o => o?.Name ?? string.Empty), null);
        }

        /// <summary>
        /// Loads persisted smart variables without match checks, deferring occurrences until all
        /// other variables are registered; returns false if any item was not a smart variable,
        /// though the valid ones are still loaded.
        /// </summary>
        public bool LoadInternalObjects(IEnumerable<IPersistedScriptObject> objects)
        {
            bool isValid = true;
            List<IOccurrenceSmartVariable> occurrences = new List<IOccurrenceSmartVariable>();
            foreach (var persisted in objects)
            {
                if (persisted is IOccurrenceSmartVariable occurrence)
                {
                    occurrences.Add(occurrence);
                    continue;
                }
                if (persisted is ISmartVariable smartVariable)
                {
                    AddSmartVariable(smartVariable, false, false);
                    continue;
                }
                isValid = false;
            }
            // Ids already registered are skipped rather than replaced, since force is false.
            foreach (var occ in occurrences)
                AddSmartVariable(occ, false, false);
            return isValid;
        }
        /// <summary>
        /// Objects whose names are free go in first so they keep their names, and conflicting ones
        /// are then renamed around them; renames maps each old name to its new one for the
        /// conflicting objects only.
        /// </summary>
        public void LoadObjectsWithRename(ICollection<IScriptObject> objs, out Dictionary<string, string> renames)
        {
            renames = new Dictionary<string, string>();
            List<IScriptObject> conflictObjs = new List<IScriptObject>();
            List<IScriptObject> freeObjs = new List<IScriptObject>();

            foreach (var obj in objs)
            {
                if (NameFree(obj))
                    freeObjs.Add(obj);
                else
                    conflictObjs.Add(obj);
            }

            // SetName may still rename these when the name is taken in _scriptObjects or the
            // document, and such renames are not reported.
            foreach (var obj in freeObjs)
            {
                LoadObjectWithRename(obj);
            }

            foreach (var conflictObj in conflictObjs)
            {
                var rename = LoadObjectWithRename(conflictObj);
                if (rename != null)
                {
                    renames[rename.Item1] = rename.Item2;
                }
            }
        }
        /// <summary>
        /// Same two-pass loading as the overload above, then applies each rename to the script so
        /// it refers to the new names.
        /// </summary>
        public void LoadObjectsWithRename(ICollection<IScriptObject> objs, ref string script)
        {
            Dictionary<string, string> renames = new Dictionary<string, string>();

            List<IScriptObject> conflictObjs = new List<IScriptObject>();
            List<IScriptObject> freeObjs = new List<IScriptObject>();

            foreach (var obj in objs)
            {
                if (NameFree(obj))
                    freeObjs.Add(obj);
                else
                    conflictObjs.Add(obj);
            }

            foreach (var obj in freeObjs)
            {
                LoadObjectWithRename(obj);
            }

            foreach (var conflictObj in conflictObjs)
            {
                var rename = LoadObjectWithRename(conflictObj);
                if (rename != null)
                {
                    renames[rename.Item1] = rename.Item2;
                }
            }
            // Renames are applied one after another to the same text, in dictionary enumeration
            // order.
            if (renames.Any())
            {
                foreach (var item in renames)
                    script = ScriptHelper.RenameVariable(item.Key, item.Value, script);
            }
        }

        /// <summary>
        /// Grows all in place to its transitive closure under ReferencedObjects; e.g. all = {A}
        /// with A referencing B and B referencing C ends as {A, B, C}.
        /// </summary>
        public void CompleteReferencedObjects(HashSet<IPersistedScriptObject> all)
        {
            var work = new HashSet<IPersistedScriptObject>(all);
            while (work.Any())
            {
                var obj = work.FirstOrDefault();
                if (obj == null)
                    break;

                foreach (var referenced in obj.ReferencedObjects)
                {
                    // Objects already in all are not queued again, which ends the loop on
                    // reference cycles.
                    if (!all.Contains(referenced))
                        work.Add(referenced);
                }

                work.Remove(obj);
                all.Add(obj);
            }
        }

        /// <summary>
        /// Walks references from objs and returns only the objects reached that were not in objs;
        /// e.g. objs = {A}, A referencing B and B referencing A returns {B}.
        /// </summary>
        public ICollection<IPersistedScriptObject> GetAllReferencedObjects(IEnumerable<IPersistedScriptObject> objs)
        {
            var work = new HashSet<IPersistedScriptObject>(objs);
            var referenced = new HashSet<IPersistedScriptObject>(objs);
            while (work.Any())
            {
                var obj = work.FirstOrDefault();
                if (obj == null)
                    break;

                foreach (var item in obj.ReferencedObjects)
                {
                    if (!referenced.Contains(item))
                        work.Add(item);
                }

                work.Remove(obj);
                referenced.Add(obj);
            }

            // Starting referenced with objs keeps inputs from being revisited, and this removes
            // them from the result.
            referenced.ExceptWith(objs);
            return referenced;
        }

        /// <summary>
        /// Returns the script object cached for obj or wraps a new one, registering it under a
        /// unique name; null when the active environment cannot use metadata or the factory cannot
        /// wrap obj.
        /// </summary>
        public IScriptObject GetCreateScriptObject(object obj)
        {
            // Without a scripting context the metadata check is skipped and wrapping proceeds.
            if (Session.Current.ScriptingContext != null &&
                !Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData)
                return null;
            if (_objectScriptObjectMap.TryGetValue(obj, out var scriptObj))
                return scriptObj;
            scriptObj = ScriptObjectFactory.Instance.Wrap(obj);
            if (scriptObj != null)
            {
                AddScriptObject(scriptObj);
                _objectScriptObjectMap[obj] = scriptObj;
            }

            return scriptObj;
        }

        /// <summary>
        /// Registered under a unique name, so it can be found by name and by Id.
        /// </summary>
        public IScriptObject CreateCommandInfo()
        {
            ICommandInfo commandInfo = ScriptObjectFactory.Instance.CreateCommandInfo();

            AddScriptObject(commandInfo);
            return commandInfo;
        }

        /// <summary>
        /// Held only by Id, so name lookups and GetUsedScriptObjects never see it.
        /// </summary>
        public IScriptObject CreateTempCommandInfo()
        {
            ICommandInfo commandInfo = ScriptObjectFactory.Instance.CreateTempCommandInfo();
            _idMap[commandInfo.Id] = commandInfo;

            return commandInfo;
        }

        /// <summary>
        /// Cuts each line at its first '#', whatever context the '#' is in, and rejoins lines with
        /// the environment newline, adding one at the end; a null script throws inside the try and
        /// is returned unchanged.
        /// </summary>
        string RemoveComments(string script)
        {
            try
            {
                string[] allLines = script.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                StringBuilder modifiedScript = new StringBuilder();
                foreach (string line in allLines)
                {
                    string[] parts = line.Split(new[] { '#' });
                    modifiedScript.AppendLine(parts.FirstOrDefault() ?? string.Empty);
                }
                return modifiedScript.ToString();
            }
            catch (Exception)
            {
                return script;
            }
        }
        /// <summary>
        /// Returns the named script objects whose names appear as standalone identifiers in the
        /// script once comments are removed.
        /// </summary>
        public ICollection<IScriptObject> GetUsedScriptObjects(string script)
        {
            ICollection<IScriptObject> usedSo = new List<IScriptObject>();
            script = RemoveComments(script);
            if (string.IsNullOrEmpty(script)) return usedSo;
            foreach (var pair in _scriptObjects)
            {
                // The name must follow the start or a character other than a letter, digit,
                // underscore, hyphen or dot, and be followed by a non-word character or the end;
                // the name goes in as is, so it is read as pattern text. E.g. for Beam1, "x =
                // Beam1.Length" matches but "obj.Beam1" and "Beam10" do not.
                string pattern = $@"([^a-zA-Z_0-9\-\.]|^){pair.Key}(\W|$)";
                if (Regex.IsMatch(script, pattern))
                    usedSo.Add(pair.Value);
            }
            return usedSo;
        }
        public IScriptObject GetScriptObject(string name)
        {
            _scriptObjects.TryGetValue(name, out var obj);
            return obj;
        }

        /// <summary>
        /// Also true for an occurrence Id that has a script wrapper, since those are indexed by
        /// occurrence Id.
        /// </summary>
        public bool HasId(Guid id)
        {
            return _idMap.ContainsKey(id) || _idScriptSmartVariableMap.ContainsKey(id);
        }

        /// <summary>
        /// Id lookup covers smart variables and temporary command infos too, cast to IScriptObject.
        /// </summary>
        public IScriptObject GetScriptObject(Guid id)
        {
            _idMap.TryGetValue(id, out var obj);
            return obj as IScriptObject;
        }

        public IScriptSmartVariable GetSmartVariable(string name)
        {
            return GetScriptObject(name) as IScriptSmartVariable;
        }

        public ISmartVariable GetSmartVariable(Guid id)
        {
            if (!_idMap.TryGetValue(id, out var obj))
                return null;
            return obj as ISmartVariable;
        }

        /// <summary>
        /// Only the feature cache entry goes; the variable stays registered by Id.
        /// </summary>
        public void RemoveFeatureSmartVariable(IEvaluation eval)
        {
            _objectFeatureSmartVariableMap.TryRemove(eval.Moniker, out var old);
        }

        /// <summary>
        /// Drops the cached master and feature for eval; with removeOcc, bound occurrences of that
        /// master also lose their object entry, when their last match is alive, and their script
        /// wrapper entry.
        /// </summary>
        public void RemoveMasterSmartVariable(IEvaluation eval, bool removeOcc = false)
        {
            _objectMasterSmartVariableMap.TryRemove(eval, out var old);
            _objectFeatureSmartVariableMap.TryRemove(eval.Moniker, out var f);
            if (removeOcc == false) return;
            if (old == null) return;
            if (!_masterToOccurrenceMap.TryGetValue(old.Id, out var map)) return;
            foreach (var item in map)
            {
                // Occurrences in other states keep their entries; the master's occurrence set
                // itself is not cleared.
                if (item.State(new InternalAcceptanceCriteria()) == SmartVariableState.Bound)
                {
                    var match = item.GetLastMatch(out _);
                    if (match.Object != null && match.IsAlive)
                        _objectOccurrenceSmartVariableMap.TryRemove(match.Object, out var nullOc);
                    _idScriptSmartVariableMap.TryRemove(item.Id, out var script);
                }
            }
        }


        /// <summary>
        /// Cache read only: no beam conversion, no upgrade and no creation.
        /// </summary>
        public IMasterSmartVariable GetMasterSmartVariable(IEvaluation evaluation)
        {
            return GetMasterSmartVariableFromMap(evaluation);
        }

        public IMasterSmartVariable GetMasterSmartVariable(Guid id)
        {
            if (!_idMap.TryGetValue(id, out var obj))
                return null;
            return obj as IMasterSmartVariable;
        }

        /// <summary>
        /// Returns a master for the evaluation's master object, reusing a cached one that still
        /// matches and upgrades, otherwise creating and registering one.
        /// </summary>
        public IMasterSmartVariable GetCreateMasterSmartVariable(IEvaluation eval, ushort? searchLevel = null)
        {
            var seg = eval as ISegment;
            if (seg != null && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(seg);
                if (beam != null)
                    eval = beam;
            }

            // _forceCreate, set only during CreateOccurrenceSmartVariable, skips the cache and
            // wraps eval itself rather than its master.
            if (_forceCreate)
                return DoCreateMasterSmartVariable(eval, searchLevel) as IMasterSmartVariable;

            return (DoGetMasterSmartVariable(Occurrence.GetMaster(eval), searchLevel)
                    ?? DoCreateMasterSmartVariable(Occurrence.GetMaster(eval), searchLevel))
                as IMasterSmartVariable;
        }

        public IMasterSmartVariable GetCreateMasterSmartVariable(ISelectionPoint selectionPoint,
            ushort? searchLevel = null)
        {
            var eval = selectionPoint.Target;
            var seg = eval as ISegment;
            if (seg != null && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(seg);
                if (beam != null)
                    selectionPoint = new SelectionPoint(beam, selectionPoint.SelectionInfo);
            }

            if (_forceCreate)
                return DoCreateMasterSmartVariable(OccurrenceHelper.GetMasterSelectionPoint(selectionPoint),
                    searchLevel) as IMasterSmartVariable;

            // The cache is looked up with the converted target, and a new variable is created
            // from the beam-converted selection point.
            return (DoGetMasterSmartVariable(Occurrence.GetMaster(selectionPoint.Target), searchLevel)
                    ?? DoCreateMasterSmartVariable(OccurrenceHelper.GetMasterSelectionPoint(selectionPoint),
                        searchLevel)) as IMasterSmartVariable;
        }

        /// <summary>
        /// Unlike the other overloads, no beam conversion is applied and _forceCreate is not
        /// consulted.
        /// </summary>
        public IMasterSmartVariable GetCreateMasterSmartVariable(ISmartVariableObject obj, ushort? searchLevel = null)
        {
            var master = obj.Master;
            return (DoGetMasterSmartVariable(master, searchLevel)
                    ?? DoCreateMasterSmartVariable(master, searchLevel)) as IMasterSmartVariable;
        }

        /// <summary>
        /// Lookup only, on the master of the beam-converted evaluation; the null search level means
        /// the upgrade is skipped when MaxSearchOrder is null or at least 10.
        /// </summary>
        public IMasterSmartVariable GetFeatureSmartVariable(IEvaluation eval)
        {
            var seg = eval as ISegment;
            if (seg != null && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(seg);
                if (beam != null)
                    eval = beam;
            }

            return DoGetFeatureSmartVariable(Occurrence.GetMaster(eval), null);
        }

        /// <summary>
        /// Wraps a new feature with the command id but neither registers nor links it, so the cache
        /// will not return it.
        /// </summary>
        public IMasterSmartVariable CreateFeatureSmartVariable(IEvaluation eval, Guid commandId)
        {
            var seg = eval as ISegment;
            if (seg != null && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(seg);
                if (beam != null)
                    eval = beam;
            }

            var result =
                FeatureFactory.Wrap(eval, null) as IFeatureSmartVariable;
            if (result != null)
                result.CommandObjectId = commandId;
            return result;
        }


        /// <summary>
        /// Looks up the feature on the master of the evaluation, but a new one wraps the evaluation
        /// itself; it is linked to a master cached for that evaluation, if any, then registered.
        /// </summary>
        public IMasterSmartVariable GetCreateFeatureSmartVariable(IEvaluation eval, Guid commandId)
        {
            var seg = eval as ISegment;
            if (seg != null && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(seg);
                if (beam != null)
                    eval = beam;
            }

            var result = DoGetFeatureSmartVariable(Occurrence.GetMaster(eval), null);
            if (result != null)
                return result;
            var newResult =
                FeatureFactory.Wrap(eval, null) as IFeatureSmartVariable;
            newResult.CommandObjectId = commandId;
            var master = DoGetMasterSmartVariable(eval, 1) as IMasterSmartVariable;
            if (master != null)
            {
                master.LinkToFeatureVariable(newResult);
            }

            AddSmartVariable(newResult);
            return newResult;
        }

        public bool UpgradeSmartVariable(IMasterSmartVariable smartVariable, ushort? searchLevel = null,
            bool fullReinitialize = false)
        {
            // Missing levels count as 10; e.g. MaxSearchOrder 3 and searchLevel 5 continues to the
            // upgrade, while MaxSearchOrder 5 and searchLevel 3, or both null, returns true at
            // once.
            if ((smartVariable.MaxSearchOrder ?? 10) >= (searchLevel ?? 10) && !fullReinitialize)
                return true;

            // Upgrading requires the variable and its parent to both still match, the parent's
            // evaluations to be undeleted, and every current evaluation's Parent to be among them;
            // any failure returns false without changing the variable.
            ISmartVariableMatch currentMatch = smartVariable.Match(new InternalAcceptanceCriteria());
            if (currentMatch == null)
                return false;
            ISmartVariableMatch parentMatch =
                smartVariable?.Parent?.Match(new InternalAcceptanceCriteria());
            if (parentMatch == null)
                return false;
            var curEval = currentMatch.GetEvaluations();
            var paEval = parentMatch.GetEvaluations();
            if (curEval == null || paEval == null || paEval.Any(p => p.IsDeleted))
                return false;

            foreach (var cur in curEval)
            {
                if (!paEval.Contains(cur.Parent))
                    return false;
            }

            //upgrade here
            if (fullReinitialize)
            {
                smartVariable.ClearSearchInfo();
                smartVariable.MaxSearchOrder = 0;
            }

            // Feature variables use the feature factory; any other master goes to the master
            // factory.
            if (smartVariable is IFeatureSmartVariable)
                FeatureFactory.Upgrade(smartVariable, searchLevel);
            else
                MasterFactory.Upgrade(smartVariable, searchLevel);
            return true;
        }

        public IOccurrenceSmartVariable GetOccurrenceSmartVariable(Guid id)
        {
            if (!_idMap.TryGetValue(id, out var obj))
                return null;
            return obj as IOccurrenceSmartVariable;
        }

        public IOccurrenceSmartVariable GetCreateOccurrenceSmartVariable(ISmartVariableObject obj,
            ushort? level = null)
        {
            return (DoGetOccurrenceSmartVariable(obj, level) ?? DoCreateOccurrenceSmartVariable(obj, level))
                as IOccurrenceSmartVariable;
        }

        /// <summary>
        /// Set only for the duration of CreateOccurrenceSmartVariable and restored in its finally
        /// block; while set, the evaluation and selection-point overloads of
        /// GetCreateMasterSmartVariable create instead of reusing.
        /// </summary>
        private bool _forceCreate = false;

        /// <summary>
        /// Always creates a new occurrence without consulting the occurrence cache; the previous
        /// _forceCreate value is restored even if wrapping throws, so nested calls unwind
        /// correctly.
        /// </summary>
        public IOccurrenceSmartVariable CreateOccurrenceSmartVariable(IEvaluation eval, ushort? searchLevel,
            bool forceCreate = true)
        {
            var seg = eval as ISegment;
            if (seg != null && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(seg);
                if (beam != null)
                    eval = beam;
            }

            var forceCreateCache = _forceCreate;
            _forceCreate = forceCreate;
            try
            {
                return DoCreateOccurrenceSmartVariable(eval, searchLevel) as IOccurrenceSmartVariable;
            }
            finally
            {
                _forceCreate = forceCreateCache;
            }
        }

        /// <summary>
        /// The occurrence cache is keyed by the evaluation itself, not its master.
        /// </summary>
        public IOccurrenceSmartVariable GetCreateOccurrenceSmartVariable(IEvaluation eval, ushort? level = null)
        {
            var seg = eval as ISegment;
            if (seg != null && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(seg);
                if (beam != null)
                    eval = beam;
            }

            return (DoGetOccurrenceSmartVariable(eval, level) ?? DoCreateOccurrenceSmartVariable(eval, level)) as
                IOccurrenceSmartVariable;
        }

        public IOccurrenceSmartVariable GetCreateOccurrenceSmartVariable(ISelectionPoint selectionPoint,
            ushort? level = null)
        {
            var eval = selectionPoint.Target;
            var seg = eval as ISegment;
            if (seg != null && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(seg);
                if (beam != null)
                    selectionPoint = new SelectionPoint(beam, selectionPoint.SelectionInfo);
            }

            // The cache is looked up with the converted target, and a new variable is wrapped
            // from the converted selection point.
            return (DoGetOccurrenceSmartVariable(selectionPoint.Target, level) ??
                    DoCreateOccurrenceSmartVariable(selectionPoint, level)) as IOccurrenceSmartVariable;
        }

        /// <summary>
        /// Null yields null without touching the registry.
        /// </summary>
        public IScriptSmartVariable GetCreateScriptSmartVariable(IOccurrenceSmartVariable obj)
        {
            if (obj == null)
                return null;
            return DoGetCreateScriptSmartVariable(obj);
        }

        /// <summary>
        /// Goes through the occurrence get-or-create first, so the script wrapper is found by that
        /// occurrence's Id.
        /// </summary>
        public IScriptSmartVariable GetCreateScriptSmartVariable(ISmartVariableObject obj)
        {
            return DoGetCreateScriptSmartVariable(GetCreateOccurrenceSmartVariable(obj));
        }

        /// <summary>
        /// Converts a segment to its beam before resolving the occurrence, then reuses or creates
        /// the script wrapper for it.
        /// </summary>
        public IScriptSmartVariable GetCreateScriptSmartVariable(IEvaluation eval)
        {
            var seg = eval as ISegment;
            if (seg != null && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(seg);
                if (beam != null)
                    eval = beam;
            }

            return DoGetCreateScriptSmartVariable(GetCreateOccurrenceSmartVariable(eval));
        }

        /// <summary>
        /// The converted selection point is passed on, so the occurrence lookup keys on the beam as
        /// its target.
        /// </summary>
        public IScriptSmartVariable GetCreateScriptSmartVariable(ISelectionPoint selectionPoint)
        {
            var seg = selectionPoint.Target as ISegment;
            if (seg != null && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(seg);
                if (beam != null)
                    selectionPoint = new SelectionPoint(beam, selectionPoint.SelectionInfo);
            }

            return DoGetCreateScriptSmartVariable(GetCreateOccurrenceSmartVariable(selectionPoint));
        }

        /// <summary>
        /// Exposes the live name map; RemoveScriptObject and GetAllScriptObjects go through it, and
        /// changes made by callers bypass SetName's uniqueness.
        /// </summary>
        public ConcurrentDictionary<string, IScriptObject> ScriptObjects => _scriptObjects;
    }
}
