/*
 * Describes one snippet file and builds its path from its parent folders.
 */
namespace ScriptingContext.Snippets
{
    public class CodeSnippetFile
    {
        public CodeSnippetFile(string name, System.IO.FileInfo info, CodeSnippetFolder parent)
        {
            Name = name;
            Info = info;
            Parent = parent;
        }

        public System.IO.FileInfo Info { get; }
        public string Name { get; }
        public CodeSnippetFolder Parent { get; set; }
        public object Tag { get; set; }
        public string GetPath()
        {
            // With no parent the path is "Root//b"; with parent folder "A" it is "A//b", because
            // files join with "//" while folders join with a backslash.
            if (Parent == null)
                return "Root//" + Name;

            return Parent.GetPath() + "//" + Name;
        }
    }
}
