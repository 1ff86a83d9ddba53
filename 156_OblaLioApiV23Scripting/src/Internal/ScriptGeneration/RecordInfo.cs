/*
 * Holds a trimmed curve, a selection mode and a selection. The selection is either a literal
 * script string or an occurrence smart variable, and SelectionString resolves it to a script
 * variable name when read.
 */
using System;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class RecordInfo
    {
        private readonly string _selectionString;
        public Geometry.ITrimmedCurve Curve { get; private set; }

        public ScriptSelectionMode Mode { get; private set; }

        public IOccurrenceSmartVariable SmartVariable { get; private set; }

        /// <summary>
        /// A stored string wins, and no smart variable gives empty. A dead first match gives its
        /// create-script variable name. Otherwise the live match's evaluation is wrapped in a new
        /// occurrence smart variable, falling back to the original if creation returns null. A
        /// missing match or an object that is not an evaluation gives empty.
        /// </summary>
        public string SelectionString
        {
            get
            {
                if (_selectionString != null)
                {
                    return _selectionString;
                }

                if (SmartVariable == null)
                {
                    return string.Empty;
                }

                if (!SmartVariable.Matches.FirstOrDefault().IsAlive)
                {
                    return Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(SmartVariable).Name;
                }

                var smartVariableMatch = SmartVariable.Match();
                if (smartVariableMatch == null)
                {
                    return string.Empty;
                }

                var evaluation = smartVariableMatch.Object as IEvaluation;
                if (evaluation == null)
                {
                    return string.Empty;
                }

                var occSmartVariable = Session.Current.ScriptingContext.ScriptObjectManager.CreateOccurrenceSmartVariable(evaluation);
                return Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable((occSmartVariable ?? SmartVariable)).Name;
            }
        }


        public RecordInfo(Geometry.ITrimmedCurve curve, ScriptSelectionMode mode, object selection)
        {
            this.Curve = curve;
            this.Mode = mode;
            // Each cast yields null on a type mismatch, so a selection of any other type leaves
            // SelectionString empty.
            this.SmartVariable = selection as IOccurrenceSmartVariable;
            this._selectionString = selection as string;
        }

        /// <summary>
        /// The selection tuple must not be null, because its Item1 is read directly.
        /// </summary>
        public RecordInfo(Geometry.ITrimmedCurve curve, Tuple<ScriptSelectionMode, object> selection)
        {
            this.Curve = curve;
            this.Mode = selection.Item1;
            this.SmartVariable = selection.Item2 as IOccurrenceSmartVariable;
            this._selectionString = selection.Item2 as string;
        }
    }
}
