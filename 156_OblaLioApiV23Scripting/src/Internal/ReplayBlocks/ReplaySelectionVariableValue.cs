/*
 * Holds a selection-typed replay parameter value and caches the evaluations its selection resolves
 * to. Resolving the value through TryGetValue refills the cache, and SetSelection fills it
 * straight from the picked points. ClearCache empties it, so the next read of Evaluations resolves
 * the value again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using TypeDerivationContracts.Types;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    [DataContract]
    public sealed class ReplaySelectionVariableValue : ReplayVariableValue, IReplaySelectionParameterValue
    {
        private ICollection<IEvaluation> _evaluations;
        public ReplaySelectionVariableValue(string value)
        {
            Initialize(value);
        }

        public override bool TryGetValue(out object value)
        {
            var retval = base.TryGetValue(out value);
            var sel = value as ISelection;
            if (retval && sel != null)
                _evaluations = SelectionMethods.GetEvaluations(sel);
            // LastRun records the resolved value even when resolution fails, and then holds
            // whatever the base call put in value.
            LastRun = value;

            return retval;
        }

        public override Type Type => typeof(ISelection);

        public ICollection<IEvaluation> Evaluations
        {
            get
            {
                // The cache is reused only while none of its evaluations has been deleted.
                // Otherwise the value is resolved again, and a failed resolution yields a new
                // empty list.
                if (_evaluations != null &&
                    !_evaluations.Any(e => e.IsDeleted))
                    return _evaluations;
                object value;
                if (TryGetValue(out value)) // sets _evaluations
                    return _evaluations;
                return new List<IEvaluation>();
            }
        }

        public bool SetSelection(IList<ISelectionPoint> selectionPoints, ScriptSelectionMode mode = default(ScriptSelectionMode))
        {
            var guiltySelection = ScriptingHelper.GenerateSelection(selectionPoints, mode, false, false);
            if (!Initialize(guiltySelection))
            {
                Helpers.ApplicationHelper.ReportError("Unable to set selection");
                return false;
            }

            // The cache is taken from the points' targets instead of from resolving the new
            // selection.
            _evaluations = selectionPoints.Select(p => p.Target).ToList();
            OnParameterChanged(this, null);

            return true;
        }

        public override void ClearCache()
        {
            base.ClearCache();
            _evaluations = null;
        }
    }
}
