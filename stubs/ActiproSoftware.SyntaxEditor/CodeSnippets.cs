// Stand-in for the Windows Forms syntax editor's code snippets: snippets with literal declarations, read from
// snippet files (XML: CodeSnippet/Header/Title, Description; Snippet/Declarations/Literal ID, Default, ToolTip;
// Snippet/Code), and folders of them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ActiproSoftware.SyntaxEditor
{
    public enum CodeSnippetTypes
    {
        Expansion,
        SurroundsWith
    }

    public class CodeSnippetDeclaration
    {
        public string ID { get; set; }
        public string Default { get; set; }
        public string ToolTip { get; set; }
    }

    public class CodeSnippetLiteral : CodeSnippetDeclaration
    {
        public CodeSnippetLiteral(string id, string @default, string toolTip)
        {
            ID = id;
            Default = @default;
            ToolTip = toolTip;
        }
    }

    public class CodeSnippetDeclarationCollection : IEnumerable
    {
        private readonly List<CodeSnippetDeclaration> _declarations = new List<CodeSnippetDeclaration>();

        public int Count => _declarations.Count;
        public CodeSnippetDeclaration this[int index] => _declarations[index];
        public void Add(CodeSnippetDeclaration declaration) => _declarations.Add(declaration);
        public IEnumerator GetEnumerator() => _declarations.GetEnumerator();
    }

    public class CodeSnippet
    {
        public CodeSnippet() { }

        public CodeSnippet(string title, string codeLanguage, string codeText)
        {
            Title = title;
            CodeLanguage = codeLanguage;
            CodeText = codeText;
        }

        public string Title { get; set; }
        public string CodeLanguage { get; set; }
        public string CodeText { get; set; }
        public string Description { get; set; }
        public string Shortcut { get; set; }
        public object Tag { get; set; }
        public string SourceFile { get; set; }
        public bool IsHeaderOnly { get; set; }
        public CodeSnippetDeclarationCollection Declarations { get; } = new CodeSnippetDeclarationCollection();

        /// <summary>The snippets of a file; with headerOnly the code and declarations are left to a later full load.</summary>
        public static CodeSnippet[] LoadFromXml(string path, bool headerOnly)
        {
            var result = new List<CodeSnippet>();
            foreach (var element in XDocument.Load(path).Descendants().Where(e => e.Name.LocalName == "CodeSnippet"))
            {
                var snippet = new CodeSnippet(Value(element, "Title"), (string)element.Descendants().FirstOrDefault(e => e.Name.LocalName == "Code")?.Attribute("Language"), headerOnly ? null : Value(element, "Code"))
                {
                    Description = Value(element, "Description"),
                    Shortcut = Value(element, "Shortcut"),
                    SourceFile = path,
                    IsHeaderOnly = headerOnly
                };
                if (!headerOnly)
                    foreach (var literal in element.Descendants().Where(e => e.Name.LocalName == "Literal"))
                        snippet.Declarations.Add(new CodeSnippetLiteral(Value(literal, "ID"), Value(literal, "Default"), Value(literal, "ToolTip")));
                result.Add(snippet);
            }
            return result.ToArray();
        }

        private static string Value(XElement element, string name) => element.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
    }

    public class CodeSnippetCollection : IEnumerable
    {
        private readonly List<CodeSnippet> _snippets = new List<CodeSnippet>();

        public int Count => _snippets.Count;
        public CodeSnippet this[int index] => _snippets[index];
        public void Add(CodeSnippet snippet) => _snippets.Add(snippet);
        public void AddRange(IEnumerable<CodeSnippet> snippets) => _snippets.AddRange(snippets);
        public IEnumerator GetEnumerator() => _snippets.GetEnumerator();
    }

    public class CodeSnippetFolderCollection : IEnumerable
    {
        private readonly List<CodeSnippetFolder> _folders = new List<CodeSnippetFolder>();

        public int Count => _folders.Count;
        public CodeSnippetFolder this[int index] => _folders[index];
        public void Add(CodeSnippetFolder folder) => _folders.Add(folder);
        public void AddRange(CodeSnippetFolder[] folders) => _folders.AddRange(folders);
        public CodeSnippetFolder[] ToArray() => _folders.ToArray();
        public IEnumerator GetEnumerator() => _folders.GetEnumerator();
    }

    public class CodeSnippetFolder
    {
        public CodeSnippetFolder(string name)
        {
            Name = name;
        }

        /// <summary>A folder of the snippet files (headers only) of a directory, with a child folder per sub-directory.</summary>
        public CodeSnippetFolder(string name, string path) : this(name)
        {
            Path = path;
            if (!Directory.Exists(path)) return;
            foreach (var file in Directory.GetFiles(path, "*.snippet"))
                foreach (var snippet in CodeSnippet.LoadFromXml(file, true))
                    CodeSnippets.Add(snippet);
            foreach (var directory in Directory.GetDirectories(path))
                ChildFolders.Add(new CodeSnippetFolder(System.IO.Path.GetFileName(directory), directory));
        }

        public string Name { get; set; }
        public string Path { get; set; }
        public CodeSnippetCollection CodeSnippets { get; } = new CodeSnippetCollection();
        public CodeSnippetFolderCollection ChildFolders { get; } = new CodeSnippetFolderCollection();
    }
}
