using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Internal.Selection
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// A recorded V17 selection: its script text (Selection.Create(..., Selection(), an empty
    /// text when nothing could be recorded), the smart variables whose names complete it, and the
    /// objects it picked. Written as V16's, with the members V17's scripting calls.
    /// </summary>
    public class ScriptSelectionObject : IScriptSelectionObject
    {
        private ICollection<Guid> _variableIds;
        private ICollection<IOccurrenceSmartVariable> _variableCache;

        public ScriptSelectionObject(string selection)
            : this(selection, null)
        {
        }

        public ScriptSelectionObject(string selection, ICollection<IOccurrenceSmartVariable> variables, string end = null)
        {
            Selection = selection;
            _variableIds = variables?.Select(v => v.Id).ToList();
            End = end;
        }

        /// <summary>
        /// The closing text written after the variables; ")" when null.
        /// </summary>
        public string End { get; set; }

        public string Selection { get; private set; }

        public ICollection<IOccurrenceSmartVariable> Variables
        {
            get
            {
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

        public ICollection<IEvaluation> Value { get; set; }

        /// <summary>
        /// Without variables the text closed with ")"; with them the text followed by the
        /// variables' script names and End, which then stands as the finished text.
        /// </summary>
        public string GenerateSelection(bool preview = false)
        {
            if (Variables == null)
            {
                if (Selection.Trim().EndsWith(")"))
                    return Selection;
                return Selection + ")";
            }
            StringBuilder builder = new StringBuilder(Selection);
            for (int i = 0; i < Variables.Count; i++)
            {
                var variable = Variables.ElementAt(i);
                IScriptSmartVariable scriptVariable = Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(variable);
                if (i == 0 && Selection.Trim().EndsWith("("))
                    builder.Append(scriptVariable.Name);
                else
                    builder.Append(", " + scriptVariable.Name);
            }
            _variableCache = null;
            _variableIds = null;
            builder.Append(End ?? ")");
            return Selection = builder.ToString();
        }

        public static string ReplaceName(string oldName, string newName, Match match)
        {
            return match.Value.Replace(oldName, newName);
        }

        /// <summary>
        /// Renames a script object where its old name stands as a whole identifier (not after a
        /// letter, digit, underscore, hyphen or dot).
        /// </summary>
        public static string RenameScriptObject(string oldName, string newName, string script)
        {
            return Regex.Replace(script, @"([^a-zA-Z_0-9\-\.]|^)" + oldName + @"(?=\W|$)", m => ReplaceName(oldName, newName, m));
        }
    }
}
