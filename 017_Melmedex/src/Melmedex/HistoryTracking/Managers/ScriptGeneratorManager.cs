using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using OblaLio;
using OblaLio.Api.Scripting;
using OblaLio.Commands;

using OblaLio.Geometry;

using OblaLio.Scripting;
using OblaLio.UserInterface;

using Melmedex.Tracking.Managers;

namespace Melmedex.HistoryTracking.Managers
{
    /// <summary>
    /// <see cref="ScriptGeneratorManager"/> is a singleton that maintains mappings for conversion of API specific types
    /// </summary>
    public class ScriptGeneratorManager : IScriptGeneratorManager
    {
        /// <summary>
        /// Created on first access to Instance and kept for the lifetime of the process; every
        /// per-version map below belongs to this one instance.
        /// </summary>
        static ScriptGeneratorManager _instance;

        readonly ConcurrentDictionary<int, IBlockResultFactory> _blockResultGeneratorMap = new ConcurrentDictionary<int, IBlockResultFactory>();
        readonly ConcurrentDictionary<int, ISketchScriptGeneratorBase> _sketchGeneratorMap = new ConcurrentDictionary<int, ISketchScriptGeneratorBase>();
        readonly ConcurrentDictionary<int, IFeatureTrackTypeManager> _featureTrackTypeManagerMap = new ConcurrentDictionary<int, IFeatureTrackTypeManager>();
        readonly ConcurrentDictionary<int, IFeatureTrackBlockValueHelper> _blockValueMap = new ConcurrentDictionary<int, IFeatureTrackBlockValueHelper>();
        readonly ConcurrentDictionary<int, IReplayValueFactory> _replayValueFactoryMap = new ConcurrentDictionary<int, IReplayValueFactory>();
        readonly ConcurrentDictionary<int, Type> _smartVariableWrapperMap = new ConcurrentDictionary<int, Type>();
        readonly ConcurrentDictionary<int, ISmartVariableWrapperFactory> _smartVariableWrapperFactoryMap = new ConcurrentDictionary<int, ISmartVariableWrapperFactory>();
        readonly ConcurrentDictionary<int, Type> _selectionTypeMap = new ConcurrentDictionary<int, Type>();
        /// <summary>
        /// Per API version, maps each replay block kind to the concrete class found in that
        /// version's ReplayBlocks namespace. GenerateScriptBlock builds blocks from it.
        /// </summary>
        readonly ConcurrentDictionary<int, ConcurrentDictionary<ReplayBlockType, Type>> _replayBlockTypeMap = new ConcurrentDictionary<int, ConcurrentDictionary<ReplayBlockType, Type>>();
        readonly ConcurrentDictionary<int, IScriptSelectionGenerator> _selectionGeneratorMap = new ConcurrentDictionary<int, IScriptSelectionGenerator>();
        /// <summary>
        /// API version, then argument count, then scripted type, then generator. Bucket 0 holds the
        /// generators found by the scan. The other count buckets start empty and are filled one
        /// type at a time by GetInitializer.
        /// </summary>
        readonly ConcurrentDictionary<int, ConcurrentDictionary<int, ConcurrentDictionary<Type, IScriptGenerator>>> _initializerMap = new ConcurrentDictionary<int, ConcurrentDictionary<int, ConcurrentDictionary<Type, IScriptGenerator>>>();
        /// <summary>
        /// Per API version, maps a scripter type to the generator class named by its
        /// ScriptGeneratorTypeAttribute.
        /// </summary>
        readonly ConcurrentDictionary<int, ConcurrentDictionary<Type, Type>> _autoInitializerMap = new ConcurrentDictionary<int, ConcurrentDictionary<Type, Type>>();
        readonly ConcurrentDictionary<int, Assembly> _scriptApiAssemblies = new ConcurrentDictionary<int, Assembly>();
        readonly ConcurrentDictionary<int, Assembly> _apiAssemblies = new ConcurrentDictionary<int, Assembly>();

        ScriptGeneratorManager() { }

        /// <summary>
        /// Gets the singleton instance
        /// </summary>
        public static ScriptGeneratorManager Instance => _instance ?? Interlocked.CompareExchange(ref _instance, new ScriptGeneratorManager(), null) ?? _instance;

