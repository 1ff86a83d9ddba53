/*
 * Builds a snippet folder tree for each API version on background threads and serves it by version
 * number. Each tree merges three sources: disk folders under Snippets/V{n}, snippets from the
 * static BuildSnippets and Snippets members of the version's scripting assembly, and a
 * support-file folder found by scanning the user's search paths. GenerateSnippets builds the first
 * two once and rebuilds every tree on each call. The support scan therefore calls it after each
 * change to SupportFileSnippets.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using ActiproSoftware.SyntaxEditor;
using OblaLio;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;
using Snippet = ScriptEditorContracts.Snippet;

namespace ScriptEditor
{
	public class SnippetManager
	{


        /// <summary>
        /// Serializes GenerateSnippets, which does the one-time builds and the tree rebuild, and
        /// guards the support folder field.
        /// </summary>
        private readonly object _lockObject = new object();
        /// <summary>
        /// Finished trees by API version. Each GenerateSnippets call replaces the entries, and
        /// readers get whichever tree was stored last.
        /// </summary>
        private readonly ConcurrentDictionary<int, CodeSnippetFolder> _snippets = new ConcurrentDictionary<int, CodeSnippetFolder>();

        static SnippetManager _instance;

	    /// <summary>
	    /// The current support-file scan. It is replaced on each search path change, so Abort and
	    /// the setting handler reach the running one.
	    /// </summary>
	    Thread _supportFileThread;

        public static SnippetManager Instance()
        {
            return _instance ?? (_instance = new SnippetManager());
        }

        public void Abort()
        {
            try
            {
                _supportFileThread.Abort();
            }
            catch { }
        }

        /// <summary>
        /// Private since we only want this created when we call Instance!
        /// </summary>
        private SnippetManager()
		{
			// Background threads do not keep the process alive, and their exceptions are
			// swallowed, so a failed build only leaves fewer trees.
			new Thread(() =>
			{
				try
				{
					GenerateSnippets();
				}
				catch { }
			})
			{
				Name = "Snippets Thread",
				IsBackground = true
			}.Start();
			_supportFileThread = new Thread(() =>
			{
				try
				{
					GenerateSupportFiles();
				}
				catch { }
			})
			{
				Name = "Support File Snippets Thread",
				IsBackground = true
			};
			_supportFileThread.Start();
			UserSettings.Default.PropertyChanged += UserSetting_PropertyChanged;
		}

		public void UserSetting_PropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			if(args.PropertyName == "SupportFileSearchPath")
			{
				// Only the search path setting restarts the scan. The old thread is aborted and a
				// fresh one begins again with the searching placeholder.
				if(_supportFileThread.IsAlive)
				{
					_supportFileThread.Abort();
				}
				_supportFileThread = new Thread(() =>
				{
					try
					{
						GenerateSupportFiles();
					}
					catch { }
				})
				{
					Name = "Support File Snippets Thread",
					IsBackground = true
				};
				_supportFileThread.Start();
			}
		}

		public CodeSnippetFolder GetSnippetFolder(int api)
		{
			CodeSnippetFolder folder;
			// Null until GenerateSnippets has stored a tree for that version, for example while
			// the first build is still running.
			if (!_snippets.TryGetValue(api, out folder))
			{
				return null;
			}

			return folder;
		}

		/// <summary>
		/// Creates each non-abstract CodeSnippet type in this assembly through its parameterless
		/// constructor. A type without one throws and ends the scan, keeping the snippets already
		/// added.
		/// </summary>
		private static void BuildInteractiveSnippets()
		{
			// Monitor locks are reentrant, so the InteractiveSnippets getter can call this while
			// already holding InteractiveLock.
			lock (InteractiveLock)
			{
				_interactiveSnippets = new ConcurrentBag<CodeSnippet>();

				try
				{
					foreach (Type type in typeof(SnippetManager).Assembly.GetTypes())
					{
						if (type.IsAbstract || !typeof(CodeSnippet).IsAssignableFrom(type))
						{
							continue;
						}

						var snippet = Activator.CreateInstance(type) as CodeSnippet;

                        if (snippet != null)
						{
							_interactiveSnippets.Add(snippet);
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		private static readonly Object InteractiveLock = new Object();

        private static ConcurrentBag<CodeSnippet> _interactiveSnippets;

        public static List<CodeSnippet> InteractiveSnippets
		{ 
			get
			{
				lock (InteractiveLock)
				{
					if (_interactiveSnippets == null)
					{
						BuildInteractiveSnippets();
					}

					if (_interactiveSnippets == null)
					{
						_interactiveSnippets = new ConcurrentBag<CodeSnippet>();
					}

					// Returns a copy, so callers cannot change the cached bag; the bag keeps no
					// insertion order.
					return new List<CodeSnippet>(_interactiveSnippets);
				}
			}
		}

        /// <summary>
        /// API assembly snippets by version, built once and never refreshed.
        /// </summary>
        private ConcurrentDictionary<int, List<CodeSnippet>> _codeSnippets;
		/// <summary>
		/// Disk snippet roots by version, built once; their child folders are shared by every
		/// rebuilt tree.
		/// </summary>
		private ConcurrentDictionary<int, CodeSnippetFolder> _rootPaths;
		private ConcurrentDictionary<int, CodeSnippetFolder> _rootInteractivePaths;
		/// <summary>
		/// Holds null, the searching placeholder or the found support folders; MakeFolder reads it
		/// through the locked property.
		/// </summary>
		private CodeSnippetFolder _supportFileSnippets;
		private CodeSnippetFolder SupportFileSnippets
		{
			get
			{
				lock (_lockObject)
				{
					return _supportFileSnippets;
				}
			}
			set
			{
				lock (_lockObject)
				{
					_supportFileSnippets = value;
				}
			}
		}

		private void GenerateSnippets()
		{
			lock (_lockObject)
			{
				// The null checks make each build run only once, even if it fails partway, since
				// the dictionary is assigned before it is filled.
				if (_codeSnippets == null)
				{
					_codeSnippets = new ConcurrentDictionary<int, List<CodeSnippet>>();
					GenerateCodeSnippets();
				}
				if (_rootPaths == null)
				{
					_rootPaths = new ConcurrentDictionary<int, CodeSnippetFolder>();
					GeneratePathSnippets();
				}

				foreach (int api in ScriptHelper.ApiRange())
				{
					CodeSnippetFolder snippetFolder = MakeFolder(api);
					if (snippetFolder == null)
					{
						continue;
					}
					_snippets[api] = snippetFolder;
				}
			}
		}

		private void GenerateSupportFiles()
		{
			// The placeholder holds one empty snippet and is published right away, so the trees
			// show a search in progress.
			SupportFileSnippets = new CodeSnippetFolder("Support Files (Searching ...)");
			SupportFileSnippets.CodeSnippets.Add(new CodeSnippet("Empty", string.Empty, string.Empty) { Description = "Empty Snippet", Tag = "Support Files (Searching ...)" });
			GenerateSnippets();
			var folder = new CodeSnippetFolder("Support Files");
			// An abort from a setting change ends in the first catch and leaves
			// SupportFileSnippets unchanged. Any other failure drops the support node.
			try
			{
                if (UserSettings.Default == null || UserSettings.Default.FileSettings == null || UserSettings.Default.FileSettings.SupportFileSearchPath == null)
				{
					// With no search path the placeholder is removed from the trees before returning.
					SupportFileSnippets = null;
					GenerateSnippets();
					return;
				}
                foreach (String searchpath in UserSettings.Default.FileSettings.SupportFileSearchPath)
				{
					var dir = new DirectoryInfo(searchpath);
					if (dir.Exists)
					{
						var snippetDirs = new List<CodeSnippetFolder>();
						FindSnippetDirectory(dir, snippetDirs);

						foreach (CodeSnippetFolder subdir in snippetDirs)
						{
							folder.ChildFolders.Add(subdir);
						}
					}
				}

				// With no snippet folders found, the support node is dropped rather than shown
				// empty.
				if (folder.ChildFolders.Count == 0)
				{
					folder = null;
				}
				SupportFileSnippets = folder;
				GenerateSnippets();
			}
			catch (ThreadAbortException)
			{
			}
			catch
			{
				SupportFileSnippets = null;
				GenerateSnippets();
			}
		}

		/// <summary>
		/// Depth-first search. A directory with any .snippet file becomes one folder, kept only
		/// when it yields a snippet, and its subdirectories are not searched. Unreadable
		/// directories are skipped. With A/x.snippet and A/B/y.snippet, only A is added.
		/// </summary>
		private void FindSnippetDirectory(DirectoryInfo dir, List<CodeSnippetFolder> snippetDirs)
		{
			DirectoryInfo[] dirs;
			try
			{
				if (dir.GetFiles("*.snippet", SearchOption.TopDirectoryOnly).Length > 0)
				{
					var snippetFolder = new CodeSnippetFolder(dir.Name, dir.FullName);
					if (snippetFolder.CodeSnippets.Count > 0)
					{
						snippetDirs.Add(snippetFolder);
					}
					return;
				}

				dirs = dir.GetDirectories();
			}
			catch
			{
				return;
			}
			foreach (DirectoryInfo d in dirs)
			{
				FindSnippetDirectory(d, snippetDirs);
			}
		}

		/// <summary>
		/// Runs through all the loaded assemblies to find assemblies with name
		/// OblaLio.Api.V#.Scripting for each API version in the range.
		/// Then it calls the public static BuildSnippets method of each public type
		/// and adds the snippets of its public static Snippets collection to the list.
		/// </summary>
		private void GenerateCodeSnippets()
		{
			try
			{
				foreach (int i in ScriptHelper.ApiRange())
				{
					var snippets = new List<CodeSnippet>();
					int ver = i;
					// Matches assemblies by exact name per version, e.g. version 16 matches
					// "OblaLio.Api.V16.Scripting".
					var assemblies = new[] { OblaLio.AddIns.ApiAssemblies.Find(string.Format("OblaLio.Api.V{0}.Scripting", ver)) };
					// If Find gives null, GetTypes throws and the catch below skips that version's
					// assembly.
					foreach (Assembly assembly in assemblies)
					{
						try
						{
							foreach (Type type in assembly.GetTypes())
							{
								// Appending a dot keeps versions apart. For version 2, namespace
								// OblaLio.Api.V2 passes, while OblaLio.Api.V23.Foo fails because 3
								// follows V2, not a dot.
								if (!type.IsPublic || type.Namespace == null || !(type.Namespace + ".").StartsWith(string.Format("OblaLio.Api.V{0}.", ver)))
								{
									continue;
								}

								// FlattenHierarchy also finds static members declared on base
								// classes. A type with BuildSnippets but no Snippets property
								// throws at GetValue, which skips the rest of that assembly's
								// types.
								MethodInfo methods = type.GetMethod("BuildSnippets", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
								if (methods == null)
								{
									continue;
								}
								methods.Invoke(null, null); // call the static method
								var ret = type.GetProperty("Snippets", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy).GetValue(null, null) as ICollection<Snippet>;

								if (ret != null)
								{
									// Tags are turned to forward slashes, so "A\B" becomes "A/B".
									// Empty segments left over, as from "A///B", are dropped later
									// when MakeFolder splits the tag.
									snippets.AddRange(ret.Select(snippet => new CodeSnippet(snippet.Name, string.Empty, snippet.Code) { Description = snippet.Description, Tag = snippet.Path.Replace('\\', '/').Replace("//", "/") }));
								}
							}
						}
						catch
						{
						}
					}
					if (snippets.Count > 0)
					{
						_codeSnippets[i] = snippets;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void GeneratePathSnippets()
		{
			foreach (int i in ScriptHelper.ApiRange())
			{
				// Looks under ScriptingFolder/Snippets/V{n} first, then falls back to a Snippets
				// folder beside the executing assembly. A version found in neither gets no disk
				// root.
				string path = Path.Combine(UserSettings.Default.FileSettings.ScriptingFolder, "Snippets", string.Format("V{0}", i));
				if (!Directory.Exists(path))
				{
					// could be user has selected a random folder. try to check for defaults in current directory
					path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Snippets", string.Format("V{0}", i));
					if (!Directory.Exists(path))
					{
						continue;
					}
				}
				try
				{
					var folder = new CodeSnippetFolder("Root", path);
					AddTagsForFileSnippets(folder.ChildFolders, path);
					_rootPaths[i] = folder;
				}
				catch (XmlException)
				{
				}
			}
		}

		/// <summary>
		/// Merges disk folders, the support-file node and API snippets into a new tree; an API
		/// snippet placed under a shared cached folder is added to it only once.
		/// </summary>
		private CodeSnippetFolder MakeFolder(int api)
		{
			CodeSnippetFolder root;
			string pathStr = string.Empty;
			if (_rootPaths.TryGetValue(api, out root))
			{
				pathStr = root.Path;
			}

			var tree = new CodeSnippetFolder("Root");
			if (!string.IsNullOrEmpty(pathStr))
			{
				tree.Path = pathStr;
			}
			if (root != null)
			{
				// The disk folders themselves are added, so API snippets placed into them below
				// stay there across rebuilds.
				tree.ChildFolders.AddRange(root.ChildFolders.ToArray());
			}

			CodeSnippetFolder supportFileSnippets = SupportFileSnippets;
			if (supportFileSnippets != null)
			{
				tree.ChildFolders.Add(supportFileSnippets);
			}

			List<CodeSnippet> snippets;
			if (!_codeSnippets.TryGetValue(api, out snippets))
			{
				return tree;
			}

			foreach (CodeSnippet snippet in snippets)
			{
				// A tag such as "Geometry/Curves" places the snippet in Root/Geometry/Curves,
				// creating any missing levels. Empty segments are ignored, and an empty tag keeps
				// the snippet at the root.
				string[] splitTag = snippet.Tag.ToString().Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
				CodeSnippetFolder subtree = tree;

				foreach (string subfolder in splitTag)
				{
					CodeSnippetFolder sub = subtree.ChildFolders.Cast<CodeSnippetFolder>().FirstOrDefault(f => f.Name == subfolder);
					if (sub == null)
					{
						sub = new CodeSnippetFolder(subfolder);
						subtree.ChildFolders.Add(sub);
					}
					subtree = sub;
				}

				if (!subtree.CodeSnippets.Cast<CodeSnippet>().Contains(snippet))
				{
					subtree.CodeSnippets.Add(snippet);
				}
			}

			return tree;
		}

		/// <summary>
		/// Sets each snippet's Tag to its folder relative to rootPath, first for every snippet at
		/// this level, then recursing. Snippets directly in the root are never visited, since only
		/// child folders are passed in.
		/// </summary>
		private void AddTagsForFileSnippets(CodeSnippetFolderCollection folders, string rootPath)
		{
			foreach (CodeSnippetFolder folder in folders)
			{
				foreach (CodeSnippet snippet in folder.CodeSnippets)
				{
					string tag = GetFolder(rootPath, snippet.SourceFile);
					if (!string.IsNullOrEmpty(tag))
					{
						snippet.Tag = tag;
					}
				}
			}

			foreach (CodeSnippetFolder folder in folders)
			{
				AddTagsForFileSnippets(folder.ChildFolders, rootPath);
			}
		}

		/// <summary>
		/// For root C:\R and file C:\R\A\B\x.snippet, the folder C:\R\A\B yields "A/B"; a file
		/// outside the root yields null.
		/// </summary>
		private string GetFolder(string rootPath, string snippetPath)
		{
			string folder = Path.GetDirectoryName(snippetPath);

			if (folder == null || !folder.StartsWith(rootPath))
			{
				return null;
			}

			if (snippetPath.Length == rootPath.Length)
			{
				return null;
			}

			return folder.Substring(rootPath.Length + 1).Replace('\\', '/');
		}
	}
}
