using System.Collections.Generic;

namespace OblaLio.Journal
{
    /// <summary>
    /// The journal actions by name. An action registered again under the same name takes the place of the
    /// one before, so registering twice is harmless.
    /// </summary>
    public class JournalActionManager
    {
        private readonly Dictionary<string, JournalAction> actions = new Dictionary<string, JournalAction>();

        private readonly Dictionary<string, object> controls = new Dictionary<string, object>();

        /// <summary>
        /// Set by the journal's invoke-delay line: replay then pauses between steps as with a sleep value.
        /// </summary>
        public bool InInvokeDelay { get; set; }

        public void Add(JournalAction action)
        {
            actions[action.Name] = action;
        }

        /// <summary>
        /// Takes the action out, if it is the one registered under its name.
        /// </summary>
        public void Remove(JournalAction action)
        {
            JournalAction registered;
            if (actions.TryGetValue(action.Name, out registered) && registered == action)
                actions.Remove(action.Name);
        }

        /// <summary>
        /// Takes out whatever action is registered under the name.
        /// </summary>
        public void Remove(string name)
        {
            if (name != null)
                actions.Remove(name);
        }

        /// <summary>
        /// The action registered under the name, or null.
        /// </summary>
        public JournalAction FindName(string name)
        {
            JournalAction action;
            return name != null && actions.TryGetValue(name, out action) ? action : null;
        }

        /// <summary>
        /// Registers a control under the name its journal steps are written with, so that replay finds the
        /// control a step names; a control registered again under the same name takes the place of the one before.
        /// </summary>
        public void AddControl(string name, object control)
        {
            controls[name] = control;
        }

        /// <summary>
        /// The control registered under the name, or null.
        /// </summary>
        public object FindControl(string name)
        {
            object control;
            return name != null && controls.TryGetValue(name, out control) ? control : null;
        }
    }
}
