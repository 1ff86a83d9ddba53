/*
 * Holds the script text for a selection argument and rebuilds it when the script is generated.
 * Depending on Type, GenerateSelection returns a fixed expression, pulls the text from the record
 * manager, or appends the names of the tracked occurrence variables. After text is built, the
 * variable ids and the cache are cleared, so the names stay fixed in Selection. DataContract hooks
 * pass Selection through the active environment's copy processing while it is serialized and
 * restore the live text afterwards; on read, paste processing is applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16;
using OblaLio.UserInterface;
using IReplaySelectionObject = OblaLio.Api.Scripting.IReplaySelectionObject;
namespace OblaLio.Api.V16.Scripting.Internal.Selection
{
    using Session = OblaLio.UserInterface.Session;
    [DataContract]
    public class ScriptSelectionObject : IScriptSelectionObject, IReplaySelectionObject
    {
        #region Variables
        /// <summary>
        /// Neither field is a data member, so after DataContract round-tripping both are null and
        /// Variables returns null.
        /// </summary>
        private ICollection<Guid> _variableIds;
        private ICollection<IOccurrenceSmartVariable> _variableCache;
        private string _selectionBeforeCopy;
        #endregion
        #region Constructor
        public ScriptSelectionObject(string selection, ICollection<IOccurrenceSmartVariable> variables, string end = null)
        {
            Selection = selection;
            _variableIds = variables?.Select(v => v.Id).ToList();
            Type = ScriptSelectionType.List;
            End = end;
        }
        #endregion
        #region Datamembers
        [DataMember]
        public string End { get; set; }
        [DataMember]
        public ScriptSelectionType Type { get; set; }
        [DataMember]
        public string Selection { get; private set; }
        [OnSerializing]
        internal void OnSerializing(StreamingContext context)
        {
            // Stores the live text so OnSerialized can put it back once the copy-processed form
            // has been written.
            _selectionBeforeCopy = Selection;
            if (String.IsNullOrEmpty(Selection))
                return;
            Selection =
                Session.Current.ScriptingContext.ActiveEnvironment.ProcessCopy(Selection);
        }

        [OnSerialized]
        internal void OnSerialized(StreamingContext context)
        {
            Selection = _selectionBeforeCopy;
            _selectionBeforeCopy = null;
        }

        /// <summary>
        /// This hook runs after the members are read back, so Selection holds the stored text.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializing(StreamingContext context)
        {
            if (String.IsNullOrEmpty(Selection))
                return;
            Selection =
                Session.Current.ScriptingContext.ActiveEnvironment.ProcessPaste(Selection);
        }
        #endregion
        #region Public Methods
        public ICollection<IOccurrenceSmartVariable> Variables
        {
            get
            {
                // The first call resolves every id through the script object manager and skips ids
                // that no longer resolve; later calls return the same list until GenerateSelection
                // clears it.
                if (_variableCache != null)
                    return _variableCache;
                if (_variableIds == null)
                    return null;
                _variableCache = new List<IOccurrenceSmartVariable>();
                foreach (Guid v in _variableIds)
                {
                    IOccurrenceSmartVariable variable = Session.Current.ScriptingContext.ScriptObjectManager.GetOccurrenceSmartVariable(v);
                    if (variable != null)
                        _variableCache.Add(variable);
                }
                return _variableCache;
            }
        }

        public string GenerateSelection(bool preview = false)
        {
            switch (Type)
            {
                // None is promoted to List for good, then handled as a list.
                case ScriptSelectionType.None:
                    {
                        Type = ScriptSelectionType.List;
                        return GenerateSelection(preview);
                    }

                case ScriptSelectionType.Empty:
                    {
                        return "Selection.Empty()";
                    }

                case ScriptSelectionType.PreviousResult:
                    {
                        // Preview returns the expression without changing state; a real call
                        // stores it and drops the variables.
                        if (preview)
                            return "Selection.GetActive()";
                        Selection = "Selection.GetActive()";
                        _variableCache = null;
                        _variableIds = null;
                        return Selection;
                    }

                case ScriptSelectionType.FromRecord:
                    {
                        // Preview gets an empty string because reading from the record manager
                        // changes state.
                        if (preview)
                            return "";
                        Selection = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionObject();
                        Type = ScriptSelectionType.List;
                        _variableCache = null;
                        _variableIds = null;
                        return Selection;
                    }

                case ScriptSelectionType.List:
                    {
                        if (Variables == null)
                        {
                            // Without variables, the text is only closed: "Selection.Create(x"
                            // becomes "Selection.Create(x)", and text already ending in ")" is
                            // returned unchanged.
                            if (Selection.Trim().EndsWith(")"))
                                return Selection;
                            return Selection + ")";
                        }
                        StringBuilder builder = new StringBuilder(Selection);
                        for (int i = 0; i < Variables.Count; i++)
                        {
                            var variable = Variables.ElementAt(i);
                            IScriptSmartVariable scriptVariable = Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(variable);
                            // No separator goes before the first name when the text ends with "(":
                            // "Selection.Create(" with variables a and b gives
                            // "Selection.Create(a, b)".
                            if (i == 0 && Selection.Trim().EndsWith("("))
                                builder.Append(scriptVariable.Name);
                            else
                                builder.Append(", " + scriptVariable.Name);
                        }
                        _variableCache = null;
                        _variableIds = null;
                        // When End is null, the result ends with ")", so a later call takes the
                        // no-variables path and returns it unchanged.
                        builder.Append(End ?? ")");
                        return Selection = builder.ToString();
                    }

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void UpdateSmartVariables(Dictionary<string, string> nameChanges)
        {
            if (Selection == null)
                return;

            foreach (KeyValuePair<string, string> pair in nameChanges)
                Selection = RenameScriptObject(pair.Key, pair.Value, Selection);
        }

        public ICollection<IEvaluation> Value { get; set; }

        public void UpdateValue()
        {
            
        }
        #endregion
        #region Regex
        public static string ReplaceName(string oldName, string newName, Match match)
        {
            return match.Value.Replace(oldName, newName);
        }

        public static string RenameScriptObject(string oldName, string newName, string script)
        {
            // A name matches only when it stands at the start or after a character other than a
            // letter, digit, underscore, hyphen or dot, and when a non-word character or the end
            // follows it. Renaming a to b in "Foo(a, x.a)" gives "Foo(b, x.a)".
            return Regex.Replace(script, @"([^a-zA-Z_0-9\-\.]|^)" + oldName + @"(?=\W|$)", m => ReplaceName(oldName, newName, m));
        }

        #endregion
    }
}
