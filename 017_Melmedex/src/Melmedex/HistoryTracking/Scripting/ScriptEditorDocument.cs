using System.Collections.Generic;
using ScriptEditorContracts.ViewModels;
using OblaLio.UserInterface;
using TypeDerivationContracts.Namespace;

namespace Melmedex.HistoryTracking.Scripting
{
    /// <summary> Script document for Script editor environment. </summary>
    public class ScriptEditorDocument : ScriptDocument
    {
        /// <summary> The _document editor used in this document. </summary>
        private readonly IDocumentEditorViewModel _documentEditor;
        /// <summary> The _environment used in this document. </summary>
        private readonly IScriptEnvironment _environment;
        /// <summary> Flag to ignore new script objects while loading. </summary>
        private bool _ignoreNewScriptObject;

        /// <summary>Initializes a new instance of the <see cref="ScriptEditorDocument"/> class. </summary>
        /// <param name="documentEditor"> Document editor to initialize the document. </param>
        /// <param name="environment">    Environment settings. </param>
        public ScriptEditorDocument(IDocumentEditorViewModel documentEditor, IScriptEnvironment environment)
        {
            _documentEditor = documentEditor;
            _environment = environment;
            // Subscribing here means every created document reacts to smart variables added
            // through Manager.
            Manager.SmartVariableAdded += ManagerOnSmartVariableAdded;
        }

        private void ManagerOnSmartVariableAdded(OblaLio.IScriptObject smartvariable)
        {
            // Objects added while loading are skipped, so loaded objects are not added to the
            // environment a second time.
            if (_ignoreNewScriptObject) return;
            _environment.AddScriptObject(smartvariable);
        }

        /// <inheritdoc/>
        public override IDocumentScope Scope => _documentEditor.GetScope() ?? _environment.Interpreter.CompileScript("pass");

        /// <inheritdoc/>
        protected override void LoadScriptObjects(out Dictionary<string, string> nameChanges, ICollection<OblaLio.IScriptObject> objs)
        {
            // The flag is reset in finally so a failed load does not leave new script objects
            // ignored for good.
            _ignoreNewScriptObject = true;
            try
            {
                Manager.LoadObjectsWithRename(objs, out nameChanges);
            }
            finally
            {
                _ignoreNewScriptObject = false;
            }
            // Runs only after a successful load, with the suppression flag already cleared.
            _environment.LoadScriptObjects();
        }
    }
}
