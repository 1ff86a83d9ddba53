/*
 * Connects the script document's object manager to the script environment. Each smart variable the
 * manager adds is passed to the environment as it appears. During LoadScriptObjects a flag stops
 * that forwarding, and the environment instead reloads every script object once after the batch is
 * loaded.
 */
using ScriptEditorContracts.ViewModels;
using OblaLio.UserInterface;
using System.Collections.Generic;
using TypeDerivationContracts.Namespace;

namespace OblaLio.ViewModels.Script
{
    public class ScriptEditorDocument : ScriptDocument
    {
        private readonly IDocumentEditorViewModel _documentEditor;
        private readonly IScriptEnvironment _environment;
        /// <summary>
        /// Set only while LoadScriptObjects runs, so objects created by that load are not forwarded
        /// one by one.
        /// </summary>
        private bool _ignoreNewScriptObject;

        public ScriptEditorDocument(IDocumentEditorViewModel documentEditor, IScriptEnvironment environment)
        {
            _documentEditor = documentEditor;
            _environment = environment;

            Manager.SmartVariableAdded += ManagerOnSmartVariableAdded;
        }
        
        private void ManagerOnSmartVariableAdded(IScriptObject smartvariable)
        {
            if (_ignoreNewScriptObject)
            {
                return;
            }

            _environment.AddScriptObject(smartvariable);
        }

        /// <summary>
        /// The scope comes from the document editor, asked with a null argument.
        /// </summary>
        public override IDocumentScope Scope => _documentEditor.GetScope(null);

        protected override void LoadScriptObjects(out Dictionary<string, string> nameChanges, ICollection<IScriptObject> objs)
        {
            _ignoreNewScriptObject = true;
            // try/finally clears the flag even if loading throws, so later added variables are
            // still forwarded.
            try
            {
                Manager.LoadObjectsWithRename(objs, out nameChanges);
            }
            finally
            {
                _ignoreNewScriptObject = false;
            }

            _environment.LoadScriptObjects();
        }
    }
}
