/*
 * A snippet that expands to a single editable name field, pre-filled with asName. On completion it
 * runs editor commands that select the word, copy it, move to a mark and paste it there. It then
 * inserts .appendName after it when appendName is given.
 */
using ScriptFoundation.Commands;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using ScriptingContext.Snippets;

namespace IronPythonScriptingContext.Snippets
{
    public class AsNameSnippet : CodeSnippet
    {
        private readonly string _appendName;
        private readonly ICommandProvider _commandProvider;

        public AsNameSnippet(string asName, ICommandProvider commandProvider, string appendName)
            : base("AsName", "python", "$name$", string.Empty, SnippetSurroundType.ExpandOnly, null)
        {
            _commandProvider = commandProvider;
            _appendName = appendName;

            Declarations.Add(new SnippetDeclaration(asName, "name", null, null));
        }

        /// <summary>
        /// Overrides the CodeSnippet default of true.
        /// </summary>
        public override bool RemoveMemberDot => false;

        public override void OnCancel()
        {
        }

        public override void OnComplete()
        {
            // Order matters: the clipboard must hold the selected word before the move to the mark
            // and the paste.
            _commandProvider.ExecuteCommand("SelectWord", null);
            _commandProvider.ExecuteCommand("CopyToClipboard", null);
            _commandProvider.ExecuteCommand("MoveToMark", null);
            _commandProvider.ExecuteCommand("PasteFromClipboard", null);

            if (_appendName != null)
            {
                // Inserted with a NullLocation, so the TextChange command gets no explicit
                // position.
                var append = new InsertText(new NullLocation(), "." + _appendName, InsertTextType.Code);
                _commandProvider.ExecuteCommand("TextChange", append);
            }
        }
    }
}
