/*
 * Describes a folder in a snippet tree that holds its child folders and snippet files in
 * concurrent bags and builds its path by recursing through its parents.
 */
using System.Collections.Concurrent;

namespace ScriptingContext.Snippets
{
    public class CodeSnippetFolder
    {
        public CodeSnippetFolder(string name, System.IO.DirectoryInfo info, CodeSnippetFolder parent)
        {
            Info = info;
            Name = name;
            Parent = parent;
            // Bags accept adds from several threads at once but keep no order.
            Children = new ConcurrentBag<CodeSnippetFolder>();
            Snippets = new ConcurrentBag<CodeSnippetFile>();
        }
        public ConcurrentBag<CodeSnippetFolder> Children { get; }
        public bool Complete { get; set; }
        public System.IO.DirectoryInfo Info { get; }
        public string Name { get; }
        public CodeSnippetFolder Parent { get; }
        public ConcurrentBag<CodeSnippetFile> Snippets { get; }
        public object Tag { get; set; }

        public string GetPath()
        {
            if (Parent == null)
                return Name;

            // A root folder yields its own name, and folder "B" under "A" yields "A\B".
            return Parent.GetPath() + "\\" + Name;
        }
    }
}
