/*
 * Holds the script text for a selection made at points and produces it on demand. One constructor
 * takes finished text and marks it AtPoint. The other takes occurrence variables with their
 * coordinate arrays, and GenerateSelection builds text from them through the scripting context's
 * object manager. GenerateSelection branches on Type and, outside preview, caches what it produces
 * in Selection, so later renames made by UpdateSmartVariables edit that cached text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.Selection
{
    using Session = OblaLio.UserInterface.Session;
    public class ScriptSelectionPointObject : IScriptSelectionObject
    {
        ICollection<Tuple<OblaLio.IOccurrenceSmartVariable, double?[]>> _variablePoints;
        string _end;

        public ScriptSelectionPointObject(string selection)
        {
            Selection = selection;
            Type = ScriptSelectionType.AtPoint;
        }

        /// <summary>
        /// This leaves Type at its default value. Selection starts empty rather than null, so
        /// UpdateSmartVariables still applies renames to it.
        /// </summary>
        public ScriptSelectionPointObject(ICollection<Tuple<OblaLio.IOccurrenceSmartVariable, double?[]>> variablePoints, string end = null)
        {
            Selection = string.Empty;
            Variables = variablePoints.Select(p => p.Item1).ToList();
            _variablePoints = variablePoints;
            _end = end;
        }

        public ScriptSelectionType Type { get; set; }
        public string Selection { get; private set; }
        public ICollection<OblaLio.IOccurrenceSmartVariable> Variables { get; private set; }

        public string GenerateSelection(bool preview = false)
        {
            switch (Type)
            {
                // NoCategory is changed to AtPoint for good and then handled by that branch.
                case ScriptSelectionType.NoCategory:
                    Type = ScriptSelectionType.AtPoint;
                    return GenerateSelection(preview);
                case ScriptSelectionType.Empty:
                    return "Selection.Empty()";
                case ScriptSelectionType.GetActive:
                    // Preview returns the text without changing any state.
                    if (preview)
                    {
                        return "Selection.GetActive()";
                    }
                    Selection = "Selection.GetActive()";
                    _variablePoints = null;
                    Variables = null;
                    return Selection;
                case ScriptSelectionType.ReturnValue:
                    if (preview)
                    {
                        return String.Empty;
                    }
                    Selection = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionObject();
                    // Switching to AtPoint with Variables cleared makes later calls return this
                    // fetched text through the plain-text branch instead of fetching it again.
                    Type = ScriptSelectionType.AtPoint;
                    _variablePoints = null;
                    Variables = null;
                    return Selection;
                case ScriptSelectionType.AtPoint:
                    if (Variables == null)
                    {
                        // A closing parenthesis is added only when the trimmed text lacks one. For
                        // example, "Foo(1" becomes "Foo(1)", while "Foo(1) " is returned
                        // unchanged.
                        if (Selection.Trim().EndsWith(")"))
                        {
                            return Selection;
                        }
                        return Selection + ")";
                    }

                    List<Tuple<OblaLio.IScriptSmartVariable, double?[]>> variableList = new List<Tuple<OblaLio.IScriptSmartVariable, double?[]>>();
                    foreach (Tuple<OblaLio.IOccurrenceSmartVariable, double?[]> variablePoint in _variablePoints)
                    {
                        // Each occurrence variable is mapped to a script smart variable through
                        // the object manager, and its coordinate array stays paired with it.
                        OblaLio.IScriptSmartVariable variable = Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(variablePoint.Item1);
                        variableList.Add(new Tuple<OblaLio.IScriptSmartVariable, double?[]>(variable, variablePoint.Item2));
                    }

                    // The generated text is also cached in Selection, and it is generated again on
                    // every AtPoint call while variables are present.
                    return Selection = ScriptingHelper.GenerateSelectionPoint(variableList);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void UpdateSmartVariables(Dictionary<string, string> nameChanges)
        {
            if (Selection == null)
            {
                return;
            }

            // Renames apply one after another in dictionary order, so each one works on the text
            // left by the one before.
            foreach (var change in nameChanges)
            {
                Selection = ScriptSelectionObject.RenameScriptObject(change.Key, change.Value, Selection);
            }
        }

        public ICollection<OblaLio.IEvaluation> Value { get; set; }

        public void UpdateValue()
        {
        }
    }
}
