/*
 * Adds clickable smart tags over smart-variable names in a syntax editor. Every text change
 * cancels the last pending parse and queues a new parse of the whole document through
 * SemanticServiceManager. The service then calls NotifySemanticParseComplete, which keeps only the
 * tags whose name matches a smart variable in the current script-object set. Clicking a tag opens
 * a menu that renames the variable through the view model's context or opens its edit window.
 */
using ActiproSoftware.SyntaxEditor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RalvoLio.Controls.Script;
using OblaLio;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace ScriptEditor
{
    public class SmartVariableManager : ISemanticParseDataTarget
    {
        private SemanticParserServiceRequest _previousRequest;
        private readonly SyntaxEditor _editor;
        /// <summary>
        /// Per-instance identifier, created in the constructor and exposed as a string.
        /// </summary>
        System.Guid _guid;
        readonly Dictionary<string, IScriptObject> _scriptObjects = new Dictionary<string, IScriptObject>();
        readonly IScriptEditor _viewModel;

        public SmartVariableManager(SyntaxEditor editor, IScriptEditor viewModel)
        {
            _editor = editor;
            // Tags are cleared on any edit; they come back only after the next parse completes.
            _editor.IntelliPrompt.SmartTag.ClearOnDocumentModification = true;

            _editor.TextChanged += EditorOnTextChanged;

            _editor.IntelliPromptSmartTagClicked += EditorOnIntelliPromptSmartTagClicked;
            _guid = System.Guid.NewGuid();
            _viewModel = viewModel;
        }

        void EditorOnIntelliPromptSmartTagClicked(object sender, EventArgs eventArgs)
        {
            var smTag = _editor.IntelliPrompt.SmartTag.ActiveSmartTag as SmartVariableSmartTag;
            if (smTag == null)
                return;
            var context = new SmartVariableContextMenu(smTag.SmartVariable);
            context.VariableNameChanged += ContextMenuVariableNameChanged;
            context.OpenEditWindow += () => ContextMenuOnOpenEditWindow(smTag.SmartVariable);
            // The menu opens at the bottom-left corner of the smart tag's bounds, converted to the
            // editor's client coordinates.
            context.Show(_editor, _editor.PointToClient(new System.Drawing.Point(_editor.IntelliPrompt.SmartTag.Bounds.Left, _editor.IntelliPrompt.SmartTag.Bounds.Bottom)));
        }

        void ContextMenuOnOpenEditWindow(IScriptSmartVariable sv)
        {
            _viewModel.BeginEditSmartVariableHandler(sv);
        }

        void ContextMenuVariableNameChanged(IScriptSmartVariable variable, string newname, CancelEventArgs args)
        {
            // The rename is cancelled whenever the context refuses it, so the menu keeps the old
            // name.
            args.Cancel = !_viewModel.Context.RenameScriptObject(variable, newname);
        }

        public ICollection<IToken> Tokens
        {
            get
            {
                // The list is built inside a delegate handed to
                // ScriptHelper.ExecuteAllOnMainThread, and its result is returned. A null editor
                // yields an empty list, and tokens that are not IToken are skipped.
                return ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    var list = new List<IToken>();
                    if (_editor == null) return list;
                    foreach (var token in _editor.Document.Tokens)
                    {
                        var smt = token as IToken;
                        if (smt != null)
                            list.Add(smt);
                    }
                    return list;
                });
            }
        }

        void EditorOnTextChanged(object sender, EventArgs eventArgs)
        {
            // Dropping the previous request by its hash key leaves at most the latest parse
            // pending for this manager.
            if (_previousRequest != null)
                SemanticServiceManager.Instance().RemovePendingRequest(_previousRequest.ParseHashKey);
            // The range runs from 0 to the document length, so a 250-character document is parsed
            // as TextRange(0, 250). Passing this as the target routes completion back to
            // NotifySemanticParseComplete.
            _previousRequest = new SemanticParserServiceRequest(100, _editor.Document, new TextRange(0, _editor.Document.Length), SemanticParseFlags.None, _editor.Document.Language as ISemanticParserServiceProcessor, this);
            SemanticServiceManager.Instance().Parse(_previousRequest);
        }

        public void SetScriptObjects(IDictionary<string, IScriptObject> scriptObjects)
        {
            if (_previousRequest != null)
                SemanticServiceManager.Instance().RemovePendingRequest(_previousRequest.ParseHashKey);
            // The passed-in set is copied, so later changes to the caller's dictionary do not
            // affect matching.
            _scriptObjects.Clear();
            foreach (KeyValuePair<string, IScriptObject> kvp in scriptObjects)
                _scriptObjects[kvp.Key] = kvp.Value;
            // Re-parses only if a parse was requested before. Until the first text change, new
            // script objects take effect on the first parse.
            if (_previousRequest != null)
                EditorOnTextChanged(this, EventArgs.Empty);
        }

        public void NotifySemanticParseComplete(SemanticParserServiceRequest request)
        {
            var sdata = request.SemanticParseData as SmartVariableSemanticParserData;
            if (sdata == null)
                return;
            foreach (var smTag in sdata.SmartTags)
            {
                IScriptObject so;
                // A tag is added only when its name is found and that object is an
                // IScriptSmartVariable. For example, a name that maps to some other kind of script
                // object gets no tag.
                if (_scriptObjects.TryGetValue(smTag.Value.SmartVariableName, out so) && so as IScriptSmartVariable != null)
                {
                    smTag.Value.SmartVariable = so as IScriptSmartVariable;
                    // The resolved variable is attached before the tag is placed at its key, so a
                    // click can reach the variable.
                    _editor.IntelliPrompt.SmartTag.Add(smTag.Value, smTag.Key);
                }
            }
        }

        public string Guid => _guid.ToString();
    }
}
