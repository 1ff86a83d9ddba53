/*
 * Registers scripting wrappers for model objects and keeps lookup tables from model object, name
 * and Id to the registered wrappers. Each registration path (loading, the GetCreate methods,
 * AddSmartVariable) goes through ProcessScriptObject, which files an object by its kind, records
 * its annotations for the active window's document and recurses into its internal objects.
 * ScriptObjectFactory_Legacy.Instance does the wrapping. The GetCreate methods check their
 * object-keyed caches first, so once a wrapper is registered, repeated calls for the same model
 * object return it. When loaded objects end up with new names, a regex rewrites those names in a
 * script, and FindRelation later reads the stored annotations back per evaluation.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Linq;
using System.Text.RegularExpressions;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Commands.ScriptObject.Legacy;
using Match = System.Text.RegularExpressions.Match;


namespace OblaLio.Scripting.Legacy
{
    public class ScriptObjectManager_Legacy : IScriptObjectManager_Legacy
    {
        /// <summary>
        /// Cache for GetCreateScriptObject, keyed by the wrapped model object itself.
        /// </summary>
        private readonly Dictionary<object, IScriptObject_Legacy> _objectScriptObjectMap;
        /// <summary>
        /// Public smart variables, keyed by the resolved target (a selection point's target, or its
        /// beam when ConvertBeams applies) or by the object a variable is bound to in
        /// AddSmartVariable.
        /// </summary>
        private readonly Dictionary<object, ISmartVariable_Legacy> _objectSmartVariableMap;
        /// <summary>
        /// Internal smart variables, keyed by the same resolved target as the public map but
        /// without beam conversion; GetCreateInternalSmartVariable uses it to link a public
        /// variable to its internal twin.
        /// </summary>
        private readonly Dictionary<object, IInternalSmartVariableResolve_Legacy> _internalObjectSmartVariableMap;
        /// <summary>
        /// Public script objects keyed by Name; only this table is searched by
        /// GetUsedScriptObjects.
        /// </summary>
        private readonly Dictionary<string, IScriptObject_Legacy> _scriptObjects;
        /// <summary>
        /// Internal objects are keyed by Id rather than by Name, so GetScriptObject's name lookup
        /// falls back to Ids.
        /// </summary>
        private readonly Dictionary<string, IInternalScriptObject_Legacy> _internalScriptObjects;
        private readonly Dictionary<string, IInternalSmartVariable_Legacy> _internalSmartVariables;

        /// <summary>
        /// Annotations grouped first by document and then by the evaluation they annotate.
        /// </summary>
        private readonly Dictionary<IDocument, Dictionary<IEvaluation, Set<IEvalAnnotation_Legacy>>>
            _annotationDictionary;

        public ScriptObjectManager_Legacy()
        {
            _objectScriptObjectMap = new Dictionary<object, IScriptObject_Legacy>();
            _objectSmartVariableMap = new Dictionary<object, ISmartVariable_Legacy>();
            _internalObjectSmartVariableMap = new Dictionary<object, IInternalSmartVariableResolve_Legacy>();
            _scriptObjects = new Dictionary<string, IScriptObject_Legacy>();
            _internalScriptObjects = new Dictionary<string, IInternalScriptObject_Legacy>();
            _internalSmartVariables = new Dictionary<string, IInternalSmartVariable_Legacy>();
            _annotationDictionary = new Dictionary<IDocument, Dictionary<IEvaluation, Set<IEvalAnnotation_Legacy>>>();
        }

        /// <summary>
        /// When true, GetCreateSmartVariable and GetCreateTempSmartVariable replace a segment that
        /// belongs to a beam with that beam, so every segment of one beam maps to one variable.
        /// </summary>
        public bool ConvertBeams { get; set; }

        /// <summary>
        /// Returns the name read after processing, which LoadObjectWithRename compares with the
        /// name read before.
        /// </summary>
        private string AddScriptObject(IScriptObject_Legacy obj)
        {
            ProcessScriptObject(obj);
            return obj.Name;
        }

        private void ProcessScriptObject(IScriptObject_Legacy scriptObj)
        {
            if (scriptObj == null)
                return;

            // Classification order matters: an object that is both kinds goes only into the
            // internal script object table, and each table keeps the last object registered under
            // a key.
            var i = scriptObj as IInternalScriptObject_Legacy;
            var v = scriptObj as IInternalSmartVariable_Legacy;
            if (i != null)
                _internalScriptObjects[i.Id] = i;
            else if (v != null)
                _internalSmartVariables[v.Id] = v;
            else
                _scriptObjects[scriptObj.Name] = scriptObj;

            var annotObject = scriptObj as IAnnotatedScriptObject_Legacy;
            if (annotObject != null)
                AddAnnotations(annotObject);

            // Depth-first recursion, so nested internal objects are registered and annotated as
            // well.
            foreach (var internalObj in scriptObj.InternalObjects)
            {
                ProcessScriptObject(internalObj);
            }
        }

        public bool LoadInternalSmartVariable(IInternalSmartVariable_Legacy var)
        {
            IInternalSmartVariable_Legacy current;
            // A variable whose Id is already loaded is accepted only when both serialize to
            // identical XML; a conflicting one returns false and is not registered, and the
            // existing entry stays.
            if (_internalSmartVariables.TryGetValue(var.Id, out current))
            {
                var scriptObject = var as IScriptObject_Legacy;
                var currentObject = current as IScriptObject_Legacy;
                if (currentObject == null || currentObject.ToXml() != scriptObject.ToXml())
                    return false;
            }

            ProcessScriptObject(var as IScriptObject_Legacy);
            return true;
        }

        public bool LoadInternalSmartVariables(ICollection<IInternalSmartVariable_Legacy> objs)
        {
            var retVal = true;
            foreach (var obj in objs)
                retVal = LoadInternalSmartVariable(obj) && retVal;
            return retVal;
        }

        public bool NameFree(IScriptObject_Legacy name)
        {
            return OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.Document.IsNameFree(name.Name);
        }

        public bool NamesFree(ICollection<IScriptObject_Legacy> objs)
        {
            return objs.All(o => OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.Document.IsNameFree(o.Name));
        }

        private string RenameScriptObject(string oldName, string newName, string script)
        {
            // The match needs a preceding character that is not a letter, digit, underscore,
            // hyphen or dot (or the start), and a following non-word character or the end, checked
            // by lookahead. For example, renaming beam1 to beam2 in "x=beam1+1" matches "=beam1"
            // and yields "x=beam2+1", while "a.beam1" and "beam10" stay unchanged.
            return Regex.Replace(script, "([^a-zA-Z_0-9\\-\\.]|^)" + oldName + "(?=\\W|$)",
                              m => m.Value.Replace(oldName, newName));
        }

        public void LoadObjectsWithRename(ICollection<IScriptObject_Legacy> objs, ref string script)
        {
            var renames = new List<IScriptObject_Legacy>();
            var map = new Dictionary<string, string>();

            // Objects whose names are free are loaded first, and the taken ones are deferred to a
            // second pass so they load after all the free names are in place.
            foreach (var obj in objs)
            {
                if (!this.NameFree(obj))
                {
                    renames.Add(obj);
                    continue;
                }
                else
                {
                    LoadObjectWithRename(obj);
                }
            }

            foreach (var obj in renames)
            {
                var rename = LoadObjectWithRename(obj);
                if (rename != null)
                    map[rename.Item1] = rename.Item2;
            }

            // Renames are applied to the script one pair at a time, in the dictionary's order;
            // later keys replace earlier ones for the same original name.
            if (map.Any())
            {
                foreach (var kvp in map)
                {
                    script = RenameScriptObject(kvp.Key, kvp.Value, script);
                }
            }
        }

        public Dictionary<string, IScriptObject_Legacy> ScriptObjects
        {
            // Exposes the live name table itself, so callers see later registrations.
            get { return _scriptObjects; }
        }

        public Tuple<string, string> LoadObjectWithRename(IScriptObject_Legacy obj)
        {
            string originalName = obj.Name;
            string name = AddScriptObject(obj);
            // Returns null when registration left the name unchanged; otherwise the pair (old
            // name, new name) feeds the script rewrite.
            if (originalName == name)
            {
                return null;
            }
            else
            {
                return new Tuple<string, string>(originalName, name);
            }
        }

        public IScriptObject_Legacy GetCreateScriptObject(object obj)
        {
            IScriptObject_Legacy so;

            if (_objectScriptObjectMap.TryGetValue(obj, out so))
                return so;

            // A null wrap result is not cached, so the next call for the same object tries
            // wrapping again.
            so = ScriptObjectFactory_Legacy.Instance.Wrap(obj, false);

            if (so != null)
            {
                this.AddScriptObject(so);
                _objectScriptObjectMap[obj] = so;
            }

            return so;
        }

        public ICollection<IScriptObject_Legacy> GetUsedScriptObjects(string script)
        {
            ICollection<IScriptObject_Legacy> scriptObjects = new List<IScriptObject_Legacy>();

            if (String.IsNullOrEmpty(script))
                return scriptObjects;

            foreach (var scriptObject in _scriptObjects)
            {
                // Uses the same boundary rules as RenameScriptObject, so a name counts as used
                // exactly where a rename would rewrite it; internal objects are never reported.
                string pattern = @"([^a-zA-Z_0-9\-\.]|^)" + scriptObject.Key + @"(\W|$)";
                if (Regex.IsMatch(script, pattern))
                    scriptObjects.Add(scriptObject.Value);
            }

            return scriptObjects;
        }

        /// <summary>
        /// Resolves the target the same way as GetCreateSmartVariable but, when no variable is
        /// mapped, returns a fresh wrapper that is neither cached nor registered.
        /// </summary>
        public ISmartVariable_Legacy GetCreateTempSmartVariable(object obj)
        {
            object targetObj = obj;
            if (obj is ISelectionPoint)
            {
                targetObj = (obj as ISelectionPoint).Target;
            }

            if (ConvertBeams)
            {

                ISegment segment = targetObj as ISegment;
                if (segment != null)
                {
                    IBeam beam = BeamReferenceHelper.GetBeamForSegment(segment);
                    if (beam != null)
                    {
                        if (obj is ISelectionPoint)
                            obj = new SelectionPoint(beam, ((ISelectionPoint) obj).SelectionInfo);
                        targetObj = beam;
                    }
                }
            }

            ISmartVariable_Legacy var;
            if (_objectSmartVariableMap.TryGetValue(targetObj, out var))
                return var;
            return ScriptObjectFactory_Legacy.Instance.Wrap(obj, false) as ISmartVariable_Legacy;
        }

        public string AddSmartVariable(ISmartVariable_Legacy var)
        {
            // If the object this variable is bound to already has a variable, that name is
            // returned and the new variable is not registered, so one object never gets two
            // variables.
            var match = var.BoundMatch(true);
            if (match != null && match.Object != null)
            {
                ISmartVariable_Legacy existingVar;
                if (_objectSmartVariableMap.TryGetValue(match.Object, out existingVar))
                    return existingVar.Name;
            }

            var name = this.AddScriptObject(var);

            if (match != null && match.Object != null)
            {
                _objectSmartVariableMap[match.Object] = var;
            }

            return name;
        }

        public ISmartVariable_Legacy GetCreateSmartVariable(object obj)
        {
            object targetObj = obj;
            if (obj is ISelectionPoint)
            {
                targetObj = (obj as ISelectionPoint).Target;
            }

            if (ConvertBeams)
            {

                ISegment segment = targetObj as ISegment;
                if (segment != null)
                {
                    IBeam beam = BeamReferenceHelper.GetBeamForSegment(segment);
                    if (beam != null)
                    {
                        if (obj is ISelectionPoint)
                            obj = new SelectionPoint(beam, ((ISelectionPoint)obj).SelectionInfo);
                        targetObj = beam;
                    }
                }
            }

            ISmartVariable_Legacy var;
            if (_objectSmartVariableMap.TryGetValue(targetObj, out var))
                return var;

            var = ScriptObjectFactory_Legacy.Instance.Wrap(obj, false) as ISmartVariable_Legacy;
            if (var != null)
            {
                // The cache entry is written before registration, under the resolved target and
                // not the original selection point.
                _objectSmartVariableMap[targetObj] = var;
                this.AddScriptObject(var);
            }

            return var;
        }

        public IInternalSmartVariable_Legacy GetCreateInternalSmartVariable(object obj)
        {
            // Only the selection-point target is resolved here; ConvertBeams is not applied to
            // internal variables.
            object targetObj = obj;
            if (obj is ISelectionPoint)
            {
                targetObj = (obj as ISelectionPoint).Target;
            }

            IInternalSmartVariableResolve_Legacy var;
            if (_internalObjectSmartVariableMap.TryGetValue(targetObj, out var))
                return var;
            var = ScriptObjectFactory_Legacy.Instance.Wrap(obj, true) as IInternalSmartVariableResolve_Legacy;

            if (var == null)
                return null;

            // Cached before CompleteInternal and processing, and linked as InternalTwin to any
            // public variable for the same target.
            _internalObjectSmartVariableMap[targetObj] = var;

            ISmartVariable_Legacy sv;
            if (_objectSmartVariableMap.TryGetValue(targetObj, out sv))
            {
                sv.InternalTwin = var as IInternalSmartVariable_Legacy;
            }

            ScriptObjectFactory_Legacy.Instance.CompleteInternal(var);

            this.ProcessScriptObject(var);

            return var;
        }

        public IScriptObject_Legacy GetScriptObject(string name)
        {
            // Public names are tried before internal Ids; internal smart variables are not
            // searched here, only via GetInternalSmartVariable.
            if (_scriptObjects.ContainsKey(name))
                return _scriptObjects[name];
            else if (_internalScriptObjects.ContainsKey(name))
                return _internalScriptObjects[name];
            else
                return null;
        }

        public ISmartVariable_Legacy GetSmartVariable(string name)
        {
            return GetScriptObject(name) as ISmartVariable_Legacy;
        }

        public IInternalSmartVariable_Legacy GetInternalSmartVariable(string id)
        {
            // Guards the lookup, because Dictionary throws on a null key.
            if (id == null)
            {
                return null;
            }
            
            IInternalSmartVariable_Legacy v;
            if (!_internalSmartVariables.TryGetValue(id, out v))
                return null;
            return v;
        }

        public ICollection<IEvalAnnotation_Legacy> FindRelation(IEvaluation eval)
        {
            IDocument doc = InteractionWindow.ActiveWindow.Document;

            if (doc == null)
            {
                return new List<IEvalAnnotation_Legacy>();
            }
            
            Dictionary<IEvaluation, Set<IEvalAnnotation_Legacy>> evalDictionary;

            // Even a lookup creates the empty per-document table for the active document.
            if (!_annotationDictionary.TryGetValue(doc, out evalDictionary))
                _annotationDictionary[doc] = evalDictionary = new Dictionary<IEvaluation, Set<IEvalAnnotation_Legacy>>();

            Set<IEvalAnnotation_Legacy> annotations;
            if (!evalDictionary.TryGetValue(eval, out annotations))
            {
                // An occurrence without its own entry falls back to the annotations of its master
                // evaluation.
                if (eval is IOccurrence)
                {
                    if (!evalDictionary.TryGetValue(Occurrence.GetMaster<IEvaluation>(eval), out annotations))
                        return new List<IEvalAnnotation_Legacy>();
                }
                else
                    return new List<IEvalAnnotation_Legacy>();
            }

            return annotations;
        }

        public void AddAnnotations(IAnnotatedScriptObject_Legacy scriptObject)
        {
            // Annotations are recorded only for the active window's document; with no document,
            // nothing is stored.
            IDocument doc = InteractionWindow.ActiveWindow.Document;

            if (doc == null)
            {
                return;
            }

            Dictionary<IEvaluation, Set<IEvalAnnotation_Legacy>> evalDictionary;

            if (!_annotationDictionary.TryGetValue(doc, out evalDictionary))
                _annotationDictionary[doc] = evalDictionary = new Dictionary<IEvaluation, Set<IEvalAnnotation_Legacy>>();

            foreach (var evalAnnotation in scriptObject.GetAnnotations(doc))
            {
                IEvaluation eval = evalAnnotation.Evaluation;

                Set<IEvalAnnotation_Legacy> annotations;
                if (!evalDictionary.TryGetValue(eval, out annotations))
                    evalDictionary[eval] = annotations = new Set<IEvalAnnotation_Legacy>();

                annotations.Add(evalAnnotation);
                
                ISmartVariable_Legacy var;
                // A retro annotation is also pushed to the smart variable mapped to the annotated
                // evaluation. The Contains check keeps repeated loads from adding it twice, and
                // UpdateSearch refreshes the factory's view of that variable.
                if (evalAnnotation is IRetroAnnotation_Legacy && _objectSmartVariableMap.TryGetValue(eval, out var))
                {
                    IAnnotatedScriptObject_Legacy refScriptObject = var as IAnnotatedScriptObject_Legacy;
                    if (refScriptObject != null && !refScriptObject.GetAnnotations(doc).Contains(evalAnnotation))
                    {
                        refScriptObject.AddAnnotations(ListHelper.List(evalAnnotation), doc);
                        ScriptObjectFactory_Legacy.Instance.UpdateSearch(refScriptObject);
                    }
                }
            }
        }
    }
}