        /// <summary>
        /// Gets the assembly related to a given api
        /// </summary>
        /// <param name="api">The api</param>
        /// <returns>The api's assembly</returns>
        public Assembly GetScriptApiAssembly(int api)
        {
            // Only a found assembly is cached, so a miss is searched again on the next call. For
            // api 7 the name sought is "OblaLio.Api.V7.Scripting". Any exception while
            // enumerating yields null.
            if (!_scriptApiAssemblies.TryGetValue(api, out var assembly))
            {
                try
                {
                    assembly = OblaLio.AddIns.ApiAssemblies.Find($"OblaLio.Api.V{api}.Scripting");
                    if (assembly != null)
                    {
                        _scriptApiAssemblies[api] = assembly;
                    }
                }
                catch
                {
                }
            }

            return assembly;
        }

        /// <summary>
        /// Gets the assembly related to a given api
        /// </summary>
        /// <param name="api">The api</param>
        /// <returns>The api's assembly</returns>
        public Assembly GetApiAssembly(int api)
        {
            if (!_apiAssemblies.TryGetValue(api, out var assembly))
            {
                try
                {
                    // The name must match exactly, so for api 7 only "OblaLio.Api.V7" matches,
                    // never its ".Scripting" companion.
                    assembly = OblaLio.AddIns.ApiAssemblies.Find($"OblaLio.Api.V{api}");
                    if (assembly != null)
                    {
                        _apiAssemblies[api] = assembly;
                    }
                }
                catch
                {
                }
            }

            return assembly;
        }

