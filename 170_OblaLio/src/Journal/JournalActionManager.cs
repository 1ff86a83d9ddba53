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

        private readonly Dictionary<string, string> viewDictionary = new Dictionary<string, string>();
        private readonly Dictionary<string, string> methodDictionary = new Dictionary<string, string>();
        private readonly Dictionary<string, string> classNounDictionary = new Dictionary<string, string>();
        private readonly Dictionary<string, string> classAdjectiveDictionary = new Dictionary<string, string>();
        private readonly Dictionary<string, string> opNounDictionary = new Dictionary<string, string>();
        private readonly Dictionary<string, string> opAdjectiveDictionary = new Dictionary<string, string>();

        /// <summary>
        /// The journal's name of the control a step names natively, or null when the view dictionary holds
        /// none (replay then skips the step). The dictionaries of this manager map journal names to the
        /// words replay uses; no file of the program fills them, so each lookup finds nothing and the
        /// callers fall back to the raw names.
        /// </summary>
        public string FindViewDictionaryItem(string nativeControlName)
        {
            return Find(viewDictionary, nativeControlName);
        }

        /// <summary>
        /// The method a journal step's action name stands for, or null.
        /// </summary>
        public string FindMethodDictionaryItem(string methodName)
        {
            return Find(methodDictionary, methodName);
        }

        /// <summary>
        /// The noun a class is spoken of with in journal messages, or null.
        /// </summary>
        public string FindClassNounDictionaryItem(string className)
        {
            return Find(classNounDictionary, className);
        }

        /// <summary>
        /// The adjective a class is spoken of with in journal messages, or null.
        /// </summary>
        public string FindClassAdjectiveDictionaryItem(string className)
        {
            return Find(classAdjectiveDictionary, className);
        }

        /// <summary>
        /// The noun a property or method is spoken of with in journal messages, or null.
        /// </summary>
        public string FindOpNounDictionaryItem(string propertyMethodName)
        {
            return Find(opNounDictionary, propertyMethodName);
        }

        /// <summary>
        /// The adjective (verb) a property or method is spoken of with in journal messages, or null.
        /// </summary>
        public string FindOpAdjectiveDictionaryItem(string propertyMethodName)
        {
            return Find(opAdjectiveDictionary, propertyMethodName);
        }

        private static string Find(Dictionary<string, string> dictionary, string name)
        {
            string item;
            return name != null && dictionary.TryGetValue(name, out item) ? item : null;
        }
    }
}
