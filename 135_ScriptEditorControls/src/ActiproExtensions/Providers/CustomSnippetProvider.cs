/*
 * Keeps the inherited RootFolder in step with the snippet container of the view model's current
 * API context. A PropertyChanged handler swaps the context, and the ApiContext setter moves the
 * collection-change subscriptions from the old container to the new one. Every change runs
 * UpdateRoot, which loads folders and files on a background thread and assigns the result on the
 * main thread. Loaded objects are cached in each source item's Tag, so later rebuilds reuse them
 * instead of reading the files again.
 */
using ActiproSoftware.Text.Compatibility;
using ActiproSoftware.Windows.Extensions;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ScriptEditorContracts.ViewModels;
using ScriptFoundation.Services;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;

namespace ScriptEditorControls.ActiproExtensions.Providers
{
    public class CustomSnippetProvider : CodeSnippetProvider
    {
        private readonly ISyntaxEditorBaseViewModel _viewModel;
        private ScriptingContext.Api.IApiContext _apiContext;

        /// <summary>
        /// viewModel must be non-null because it is dereferenced at once. The first ApiContext
        /// assignment starts the first load.
        /// </summary>
        public CustomSnippetProvider(ISyntaxEditorBaseViewModel viewModel)
        {
            _viewModel = viewModel;
            _viewModel.PropertyChanged += OnPropertyChanged;
            ApiContext = _viewModel.ApiContext;
        }

        private ScriptingContext.Api.IApiContext ApiContext
        {
            get => _apiContext;
            // Assigning the same context does nothing. Otherwise RootFolder is cleared first, so
            // no snippets show until the new load finishes, and a null context leaves RootFolder
            // null.
            set
            {
                if (_apiContext == value)
                    return;

                RootFolder = null;
                if (_apiContext?.SnippetContainer != null)
                {
                    // Unhooking the old container stops its changes from triggering rebuilds for a
                    // context that is no longer current.
                    _apiContext.SnippetContainer.RootSnippetFolders.CollectionChanged -= RootSnippetFoldersOnCollectionChanged;
                    _apiContext.SnippetContainer.RootSnippets.CollectionChanged -= RootSnippetFoldersOnCollectionChanged;
                }
                _apiContext = value;
                if (_apiContext?.SnippetContainer != null)
                {
                    // Both collections share one handler, because a change to either one means
                    // rebuilding the whole root.
                    _apiContext.SnippetContainer.RootSnippetFolders.CollectionChanged += RootSnippetFoldersOnCollectionChanged;
                    _apiContext.SnippetContainer.RootSnippets.CollectionChanged += RootSnippetFoldersOnCollectionChanged;
                }
                UpdateRoot();
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only a property named "ApiContext" matters; all other property changes are ignored.
            if (propertyChangedEventArgs?.PropertyName == nameof(ApiContext))
                ApiContext = _viewModel.ApiContext;
        }

        private void RootSnippetFoldersOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            UpdateRoot();
        }

        private void UpdateRoot()
        {
            ScriptingContext.Api.IApiContext context = ApiContext;
            if (context?.SnippetContainer == null) 
                return;
            // Takes copies on the calling thread, so the background thread iterates fixed lists
            // even if the collections change afterwards.
            List<ScriptingContext.Snippets.CodeSnippetFolder> folders = new List<ScriptingContext.Snippets.CodeSnippetFolder>(context.SnippetContainer.RootSnippetFolders);
            List<ScriptingContext.Snippets.CodeSnippetFile> files = new List<ScriptingContext.Snippets.CodeSnippetFile>(context.SnippetContainer.RootSnippets);
            // Each call starts its own thread, and whichever load for the current context finishes
            // last sets RootFolder.
            Thread t = new Thread(() =>
            {
                CodeSnippetFolder root = new CodeSnippetFolder("Root");
                if (root.Folders == null || root.Items == null)
                    return;
                foreach (ScriptingContext.Snippets.CodeSnippetFolder folder in folders)
                {
                    try
                    {
                        // A folder whose Tag already holds a loaded ICodeSnippetFolder is reused
                        // without touching the disk.
                        if (folder?.Tag is ICodeSnippetFolder element)
                        {
                            root.Folders.Add(element);
                            continue;
                        }

                        // Folders without a path are skipped. A load that throws is swallowed by
                        // the catch below, so one bad folder does not stop the rest.
                        if (string.IsNullOrEmpty(folder?.Info.FullName))
                            continue;
                        element = CodeSnippetFolder.LoadFrom(folder.Info.FullName, null);
                        folder.Tag = element;
                        if (element != null)
                            root.Folders.Add(element);
                    }
                    catch
                    {
                    }
                }
                CodeSnippetSerializer codeSnippetSerializer = new CodeSnippetSerializer();

                foreach (ScriptingContext.Snippets.CodeSnippetFile file in files)
                {
                    try
                    {
                        // A file's Tag may hold a single snippet or a list of snippets; either
                        // form is added directly.
                        if (file?.Tag is ICodeSnippet snippet)
                        {
                            root.Items.Add(snippet);
                            continue;
                        }

                        if (file?.Tag is IEnumerable<ICodeSnippet> list)
                        {
                            root.Items.AddRange(list);
                            continue;
                        }

                        if (string.IsNullOrEmpty(file?.Info.FullName)) 
                            continue;
                        // A null result is stored as well, so neither cached form matches next
                        // time and the following rebuild tries that file again.
                        list = codeSnippetSerializer.LoadFromFile(file.Info.FullName);
                        file.Tag = list;
                        if (list != null)
                            root.Items.AddRange(list);
                    }
                    catch
                    {
                    }
                }

                ApplicationServices.RunOnMainThread(() =>
                                                    {
                                                        // The check runs on the main thread. A load started
                                                        // for a context that has since been replaced is
                                                        // therefore dropped instead of overwriting the newer
                                                        // root.
                                                        if (context == ApiContext)
                                                            RootFolder = root;
                                                    });
            });
            // Runs as a background thread, so it does not keep the process alive at exit.
            t.IsBackground = true;
            t.Start();
        }
    }
}
