/*
 * Keeps a snapshot of location groups, each key mapped to a collection of evaluation monikers, and
 * tries to bring them back after the underlying evaluations change. RecordState replaces the
 * snapshot and caches an occurrence smart variable for each moniker that resolves. RestoreState
 * later walks the snapshot, keeps monikers that still resolve, and swaps stale ones for their
 * smart variable's match. Both run their work inside a temporary switch to the background script
 * environment built in the constructor. RecordState must run first for RestoreState to return
 * anything.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Scripting;
using System.Diagnostics.CodeAnalysis;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;
using OblaLio.Commands.ScriptObject;
using OblaLio.Commands.ScriptObject.V2;

namespace Melmedex.HistoryTracking.Managers
{
    public class HistoryTrackLocationManager : IHistoryTrackLocationManager
    {
        /// <summary>
        /// Context every moniker is resolved against, in both recording and restoring.
        /// </summary>
        private readonly IEvalContext _evalContext;
        private readonly IScriptEnvironment _scriptEnvironment;

        /// <summary>
        /// Never cleared, so smart variables from earlier RecordState calls stay cached, and a
        /// moniker seen before is not given a new variable.
        /// </summary>
        private readonly Dictionary<IMoniker, IOccurrenceSmartVariable> _smartVariablesMap =
            new Dictionary<IMoniker, IOccurrenceSmartVariable>();

        /// <summary>
        /// Holds the collections exactly as passed to RecordState; they are stored, not copied.
        /// </summary>
        private readonly Dictionary<IMoniker, ICollection<IMoniker<IEvaluation>>> _currentState =
            new Dictionary<IMoniker, ICollection<IMoniker<IEvaluation>>>();

        public HistoryTrackLocationManager([SuppressMessage("ReSharper", "SuggestBaseTypeForParameter")] IDocument document)
        {
            _evalContext = DocManager.Instance.GetContext(document);
            _scriptEnvironment = new BackgroundScriptEnvironment(ScriptAPIContextManager.Instance.Context.DefaultApiContext);
        }

        /// <summary>
        /// A new dictionary on each read, so adding or removing keys does not touch the recorded
        /// state, though the inner collections are shared.
        /// </summary>
        public Dictionary<IMoniker, ICollection<IMoniker<IEvaluation>>> CurrentState =>
            new Dictionary<IMoniker, ICollection<IMoniker<IEvaluation>>>(_currentState);

        public void RecordState(Dictionary<IMoniker, ICollection<IMoniker<IEvaluation>>> locations)
        {
            // Cleared first, so keys missing from the new locations drop out of the previous
            // state.
            _currentState.Clear();
            Session.Current.ScriptingContext.TryRunTemporarySwitch(
                _scriptEnvironment,
                () =>
                {
                    foreach (var location in locations)
                    {
                        foreach (var item in location.Value)
                        {
                            if (!_smartVariablesMap.ContainsKey(item))
                            {
                                var resolved = item.Resolve(_evalContext);
                                // A moniker that does not resolve gets no smart variable, so
                                // RestoreState later passes it through unchanged.
                                if (resolved == null)
                                {
                                    continue;
                                }

                                var variable = _scriptEnvironment.Document.Manager.GetCreateOccurrenceSmartVariable(resolved);
                                if (variable != null)
                                {
                                    _smartVariablesMap[item] = variable;
                                }
                            }
                        }

                        // The key is recorded even when none of its items resolved.
                        _currentState[location.Key] = location.Value;
                    }
                });
        }

        public Dictionary<IMoniker, ICollection<IMoniker<IEvaluation>>> RestoreState()
        {
            var newState = new Dictionary<IMoniker, ICollection<IMoniker<IEvaluation>>>();
            Session.Current.ScriptingContext.TryRunTemporarySwitch(
                _scriptEnvironment,
                () =>
                {
                    var locationManagerHeuristicsTriggered = false;
                    foreach (var location in _currentState)
                    {
                        var tmpList = new List<IMoniker<IEvaluation>>();
                        foreach (var item in location.Value)
                        {
                            // Items without a cached variable cannot be re-matched and are kept as
                            // they were.
                            if (!_smartVariablesMap.TryGetValue(item, out var smartVariable) || smartVariable == null)
                            {
                                tmpList.Add(item);
                                continue;
                            }

                            // If the item still resolves and is not deleted, it is still valid and can be used directly.
                            var resolvedItem = item.Resolve(_evalContext);
                            if (resolvedItem != null && !resolvedItem.IsDeletedOrDocumentRemoved)
                            {
                                tmpList.Add(item);
                                continue;
                            }

                            // Example: a group of three monikers where the third was deleted and
                            // its variable matches a new evaluation comes back with three
                            // monikers, the third replaced, and the warning raised.
                            SmartVariableResolveManager.Instance.Resolve(
                                smartVariable,
                                new ExternalAcceptanceCriteria());
                            var match = smartVariable.Match(
                                new ExternalAcceptanceCriteria());
                            if (match?.Object is IEvaluation evaluation)
                            {
                                tmpList.Add(evaluation.Moniker);
                                locationManagerHeuristicsTriggered = true;
                                continue;
                            }

                            // If still not resolved, still add the item to the list
                            tmpList.Add(item);
                        }

                        // Each restored group keeps the original order and count, since every item
                        // adds exactly one entry.
                        newState[location.Key] = tmpList;
                    }

                    // Only one warning is reported, however many items were replaced.
                    if (locationManagerHeuristicsTriggered)
                    {
                        Session.Current.StatusQueue.ReportStatus("Boundary conditions re-scoped based on heuristics, " +
                                           "verify locations before solving", StatusMessageType.Warning);
                    }
                });

            // _currentState is not updated here, so a later RestoreState starts again from the
            // recorded monikers.
            return newState;
        }
    }
}
