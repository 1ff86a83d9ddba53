/*
 * Abstract base for snippets. It holds the values passed in by subclasses and a new, empty,
 * mutable declaration list that subclasses fill in their constructors. Subclasses must supply
 * OnCancel and OnComplete and can override RemoveMemberDot, which is true unless overridden.
 */
using System.Collections.Generic;
using ScriptingContext.Snippets;

namespace IronPythonScriptingContext.Snippets
{
    public abstract class CodeSnippet : ICodeSnippet
    {
        protected CodeSnippet(string title, string language, string codeText, string toolTip, SnippetSurroundType surroundType, string customFilter)
        {
            Title = title;
            Language = language;
            CodeText = codeText;
            SurroundType = surroundType;
            CustomFilter = customFilter;
            ToolTip = toolTip;
            Declarations = new List<ISnippetDeclaration>();
        }

        public string CodeText { get; }

        public string CustomFilter { get; }

        /// <summary>
        /// The property is get-only, but the collection is a List, so subclass constructors add
        /// fields to it after this constructor runs.
        /// </summary>
        public ICollection<ISnippetDeclaration> Declarations { get; }

        public string Language { get; }

        public abstract void OnCancel();

        public abstract void OnComplete();

        public virtual bool RemoveMemberDot => true;

        public SnippetSurroundType SurroundType { get; }

        public string Title { get; }

        public string ToolTip { get; }
    }
}
