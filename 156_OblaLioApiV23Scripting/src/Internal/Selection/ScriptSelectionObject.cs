/*
 * Holds a selection as script text plus the ids of occurrence smart variables, and serializes it
 * through a data contract. During serialization the text is passed through ProcessCopy and
 * restored afterwards, and after deserialization it is passed through ProcessPaste.
 * GenerateSelection produces the final script text according to Type. Outside preview, and always
 * for SelectVariables, it writes that text back to Selection and forgets the variables, so later
 * calls return the stored text. UpdateValue evaluates the generated text, and UpdateSmartVariables
 * renames identifiers inside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;

using OblaLio.Api.V23.Scripting.ReplayBlocks;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.Selection
{
    using Session = OblaLio.UserInterface.Session;
    [DataContract]
    public class ScriptSelectionObject : OblaLio.Api.Scripting.IScriptSelectionObject
    {
        /// <summary>
        /// Only variable ids are kept, and they are resolved later through Variables. end is the
        /// text appended after the variable names; null means ")".
        /// </summary>
        public ScriptSelectionObject(string selection, ICollection<IOccurrenceSmartVariable> variables, string end = null)
        {
            Selection = selection;
            // A null collection and an empty one differ. With null ids, GenerateSelection returns
            // the text with at most a closing parenthesis added. With an empty list it appends End
            // or ")", so "Sel(" becomes "Sel()".
            _variableIds = variables == null
                ? null
                : variables.Select(v => v.Id).ToList();
            Type = OblaLio.Api.Scripting.ScriptSelectionType.SelectVariables;
            End = end;
        }

        /// <summary>
        /// A selection text that names no script variables.
        /// </summary>
        public ScriptSelectionObject(string selection) : this(selection, null)
        {
        }

        [DataMember]
        public string End { get; set; }

        [DataMember]
        public OblaLio.Api.Scripting.ScriptSelectionType Type { get; set; }

        [DataMember]
        public string Selection { get; private set; }

        /// <summary>
        /// The original text is saved even when it is empty, so OnSerialized always restores
        /// exactly what was there before.
        /// </summary>
        [OnSerializing]
        internal void OnSerializing(StreamingContext context)
        {
            _selectionBeforeCopy = Selection;
            if (string.IsNullOrEmpty(Selection))
            {
                return;
            }

            Selection = Session.Current.ScriptingContext.ActiveEnvironment.ProcessCopy(Selection);
        }

        /// <summary>
        /// Restoring the saved text means serializing never changes the object in memory.
        /// </summary>
        [OnSerialized]
        internal void OnSerialized(StreamingContext context)
        {
            Selection = _selectionBeforeCopy;
            _selectionBeforeCopy = null;
        }

        [OnDeserialized]
        internal void OnDeserializing(StreamingContext context)
        {
            // This runs after the data members are read, so Selection holds the stored text.
            if (string.IsNullOrEmpty(Selection))
            {
                return;
            }

            // The variable ids are not data members, so a deserialized instance has none and
            // Variables returns null.
            Selection = Session.Current.ScriptingContext.ActiveEnvironment.ProcessPaste(Selection);
        }

        /// <summary>
        /// Ids are resolved through ScriptObjectManager on the first read and then cached. Ids that
        /// resolve to null are dropped, so the count can be lower than the number of ids. The cache
        /// is refreshed only after GenerateSelection clears it.
        /// </summary>
        public ICollection<IOccurrenceSmartVariable> Variables
        {
            get
            {
                if (_variableCache != null)
                {
                    return _variableCache;
                }
                if (_variableIds == null)
                {
                    return null;
                }
                _variableCache = new List<IOccurrenceSmartVariable>();
                foreach (var variableId in _variableIds)
                {
                    var variable = Session.Current.ScriptingContext.ScriptObjectManager.GetOccurrenceSmartVariable(variableId);
                    if (variable != null)
                    {
                        _variableCache.Add(variable);
                    }
                }
                return _variableCache;
            }
        }

        public string GenerateSelection(bool preview = false)
        {
            switch (Type)
            {
                // Unknown is switched to SelectVariables permanently, even in preview mode.
                case OblaLio.Api.Scripting.ScriptSelectionType.Unknown:
                    Type = OblaLio.Api.Scripting.ScriptSelectionType.SelectVariables;
                    return GenerateSelection(preview);
                case OblaLio.Api.Scripting.ScriptSelectionType.Empty:
                    return "Selection.Empty()";
                // Preview returns the call text without changing state. Otherwise Selection
                // becomes that text and the variables are discarded.
                case OblaLio.Api.Scripting.ScriptSelectionType.GetActive:
                    if (preview)
                    {
                        return "Selection.GetActive()";
                    }
                    Selection = "Selection.GetActive()";
                    _variableCache = null;
                    _variableIds = null;
                    return Selection;
                // Outside preview, the text is taken from the record manager and Type becomes
                // SelectVariables. Later calls then take the no-variables path and return this
                // text.
                case OblaLio.Api.Scripting.ScriptSelectionType.Script:
                    if (preview)
                    {
                        return string.Empty;
                    }
                    Selection = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionObject();
                    Type = OblaLio.Api.Scripting.ScriptSelectionType.SelectVariables;
                    _variableCache = null;
                    _variableIds = null;
                    return Selection;
                case OblaLio.Api.Scripting.ScriptSelectionType.SelectVariables:
                    // With no variables, a ")" is added only when the text contains "(" but does
                    // not end with ")". For example, "Sel(a" gives "Sel(a)", while "Sel(a)" and
                    // "x" come back unchanged.
                    if (Variables == null)
                    {
                        if (Selection.Trim().EndsWith(")"))
                        {
                            return Selection;
                        }
                        else if (!Selection.Contains("("))
                        {
                            return Selection;
                        }
                        else
                        {
                            return Selection + ")";
                        }
                    }
                    // A single variable drops the prefix and the closing text, so the result is
                    // just that variable's script name.
                    if (Variables.Count == 1)
                    {
                        Selection = string.Empty;
                        End = string.Empty;
                    }
                    var stringBuilder = new StringBuilder(Selection);
                    for (int i = 0; i < Variables.Count; i++)
                    {
                        var variable = Variables.ElementAt(i);
                        var scriptVariable =
                            Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(variable);
                        // No comma goes before the first name, after "(" or when there is no
                        // prefix. Example: prefix "Sel(" with variables a and b gives "Sel(a, b)".
                        if (i == 0 && (string.IsNullOrEmpty(Selection) || Selection.Trim().EndsWith("(")))
                        {
                            stringBuilder.Append(scriptVariable.Name);
                        }
                        else
                        {
                            stringBuilder.Append($", {scriptVariable.Name}");
                        }
                    }
                    // The names are now part of the text and the ids are cleared. A later call
                    // therefore takes the no-variables path and returns this text unchanged. This
                    // branch ignores preview.
                    _variableCache = null;
                    _variableIds = null;
                    stringBuilder.Append(End ?? ")");
                    return Selection = stringBuilder.ToString();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Each pair is applied in turn to the output of the previous one, so a later pair can
        /// rename text produced by an earlier rename.
        /// </summary>
        public void UpdateSmartVariables(Dictionary<string, string> nameChanges)
        {
            if (Selection == null)
            {
                return;
            }
            foreach (var pair in nameChanges)
            {
                Selection = RenameScriptObject(pair.Key, pair.Value, Selection);
            }
        }

        public ICollection<OblaLio.IEvaluation> Value { get; set; }

        public void UpdateValue()
        {
            var helper = new ReplayBlockHelper();
            // This calls GenerateSelection outside preview, with its side effects on Selection and
            // the variables. Value becomes null when the computed result is not an
            // ICollection<IEvaluation>.
            Value = helper.ComputeValue(null, GenerateSelection()) as ICollection<IEvaluation>;
        }

        /// <summary>
        /// The match holds the name plus at most one preceding separator character, so only the
        /// name itself is replaced.
        /// </summary>
        public static string ReplaceName(string oldName, string newName, Match match)
        {
            return match.Value.Replace(oldName, newName);
        }

        /// <summary>
        /// The name must sit at the start of the text or after a character that is not a letter,
        /// digit, underscore, hyphen or dot. It must also be followed by a non-word character or
        /// the end, checked by lookahead without consuming it. For example, renaming "a" to "b" in
        /// "Sel(a, x.a, ab)" gives "Sel(b, x.a, ab)".
        /// </summary>
        public static string RenameScriptObject(string oldName, string newName, string script)
        {
            return Regex.Replace(script,
                @"([^a-zA-Z_0-9\-\.]|^)" + oldName + @"(?=\W|$)",
                m => ReplaceName(oldName, newName, m));
        }

        private ICollection<Guid> _variableIds;

        private ICollection<IOccurrenceSmartVariable> _variableCache;

        /// <summary>
        /// Holds a value only between OnSerializing and OnSerialized.
        /// </summary>
        private string _selectionBeforeCopy;
    }
}