        /// <summary>
        /// Scans the proxies' initializer assemblies and the version's own scripting assembly, and
        /// fills every per-version map from their types. Without a scripting assembly it changes
        /// nothing, so callers find no entry and return null. A later call scans again. A rescan
        /// overwrites entries and replaces count bucket 0, but keeps the other count buckets.
        /// </summary>
        void CreateInitializerMaps(int apiVersion)
        {
            ConcurrentDictionary<Type, IScriptGenerator> initializers = new ConcurrentDictionary<Type, IScriptGenerator>();
            ConcurrentDictionary<Type, Type> autoInitializers = new ConcurrentDictionary<Type, Type>();

            Assembly assembly = GetScriptApiAssembly(apiVersion);
            if (assembly == null)
            {
                return;
            }

            List<Assembly> assemblies = new List<Assembly>(
                // Grab all assemblies from initializer assembly.
                // For the mid-version work, the API7 Scripting assembly imports the initializers from
                // the earlier interface assemblies
                // (e.g., C:\Program Files\MELMEDEX Inc\MELMEDEX Student\v241\Scripting\OblaLio.Api.V6.Scripting.dll)
                // because the ScriptGenerator type is difficult to override properly.    
                ScriptAPIContextManager.Instance.GetProxies(apiVersion).Select(p => p.InitializerAssembly).Where(a => a != null));
            // The version's own assembly is scanned last. For every map with one value per
            // version, its types overwrite anything taken from the imported proxy assemblies.
            assemblies.Add(assembly);
            foreach (Assembly imported in assemblies)
            {
                foreach (Type type in imported.GetTypes())
                {
                    // Every API version is built into one assembly: only this version's types, the
                    // shared OblaLio.Api.Scripting base and the V16 generators are scanned for it.
                    string ns = type.Namespace ?? string.Empty;
                    if (!(ns + ".").StartsWith($"OblaLio.Api.V{apiVersion}.") && ns != "OblaLio.Api.Scripting" && ns != "OblaLio.Api.V16.ScriptGeneration")
                    {
                        continue;
                    }

                    // Only the version's own namespace counts. For version 19 that is
                    // "OblaLio.Api.V19.Scripting.Internal.ReplayBlocks".
                    if (type.Namespace == $"OblaLio.Api.V{apiVersion}.Scripting.Internal.ReplayBlocks")
                    {
                        if (!_replayBlockTypeMap.TryGetValue(apiVersion, out var replayBlocks))
                        {
                            _replayBlockTypeMap[apiVersion] = replayBlocks = new ConcurrentDictionary<ReplayBlockType, Type>();
                        }

                        // The search keeps the most derived matching kind. A candidate replaces
                        // the current kind only when the candidate's interface derives from the
                        // current one. If two unrelated kinds both match, the one earlier in enum
                        // order is kept.
                        ReplayBlockType? foundBlockType = null;

                        // RSDN-6080: Find most derived type. 
                        // For API Versions 7-18, a ReplayDesignMethodBlock is a subblock of a ReplayOperationBlock.
                        // For API Version 19+, for practical purposes, a ReplayDesignMethodBlock is the same as a ReplayOperationBlock.
                        // We use interface types instead of class types as a way to avoid enumerating each replay class case-by-case.
                        // Worst case: round up to simply ReplayLineBlock. Finally, ReplayBlock is the catch-all for custom blocks from API 18+ only.
                        foreach (var type2 in ((ReplayBlockType[])Enum.GetValues(typeof(ReplayBlockType))).Cast<ReplayBlockType>())
                        {
                            if (ReplayBlockTypeConverter.GetInterface(type2).IsAssignableFrom(type))
                            {
                                if (!foundBlockType.HasValue ||
                                    ReplayBlockTypeConverter.GetInterface(foundBlockType.Value).IsAssignableFrom(ReplayBlockTypeConverter.GetInterface(type2)))
                                {
                                    foundBlockType = type2;
                                }
                            }
                        }

                        if (foundBlockType.HasValue)
                        {
                            // When several classes resolve to the same kind, the last one scanned
                            // wins.
                            replayBlocks[foundBlockType.Value] = type;
                        }
                    }

                    // These checks match the interface by simple name, so a same-named interface
                    // from any namespace counts. The instance is stored through an as cast, which
                    // stores null when the type does not implement this exact interface. Activator
                    // needs a parameterless constructor, and an exception here leaves the whole
                    // scan.
                    if (type.GetInterface(nameof(IReplayValueFactory)) != null)
                    {
                        _replayValueFactoryMap[apiVersion] = Activator.CreateInstance(type) as IReplayValueFactory;
                    }

                    if (type.GetInterface(nameof(IFeatureTrackTypeManager)) != null)
                    {
                        _featureTrackTypeManagerMap[apiVersion] = Activator.CreateInstance(type) as IFeatureTrackTypeManager;
                    }

                    if (type.GetInterface(nameof(ISmartVariableWrapper)) != null)
                    {
                        // The type itself is stored, not an instance, because WrapObject
                        // constructs a new wrapper with (variable, arg) on each call.
                        _smartVariableWrapperMap[apiVersion] = type;
                    }

                    if (type.GetInterface(nameof(ISmartVariableWrapperFactory)) != null)
                    {
                        _smartVariableWrapperFactoryMap[apiVersion] = Activator.CreateInstance(type) as ISmartVariableWrapperFactory;
                    }

                    // Matched purely by simple name, in any namespace. The last type scanned wins.
                    if (type.Name == "ISelection")
                    {
                        _selectionTypeMap[apiVersion] = type;
                    }

                    // Matched by interface name only. The instance is kept as the base interface.
                    if (type.GetInterface("ISketchScriptGenerator") != null)
                    {
                        _sketchGeneratorMap[apiVersion] = Activator.CreateInstance(type) as ISketchScriptGeneratorBase;
                    }

                    if (type.GetInterface(nameof(IFeatureTrackBlockValueHelper)) != null)
                    {
                        _blockValueMap[apiVersion] = Activator.CreateInstance(type) as IFeatureTrackBlockValueHelper;
                    }

                    if (type.GetInterface(nameof(IBlockResultFactory)) != null)
                    {
                        _blockResultGeneratorMap[apiVersion] = Activator.CreateInstance(type) as IBlockResultFactory;
                    }

                    // The V16 ScriptGeneration namespace is accepted for every API version,
                    // alongside the version's own namespace, whose generator wins for a type both
                    // have. For version 19 that is
                    // "OblaLio.Api.V19.Scripting.Internal.ScriptGeneration".
                    if (type.Namespace == "OblaLio.Api.V16.ScriptGeneration" || type.Namespace == $"OblaLio.Api.V{apiVersion}.Scripting.Internal.ScriptGeneration")
                    {
                        Type parent = type.BaseType;

                        // The generator is keyed by the first generic argument of its base class.
                        // A class deriving from Base<T> is stored under T.
                        if (parent != null && parent.IsGenericType && parent.GetInterfaces().Contains(typeof(IScriptGenerator)))
                        {
                            Type typeParam = parent.GetGenericArguments().FirstOrDefault();
                            if (typeParam == null)
                            {
                                continue;
                            }

                            if (apiVersion == 16 || ns != "OblaLio.Api.V16.ScriptGeneration" || !initializers.ContainsKey(typeParam))
                            {
                                initializers[typeParam] = Activator.CreateInstance(type) as IScriptGenerator;
                            }
                        }
                    }

                    // Inherited attributes are ignored. Several attributes on one class map
                    // several scripter types to the same generator.
                    foreach (ScriptGeneratorTypeAttribute attribute in type.GetCustomAttributes(typeof(ScriptGeneratorTypeAttribute), false).OfType<ScriptGeneratorTypeAttribute>())
                    {
                        autoInitializers[attribute.Type] = type;
                    }

                    // Unlike the name-based checks above, this tests real assignability to the
                    // referenced interface.
                    if (typeof(IScriptSelectionGenerator).IsAssignableFrom(type))
                    {
                        _selectionGeneratorMap[apiVersion] = Activator.CreateInstance(type) as IScriptSelectionGenerator;
                    }
                }
            }

            // The outer map is created on the first scan only, so existing count buckets survive a
            // rescan.
            if (!_initializerMap.TryGetValue(apiVersion, out var versionedInitializerMap))
            {
                _initializerMap[apiVersion] = versionedInitializerMap = new ConcurrentDictionary<int, ConcurrentDictionary<Type, IScriptGenerator>>();
            }

            versionedInitializerMap[0] = initializers;
            _autoInitializerMap[apiVersion] = autoInitializers;
        }

