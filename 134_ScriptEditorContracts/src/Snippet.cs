namespace ScriptEditorContracts
{
    /// <summary>
    /// A piece of script offered in the script editor's snippet list: its name, the folder path it
    /// is listed under (backslash- or slash-separated), its code and a description.
    /// </summary>
    public class Snippet
    {
        public Snippet(string name, string path, string code, string description)
        {
            Name = name;
            Path = path;
            Code = code;
            Description = description;
        }

        public string Name { get; }

        public string Path { get; }

        public string Code { get; }

        public string Description { get; }
    }
}
