/*
 * Creates the root folders and root snippet files of a snippet container for one language, keeping
 * only the entries that exist on disk.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace ScriptingContext.Snippets
{
    public class SnippetContainer : ISnippetContainer
    {
        public SnippetContainer(ICollection<DirectoryInfo> rootSnippetDirectories, ICollection<FileInfo> rootSnippetFiles, string language)
        {
            Language = language;
            RootSnippetFolders = new ObservableCollection<CodeSnippetFolder>();
            // Null lists leave a collection empty, and null or missing entries are skipped; each
            // folder becomes a root with no parent, and its children are not scanned here.
            if (rootSnippetDirectories != null)
                foreach (var dir in rootSnippetDirectories)
                    if (dir != null && dir.Exists)
                        RootSnippetFolders.Add(new CodeSnippetFolder(dir.Name, dir, null));

            // Files are named without their extension, so "loop.snippet" becomes "loop".
            RootSnippets = new ObservableCollection<CodeSnippetFile>();
            if (rootSnippetFiles != null)
                foreach (var file in rootSnippetFiles)
                    if (file != null && file.Exists)
                        RootSnippets.Add(new CodeSnippetFile(Path.GetFileNameWithoutExtension(file.FullName), file, null));
        }

        public string Language { get; }
        public ObservableCollection<CodeSnippetFolder> RootSnippetFolders { get; }
        public ObservableCollection<CodeSnippetFile> RootSnippets { get; }
    }
}