        /// <summary>
        /// Creates an initializer for the give type
        /// </summary>
        /// <param name="initializerType">Type to create the initializer for</param>
        /// <param name="apiVersion">Api version associated with the initializer</param>
        /// <param name="count">Maximum number of arguments the initializer is allowed</param>
        /// <returns>The desired initializer</returns>
        public IScriptGenerator GetInitializer(Type initializerType, int apiVersion, int count = 0)
        {
            // The first request for a version triggers the scan. The result is null when the
            // version has no scripting assembly.
            if (!_initializerMap.TryGetValue(apiVersion, out var versionedInitializerMap))
            {
                CreateInitializerMaps(apiVersion);

                if (!_initializerMap.TryGetValue(apiVersion, out versionedInitializerMap))
                {
                    return null;
                }
            }

            // A bucket for this argument count is created empty on first request.
            if (!versionedInitializerMap.TryGetValue(count, out var countedInitializerMap))
            {
                versionedInitializerMap[count] = countedInitializerMap = new ConcurrentDictionary<Type, IScriptGenerator>();
            }

            // Try to find a matching initializer in our cache
            if (countedInitializerMap.TryGetValue(initializerType, out var initializer))
            {
                return initializer;
            }

            // The lookup falls back one level only, to the direct base type. A null base, as on
            // interfaces, is looked up as object.
            if (countedInitializerMap.TryGetValue(initializerType.BaseType ?? typeof(object), out initializer))
            {
                return initializer;
            }

            // Count 0 is the prototype bucket itself, so there is nothing further to derive from.
            if (count == 0)
            {
                return null;
            }

            if (!versionedInitializerMap.TryGetValue(0, out var defaultCountedInitializerMap))
            {
                return null;
            }

            if (defaultCountedInitializerMap == null)
            {
                return null;
            }

            if (!defaultCountedInitializerMap.TryGetValue(initializerType, out initializer))
            {
                if (!defaultCountedInitializerMap.TryGetValue(initializerType.BaseType ?? typeof(object), out initializer))
                {
                    return null;
                }
            }

            if (initializer == null)
            {
                return null;
            }

            // For count > 0, a fresh instance of the prototype's class is created. It is cached
            // under the requested type, even when it was found through the base type. Each count
            // therefore holds its own instances. A failed construction returns null and caches
            // nothing, so the next call retries.
            try
            {
                if (!(Activator.CreateInstance(initializer.GetType()) is IScriptGenerator result))
                {
                    return null;
                }

                countedInitializerMap[initializerType] = result;
                return result;
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Retrieves a script selection object for an output parameter
        /// </summary>
        /// <param name="info">Information of parameter</param>
        /// <param name="blockName">The name of the associated block</param>
        /// <param name="newBlockName">The name of the new block</param>
        /// <param name="apiVersion">The api version</param>
        /// <returns>A script representation of the parameter</returns>
        public string GenerateFeatureTrackOutputParameter(MemberInfo info, string blockName, string newBlockName, int? apiVersion = null)
        {
            // A null apiVersion means the API version of the session's active scripting
            // environment.
            int api = apiVersion ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion;

            if (this._selectionGeneratorMap.TryGetValue(api, out var selectionGenerator))
            {
                return selectionGenerator.GenerateCodeForFeatureTrackOutputParameter(info, blockName, newBlockName);
            }

            // The scan runs on every miss, even if an earlier scan already found no selection
            // generator for this version.
            CreateInitializerMaps(api);

            if (this._selectionGeneratorMap.TryGetValue(api, out selectionGenerator))
            {
                return selectionGenerator.GenerateCodeForFeatureTrackOutputParameter(info, blockName, newBlockName);
            }

            return null;
        }

        public string GenerateCodeForParameter(object obj, ScriptValueType? type, int? apiVersion = null, string name = null)
        {
            int api = apiVersion ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion;

            if (obj == null)
            {
                // Null becomes Python None. With a name it becomes an assignment, e.g. name "x"
                // gives "x = None".
                return name == null ? "None" : $"{name} = None";
            }

            // Lambda values are returned as their text before any generator lookup, so no scan
            // happens for them.
            if (type.HasValue && type == ScriptValueType.Lambda)
            {
                return obj.ToString();
            }

            if (!this._selectionGeneratorMap.TryGetValue(api, out var selectionGenerator))
            {
                CreateInitializerMaps(api);

                if (!this._selectionGeneratorMap.TryGetValue(api, out selectionGenerator))
                {
                    return null;
                }
            }

            return selectionGenerator.GenerateCodeForScriptParameter(obj, type, name);
        }

        public IScriptSelectionObject GenerateSelection(IList<ISelectionPoint> points, int? apiVersion = null, bool ignoreRunning = false, bool wrapEvaluations = true)
        {
            // Returns null while a script is running unless ignoreRunning is set.
            if (!ignoreRunning && OblaLio.UserInterface.ScriptHelper.IsScriptRunning)
            {
                return null;
            }

            int api = apiVersion ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion;

            if (!this._selectionGeneratorMap.TryGetValue(api, out var selectionGenerator))
            {
                CreateInitializerMaps(api);

                if (!this._selectionGeneratorMap.TryGetValue(api, out selectionGenerator))
                {
                    return null;
                }
            }

            var selection = selectionGenerator.GenerateScriptSelection(points, null, true);
            // Without wrapEvaluations only the script text is kept, not the picked evaluations.
            if (selection != null && !wrapEvaluations)
                selection.Value = null;
            return selection;
        }

        public IFeatureTrackTypeManager GetFeatureTrackTypeGenerator(int? apiVersion)
        {
            int api = apiVersion ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion;

            if (this._featureTrackTypeManagerMap.TryGetValue(api, out var typegenerator))
            {
                return typegenerator;
            }

            CreateInitializerMaps(api);

            if (this._featureTrackTypeManagerMap.TryGetValue(api, out typegenerator))
            {
                return typegenerator;
            }

            return null;
        }

        /// <inheritdoc />
        public object WrapObject(IScriptObject obj, object arg, object environment, int? apiVersion = null)
        {
            var api = apiVersion ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion;

            // Below API 18, objects pass through unwrapped and no scan is triggered.
            if (api < 18)
            {
                return obj;
            }

            // The version is scanned first if neither map knows it yet. When the factory is
            // absent or returns no wrapper, the code falls through to constructing the wrapper
            // type directly.
            if (!this._smartVariableWrapperMap.ContainsKey(api) && !_smartVariableWrapperFactoryMap.ContainsKey(api))
            {
                CreateInitializerMaps(api);
            }
            if(obj is IScriptSmartVariable scriptObj && _smartVariableWrapperFactoryMap.TryGetValue(api, out var factory1))
            {
                if (factory1?.Create(scriptObj, environment as IScriptEnvironment) is ISmartVariableWrapper smartVar)
                {
                    return smartVar;
                }
            }
            if (!this._smartVariableWrapperMap.TryGetValue(api, out var type))
            {
                CreateInitializerMaps(api);

                if (!this._smartVariableWrapperMap.TryGetValue(api, out type))
                {
                    return obj;
                }
            }
            if (obj is IScriptSmartVariable variable)
            {
                // The wrapper class needs a constructor taking (variable, arg). Objects that are
                // not smart variables come back unchanged, even after a scan.
                return Activator.CreateInstance(type, variable, arg);
            }

            return obj;
        }

        /// <summary>
        /// Creates a selection point object representing the provided evaluation tuple
        /// </summary>
        /// <param name="evalParams">Parameters list providing an evaluation object and the parameters to create a selection point from it</param>
        /// <param name="apiVersion">The desired api version to create against</param>
        /// <returns>The selection point object</returns>
        public IScriptSelectionObject GenerateSelectionPoint(IList<Tuple<IEvaluation, double?[]>> evalParams, int? apiVersion = null)
        {
            if (OblaLio.UserInterface.ScriptHelper.IsScriptRunning)
            {
                return null;
            }

            int api = apiVersion ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion;

            if (!this._selectionGeneratorMap.TryGetValue(api, out var selectionGenerator))
            {
                CreateInitializerMaps(api);

                if (!this._selectionGeneratorMap.TryGetValue(api, out selectionGenerator))
                {
                    return null;
                }
            }

            return selectionGenerator.GenerateScriptSelectionPoint(evalParams, null, true);
        }
        
        /// <summary>
        /// Creates a selection object from a valid selection string
        /// </summary>
        /// <param name="selection">Selection string</param>
        /// <param name="apiVersion">The desired api version to create against</param>
        /// <returns>The selection object</returns>
        public IScriptSelectionObject GenerateSelection(string selection, int? apiVersion = null)
        {
            if (OblaLio.UserInterface.ScriptHelper.IsScriptRunning)
            {
                return null;
            }

            int api = apiVersion ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion;

            if (!this._selectionGeneratorMap.TryGetValue(api, out var selectionGenerator))
            {
                CreateInitializerMaps(api);

                if (!this._selectionGeneratorMap.TryGetValue(api, out selectionGenerator))
                {
                    return null;
                }
            }

            return selectionGenerator.GenerateScriptSelection(selection);
        }

        /// <summary>
        /// Creates a selection object from a list of evaluations
        /// </summary>
        /// <param name="evals">Evaluations to represent</param>
        /// <param name="apiVersion">The desired api version to create against</param>
        /// <param name="ignoreRunning">Whether to generate even while a script is running</param>
        /// <returns>The selection object</returns>
        public IScriptSelectionObject GenerateSelection(IList<IEvaluation> evals, int? apiVersion = null, bool ignoreRunning = false)
        {
            // Each evaluation becomes a selection point with a null second argument. ignoreRunning
            // is passed through.
            return this.GenerateSelection(evals.Select(e => (ISelectionPoint)new OblaLio.UserInterface.SelectionPoint(e,null)).ToList(), apiVersion, ignoreRunning);
        }

        /// <summary>
        /// Creates a selection object from a list of selection points
        /// </summary>
        /// <param name="points">Selection points to represent</param>
        /// <param name="apiVersion">The desired api version to create against</param>
        /// <returns>The selection object</returns>
        public IScriptSelectionObject GenerateSelection(IList<OblaLio.UserInterface.SelectionPoint> points, int? apiVersion = null)
        {
            // This overload has no ignoreRunning, so it always returns null while a script is
            // running.
            return this.GenerateSelection(points.Cast<ISelectionPoint>().ToList(), apiVersion);
        }

        /// <summary>
        /// Convert replay value objects from string
        /// </summary>
        /// <param name="value">The value as a string</param>
        /// <param name="apiVersion">The api version to convert for</param>
        /// <param name="pureNumeric">Whether the value is purely numeric</param>
        /// <returns>The mapped object</returns>
        public IReplayParameterValue GenerateReplayParameterValue(string value, int? apiVersion = null, bool pureNumeric = false)
        {
            int api = apiVersion ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion;

            // A miss scans once, then looks up again. The result is null if the version still has
            // no replay value factory.
            if (!this._replayValueFactoryMap.TryGetValue(api, out var factory))
            {
                this.CreateInitializerMaps(api);
            }

            if (this._replayValueFactoryMap.TryGetValue(api, out factory))
            {
                return factory.CreateParameterValue(value, false, pureNumeric);
            }

            return null;
        }
       
        /// <summary>
        /// Gets a block result factory for a given api
        /// </summary>
        /// <param name="apiVersion">Api version to map for</param>
        /// <returns>Relevant block result factory</returns>
        public IBlockResultFactory GetResultFactory(int apiVersion)
        {
            // ContainsKey treats a stored null as present. Such a version is not rescanned and
            // returns null.
            if (!this._blockResultGeneratorMap.ContainsKey(apiVersion))
            {
                this.CreateInitializerMaps(apiVersion);
            }

            this._blockResultGeneratorMap.TryGetValue(apiVersion, out var factory);
            return factory;
        }

        /// <summary>
        /// The flag is handed to the proxy before the location manager records the state, and only
        /// then cleared. The next call therefore reports only changes made since this one. Nothing
        /// happens unless the feature track manager is an IOblaLioFeatureTrackManager. A null
        /// proxy skips only the proxy call.
        /// </summary>
        public void RecordState(int apiVersion)
        {
            var manager = OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as Melmedex.Tracking.Managers.IOblaLioFeatureTrackManager;
            if (manager == null)
            {
                return;
            }

            var state = OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.HistoryTrackLocationManager.CurrentState;
            ScriptAPIContextManager.HistoryTrackContextProxy?.RecordState(this, manager.SimStateChanged, state);
            OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.HistoryTrackLocationManager.RecordState(state);
            manager.SimStateChanged = false;
        }

        public Type GetSelectionType(int apiVersion)
        {
            if (!this._selectionTypeMap.ContainsKey(apiVersion))
            {
                this.CreateInitializerMaps(apiVersion);
            }

            this._selectionTypeMap.TryGetValue(apiVersion, out var factory);
            return factory;
        }

        public IFeatureTrackBlockValueHelper GetBlockValueHelper(int apiVersion)
        {
            if (!this._blockValueMap.ContainsKey(apiVersion))
            {
                this.CreateInitializerMaps(apiVersion);
            }

            this._blockValueMap.TryGetValue(apiVersion, out var factory);
            return factory;
        }

        public ISketchScriptGeneratorBase GetSketchGenerator(int apiVersion)
        {
            if (!this._sketchGeneratorMap.ContainsKey(apiVersion))
            {
                this.CreateInitializerMaps(apiVersion);
            }

            this._sketchGeneratorMap.TryGetValue(apiVersion, out var factory);
            return factory;
        }

        public IBlockBase GenerateScriptBlock(IFeatureTrackScriptMoniker moniker, int blockNumber, bool addBlock, ReplayBlockType type, int? apiVersion = null)
        {
            int api = apiVersion ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion;

            if (!this._replayBlockTypeMap.TryGetValue(api, out var replayBlocks))
            {
                this.CreateInitializerMaps(api);

                if (!this._replayBlockTypeMap.TryGetValue(api, out replayBlocks))
                {
                    return null;
                }
            }

            if (!replayBlocks.TryGetValue(type, out var blockType))
            {
                return null;
            }

            // The block class needs a constructor taking (moniker, int, bool). The result is null
            // when the version has no class for this kind.
            return Activator.CreateInstance(blockType, moniker, blockNumber, addBlock) as IBlockBase;
        }

        /// <summary>
        /// Generates an auto script for a given scripter instance
        /// </summary>
        /// <param name="scripter">Scripter instance to generate for</param>
        /// <param name="apiVersion">Api version to use</param>
        /// <returns>Corresponding script</returns>
        public string GenerateScript(IScripter scripter, int? apiVersion = null)
        {
            int api = apiVersion ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion;

            if (!this._autoInitializerMap.TryGetValue(api, out var autoInitializers))
            {
                this.CreateInitializerMaps(api);

                if (!this._autoInitializerMap.TryGetValue(api, out autoInitializers))
                {
                    return null;
                }
            }

            // Lookup is by exact runtime type, so subclasses of a mapped scripter type are not
            // found.
            if (!autoInitializers.TryGetValue(scripter.GetType(), out var initializerType))
            {
                return null;
            }

            return ScriptGenerator.GenerateScript(initializerType, scripter);
        }

        public ScriptGenerator.InitializerInfo GetInitializerInfo(IScripter scripter, int? apiVersion = null)
        {
            int api = apiVersion ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion;

            if (!this._autoInitializerMap.TryGetValue(api, out var autoInitializers))
            {
                this.CreateInitializerMaps(api);

                if (!this._autoInitializerMap.TryGetValue(api, out autoInitializers))
                {
                    return null;
                }
            }

            // A scripter type with no entry still reaches GetInitializerInfo, with a null
            // initializer type.
            autoInitializers.TryGetValue(scripter.GetType(), out var initializerType);
            return ScriptGenerator.GetInitializerInfo(initializerType, scripter, apiVersion);
        }
    }
}
