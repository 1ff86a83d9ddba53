using System.Collections.Generic;

namespace OblaLio.Scripting.Legacy
{
    /// <summary>
    /// Makes the older-format script objects the legacy script object manager caches and
    /// registers: the named wrappers of the file settings and the user settings an older script
    /// is given. No older-format smart variable type is in the program, so nothing it makes is a
    /// smart variable (the manager's smart-variable lookups find none) and an internal one is
    /// never made.
    /// </summary>
    public class ScriptObjectFactory_Legacy
    {
        public static ScriptObjectFactory_Legacy Instance { get; } = new ScriptObjectFactory_Legacy();

        /// <summary>
        /// The last name index given per base name, so that each wrapper gets a name of its own.
        /// </summary>
        private readonly Dictionary<string, int> _nameIndices = new Dictionary<string, int>();

        /// <summary>
        /// A script object holding obj, named after its base name and the next index (FileSettings1,
        /// FileSettings2...); null for null, for an object of a kind it has no script object for, and
        /// when an internal smart variable is asked for.
        /// </summary>
        public IScriptObject_Legacy Wrap(object obj, bool isInternal)
        {
            if (obj == null || isInternal)
                return null;

            IScriptObject_Legacy scriptObject;
            if (obj is FileSettings fileSettings)
                scriptObject = new FileSettingsScriptObject_Legacy(fileSettings);
            else if (obj is UserSettings userSettings)
                scriptObject = new UserSettingsScriptObject_Legacy(userSettings);
            else
                return null;

            int index;
            _nameIndices.TryGetValue(scriptObject.BaseName, out index);
            index++;
            _nameIndices[scriptObject.BaseName] = index;
            scriptObject.SetNameIndex(index);
            return scriptObject;
        }

        /// <summary>
        /// Completes a new internal smart variable before it is registered: it is resolved, so its
        /// match and internal objects are there when the manager registers it.
        /// </summary>
        public void CompleteInternal(IInternalSmartVariableResolve_Legacy var)
        {
            var.ForceResolve();
        }

        /// <summary>
        /// Refreshes the search of a smart variable that was given new annotations; an object that
        /// cannot search has nothing to refresh.
        /// </summary>
        public void UpdateSearch(IAnnotatedScriptObject_Legacy scriptObject)
        {
            (scriptObject as IInternalSmartVariableResolve_Legacy)?.Search();
        }
    }
}
