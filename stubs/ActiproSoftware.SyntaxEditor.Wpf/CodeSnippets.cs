// Stand-in for the WPF syntax editor's code snippets: snippets with literal declarations, folders of them loaded from
// snippet files (XML: CodeSnippet/Header/Title, Description; Snippet/Declarations/Literal ID, Default, ToolTip;
// Snippet/Code), the provider of the root folder, and the template session that inserts a snippet at the caret.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt
{
    public interface ICodeSnippetDeclaration
    {
        string Id { get; set; }
        string DefaultText { get; set; }
        string ToolTip { get; set; }
    }

    public interface ICodeSnippetMetadata
    {
        string Title { get; }
        ICodeSnippet GetCodeSnippet();
    }

    public interface ICodeSnippet : ICodeSnippetMetadata
    {
        new string Title { get; set; }
        string CodeLanguage { get; set; }
        string CodeText { get; set; }
        string Description { get; set; }
        object Tag { get; set; }
        IList<ICodeSnippetDeclaration> Declarations { get; }
    }

    public interface ICodeSnippetFolder
    {
        string Name { get; }
        IList<ICodeSnippetFolder> Folders { get; }
        IList<ICodeSnippetMetadata> Items { get; }
    }

    public interface ICodeSnippetProvider
    {
        ICodeSnippetFolder RootFolder { get; set; }
    }

    public interface ICodeSnippetTemplateSession : IIntelliPromptSession
    {
        ICodeSnippet CodeSnippet { get; }
        ICodeSnippetDeclaration ActiveDeclaration { get; }
    }

    public interface ICodeSnippetTemplateSessionEventSink
    {
        void NotifyDeclarationActivated(ICodeSnippetTemplateSession session);
        void NotifyDeclarationDeactivated(ICodeSnippetTemplateSession session);
        void NotifyDeclarationTextChanged(ICodeSnippetTemplateSession session);
        void NotifySessionClosed(ICodeSnippetTemplateSession session);
        void NotifySessionOpened(ICodeSnippetTemplateSession session);
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    public class CodeSnippetLiteralDeclaration : ICodeSnippetDeclaration
    {
        public string Id { get; set; }
        public string DefaultText { get; set; }
        public string ToolTip { get; set; }
    }

    public class CodeSnippet : ICodeSnippet
    {
        public string Title { get; set; }
        public string CodeLanguage { get; set; }
        public string CodeText { get; set; }
        public string Description { get; set; }
        public object Tag { get; set; }
        public IList<ICodeSnippetDeclaration> Declarations { get; } = new List<ICodeSnippetDeclaration>();
        public ICodeSnippet GetCodeSnippet() => this;
    }

    /// <summary>Reads the snippets of a snippet file.</summary>
    public class CodeSnippetSerializer
    {
        public IEnumerable<ICodeSnippet> LoadFromFile(string path)
        {
            var result = new List<ICodeSnippet>();
            foreach (var element in XDocument.Load(path).Descendants().Where(e => e.Name.LocalName == "CodeSnippet"))
            {
                var snippet = new CodeSnippet
                {
                    Title = Value(element, "Title"),
                    Description = Value(element, "Description"),
                    CodeText = Value(element, "Code"),
                    CodeLanguage = (string)element.Descendants().FirstOrDefault(e => e.Name.LocalName == "Code")?.Attribute("Language")
                };
                foreach (var literal in element.Descendants().Where(e => e.Name.LocalName == "Literal"))
                    snippet.Declarations.Add(new CodeSnippetLiteralDeclaration
                    {
                        Id = Value(literal, "ID"),
                        DefaultText = Value(literal, "Default"),
                        ToolTip = Value(literal, "ToolTip")
                    });
                result.Add(snippet);
            }
            return result;
        }

        private static string Value(XElement element, string name) =>
            element.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
    }

    public class CodeSnippetFolder : ICodeSnippetFolder
    {
        public CodeSnippetFolder(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public IList<ICodeSnippetFolder> Folders { get; } = new List<ICodeSnippetFolder>();
        public IList<ICodeSnippetMetadata> Items { get; } = new List<ICodeSnippetMetadata>();

        /// <summary>A folder of the snippet files in a directory, with a sub-folder per sub-directory.</summary>
        public static CodeSnippetFolder LoadFrom(string path, CodeSnippetSerializer serializer)
        {
            if (!Directory.Exists(path)) return null;
            serializer = serializer ?? new CodeSnippetSerializer();
            var folder = new CodeSnippetFolder(Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)));
            foreach (var file in Directory.GetFiles(path, "*.snippet"))
                foreach (var snippet in serializer.LoadFromFile(file))
                    folder.Items.Add(snippet);
            foreach (var directory in Directory.GetDirectories(path))
            {
                var sub = LoadFrom(directory, serializer);
                if (sub != null) folder.Folders.Add(sub);
            }
            return folder;
        }
    }

    public class CodeSnippetProvider : ICodeSnippetProvider
    {
        public ICodeSnippetFolder RootFolder { get; set; }
    }

    /// <summary>Inserts a snippet at the selection, each $literal$ replaced by its default text, and tells the
    /// language's template session event sink as the session opens, its first declaration activates, and it closes.</summary>
    public class CodeSnippetTemplateSession : ICodeSnippetTemplateSession
    {
        public ICodeSnippet CodeSnippet { get; set; }
        public ICodeSnippetDeclaration ActiveDeclaration { get; private set; }
        public IntelliPromptSessionTypes SessionType => IntelliPromptSessionTypes.CodeSnippetTemplate;
        public IEditorView View { get; private set; }
        public bool IsOpen { get; private set; }

        private IEnumerable<ICodeSnippetTemplateSessionEventSink> Sinks =>
            View?.SyntaxEditor?.Document?.Language?.GetServices<ICodeSnippetTemplateSessionEventSink>() ?? Enumerable.Empty<ICodeSnippetTemplateSessionEventSink>();

        public void Open(IEditorView view)
        {
            if (view?.SyntaxEditor?.Document == null || CodeSnippet?.CodeText == null) return;
            View = view;
            var text = CodeSnippet.CodeText.Replace("$selected$", view.SelectedText ?? string.Empty).Replace("$end$", string.Empty);
            foreach (var declaration in CodeSnippet.Declarations.Where(d => d?.Id != null))
                text = text.Replace("$" + declaration.Id + "$", declaration.DefaultText ?? declaration.Id);
            var start = view.Selection.StartOffset;
            if (!view.SyntaxEditor.Document.ReplaceText(TextChangeTypes.AutoComplete, new TextRange(start, view.Selection.EndOffset), text)) return;
            view.SyntaxEditor.IntelliPrompt.Sessions.Open(this);
            IsOpen = true;
            foreach (var sink in Sinks) sink.NotifySessionOpened(this);
            ActiveDeclaration = CodeSnippet.Declarations.FirstOrDefault();
            if (ActiveDeclaration?.DefaultText != null)
            {
                var at = view.CurrentSnapshot.Text.IndexOf(ActiveDeclaration.DefaultText, start, StringComparison.Ordinal);
                if (at >= 0) view.Selection.SelectRange(new TextRange(at, at + ActiveDeclaration.DefaultText.Length));
            }
            if (ActiveDeclaration != null)
                foreach (var sink in Sinks) sink.NotifyDeclarationActivated(this);
        }

        public void Close(bool cancelled)
        {
            if (!IsOpen) return;
            IsOpen = false;
            View?.SyntaxEditor?.IntelliPrompt.Sessions.Remove(this);
            foreach (var sink in Sinks) sink.NotifySessionClosed(this);
        }
    }
}
