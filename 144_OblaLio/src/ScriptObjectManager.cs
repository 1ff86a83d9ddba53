/*
 * Keeps the registry of script objects and smart variables for the active scripting session: a
 * name table used by scripts, an id table of persisted objects, and caches from document objects
 * to the master, feature and occurrence smart variables that wrap them. The public GetCreate
 * methods first try a cached variable, check it against its current match, upgrade it to the
 * requested search level, and otherwise wrap the object through the factories and register it with
 * AddSmartVariable. Bound events from registered variables keep the object caches current, while
 * temporary master bindings are collected apart and dropped by UnbindTemp. Loading and renaming
 * keep names unique against this registry and the document, and can rewrite a script to use the
 * new names.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Commands.ScriptObject;
using OblaLio.UserInterface;
using InternalAcceptanceCriteria = OblaLio.Commands.ScriptObject.V1.InternalAcceptanceCriteria;
using ExternalAcceptanceCriteria = OblaLio.Commands.ScriptObject.V2.ExternalAcceptanceCriteria;
using IEvalConnection = OblaLio.Commands.IEvalConnection;

namespace OblaLio
{
    /// <summary>
    /// The tables are concurrent dictionaries, but the suffix counter and the inner hash sets are
    /// plain collections, so each entry holds its own shared state.
    /// </summary>
    public class ScriptObjectManager : IScriptObjectManager
    {   
        /// <summary>
        /// Last suffix index handed out per base name, so repeated names such as Face, Face1, Face2
        /// keep counting upward.
        /// </summary>
        private readonly Dictionary<string, int> _scriptObjectSuffix = new();
        /// <summary>
        /// Maps each created evaluation to the command info id given to LogCreated, so a master
        /// made later for that evaluation can be linked to its command.
        /// </summary>
        private readonly ConcurrentDictionary<IEvaluation, Guid> _createdInfoMap = new();

        /// <summary>
        /// Cache of the wrappers built by GetCreateScriptObject, keyed by the wrapped object, so
        /// one object keeps one script object.
        /// </summary>
        private readonly ConcurrentDictionary<object, IScriptObject> _objectScriptObjectMap = new();

        /// <summary>
        /// Master smart variable per matched object, checked again on each read by
        /// GetMasterSmartVariableFromMap and evicted when its match no longer fits.
        /// </summary>
        private readonly ConcurrentDictionary<object, IMasterSmartVariable> _objectMasterSmartVariableMap = new();
        /// <summary>
        /// Reverse of the master map, filled only by VariableBound, so a master that binds to a new
        /// object can drop the entry for its old one.
        /// </summary>
        private readonly ConcurrentDictionary<IMasterSmartVariable, object> _masterSmartVariableObjectMap = new();

        /// <summary>
        /// Feature smart variable per evaluation, kept current by AddSmartVariable and
        /// VariableBound.
        /// </summary>
        private readonly ConcurrentDictionary<IEvaluation, IFeatureSmartVariable> _objectFeatureSmartVariableMap = new();

        /// <summary>
        /// Masters bound only for the moment, grouped by the object they matched;
        /// InstanceOnPositionChanged checks and then empties this map.
        /// </summary>
        private readonly ConcurrentDictionary<object, HashSet<IMasterSmartVariable>> _objectMasterSmartVariableMapTemp = new();

        /// <summary>
        /// Occurrence smart variable per matched object, read by DoGetOccurrenceSmartVariable.
        /// </summary>
        private readonly ConcurrentDictionary<object, IOccurrenceSmartVariable> _objectOccurrenceSmartVariableMap = new();

        /// <summary>
        /// Every persisted object by its id, both named script objects and smart variables
        /// registered through AddSmartVariable.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IPersistedScriptObject> _idMap = new();
        /// <summary>
        /// Keyed by the id of the occurrence a script smart variable wraps, not by the script
        /// variable's own id, so one occurrence leads to one script variable.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IScriptSmartVariable> _idScriptSmartVariableMap = new();

        /// <summary>
        /// Name table: each named script object by its current name, used for script lookups and
        /// for name uniqueness.
        /// </summary>
        private readonly ConcurrentDictionary<string, IScriptObject> _scriptObjects = new();
        /// <summary>
        /// Occurrences grouped by their master's id, so RemoveMasterSmartVariable can reach all
        /// occurrences of a master.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, ISet<IOccurrenceSmartVariable>> _masterToOccurrenceMap = new();

        /// <summary>
        /// While true, the master GetCreate overloads skip the cache and always create;
        /// CreateOccurrenceSmartVariable sets it only for the length of one call.
        /// </summary>
        private bool _forceCreate;

        /// <summary>
        /// Raised by AddSmartVariable for a master when fireEvent is true.
        /// </summary>
        public event EventHandler<IMasterSmartVariable> MasterSmartVariableAdded;

        /// <summary>
        /// Raised by AddScriptObject for each script object it registers under a name;
        /// AddSmartVariable does not raise it.
        /// </summary>
        public event SmartVariableAddedEvent SmartVariableAdded;

        /// <summary>
        /// Raised by one each time temporary bindings are dropped, so callers can compare two
        /// readings to see that a drop took place.
        /// </summary>
        public ulong UpdateState { get; private set; }
        /// <summary>
        /// Exposes the live name table, so changes made through it bypass the naming rules of
        /// SetName.
        /// </summary>
        public ConcurrentDictionary<string, IScriptObject> ScriptObjects => _scriptObjects;

        /// <summary>
        /// Only entries of the id table that are smart variables are unbound; plain script objects
        /// are skipped and every entry stays registered.
        /// </summary>
        public void UnbindAll()
        {
            // Явно приводим ICollection<IPersistedScriptObject> к IEnumerable<IPersistedScriptObject>
            foreach (ISmartVariable children in ((IEnumerable<IPersistedScriptObject>)_idMap.Values).OfType<ISmartVariable>())
            {
                children.Unbind();
            }
        }

        public bool RenameScriptObject(IScriptObject obj, string newName)
        {
            // Only the interpreter scope is checked; when the name is taken, the object and the
            // table are left as they were.
            if (!Session.Current.ScriptingContext.ActiveEnvironment.Interpreter.Scope.IsNameFree(newName))
                return false;
            string oldName = obj.Name;
            // The table is keyed by name, so the old key must go before the name changes or the
            // object would stay listed under both names.
            _scriptObjects.TryRemove(oldName, out _);
            obj.Name = newName;
            _scriptObjects[obj.Name] = obj;
            return true;
        }

        /// <summary>
        /// Unlike the other overload this checks no scope, always returns true, and the indexer
        /// replaces any entry already under the new name.
        /// </summary>
        public bool RenameScriptObject(IScriptObject obj, string newName, ref string script)
        {
            string oldName = obj.Name;
            _scriptObjects.TryRemove(oldName, out _);
            obj.Name = newName;
            _scriptObjects[obj.Name] = obj;
            // A null or empty script is left as it is; otherwise each use of the old name is
            // rewritten by ScriptHelper.
            if (!String.IsNullOrEmpty(script))
                script = ScriptHelper.RenameVariable(oldName, newName, script);
            return true;
        }

        /// <summary>
        /// Checks the interpreter scope only, not this manager's name table.
        /// </summary>
        public bool NameFree(IScriptObject name)
        {
            return Session.Current.ScriptingContext.ActiveEnvironment.Interpreter.Scope.IsNameFree(name.Name);
        }

        public bool NamesFree(ICollection<IScriptObject> objs)
        {
            // A null entry is passed as an empty name.
            return
                Session.Current.ScriptingContext.ActiveEnvironment.Interpreter.Scope.AreNamesFree(
                    objs.Select(o => o?.Name ?? String.Empty));
        }

        /// <summary>
        /// Registers persisted smart variables without a match check and without replacing ids
        /// already known; returns false when any entry is not a smart variable, while the others
        /// are still loaded.
        /// </summary>
        public bool LoadInternalObjects(IEnumerable<IPersistedScriptObject> objects)
        {
            bool allLoaded = true;
            List<IOccurrenceSmartVariable> occurrenceVariables = new List<IOccurrenceSmartVariable>();
            foreach (IPersistedScriptObject s in objects)
            {
                // Occurrence variables are held back and registered after all other smart
                // variables in the input.
                IOccurrenceSmartVariable sv = s as IOccurrenceSmartVariable;
                if (sv != null)
                {
                    occurrenceVariables.Add(sv);
                    continue;
                }
                ISmartVariable smart = s as ISmartVariable;
                if (smart != null)
                {
                    AddSmartVariable(smart, false, false, true);
                    continue;
                }
                // An object that is no smart variable is skipped and only marks the result as
                // incomplete.
                allLoaded = false;
            }
            foreach (IOccurrenceSmartVariable o in occurrenceVariables)
            {
                AddSmartVariable(o, false, false, true);
            }
            return allLoaded;
        }

        /// <summary>
        /// Objects whose names are free in the interpreter scope are loaded first, so they claim
        /// their names before the clashing ones are renamed; only renames of the second group are
        /// reported, mapped old name to new name.
        /// </summary>
        public void LoadObjectsWithRename(ICollection<IScriptObject> objs, out Dictionary<string, string> renames)
        {
            renames = new Dictionary<string, string>();
            List<IScriptObject> occurrenceObjects = new List<IScriptObject>();
            List<IScriptObject> otherObjects = new List<IScriptObject>();

            // Example: "A" is free and "B" is taken; A loads first, then B becomes B1 when that
            // name is unused here and in the document, giving renames {B: B1}.
            foreach (IScriptObject o in objs)
            {
                if (NameFree(o))
                    otherObjects.Add(o);
                else
                    occurrenceObjects.Add(o);
            }

            foreach (IScriptObject obj in otherObjects)
            {
                LoadObjectWithRename(obj);
            }

            // LoadObjectWithRename returns null when the name was kept, so only real renames reach
            // the dictionary.
            foreach (IScriptObject obj in occurrenceObjects)
            {
                Tuple<string, string> rename = LoadObjectWithRename(obj);
                if (rename != null)
                    renames[rename.Item1] = rename.Item2;
            }
        }

        /// <summary>
        /// Same two-pass loading as the other overload, but the renames are applied straight to the
        /// script text.
        /// </summary>
        public void LoadObjectsWithRename(ICollection<IScriptObject> objs, ref string script)
        {
            var renames = new Dictionary<string, string>();
            var occurrenceObjects = new List<IScriptObject>();
            var otherObjects = new List<IScriptObject>();

            foreach (var o in objs)
            {
                if (NameFree(o))
                    otherObjects.Add(o);
                else
                    occurrenceObjects.Add(o);
            }

            foreach (var obj in otherObjects)
            {
                LoadObjectWithRename(obj);
            }

            foreach (var obj in occurrenceObjects)
            {
                Tuple<string, string> rename = LoadObjectWithRename(obj);
                if (rename != null)
                    renames[rename.Item1] = rename.Item2;
            }

            // Each old name is replaced in turn, in the dictionary's order of enumeration.
            if (renames.Any())
            {
                foreach (var rename in renames)
                {
                    script = ScriptHelper.RenameVariable(rename.Key, rename.Value, script);
                }
            }
        }

        /// <summary>
        /// Grows the given set in place to its transitive closure over ReferencedObjects; example:
        /// {A} with A referring to B and B to C ends as {A, B, C}.
        /// </summary>
        public void CompleteReferencedObjects(HashSet<IPersistedScriptObject> all)
        {
            HashSet<IPersistedScriptObject> toCheck = new HashSet<IPersistedScriptObject>(all);
            // An object already in the set is never queued again, so cycles such as A to B to A
            // end after each object is checked once.
            while (toCheck.Any())
            {
                // Any() is true here, so a null result only comes from a null element in the set,
                // and that stops the walk.
                IPersistedScriptObject check = toCheck.FirstOrDefault();
                if (check == null)
                    break;
                foreach (IPersistedScriptObject refer in check.ReferencedObjects)
                {
                    if (!all.Contains(refer))
                    {
                        toCheck.Add(refer);
                    }
                }
                // The checked object moves from the work set to the result, which keeps its own
                // references from being queued again.
                toCheck.Remove(check);
                all.Add(check);
            }
        }

        public ICollection<IScriptObject> GetAllScriptObjects()
        {
            return ScriptObjects.Values;
        }

        /// <summary>
        /// Returns only the objects reached through references that were not in the input; the
        /// input collection itself is not changed.
        /// </summary>
        public ICollection<IPersistedScriptObject> GetAllReferencedObjects(IEnumerable<IPersistedScriptObject> objs)
        {
            var all = new HashSet<IPersistedScriptObject>(objs);
            var retVal = new HashSet<IPersistedScriptObject>(objs);
            while (all.Any())
            {
                IPersistedScriptObject check = all.FirstOrDefault();
                if (check == null)
                    break;
                foreach (IPersistedScriptObject refer in check.ReferencedObjects)
                {
                    if (!retVal.Contains(refer))
                    {
                        all.Add(refer);
                    }
                }
                all.Remove(check);
                retVal.Add(check);
            }
            // Example: input {A}, A refers to B, B refers to C; the closure is {A, B, C} and the
            // result is {B, C}.
            retVal.ExceptWith(objs);
            return retVal;
        }

        /// <summary>
        /// Returns one wrapper per object, creating and naming it on first use; null when the
        /// active environment forbids metadata or the factory cannot wrap the object.
        /// </summary>
        public IScriptObject GetCreateScriptObject(object obj)
        {
            // With no scripting context at all the check is skipped and wrapping goes on.
            if (Session.Current.ScriptingContext != null && !Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData)
                return null;
            if (_objectScriptObjectMap.TryGetValue(obj, out var result))
                return result;
            result = ScriptObjectFactory.Instance.Wrap(obj);
            if (result != null)
            {
                // AddScriptObject may rename the wrapper before it is cached; a null wrapper is
                // not cached, so a later call tries the factory again.
                AddScriptObject(result);
                _objectScriptObjectMap[obj] = result;
            }
            return result;
        }

        /// <summary>
        /// Registered by name and id like any other script object, which may rename it.
        /// </summary>
        public IScriptObject CreateCommandInfo()
        {
            ICommandInfo info = ScriptObjectFactory.Instance.CreateCommandInfo();
            AddScriptObject(info);
            return info;
        }

        /// <summary>
        /// The temporary command info goes into the id table only, so it has no name, raises no
        /// event and is never found by name or in script text.
        /// </summary>
        public IScriptObject CreateTempCommandInfo()
        {
            ICommandInfo info = ScriptObjectFactory.Instance.CreateTempCommandInfo();
            _idMap[info.Id] = info;
            return info;
        }

        /// <summary>
        /// Clears the object-keyed caches and unbinds the persisted smart variables; the name
        /// table, id table, created-info map and reverse master map keep their entries.
        /// </summary>
        public void ClearEvalFeatureMap()
        {
            _objectFeatureSmartVariableMap.Clear();
            _objectMasterSmartVariableMap.Clear();
            _objectMasterSmartVariableMapTemp.Clear();
            _objectOccurrenceSmartVariableMap.Clear();
            _masterToOccurrenceMap.Clear();
            _objectScriptObjectMap.Clear();
            // Unbinding comes after the caches are cleared, so no cached entry still points at a
            // variable being unbound.
            UnbindAll();
        }

        /// <summary>
        /// Cuts each line at its first '#'; example: "a = b # note" becomes "a = b " followed by a
        /// line break.
        /// </summary>
        private string RemoveComments(string script)
        {
            try
            {
                // All three line-break styles are split, and AppendLine writes Environment.NewLine
                // after every line, including the last.
                var lines = script.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                var sb = new System.Text.StringBuilder();
                foreach (var line in lines)
                {
                    // Split always returns at least one element, so the part before the first '#'
                    // is always there, empty when the line starts with '#'.
                    var splitted = line.Split('#');
                    sb.AppendLine(splitted.FirstOrDefault() ?? String.Empty);
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                // On any exception, such as a null script, the input is returned unchanged.
                return script;
            }
        }

        /// <summary>
        /// Returns every registered script object whose name occurs as a whole token in the script
        /// once comments are removed.
        /// </summary>
        public ICollection<IScriptObject> GetUsedScriptObjects(string script)
        {
            ICollection<IScriptObject> retVal = new List<IScriptObject>();
            script = RemoveComments(script);
            // RemoveComments adds a line break for each line, so this early return is reached only
            // when the script was null.
            if (String.IsNullOrEmpty(script))
                return retVal;
            foreach (KeyValuePair<string, IScriptObject> keyVal in _scriptObjects)
            {
                // The name must follow the start or a character that is not a letter, digit, '_',
                // '-' or '.', and be followed by a non-word character or the end; "Face1" matches
                // in "x = Face1.area" but not in "myFace1", "obj.Face1" or "Face12".
                var reg = @"([^a-zA-Z_0-9\-\.]|^)" + keyVal.Key + @"(\W|$)";
                if (System.Text.RegularExpressions.Regex.IsMatch(script, reg))
                    retVal.Add(keyVal.Value);
            }
            return retVal;
        }

        /// <summary>
        /// Returns null when no script object has this name.
        /// </summary>
        public IScriptObject GetScriptObject(string name)
        {
            _scriptObjects.TryGetValue(name, out var result);
            return result;
        }

        /// <summary>
        /// The id table also holds smart variables that are not script objects; for those this
        /// returns null.
        /// </summary>
        public IScriptObject GetScriptObject(Guid id)
        {
            _idMap.TryGetValue(id, out var result);
            return result as IScriptObject;
        }

        /// <summary>
        /// Null when the name is unused or belongs to a script object that is not a script smart
        /// variable.
        /// </summary>
        public IScriptSmartVariable GetSmartVariable(string name)
        {
            return GetScriptObject(name) as IScriptSmartVariable;
        }

        /// <summary>
        /// Null when the id is unknown or its entry is not a smart variable.
        /// </summary>
        public ISmartVariable GetSmartVariable(Guid id)
        {
            if (!_idMap.TryGetValue(id, out var result))
                return null;
            return result as ISmartVariable;
        }

        /// <summary>
        /// Each external search, refinement or custom refinement is registered with both the
        /// feature and the master factory, so both kinds of variable use it.
        /// </summary>
        public void AddExternalSearch(ISearchCharacteristic characteristic, Type type)
        {
            SmartVariableFactories.FeatureFactory.AddExternalSearch(characteristic, type);
            SmartVariableFactories.MasterFactory.AddExternalSearch(characteristic, type);
        }

        public void AddExternalRefinement(IRefineCharacteristic characteristic, Type type)
        {
            SmartVariableFactories.FeatureFactory.AddExternalRefinement(characteristic, type);
            SmartVariableFactories.MasterFactory.AddExternalRefinement(characteristic, type);
        }

        public void AddCustomRefinement(IRefineCharacteristic characteristic, Type type)
        {
            SmartVariableFactories.FeatureFactory.AddCustomRefinement(characteristic, type);
            SmartVariableFactories.MasterFactory.AddCustomRefinement(characteristic, type);
        }

        /// <summary>
        /// Static, so redirects are shared by every manager instance, stay through
        /// ClearEvalFeatureMap and are tried in the order they were added.
        /// </summary>
        private static readonly List<Func<object, string>> _nameRedirects = new List<Func<object, string>>();

        public void AddNameRedirect(Func<object, string> redirect)
        {
            _nameRedirects.Add(redirect);
        }

        /// <summary>
        /// The first redirect that returns a non-null name gives the name; null when none applies.
        /// </summary>
        public string GetRedirectedSmartVariableName(object obj)
        {
            return _nameRedirects.FirstOrDefault(redirect => redirect(obj) != null)?.Invoke(obj);
        }

        /// <summary>
        /// True for the id of a persisted object and also for the id of an occurrence that has a
        /// script smart variable.
        /// </summary>
        public bool HasId(Guid id)
        {
            return _idMap.ContainsKey(id) || _idScriptSmartVariableMap.ContainsKey(id);
        }

        /// <summary>
        /// Returns the cached master for the object only while its current match still points at
        /// that object; a stale entry is removed, while a missing match or an unapplied recording
        /// block returns null but keeps the entry.
        /// </summary>
        private IMasterSmartVariable GetMasterSmartVariableFromMap(object obj)
        {
            _objectMasterSmartVariableMap.TryGetValue(obj, out var result);

            if (result == null)
                return null;

            // Any null link in this chain means no recording block, and the check below is
            // skipped.
            var recordingBlock = Session.Current.ScriptingContext
                ?.FeatureTrackEnvironment?.FeatureTrackContext
                ?.ScriptObjectTracker?.GetRecordingBlock(result);
            // A master recorded in an initialized block that has not yet been applied is hidden
            // from lookup.
            if (recordingBlock != null
                && recordingBlock.__Initialized
                && !Session.Current.ScriptingContext.
                    FeatureTrackEnvironment.FeatureTrackContext.
                    BlockTracker.IsApplied(recordingBlock))
            {
                return null;
            }

            // The master is matched again now, so the cache never returns a variable whose binding
            // has moved.
            var newMatch = result.Match(new InternalAcceptanceCriteria());

            if (newMatch == null)
                return null;

            // obj is typed object, so this compares references: the match must be this very
            // evaluation.
            if (newMatch.Object is IEvaluation evaluation && evaluation == obj)
            {
                return result;
            }

            // A match on several evaluations is accepted only for a connection holding each of
            // them; example: match {E1, E2} with connection {E1, E2, E3} is kept, but match {E1,
            // E4} is evicted.
            if (newMatch.Object is ICollection collection)
            {
                var connection = obj as IEvalConnection;

                if (connection != null)
                {
                    foreach (var item in collection)
                    {
                        var itemEval = item as IEvaluation;
                        // A non-evaluation item or one missing from the connection evicts the
                        // entry.
                        if (itemEval == null || !connection.Evaluations.Contains(itemEval))
                        {
                            _objectMasterSmartVariableMap.TryRemove(obj, out result);
                            return null;
                        }
                    }

                    return result;
                }
            }

            // Any other match, a different single object or a collection for an object that is no
            // connection, evicts the entry.
            _objectMasterSmartVariableMap.TryRemove(obj, out result);
            return null;
        }

        /// <summary>
        /// Same check as for masters, without the recording block test: the cached feature is kept
        /// only while its match is still this evaluation.
        /// </summary>
        private IFeatureSmartVariable GetFeatureSmartVariableFromMap(IEvaluation evaluation)
        {
            _objectFeatureSmartVariableMap.TryGetValue(evaluation, out var result);

            if (result == null)
                return null;

            var newMatch = result.Match(new InternalAcceptanceCriteria());

            if (newMatch == null)
                return null;

            // Both operands are interface types, so this is reference equality.
            if (newMatch.Object is IEvaluation evaluation1 && evaluation1 == evaluation)
                return result;

            _objectFeatureSmartVariableMap.TryRemove(evaluation, out result);
            return null;
        }

        /// <summary>
        /// Registers the object and reports the rename as (old, new), or null when AddScriptObject
        /// kept the name.
        /// </summary>
        private Tuple<string, string> LoadObjectWithRename(IScriptObject obj)
        {
            string oldName = obj.Name;
            string newName = AddScriptObject(obj);
            // An empty name is returned unchanged and unregistered, so it also yields null here.
            if (oldName == newName)
                return null;
            return new Tuple<string, string>(oldName, newName);
        }

        /// <summary>
        /// Runs the same handler as a position change, with this manager as sender.
        /// </summary>
        public void UnbindTemp()
        {
            InstanceOnPositionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Unbinds each temporarily bound master that is now dead, then forgets all temporary
        /// bindings; masters still alive stay bound.
        /// </summary>
        private void InstanceOnPositionChanged(object sender, EventArgs eventArgs)
        {
            var criteria = new OblaLio.Commands.ScriptObject.V1.InternalAcceptanceCriteria();

            foreach (var masterList in _objectMasterSmartVariableMapTemp.Values)
            {
                foreach (var master in masterList)
                {
                    // A master bound for several objects sits in several sets and is tested once
                    // per set.
                    if (master.State(criteria) == SmartVariableState.Dead)
                        master.Unbind();
                }
            }

            // The counter rises and the map is cleared on every call, even when nothing was
            // unbound.
            UpdateState++;
            _objectMasterSmartVariableMapTemp.Clear();
        }

        /// <summary>
        /// Later calls overwrite the id for an evaluation that was already logged.
        /// </summary>
        public void LogCreated(Guid id, ICollection<IEvaluation> created)
        {
            foreach (IEvaluation eval in created)
            {
                _createdInfoMap[eval] = id;
            }
        }

        /// <summary>
        /// When true, each public entry point below replaces a segment that belongs to a beam with
        /// that beam before any lookup or creation.
        /// </summary>
        public bool ConvertBeams { get; set; }

        /// <summary>
        /// Strips trailing digits, so "Face12" becomes "Face". Only the trailing digit run is cut,
        /// so "A1B1" becomes "A1B".
        /// </summary>
        private string GetBaseName(string name)
        {
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(name, @"\d+$");
            // An all-digit name such as "12" yields an empty base name.
            return match.Success ? name.Substring(0, match.Index) : name;
        }

        /// <summary>
        /// Returns the next free suffix for a base name; example: stored index 2 for "Face" and
        /// "Face3" in the table gives 4, which is also stored.
        /// </summary>
        private int GetScriptObjectIndex(string baseName)
        {
            // A base name seen for the first time starts from 0, so its first candidate is 1.
            if (!_scriptObjectSuffix.TryGetValue(baseName, out int index))
                index = 0;
            index++;
            // Only this manager's names are checked here; SetName also checks the document.
            while (_scriptObjects.ContainsKey(baseName + index))
            {
                index++;
            }

            // The index is stored even when the caller keeps the desired name, so it is used up.
            _scriptObjectSuffix[baseName] = index;
            return index;
        }

        /// <summary>
        /// Keeps the desired name when it is unused both here and in the document. Otherwise it
        /// tries baseName+index upward. The index is looked up under the base name and is consumed
        /// even when the name is kept. An empty name is returned as is, and the object is then not
        /// registered.
        /// </summary>
        private string SetName(IScriptObject scriptObject)
        {
            // Example: "Face" is taken and no index is stored; the index is 1, so the object
            // becomes "Face1" when that is unused in the table and in the document.
            string desiredName = scriptObject.Name;

            if (string.IsNullOrEmpty(desiredName))
                return desiredName;

            // Base name and index are computed before the desired name is tested, which is why a
            // kept name still uses an index.
            string baseName = GetBaseName(desiredName);
            int index = GetScriptObjectIndex(baseName);

            // A name must be absent from the table and free in the document; each failed candidate
            // moves one index on.
            while (_scriptObjects.ContainsKey(desiredName)
                   || Session.Current.ScriptingContext.ActiveEnvironment.Document.IsNameFree(desiredName) == false)
            {
                // Indices moved on in this loop are not stored back, so a later call for the same
                // base may try a rejected candidate again, and this loop rejects it again.
                desiredName = baseName + index;
                index++;
            }

            scriptObject.Name = desiredName;

            return scriptObject.Name;
        }

        /// <summary>
        /// Names the object, then registers it by name and by id and raises SmartVariableAdded;
        /// returns the final name.
        /// </summary>
        private string AddScriptObject(IScriptObject obj)
        {
            string name = SetName(obj);
            // An unnamed object is not registered and raises no event.
            if (String.IsNullOrEmpty(name))
                return name;
            _scriptObjects[name] = obj;
            _idMap[obj.Id] = obj;
            SmartVariableAdded?.Invoke(obj);
            // Only script smart variables are also indexed by their occurrence id.
            if (!(obj is IScriptSmartVariable sv))
                return name;
            // The key is the occurrence's id, matching the lookup in
            // DoGetCreateScriptSmartVariable.
            var occId = sv.OccurrenceSmartVariable.Id;
            _idScriptSmartVariableMap[occId] = sv;
            return name;
        }

        /// <summary>
        /// Unregisters the object by its current name, its id and, for script smart variables, its
        /// occurrence id.
        /// </summary>
        public void RemoveScriptObject(IScriptObject obj)
        {
            // The name entry is taken out first and then checked, since another object may now
            // hold this name.
            _scriptObjects.TryRemove(obj.Name, out IScriptObject found);
            // When a different object held the name, it is put back, so only this object's own
            // entry is removed.
            if (found != null && !ReferenceEquals(obj, found))
            {
                _scriptObjects.TryAdd(obj.Name, found);
            }

            _idMap.TryRemove(obj.Id, out _);

            // Matches the occurrence-id key written by AddScriptObject.
            if (obj is IScriptSmartVariable sv)
                _idScriptSmartVariableMap.TryRemove(sv.OccurrenceSmartVariable.Id, out _);
        }

        /// <summary>
        /// Registers a smart variable by id, caches it under the object it currently matches, and
        /// subscribes it to bound events; without force an id already known is left alone.
        /// </summary>
        public void AddSmartVariable(ISmartVariable smartVariable, bool force = false, bool checkMatch = true, bool fireEvent = true)
        {
            // The early return also skips caching and subscription for the known id.
            if (_idMap.TryGetValue(smartVariable.Id, out var result) && !force)
                return;
            // With force the id entry is replaced by the new instance.
            _idMap[smartVariable.Id] = smartVariable;
            // Without checkMatch the match is null, so no object cache is filled and only the id
            // entry and the event subscription remain.
            var match = checkMatch ? smartVariable.Match(new ExternalAcceptanceCriteria()) : null;

            // The type tests run in this order and each ends with a return, so a variable is
            // cached in one map only.
            if (smartVariable is IFeatureSmartVariable feature)
            {
                if (match?.Object != null)
                {
                    var eval = match.Object as IEvaluation;
                    // Features are keyed by the matched evaluation.
                    _objectFeatureSmartVariableMap[eval] = feature;
                }
                // Later bindings reach VariableBound, which keeps the caches current.
                feature.VariableBound += VariableBound;
                return;
            }

            // Masters are cached by the matched object, which may be an evaluation or a
            // collection.
            if (smartVariable is IMasterSmartVariable master)
            {
                if (match?.Object != null)
                {
                    // The reverse master map is not filled here; only VariableBound writes it.
                    _objectMasterSmartVariableMap[match.Object] = master;
                }
                master.VariableBound += VariableBound;
                // MasterSmartVariableAdded fires only for masters, and only when fireEvent is
                // true.
                if (fireEvent)
                    MasterSmartVariableAdded?.Invoke(this, master);
                return;
            }

            // Occurrences are cached by their match and grouped under their master's id.
            if (smartVariable is IOccurrenceSmartVariable occurrence)
            {
                if (match?.Object != null)
                {
                    _objectOccurrenceSmartVariableMap[match.Object] = occurrence;
                    // The group for the master is created on first use.
                    if (!_masterToOccurrenceMap.TryGetValue(occurrence.Master.Id, out var masterToOccurrenceMap))
                    {
                        // The new set is stored and kept in the local variable in one statement.
                        masterToOccurrenceMap = _masterToOccurrenceMap[occurrence.Master.Id] =
                            new HashSet<IOccurrenceSmartVariable>();
                    }
                    masterToOccurrenceMap.Add(occurrence);
                }
                occurrence.VariableBound += VariableBound;
            }
        }

        /// <summary>
        /// Only the feature cache entry is removed; the variable keeps its id entry.
        /// </summary>
        public void RemoveFeatureSmartVariable(IEvaluation eval)
        {
            _objectFeatureSmartVariableMap.TryRemove(eval, out _);
        }

        /// <summary>
        /// Drops the master and feature cached for the evaluation; with removeOcc the cached data
        /// of that master's live occurrences is dropped as well.
        /// </summary>
        public void RemoveMasterSmartVariable(IEvaluation eval, bool removeOcc = false)
        {
            _objectMasterSmartVariableMap.TryRemove(eval, out var master);
            _objectFeatureSmartVariableMap.TryRemove(eval, out _);

            // Stops when occurrences are not requested, no master was cached, or the master has no
            // occurrences.
            if (!removeOcc || master is null || !_masterToOccurrenceMap.TryGetValue(master.Id,
                out var masterToOccurrenceMap))
                return;

            // The master-to-occurrence set itself is kept.
            foreach (var occ in masterToOccurrenceMap)
            {
                // Occurrences that are not alive are skipped and keep their entries.
                if (occ.State(new InternalAcceptanceCriteria()) != SmartVariableState.Alive)
                    continue;
                // The occurrence cache entry is removed only when the last match still has a live
                // object.
                var lastMatch = occ.GetLastMatch(out _);
                if (lastMatch.Object != null && lastMatch.IsAlive)
                    _objectOccurrenceSmartVariableMap.TryRemove(lastMatch.Object, out _);
                // This removes the script smart variable indexed under this occurrence.
                _idScriptSmartVariableMap.TryRemove(occ.Id, out _);
            }
        }

        /// <summary>
        /// Keeps the caches in step when a registered variable binds: features move to their new
        /// evaluation, occurrences are ignored, masters go to the temporary map or replace their
        /// previous binding.
        /// </summary>
        private void VariableBound(object sender, SmartVariableBoundEventArgs args)
        {
            // The feature test comes first, so a variable that is both feature and master is
            // handled as a feature.
            if (sender is IFeatureSmartVariable featureSmartVariable)
            {
                var eval = args.Match.Object as IEvaluation;
                _objectFeatureSmartVariableMap[eval] = featureSmartVariable;
                return;
            }

            if (sender is IOccurrenceSmartVariable)
            {
                return;
            }

            if (!(sender is IMasterSmartVariable msv))
            {
                return;
            }

            // Temporary bindings are only collected, so UnbindTemp can test and drop them.
            if (args.Temp)
            {
                if (!_objectMasterSmartVariableMapTemp.TryGetValue(args.Match.Object, out var msvList))
                    msvList = _objectMasterSmartVariableMapTemp[args.Match.Object] = new HashSet<IMasterSmartVariable>();
                msvList.Add(msv);
                return;
            }

            // The old object's entry is removed only while it still points at this master;
            // example: M moves from E1 to E2, so E1 to M is removed, but if E1 now maps to M2 that
            // entry stays.
            if (_masterSmartVariableObjectMap.TryGetValue(msv, out var old)
                && _objectMasterSmartVariableMap.TryGetValue(old, out var current)
                && ReferenceEquals(current, msv))
            {
                _objectMasterSmartVariableMap.TryRemove(old, out _);
            }
            // The new binding is written both ways, for the next move of the same master.
            _objectMasterSmartVariableMap[args.Match.Object] = msv;
            _masterSmartVariableObjectMap[msv] = args.Match.Object;
        }

        /// <summary>
        /// A cached master that cannot be upgraded to the requested level yields null, so the
        /// callers' ?? goes on to create a new one.
        /// </summary>
        private ISmartVariable DoGetMasterSmartVariable(object eval, ushort? searchLevel)
        {
            var master = GetMasterSmartVariableFromMap(eval);
            if (master != null)
            {
                if (!UpgradeSmartVariable(master, searchLevel))
                {
                    return null;
                }

                return master;
            }

            return null;
        }

        /// <summary>
        /// A selection point is resolved to its target; null when no evaluation is found or none
        /// was logged for it.
        /// </summary>
        private Guid? DoGetCommandInfo(object obj)
        {
            var baseEval = obj as IEvaluation;
            if (baseEval is null)
            {
                if (obj is ISelectionPoint point)
                    baseEval = point.Target;
            }

            if (baseEval is null)
                return null;
            _createdInfoMap.TryGetValue(baseEval, out var id);
            // A missing entry also leaves Guid.Empty, so both cases give null.
            if (id == Guid.Empty)
                return null;
            return id;
        }

        /// <summary>
        /// Resolves a selection point to its target, then returns the cached feature only when it
        /// can be upgraded to the requested level.
        /// </summary>
        private IFeatureSmartVariable DoGetFeatureSmartVariable(object obj, ushort? searchLevel)
        {
            var baseEval = obj as IEvaluation;
            if (baseEval is null)
            {
                if (obj is ISelectionPoint point)
                    baseEval = point.Target;
            }

            if (baseEval is null)
                return null;
            var svFeature = GetFeatureSmartVariableFromMap(baseEval);
            if (svFeature != null)
            {
                // A failed upgrade returns null, not the stale feature.
                return !UpgradeSmartVariable(svFeature, searchLevel) ? null : svFeature;
            }

            return null;
        }

        /// <summary>
        /// Wraps the object at the requested search level and registers it with match check and
        /// event defaults; null when the factory gives no feature.
        /// </summary>
        private IFeatureSmartVariable DoCreateFeatureSmartVariable(object obj, ushort? searchLevel)
        {
            var newSvFeature = SmartVariableFactories.FeatureFactory.Wrap(obj, searchLevel) as IFeatureSmartVariable;
            if (newSvFeature != null)
                AddSmartVariable(newSvFeature);
            return newSvFeature;
        }

        /// <summary>
        /// Wraps the object as a master, links it to an existing feature and to the logged command
        /// info, then registers it.
        /// </summary>
        private ISmartVariable DoCreateMasterSmartVariable(object obj, ushort? searchLevel)
        {
            var svMaster = SmartVariableFactories.MasterFactory.Wrap(obj, searchLevel) as IMasterSmartVariable;
            // The feature is looked up with level 1 and the object itself, which may be a
            // selection point resolved to its target.
            var featureSmartVariable = DoGetFeatureSmartVariable(obj, 1);
            if (featureSmartVariable is not null)
                svMaster?.LinkToFeatureVariable(featureSmartVariable);
            // Uses the id logged by LogCreated for the object's evaluation, if any.
            var commandInfo = DoGetCommandInfo(obj);
            if (commandInfo is not null)
            {
                svMaster?.LinkToCommandInfo((Guid)commandInfo);
            }
            // Registration comes after linking, so the match check sees a fully linked master.
            if (svMaster is not null)
                AddSmartVariable(svMaster);
            return svMaster;
        }

        /// <summary>
        /// Returns the cached occurrence when its recording block, if any, is applied and its
        /// master can be upgraded; otherwise null.
        /// </summary>
        private ISmartVariable DoGetOccurrenceSmartVariable(object obj, ushort? searchLevel)
        {
            // On a miss result is null, so null is returned.
            if (!_objectOccurrenceSmartVariableMap.TryGetValue(obj, out var result))
                return result;
            // Any null link in this chain means no block and the check is skipped.
            var recordingBlock = Session.Current.ScriptingContext
                ?.FeatureTrackEnvironment?.FeatureTrackContext
                ?.ScriptObjectTracker?.GetRecordingBlock(result);
            // Unlike the master lookup this does not test __Initialized, so any unapplied block
            // hides the occurrence.
            if (recordingBlock != null
                && !Session.Current.ScriptingContext.
                    FeatureTrackEnvironment.FeatureTrackContext.
                    BlockTracker.IsApplied(recordingBlock))
            {
                return null;
            }
            // The level applies to the occurrence's master, not to the occurrence itself.
            if (!UpgradeSmartVariable(result.Master, searchLevel))
                return null;
            return result;
        }

        /// <summary>
        /// Always creates; no cache lookup is made here.
        /// </summary>
        private ISmartVariable DoCreateOccurrenceSmartVariable(object obj, ushort? searchLevel)
        {
            var occurrence = SmartVariableFactories.OccurrenceFactory.Wrap(obj, searchLevel) as IOccurrenceSmartVariable;
            if (occurrence != null)
                AddSmartVariable(occurrence);
            return occurrence;
        }

        /// <summary>
        /// One script smart variable per occurrence: found by occurrence id, or wrapped and
        /// registered by name.
        /// </summary>
        private IScriptSmartVariable DoGetCreateScriptSmartVariable(IOccurrenceSmartVariable occ)
        {
            if (occ is null)
                return null;
            // The key is the occurrence id written by AddScriptObject.
            if (_idScriptSmartVariableMap.TryGetValue(occ.Id, out var result))
                return result;
            // A null result from the factory gives null and nothing is registered.
            result = SmartVariableFactories.ScriptFactory.Wrap(occ);
            if (result == null)
                return null;
            // AddScriptObject writes the occurrence-id entry, unless the name is empty, in which
            // case a later call wraps again.
            AddScriptObject(result);
            return result;
        }

        /// <summary>
        /// Validated cache lookup only: no upgrade and no creation.
        /// </summary>
        public IMasterSmartVariable GetMasterSmartVariable(IEvaluation evaluation)
        {
            return GetMasterSmartVariableFromMap(evaluation);
        }

        /// <summary>
        /// Null when the id is unknown or its entry is not a master.
        /// </summary>
        public IMasterSmartVariable GetMasterSmartVariable(Guid id)
        {
            if (!_idMap.TryGetValue(id, out var result))
                return null;
            return result as IMasterSmartVariable;
        }

        /// <summary>
        /// Order: beam swap, then forced creation or cached lookup, then creation.
        /// </summary>
        public IMasterSmartVariable GetCreateMasterSmartVariable(IEvaluation eval, ushort? searchLevel = null)
        {
            if (eval is ISegment segment && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(segment);
                if (beam is not null)
                    eval = beam;
            }

            // The forced path wraps the evaluation itself, not its master.
            if (_forceCreate)
                return DoCreateMasterSmartVariable(eval, searchLevel) as IMasterSmartVariable;
            // Lookup and creation both use the master evaluation of the possibly swapped input.
            return
                (DoGetMasterSmartVariable(eval.GetMaster<IEvaluation>(), searchLevel)
                ?? DoCreateMasterSmartVariable(eval.GetMaster<IEvaluation>(), searchLevel)) as IMasterSmartVariable;
        }

        /// <summary>
        /// Lookup and creation both use the selection point, which may have been swapped to the
        /// beam.
        /// </summary>
        public IMasterSmartVariable GetCreateMasterSmartVariable(ISelectionPoint selectionPoint, ushort? searchLevel = null)
        {
            var eval = selectionPoint.Target;
            if (eval is ISegment segment && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(segment);
                if (beam is not null)
                {
                    selectionPoint = new SelectionPoint(beam, selectionPoint.SelectionInfo);
                }
            }

            // The forced path uses the master selection point built by OccurrenceHelper.
            if (_forceCreate)
                return DoCreateMasterSmartVariable(OccurrenceHelper.GetMasterSelectionPoint(selectionPoint),
                    searchLevel) as IMasterSmartVariable;
            // The cache is read with the target's master evaluation, while creation gets the
            // master selection point, so its feature and command-info lookups resolve its target.
            return
                (DoGetMasterSmartVariable(selectionPoint.Target.GetMaster<IEvaluation>(), searchLevel)
                ?? DoCreateMasterSmartVariable(OccurrenceHelper.GetMasterSelectionPoint(selectionPoint), searchLevel))
                as IMasterSmartVariable;
        }

        /// <summary>
        /// Uses obj.Master for lookup and creation, with no beam swap.
        /// </summary>
        public IMasterSmartVariable GetCreateMasterSmartVariable(ISmartVariableObject obj, ushort? searchLevel = null)
        {
            var master = obj.Master;
            return ((DoGetMasterSmartVariable(master, searchLevel) ?? DoCreateMasterSmartVariable(master, searchLevel)) as IMasterSmartVariable);
        }

        /// <summary>
        /// Validated lookup of the feature for the master evaluation, with no search level and no
        /// creation.
        /// </summary>
        public IMasterSmartVariable GetFeatureSmartVariable(IEvaluation eval)
        {
            if (eval is ISegment segment && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(segment);
                if (beam is not null)
                    eval = beam;
            }
            // With a null level, the upgrade is skipped when MaxSearchOrder is null or at least
            // 10.
            return DoGetFeatureSmartVariable(eval.GetMaster<IEvaluation>(), null);
        }

        /// <summary>
        /// Creates a feature stamped with the command id, but does not register or cache it.
        /// </summary>
        public IMasterSmartVariable CreateFeatureSmartVariable(IEvaluation eval, Guid commandId)
        {
            if (eval is ISegment segment && ConvertBeams)
            {
                IBeam beam = BeamReferenceHelper.GetBeamForSegment(segment);
                if (beam is not null)
                    eval = beam;
            }
            // A null from the factory is returned as null.
            var newFv = SmartVariableFactories.FeatureFactory.Wrap(eval) as IFeatureSmartVariable;
            if (newFv != null)
                newFv.CommandObjectId = commandId;
            return newFv;
        }

        /// <summary>
        /// Returns the cached feature of the master evaluation, or creates one stamped with the
        /// command id, links it to the master and registers it.
        /// </summary>
        public IMasterSmartVariable GetCreateFeatureSmartVariable(IEvaluation eval, Guid commandId)
        {
            if (eval is ISegment segment && ConvertBeams)
            {
                IBeam beam = BeamReferenceHelper.GetBeamForSegment(segment);
                if (beam is not null)
                    eval = beam;
            }
            // The lookup uses the master evaluation of the possibly swapped input.
            var fv = DoGetFeatureSmartVariable(eval.GetMaster<IEvaluation>(), null);
            if (fv is not null)
                return fv;
            var newFv = SmartVariableFactories.FeatureFactory.Wrap(eval) as IFeatureSmartVariable;
            newFv.CommandObjectId = commandId;
            // The master is looked up with the evaluation itself at level 1, not with its master.
            if (DoGetMasterSmartVariable(eval, 1) is IMasterSmartVariable msv)
            {
                msv.LinkToFeatureVariable(newFv);
            }
            // Registering the new feature caches it under its current match, so the next lookup
            // finds it.
            AddSmartVariable(newFv);
            return newFv;
        }

        /// <summary>
        /// Raises a variable's search depth: returns true at once when deep enough, false when its
        /// match or its parent's no longer fits, and otherwise upgrades through the fitting
        /// factory.
        /// </summary>
        public bool UpgradeSmartVariable(IMasterSmartVariable smartVariable, ushort? searchLevel = null, bool fullReinitialize = false)
        {
            // A null value counts as 10 on either side; example: MaxSearchOrder 5 and level 3
            // returns true at once, while MaxSearchOrder 3 and level 5 goes on.
            if ((smartVariable.MaxSearchOrder ?? 10) >= (searchLevel ?? 10) && !fullReinitialize)
                return true;
            // The variable and its parent must still match before any upgrade.
            var svMatch = smartVariable.Match(new InternalAcceptanceCriteria());
            if (svMatch is null)
                return false;
            // A variable without a parent returns false.
            var parentMatch = smartVariable?.Parent?.Match(new InternalAcceptanceCriteria());
            if (parentMatch is null)
                return false;
            // A null list, or a deleted parent evaluation, returns false.
            var evals = svMatch.GetEvaluations();
            var parentEvals = parentMatch.GetEvaluations();
            if (evals is null || parentEvals is null || parentEvals.Any(p => p.IsDeleted))
                return false;
            // Each matched evaluation must have its parent among the parent's evaluations.
            foreach (IEvaluation e in evals)
            {
                if (!parentEvals.Contains(e.Parent))
                    return false;
            }
            // A full reinitialize drops search info and resets the depth to 0 before the factory
            // runs.
            if (fullReinitialize)
            {
                smartVariable.ClearSearchInfo();
                smartVariable.MaxSearchOrder = 0;
            }

            // Features use the feature factory, all other masters the master factory.
            if (smartVariable is IFeatureSmartVariable)
                SmartVariableFactories.FeatureFactory.Upgrade(smartVariable, searchLevel);
            else
                SmartVariableFactories.MasterFactory.Upgrade(smartVariable, searchLevel);

            return true;
        }

        /// <summary>
        /// Null when the id is unknown or its entry is not an occurrence.
        /// </summary>
        public IOccurrenceSmartVariable GetOccurrenceSmartVariable(Guid id)
        {
            if (!_idMap.TryGetValue(id, out var result))
                return null;
            return result as IOccurrenceSmartVariable;
        }

        /// <summary>
        /// Cached lookup first, creation when it gives null.
        /// </summary>
        public IOccurrenceSmartVariable GetCreateOccurrenceSmartVariable(ISmartVariableObject obj, ushort? level = null)
        {
            return (DoGetOccurrenceSmartVariable(obj, level)
                    ?? DoCreateOccurrenceSmartVariable(obj, level)) as IOccurrenceSmartVariable;
        }

        /// <summary>
        /// Always creates an occurrence for the possibly swapped evaluation, with _forceCreate set
        /// to the given value during the call.
        /// </summary>
        public IOccurrenceSmartVariable CreateOccurrenceSmartVariable(IEvaluation eval, ushort? searchLevel, bool forceCreate = true)
        {
            if (eval is ISegment segment && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(segment);
                if (beam is not null)
                    eval = beam;
            }
            // The previous flag is saved so nested calls do not lose it.
            var forceOld = _forceCreate;
            _forceCreate = forceCreate;
            try
            {
                return DoCreateOccurrenceSmartVariable(eval, searchLevel) as IOccurrenceSmartVariable;
            }
            finally
            {
                // Restored in finally, so an exception during creation leaves the flag as it was.
                _forceCreate = forceOld;
            }
        }

        /// <summary>
        /// Lookup and creation both use the possibly swapped evaluation itself, not its master.
        /// </summary>
        public IOccurrenceSmartVariable GetCreateOccurrenceSmartVariable(IEvaluation eval, ushort? level = null)
        {
            if (eval is ISegment segment && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(segment);
                if (beam is not null)
                    eval = beam;
            }
            // A cache miss, an unapplied recording block or a failed master upgrade all lead to
            // creation.
            return (DoGetOccurrenceSmartVariable(eval, level)
                    ?? DoCreateOccurrenceSmartVariable(eval, level)) as IOccurrenceSmartVariable;
        }

        /// <summary>
        /// As with masters, lookup and creation both use the possibly beam-swapped selection
        /// point.
        /// </summary>
        public IOccurrenceSmartVariable GetCreateOccurrenceSmartVariable(ISelectionPoint selectionPoint, ushort? level = null)
        {
            // Example: a segment of a beam with ConvertBeams on is replaced by a selection point
            // on that beam with the same selection info.
            var eval = selectionPoint.Target;
            if (eval is ISegment segment && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(segment);
                if (beam is not null)
                {
                    selectionPoint = new SelectionPoint(beam, selectionPoint.SelectionInfo);
                }
            }
            // The cache is keyed by the target, while creation gets the whole selection point.
            return (DoGetOccurrenceSmartVariable(selectionPoint.Target, level)
                    ?? DoCreateOccurrenceSmartVariable(selectionPoint, level))
                    as IOccurrenceSmartVariable;
        }

        /// <summary>
        /// Returns null for a null occurrence, otherwise the one script smart variable for it.
        /// </summary>
        public IScriptSmartVariable GetCreateScriptSmartVariable(IOccurrenceSmartVariable obj)
        {
            if (obj is null)
                return null;
            return DoGetCreateScriptSmartVariable(obj);
        }

        /// <summary>
        /// Finds or creates the occurrence first, then its script smart variable.
        /// </summary>
        public IScriptSmartVariable GetCreateScriptSmartVariable(ISmartVariableObject obj)
        {
            return DoGetCreateScriptSmartVariable(GetCreateOccurrenceSmartVariable(obj));
        }

        /// <summary>
        /// The beam swap happens here and again in the occurrence overload, which then finds the
        /// beam and leaves it unchanged.
        /// </summary>
        public IScriptSmartVariable GetCreateScriptSmartVariable(IEvaluation eval)
        {
            if (eval is ISegment segment && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(segment);
                if (beam is not null)
                    eval = beam;
            }
            // A null occurrence leads to a null result.
            return DoGetCreateScriptSmartVariable(GetCreateOccurrenceSmartVariable(eval));
        }

        /// <summary>
        /// The possibly swapped selection point is passed on to find or create the occurrence.
        /// </summary>
        public IScriptSmartVariable GetCreateScriptSmartVariable(ISelectionPoint selectionPoint)
        {
            var eval = selectionPoint.Target;
            if (eval is ISegment segment && ConvertBeams)
            {
                var beam = BeamReferenceHelper.GetBeamForSegment(segment);
                if (beam is not null)
                {
                    selectionPoint = new SelectionPoint(beam, selectionPoint.SelectionInfo);
                }
            }
            // Null when no occurrence can be found or created.
            return DoGetCreateScriptSmartVariable(GetCreateOccurrenceSmartVariable(selectionPoint));
        }
    }
}
