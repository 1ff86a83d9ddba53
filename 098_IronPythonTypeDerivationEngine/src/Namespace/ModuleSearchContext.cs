/*
 * Builds an index of the importable Python modules found on the engine's search paths and imports
 * them on demand as parsed types. At construction a background thread loads the "walk_packages"
 * function from pkgutil and records one proxy per module, keyed by dotted name and linked to its
 * parent's proxy when the parent was recorded first. ImportObject looks a proxy up and starts an
 * import task stored under the proxy's Guid. Resolve reads that task's result. Child imports are
 * chained as continuations of the parent's task, so a child is imported only after a parent task
 * exists.
 */
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Types;
using Microsoft.Scripting.Hosting;
using Microsoft.Scripting.Utils;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Expressions;

namespace IronPythonTypeDerivationEngine.Namespace
{
	class ModuleSearchContext
	{
		/// <summary>
		/// Import tasks keyed by proxy Id; guarded by _importLock and written once per Id unless an
		/// import is started again.
		/// </summary>
		private readonly Dictionary<Guid, Task<IParsedType>> _importedTypeMap;
		private readonly TaskFactory _importFactory;
		private readonly object _importLock;
		private readonly string[] _paths;
		/// <summary>
		/// Keyed by full dotted module name; guarded by _proxyLock because the walker thread fills
		/// it while callers read it.
		/// </summary>
		private readonly Dictionary<string, INamedTypeProxy> _proxies;
		private readonly ScriptEngine _proxyEngine;
		private readonly object _proxyLock;
		private readonly CancellationToken _token;
		private dynamic _walkMethod;

		public ModuleSearchContext(ICollection<string> searchPaths, CancellationToken token)
		{
			_proxyEngine = IronPython.Hosting.Python.CreateEngine() ??
				throw new InvalidOperationException();
			// The caller's paths are appended after the engine's defaults, and the combined list
			// is copied into _paths so each import task can configure a fresh engine the same way.
			var paths = _proxyEngine.GetSearchPaths() ?? new List<string>();
			foreach (var path in searchPaths)
				paths.Add(path);
			_proxyEngine.SetSearchPaths(paths);
			_paths = paths.ToArray();
			_proxyLock = new object();
			_proxies = new Dictionary<string, INamedTypeProxy>();
			_importedTypeMap = new Dictionary<Guid, Task<IParsedType>>();
			_importLock = new object();
			_token = token;
			_importFactory = new TaskFactory(_token);
			Initialize();
		}
		/// <summary>
		/// Returns a snapshot copy, so callers can enumerate it while the walker thread keeps
		/// adding entries.
		/// </summary>
		public ICollection<INamedTypeProxy> GetImportScope()
		{
			lock (_proxyLock)
				return new List<INamedTypeProxy>(_proxies.Values);
		}

		public ImportProxy? ImportObject(string objName)
		{
			if (!TryGetProxy(objName, out var proxy))
				return null;
			// TryGetType returns false only when no task exists for the Id, so an import is
			// started once; an unfinished task within the 1 ms wait still counts as present.
			if (!TryGetType(proxy.Id, out _, 1))
				DoImport(objName, proxy);
			return proxy;
		}

		/// <summary>
		/// A null wait blocks on the task's result while holding _importLock; a timed-out wait
		/// gives true with a null type.
		/// </summary>
		public bool Resolve(ImportProxy proxy, int? wait, out IParsedType? type)
		{
			return TryGetType(proxy.Id, out type, wait);
		}

		private static string ParseName(string fullName, out string parentName)
		{
			if (string.IsNullOrEmpty(fullName))
			{
				parentName = null;
				return string.Empty;
			}

			// Matches the last dotted segment: "os.path" yields "path" with parentName "os", while
			// "os" has no match and is returned whole with a null parentName.
			var amatch = Regex.Match(fullName, @"\.\w+$");
			parentName = null;

			if (amatch.Success)
			{
				parentName = fullName.Substring(0, fullName.Length - amatch.Value.Length);
				return amatch.Value.Substring(1);
			}

			return fullName;
		}

