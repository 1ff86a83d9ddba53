/*
 * Declares a snippet container: a language plus observable root folders and root snippet files.
 */
using System.Collections.ObjectModel;

namespace ScriptingContext.Snippets
{
    public interface ISnippetContainer
    {
        string Language { get; }
        ObservableCollection<CodeSnippetFolder> RootSnippetFolders { get; }
        ObservableCollection<CodeSnippetFile> RootSnippets { get; }
    }
}
