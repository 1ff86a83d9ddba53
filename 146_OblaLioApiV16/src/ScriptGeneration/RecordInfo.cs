/*
 * Pairs a trimmed curve and a selection mode with a selection. The selection is given either as a
 * literal script string or as a smart variable whose script name is looked up when needed.
 */
using System;
using OblaLio.Api.V16.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class RecordInfo
    {
        private readonly string _selectionString;

        public ITrimmedCurve Curve { get; private set; }

        public ScriptSelectionMode Mode { get; private set; }

        public IOccurrenceSmartVariable SmartVariable { get; private set; }

        /// <summary>
        /// A literal string takes precedence. Otherwise the name comes from the current session's
        /// script object manager for SmartVariable, and it is computed again on each read.
        /// </summary>
        public string SelectionString => _selectionString ?? Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(SmartVariable).Name;

        public RecordInfo(ITrimmedCurve curve, ScriptSelectionMode mode, object selection)
        {
            Curve = curve;
            Mode = mode;
            // The object is tested against both types, so at most one of SmartVariable and
            // _selectionString is set by a given value.
            SmartVariable = selection as IOccurrenceSmartVariable;
            _selectionString = selection as string;
        }

        public RecordInfo(ITrimmedCurve curve, Tuple<ScriptSelectionMode, object> selection)
        {
            Curve = curve;
            Mode = selection.Item1;
            SmartVariable = selection.Item2 as IOccurrenceSmartVariable;
            _selectionString = selection.Item2 as string;
        }
    }
}