		private void DoImport(string fullName, IImportProxy proxy)
		{
			var id = proxy.Id;

			lock (_importLock)
			{
				var parent = proxy.Parent;

				// A child is imported only by chaining onto its parent's task; when the parent was
				// never imported, the call returns without recording a task.
				if (parent != null)
				{
					Task<IParsedType>? parentTask;
					lock (_importLock)
						_importedTypeMap.TryGetValue(parent.Id, out parentTask);
					if (parentTask == null)
						return;

					// The continuation imports the full dotted name in a new engine, then walks
					// from the top-level module through each later segment with ResolveName. For
					// "a.b.c" it wraps "a" and resolves "b", then "c", returning null as soon as
					// one fails.
					_importedTypeMap[id] = parentTask.ContinueWith<IParsedType>(task =>
					{
						if (task?.Result is not IPythonModule module)
                            return null;

                        var engine = IronPython.Hosting.Python.CreateEngine() ??
                                     throw new InvalidOperationException();

                        engine.SetSearchPaths(new List<string>(_paths));

                        var scope = IronPython.Hosting.Python.ImportModule(engine, fullName);

                        if (scope == null)
                            return null;

                        IParsedType? type = new PythonImportedModule(TypeHelper
                                                         .GetDottedName(fullName)
                                                         .FirstOrDefault() ?? 
                                                     string.Empty, scope);
                        
						foreach (var subName in TypeHelper.GetDottedName(fullName).Skip(1))
						{
							if (subName == null)
								continue;

							type = type.ResolveName(null, subName);

							if (type == null)
								return null;
						}

						return type;
					}, _token);
					return;
				}

				_importedTypeMap[id] = _importFactory.StartNew<IParsedType>(() =>
				{
					try
					{
						// Top-level modules are named by their last segment; an empty name or a
						// requested cancellation gives a null result instead of an import.
						var name = ParseName(fullName, out _);

						if (_token.IsCancellationRequested || string.IsNullOrEmpty(name))
							return null;

						var engine = IronPython.Hosting.Python.CreateEngine() ??
									 throw new InvalidOperationException();

						engine.SetSearchPaths(new List<string>(_paths));

						var scope = IronPython.Hosting.Python.ImportModule(engine, fullName);

						return scope == null ? null : new PythonImportedModule(name, scope);
					}
					catch
					{ }

					return null;
				}, _token);
			}
		}

		private void Initialize()
		{
			// The walk can be slow, so it runs off the constructor's thread; proxies appear in the
			// scope as it progresses.
			var thread = new Thread(() =>
			{
				TryReadPackageUtil();
				WalkPackages();
			});

			thread.Start();
		}

		private bool TryGetProxy(string name, out ImportProxy? proxy)
		{
			_ = proxy = null;
			if (name == null)
				return false;

			lock (_proxyLock)
			{
				if (!_proxies.TryGetValue(name, out var t))
					return false;
				// Returns true whenever the name is known, even when the resolved proxy is not an
				// ImportProxy and proxy stays null.
				var resolved = t.Resolve();

				proxy = resolved as ImportProxy;
				return true;
			}
		}

		private bool TryGetType(Guid id, out IParsedType? moduleType, int? waitTime = null)
		{
			lock (_importLock)
			{
				moduleType = null;

				if (!_importedTypeMap.TryGetValue(id, out var t))
					return false;

				try
				{
					if (waitTime != null && !t.Wait(waitTime.Value))
						return true;

					moduleType = t?.Result;
				}
				catch (AggregateException)
				{
					moduleType = null;
				}
				return true;
			}
		}

		private void TryReadPackageUtil()
		{
			try
			{
				lock (_proxyLock)
				{
					var pkgUtil = IronPython.Hosting.Python.ImportModule(_proxyEngine, "pkgutil");

					// The walk_packages function stays null when pkgutil cannot be loaded, and
					// WalkPackages then does nothing.
					_ = pkgUtil?.TryGetVariable("walk_packages", out _walkMethod);
				}
			}
			catch
			{ }
		}

		private void WalkPackages()
		{
			dynamic listConstructor;
			lock (_proxyLock)
			{
				if (_walkMethod == null)
					return;
				// The function is copied under the lock but called outside it, so the long walk
				// does not block GetImportScope or TryGetProxy.
				listConstructor = _walkMethod;
			}

			// The arguments follow pkgutil's order (path, prefix, onerror): a None path walks
			// sys.path, and the no-op handler keeps errors from stopping the walk.
			IEnumerable walker = listConstructor(null, string.Empty, new Action<object>(o => { }));

			foreach (dynamic handle in walker)
			{
				try
				{
					// Each yielded item holds the finder, the dotted name and the is-package flag,
					// in that order.
					string fullName = handle[1];

					if (fullName == null)
						continue;

					var name = ParseName(fullName, out var parentName);
					ImportProxy? parentProxy = null;

					// A parent is linked only when it was walked earlier; otherwise the module is
					// treated as top-level by DoImport.
					if (parentName != null)
						lock (_proxyLock)
							if (_proxies.TryGetValue(parentName, out var namedProxy))
								parentProxy = namedProxy.Resolve() as ImportProxy;

					ModuleDocumentation? docs = null;

					try
					{
						var importer = handle[0];
						if (importer != null)
							docs = new ModuleDocumentation(fullName, null, importer.path.ToString());
					}
					catch
					{ }

					// Falls back to documentation without a path when the finder has none or
					// reading it throws.
					docs ??= new ModuleDocumentation(fullName, null, null);

					var proxy = new ImportProxy(name ?? fullName, handle[2], this, Guid.NewGuid(), parentProxy,
												docs);

					// A later duplicate name replaces the earlier proxy, which has a new Guid.
					lock (_proxyLock)
						_proxies[fullName] = new TypeProxy(proxy);
				}
				catch (Exception ex)
				{ }
			}
		}
	}
}
