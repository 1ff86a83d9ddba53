/*
 * Loads .NET assemblies by name or file path, indexes their public namespaced types into
 * name-keyed lookups and two trees, and attaches XML documentation found beside the assembly or in
 * search directories. Both public add methods lead into the private AddAssembly(Assembly), which
 * registers the assembly with the type hierarchy and then, once per assembly, walks its types to
 * fill _typeTree, Root and _typeDictionary. ResolveName reads those structures, and
 * GetExtensionMethods uses ResolveName to collect extension methods for a namespace or type,
 * caching the result under the requested name. Changes to shared state happen under _classLock,
 * and while LoadManager reports fast load every adding method returns null without loading
 * anything.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using ScriptFoundation.Services;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Types;

namespace IronPythonTypeDerivationEngine.Namespace
{
	public class AssemblyManager
	{
		private static AssemblyManager      _instance;
		private readonly object             _classLock              = new();
		/// <summary>
		/// Keyed by simple assembly name. Both AddAssembly(string) and AddAssemblyFromFile fill it.
		/// </summary>
		private readonly ConcurrentDictionary<string, Assembly>                 _assemblyDictionary      = new();
		/// <summary>
		/// Keyed by the path string exactly as passed, so two spellings of one path are cached
		/// under separate keys.
		/// </summary>
		private readonly ConcurrentDictionary<string, Assembly>                 _assemblyFileDictionary  = new();
		private readonly ConcurrentDictionary<Assembly, doc>                    _documentationMap        = new();
		private readonly ConcurrentDictionary<string, IEnumerable<TypeDerivationContracts.Namespace.MethodKeyValuePair>> _extensionMethodDictionary = new();
		/// <summary>
		/// A plain HashSet rather than a concurrent collection, so it is only read or written
		/// inside _classLock.
		/// </summary>
		private readonly HashSet<Assembly>                                      _processedAssemblies     = new();
		/// <summary>
		/// Keyed by "Namespace.Name", where Name comes from TypeHelper.GetNonGenericName. This
		/// gives ResolveName an exact match before it walks the tree.
		/// </summary>
		private readonly ConcurrentDictionary<string, TypeDerivationContracts.Types.IParsedType> _typeDictionary = new();
		private readonly ITypeTree          _typeHierarchy          = new TypeHierarchy(new List<Assembly>());
		private readonly TypeTree           _typeTree               = TypeTree.CreateRoot();
		
		public List<DirectoryInfo>          DocumentationSearchPaths { get; } = new();
		public AssemblyTree                 Root                    { get; } = AssemblyTree.CreateRoot();

		private AssemblyManager() { }

		/// <summary>
		/// EnsureInitialized publishes a single instance even if threads race to create it.
		/// </summary>
		public static AssemblyManager Instance => LazyInitializer.EnsureInitialized(ref _instance, () => new AssemblyManager());

		/// <summary>
		/// Only finds assemblies already loaded in the AppDomain, checking the name cache first. It
		/// never loads from disk, so an unloaded name yields null.
		/// </summary>
		public Assembly? AddAssembly(string name)
		{
			if(LoadManager.Instance.FastLoad)
			{
				return null;
			}
			
			lock (_classLock)
			{
				if (_assemblyDictionary.TryGetValue(name, out var assembly))
				{
					return AddAssembly(assembly);
				}

				foreach (var asm in AppDomain.CurrentDomain.GetAssemblies().Union(AppDomain.CurrentDomain.ReflectionOnlyGetAssemblies() ?? Array.Empty<Assembly>()))
				{
					var asmName = asm?.GetName().Name;

					if (string.IsNullOrEmpty(asmName))
					{
						continue;
					}

					// A match on either the simple name or the full display name is accepted.
					if (asmName != name && asm!.FullName != name)
					{
						continue;
					}

					// Cached under the simple name even when the match was on the full name, so a
					// later lookup by full name scans the AppDomain again.
					_assemblyDictionary[asmName!] = asm!;

					return AddAssembly(asm);
				}
			}
			return null;
		}

		/// <summary>
		/// A path seen before returns its cached assembly at once, without indexing it again. A
		/// missing file or any load failure yields null.
		/// </summary>
		public Assembly? AddAssemblyFromFile(string path)
		{
			if(LoadManager.Instance.FastLoad)
			{
				return null;
			}
			
			{
				lock (_classLock)
				{
					if (_assemblyFileDictionary.TryGetValue(path, out var assembly))
					{
						return assembly;
					}

					if (!File.Exists(path))
					{
						return null;
					}

					try
					{
						var asm = Assembly.LoadFile(path);

						var asmName = asm.GetName().Name;

						if (asmName != null)
						{
							_assemblyDictionary[asmName] = asm;
						}

						_assemblyFileDictionary[path] = asm;

						// If type indexing fails this returns null, but the path stays cached, so
						// a later call with the same path returns the assembly.
						return AddAssembly(asm);
					}
					catch
					{
						return null;
					}
				}
			}
		}
		
		/// <summary>
		/// Only the assemblies in this list will be consulted to find entries.
		/// </summary>
		public ICollection<TypeDerivationContracts.Types.IParsedType> GetAllTypes(ICollection<Assembly> assemblies)
		{
			return _typeHierarchy.GetAllTypes(assemblies);
		}

		/// <summary>
		/// Null when the assembly was never added or no readable XML documentation was found for
		/// it.
		/// </summary>
		public doc? GetDocumentation(Assembly assembly)
		{
			_documentationMap.TryGetValue(assembly, out var doc);
			return doc;
		}

		/// <summary>
		/// Results are cached per requested name, so later calls return the stored list, which may
		/// be empty, without resolving the name again.
		/// </summary>
		public IEnumerable<TypeDerivationContracts.Namespace.MethodKeyValuePair>? GetExtensionMethods(string name)
		{
			{
				if (_extensionMethodDictionary.TryGetValue(name, out var val))
				{
					return val;
				}
				// The code below treats remaining as the trailing segments that ResolveName did
				// not resolve, and walks them as nested type names.
				var parsedType  = ResolveName(name, out var remaining);

				if (remaining == null || remaining.Length == 0)
				{
					// A namespace gathers extension methods from all its types. An empty result is
					// cached but returned as null.
					if (parsedType is PythonDerivationContracts.Types.IReflectedNamespace ns)
					{
						var asm = ns.GetAllTypes();
						var rs  = new List<TypeDerivationContracts.Namespace.MethodKeyValuePair>();

						foreach (var t in asm)
						{
							rs.AddRange(GroupExtensionMethods(ExtractExtensionMethods(t)));
						}

						_extensionMethodDictionary[name] = rs;

						return rs.Count == 0 ? null : rs;
					}

					if (parsedType is PythonDerivationContracts.Types.IReflectedMemberInfo { MemberInfo: Type type })
					{
						var ems = GroupExtensionMethods(ExtractExtensionMethods(type));

						try
						{
							_extensionMethodDictionary[name] = ems;
						}
						catch (Exception _)
						{
							
						}

						return ems;
					}
				}

				// Reached when the name resolved fully to neither a namespace nor a type, or did
				// not resolve at all.
				if (remaining == null || remaining.Length == 0)
				{
					return null;
				}

				if (parsedType is not PythonDerivationContracts.Types.IReflectedMemberInfo member)
				{
					return null;
				}

				if (member.MemberInfo is not Type type2)
				{
					return null;
				}

				// For example, remaining ["Inner"] on type Outer steps to the public nested type
				// Outer.Inner. Any missing step returns null without caching.
				try
				{
					foreach (var t in remaining)
					{
						var next = type2.GetNestedType(t);
						if (next == null)
						{
							return null;
						}

						type2 = next;
					}

					var ems = GroupExtensionMethods(ExtractExtensionMethods(type2));

					_extensionMethodDictionary[name] = ems;

					return ems;
				}
				catch
				{
					return null;
				}
			}
		}

		public ICollection<TypeDerivationContracts.Types.IParsedType> GetTypeBranch(TypeDerivationContracts.Types.IParsedType root)
		{
			return _typeHierarchy.GetTypeBranch(root);
		}		

		/// <summary>
		/// remaining stays null on a dictionary hit and is otherwise set by the tree traversal.
		/// </summary>
		public TypeDerivationContracts.Types.IParsedType? ResolveName(string name, out string[]? remaining)
		{
			lock (_classLock)
			{
				remaining = null;
				
				if (_typeDictionary.TryGetValue(name, out var val))
				{
					return val;
				}

				var t = _typeTree.DoTraverse(name.Split('.'), out remaining)?.Value;

				return t;	
			}
		}

		private Assembly? AddAssembly(Assembly assembly)
		{
			if(LoadManager.Instance.FastLoad)
			{
				return null;
			}
			lock (_classLock)
			{
				// The hierarchy is told about the assembly on every call, before the processed
				// check.
				_typeHierarchy.AddAssembly(assembly);

				if (_processedAssemblies.Contains(assembly))
				{
					return assembly;
				}

				try
				{
					TryFindDocumentation(assembly);

					foreach (var type in assembly.GetTypes())
					{
						// Type.IsPublic is false for nested types, so only public top-level types
						// with a namespace are indexed.
						if (type.IsPublic && type.Namespace != null)
						{
							var split = type.Namespace.Split('.');
							// The path is the namespace segments plus the type name, e.g.
							// ["System","Text","StringBuilder"] for System.Text.StringBuilder.
							var arr = new string[split.Length + 1];

							int index;
							
							for (index = 0; index < split.Length; index++)
							{
								arr[index] = split[index];
							}

							var name = TypeHelper.GetNonGenericName(type);

							arr[index] = name;

							var member = new ReflectedMemberInfo(type, null, true);

							_typeTree.AddValue(member, arr);
							Root.AddValue(member, arr, assembly);

							_typeDictionary[type.Namespace + "." + name] = member;
						}
					}
				}
				catch
				{
					// If GetTypes throws, the assembly is not marked processed, so the next call
					// retries. Types already added to the trees stay there.
					return null;
				}

				_processedAssemblies.Add(assembly);
				return assembly;
			}
		}

		/// <summary>
		/// Recurses into public nested types. Their methods come before the type's own public
		/// methods that carry ExtensionAttribute.
		/// </summary>
		private IEnumerable<MethodInfo> ExtractExtensionMethods(Type? type)
		{
			if (type == null)
			{
				return new List<MethodInfo>();
			}

			var asm = type.GetNestedTypes().SelectMany(ExtractExtensionMethods);
			var l   = new List<MethodInfo>();

			foreach (var method in type.GetMethods())
			{
				if (method.IsDefined(typeof(System.Runtime.CompilerServices.ExtensionAttribute), false))
				{
					l.Add(method);
				}
			}

			return asm.Concat(l);
		}

		/// <summary>
		/// Returns null for a missing file, a file whose root is not a doc element, or any read or
		/// parse error.
		/// </summary>
		private doc? GetDocumentation(FileInfo file)
		{
			try
			{
				if (!file.Exists)
				{
					return null;
				}

				var serializer = new XmlSerializer(typeof(doc));
				using var reader = System.Xml.XmlReader.Create(file.FullName);

				if (serializer.CanDeserialize(reader))
				{
					return (doc)serializer.Deserialize(reader);
				}
			}
			catch
			{
				return null;
			}

			return null;
		}

		/// <summary>
		/// Produces a flat list, in input order, that pairs each method with the namespace and name
		/// of its first parameter's type. Methods without parameters, and receivers without a
		/// namespace, are skipped.
		/// </summary>
		private ICollection<TypeDerivationContracts.Namespace.MethodKeyValuePair> GroupExtensionMethods(IEnumerable<MethodInfo> methods)
		{
			var retVal = new List<TypeDerivationContracts.Namespace.MethodKeyValuePair>();

			foreach (var method in methods)
			{
				if ((method == null!) || method.GetParameters().Length < 1)
				{
					continue;
				}

				var paramTypes      = method.GetParameters()[0].ParameterType;

				if (paramTypes.Namespace == null)
				{
					continue;
				}
				
				// Type.Name keeps the generic arity suffix, so an IEnumerable<T> receiver is keyed
				// as "IEnumerable`1".
				var key             = new TypeDerivationContracts.Namespace.TypeNamespaceKey(paramTypes.Namespace, paramTypes.Name);
				var pair            = new TypeDerivationContracts.Namespace.MethodKeyValuePair(key, method);
				
				retVal.Add(pair);
			}

			return retVal;
		}

		private void TryFindDocumentation(Assembly assembly)
		{
			var assemblyPath = assembly.Location;
			FileInfo? file = null;
			
			// Usually the documentation for an assembly named Assembly.dll is named Assembly.xml
			if (assembly.GetName().Name == null)
			{
				return;
			}
			
			// In-memory assemblies have an empty Location, so the sibling lookup is skipped and
			// only the search paths are tried.
			if (File.Exists(assemblyPath))
			{
				var assemblyName = Path.GetFileNameWithoutExtension(assemblyPath);
				var directory    = Path.GetDirectoryName(assemblyPath);

				if (!string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(directory))
				{
					file = new FileInfo(Path.Combine(directory, assemblyName + ".xml"));
				}
			}
			
			var doc = (file != null) ? GetDocumentation(file) : null;

			// Still didn't get a doc
			if (doc == null)
			{
				// All search paths are checked without stopping at the first hit, so a readable
				// file in a later directory replaces one from an earlier directory.
				foreach (var documentationSearchPath in DocumentationSearchPaths)
				{
					if (documentationSearchPath is not { Exists: true })
					{
						continue;
					}

					// GetFiles treats the assembly name as a search pattern and looks only in the
					// top-level directory.
					var fileInfo = documentationSearchPath.GetFiles((assembly.GetName().Name ?? throw new InvalidOperationException()) + ".xml").FirstOrDefault();
					
					if (fileInfo != null)
					{
						doc = GetDocumentation(fileInfo) ?? doc;
					}
				}
			}

			// Stored only when a document was found, so an earlier entry for the assembly is never
			// cleared here.
			if (doc != null)
			{
				_documentationMap[assembly] = doc;
			}
		}
	}
}
