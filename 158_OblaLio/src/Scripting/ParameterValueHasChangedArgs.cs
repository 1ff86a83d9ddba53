/*
 * Notice of a finished parameter change that also collects deferred work: handlers queue actions
 * with AddAction, and OnComplete runs them in the order added.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Scripting
{
    public class ParameterValueHasChangedArgs
    {
        private readonly List<Action> _finalActions = new List<Action>();

        public ParameterValueHasChangedArgs(IExpressionValue newValue, bool updateUI)
        {
            NewValue = newValue;
            UpdateUI = updateUI;
        }

        public IExpressionValue NewValue { get; }
        public bool UpdateUI { get; }

        public void AddAction(Action action)
        {
            _finalActions.Add(action);
        }

        /// <summary>
        /// Runs every queued action on each call. An exception stops the remaining actions, and
        /// adding an action during the loop throws.
        /// </summary>
        public void OnComplete()
        {
            foreach (var action in _finalActions)
            {
                action();
            }
        }
    }
}
