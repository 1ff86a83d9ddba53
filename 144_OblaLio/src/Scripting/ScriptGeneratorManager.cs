/*
 * Resolves version-specific scripting services by scanning an already loaded API assembly for a
 * requested API version and caching what it finds, keyed by that version. Callers share one
 * instance. Each public lookup first checks its per-version dictionary. On a miss it runs the
 * reflection scan, checks again, and returns null (or the input unchanged) if the scan registered
 * nothing. The scan creates factories, generators and helpers through parameterless constructors,
 * and records block, wrapper and selection types. It also builds a generator-by-handled-type table
 * and a generator-type-by-scripter-type table from attributes. When no version is passed, most
 * methods read it from the active scripting environment of Session.Current.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Scripting
{
    public class ScriptGeneratorManager : IScriptGeneratorManager
    {
        /// <summary>
        /// Backing field for Instance; if two threads race on first access, only the instance
        /// stored by CompareExchange is kept and the other new object is dropped.
        /// </summary>
        static ScriptGeneratorManager _instance;
        /// <summary>
        /// Lazily created on first access; concurrent first calls all get the same instance.
        /// </summary>
        public static ScriptGeneratorManager Instance => _instance ?? System.Threading.Interlocked.CompareExchange(ref _instance, new ScriptGeneratorManager(), null) ?? _instance;

        /// <summary>
        /// Each of these per-version maps holds a single entry filled by the scan; when several
        /// scanned types match, the one met last in GetTypes order wins.
        /// </summary>
        readonly ConcurrentDictionary<int, IBlockResultFactory> _blockResultGeneratorMap = new ConcurrentDictionary<int, IBlockResultFactory>();
        readonly ConcurrentDictionary<int, ISketchScriptGeneratorBase> _sketchGeneratorMap = new ConcurrentDictionary<int, ISketchScriptGeneratorBase>();
        readonly ConcurrentDictionary<int, IFeatureTrackTypeManager> _featureTrackTypeManagerMap = new ConcurrentDictionary<int, IFeatureTrackTypeManager>();
        readonly ConcurrentDictionary<int, IFeatureTrackBlockValueHelper> _blockValueMap = new ConcurrentDictionary<int, IFeatureTrackBlockValueHelper>();
        readonly ConcurrentDictionary<int, IReplayValueFactory> _replayValueFactoryMap = new ConcurrentDictionary<int, IReplayValueFactory>();
        /// <summary>
        /// Stores a Type rather than an instance, because WrapObject builds a new wrapper around
        /// each smart variable through its (smartVariable, arg) constructor.
        /// </summary>
        readonly ConcurrentDictionary<int, Type> _smartVariableWrapperMap = new ConcurrentDictionary<int, Type>();
        readonly ConcurrentDictionary<int, ISmartVariableWrapperFactory> _smartVariableWrapperFactoryMap = new ConcurrentDictionary<int, ISmartVariableWrapperFactory>();

        /// <summary>
        /// Holds the type named exactly "ISelection" from the scanned assembly, matched by simple
        /// name rather than namespace.
        /// </summary>
        readonly ConcurrentDictionary<int, Type> _selectionTypeMap = new ConcurrentDictionary<int, Type>();
        /// <summary>
        /// For a given version map the <see cref="ReplayBlockType"/> to the relevant <see cref="Type"/> for the
        /// <see cref="IBlockBase"/> to initialize.
        /// </summary>
        /// <remarks>
        /// Due to similar types in <see cref="ReplayBlockType"/> it may not be possible to to a simple rehydration of
        /// the ReplayBlockType. Thus this dictionary is available to map the correct type to the existing block. This
        /// mapping is versioned hence the dictionary of a dictionary.
        /// </remarks>
        readonly ConcurrentDictionary<int, ConcurrentDictionary<ReplayBlockType, Type>> _replayBlockTypeMap = new ConcurrentDictionary<int, ConcurrentDictionary<ReplayBlockType, Type>>();

        /// <summary>
        /// Source of every selection and parameter code path below; if the scan finds no
        /// IScriptSelectionGenerator for a version, those methods return null.
        /// </summary>
        readonly ConcurrentDictionary<int, IScriptSelectionGenerator> _selectionGeneratorMap = new ConcurrentDictionary<int, IScriptSelectionGenerator>();
        /// <summary>
        /// Levels are API version, then count, then handled type, then generator; count 0 holds the
        /// generators created by the scan, and other counts hold per-count copies that
        /// GetInitializer makes on demand.
        /// </summary>
        readonly ConcurrentDictionary<int, ConcurrentDictionary<int, ConcurrentDictionary<Type, IScriptGenerator>>> _initializerMap = new ConcurrentDictionary<int, ConcurrentDictionary<int, ConcurrentDictionary<Type, IScriptGenerator>>>();
        /// <summary>
        /// API version to scripter type to generator type, filled from ScriptGeneratorTypeAttribute
        /// on scanned types; GenerateScript and GetInitializerInfo look up the scripter's exact
        /// runtime type here.
        /// </summary>
        readonly ConcurrentDictionary<int, ConcurrentDictionary<Type, Type>> _autoInitializerMap = new ConcurrentDictionary<int, ConcurrentDictionary<Type, Type>>();
        readonly ConcurrentDictionary<int, Assembly> _scriptApiAssemblies = new ConcurrentDictionary<int, Assembly>();
        readonly ConcurrentDictionary<int, Assembly> _apiAssemblies = new ConcurrentDictionary<int, Assembly>();

        /// <summary>
        /// Finds an already loaded assembly named "OblaLio.Api.V{api}.Scripting"; it never loads
        /// one. Only a successful lookup is cached, so a version whose assembly is loaded later is
        /// found on a later call.
        /// </summary>
        public Assembly GetScriptApiAssembly(int api)
        {
            // A cache hit returns without enumerating the AppDomain; a miss enumerates every
            // loaded assembly each time until a match is found.
            if (_scriptApiAssemblies.TryGetValue(api, out var assembly))
                return assembly;
            // Any exception thrown while enumerating or reading names is swallowed, so the method
            // returns null instead of throwing.
            try
            {
                assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == string.Format("OblaLio.Api.V{0}.Scripting", api));
                if (assembly != null)
                    _scriptApiAssemblies[api] = assembly;
            }
            catch {}
            return assembly;
        }

        /// <summary>
        /// Same rule as GetScriptApiAssembly, for the non-scripting "OblaLio.Api.V{api}" assembly.
        /// </summary>
        public Assembly GetApiAssembly(int api)
        {
            if (_apiAssemblies.TryGetValue(api, out var assembly))
                return assembly;
            try
            {
                // The comparison is against the exact simple name, so an assembly named with the
                // scripting suffix does not match here.
                assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == string.Format("OblaLio.Api.V{0}", api));
                if (assembly != null)
                    _apiAssemblies[api] = assembly;
            }
            catch {}
            return assembly;
        }

        /// <summary>
        /// Rebuilds all registrations for one version. If no scripting assembly is loaded, it
        /// returns before touching any map, so callers see their lookups fail again and return
        /// null.
        /// </summary>
        void CreateInitializerMaps(int apiVersion)
        {
            var initializerMap = new ConcurrentDictionary<Type, IScriptGenerator>();
            var autoInitializerMap = new ConcurrentDictionary<Type, Type>();
            var scriptingAssembly = GetScriptApiAssembly(apiVersion);
            if (scriptingAssembly == null) return;
            // Every type is tested against every rule below, so one type can register in several
            // maps at once, e.g. as a replay block and a selection generator.
            foreach (var scriptType in scriptingAssembly.GetTypes())
            {
                if (scriptType.Namespace == string.Format("OblaLio.Api.V{0}.Scripting.Internal.ReplayBlocks", apiVersion))
                {
                    // The block map for a version is created once and kept across rescans; entries
                    // are overwritten but never cleared.
                    if (!_replayBlockTypeMap.TryGetValue(apiVersion, out var blockMap))
                        _replayBlockTypeMap[apiVersion] = blockMap = new ConcurrentDictionary<ReplayBlockType, Type>();

                    ReplayBlockType? assignable = null;
                    // Keeps the first matching block type unless a later one's interface derives
                    // from it. For example, if the type implements IA and IB where IB extends IA,
                    // the result is IB in either enum order; if it implements two unrelated
                    // interfaces, the first one in enum order is kept.
                    foreach (var type in ((ReplayBlockType[]) Enum.GetValues(typeof(ReplayBlockType))).Cast<ReplayBlockType>())
                    {
                        // Store the most derived type for a given ReplayBlockType
                        if (ReplayBlockTypeConverter.GetInterface(type).IsAssignableFrom(scriptType) && (!assignable.HasValue || ReplayBlockTypeConverter.GetInterface(assignable.Value).IsAssignableFrom(ReplayBlockTypeConverter.GetInterface(type))))
                            assignable = type;
                    }
                    // Types in the replay-block namespace that implement none of the block
                    // interfaces are skipped here but still go through the checks below.
                    if (assignable.HasValue)
                        blockMap[assignable.Value] = scriptType;
                }

                // GetInterface by simple name matches an interface of that name from any
                // namespace; the as-cast then yields null if the type does not implement the
                // expected interface, and a null is still stored.
                if (scriptType.GetInterface("IReplayValueFactory") != null)
                {
                    // Activator.CreateInstance needs a public parameterless constructor; if there
                    // is none it throws, and the exception leaves CreateInitializerMaps and
                    // reaches the calling lookup.
                    var instance = Activator.CreateInstance(scriptType) as IReplayValueFactory;
                    _replayValueFactoryMap[apiVersion] = instance;
                }
                if (scriptType.GetInterface("IFeatureTrackTypeManager") != null)
                {
                    var instance = Activator.CreateInstance(scriptType) as IFeatureTrackTypeManager;
                    _featureTrackTypeManagerMap[apiVersion] = instance;
                }

                // Only the type is recorded; instances are made per object in WrapObject.
                if (scriptType.GetInterface("ISmartVariableWrapper") != null)
                    _smartVariableWrapperMap[apiVersion] = scriptType;

                if (scriptType.GetInterface("ISmartVariableWrapperFactory") != null)
                    _smartVariableWrapperFactoryMap[apiVersion] = Activator.CreateInstance(scriptType) as ISmartVariableWrapperFactory;
                
                if (scriptType.Name == "ISelection")
                    _selectionTypeMap[apiVersion] = scriptType;

                // The match is on the name "ISketchScriptGenerator", but the instance is cast to
                // ISketchScriptGeneratorBase.
                if (scriptType.GetInterface("ISketchScriptGenerator") != null)
                {
                    var instance = Activator.CreateInstance(scriptType) as ISketchScriptGeneratorBase;
                    _sketchGeneratorMap[apiVersion] = instance;
                }

                if (scriptType.GetInterface("IFeatureTrackBlockValueHelper") != null) {
                    var instance = Activator.CreateInstance(scriptType) as IFeatureTrackBlockValueHelper;
                    _blockValueMap[apiVersion] = instance;
                }

                if (scriptType.GetInterface("IBlockResultFactory") != null) {
                    var instance = Activator.CreateInstance(scriptType) as IBlockResultFactory;
                    _blockResultGeneratorMap[apiVersion] = instance;
                }

                // Accepts types from one fixed-version namespace for every requested version, as
                // well as from the version's own internal ScriptGeneration namespace.
                if (scriptType.Namespace == "OblaLio.Api.V16.ScriptGeneration" ||
                    scriptType.Namespace == string.Format("OblaLio.Api.V{0}.Scripting.Internal.ScriptGeneration", apiVersion))
                {
                    var baseType = scriptType.BaseType;
                    // The generator is keyed by the first generic argument of its direct base
                    // class. For example, a class deriving from G<Widget>, where G implements
                    // IScriptGenerator, is stored under Widget.
                    if (baseType != null && baseType.IsGenericType && baseType.GetInterfaces().Contains(typeof(IScriptGenerator)))
                    {
                        var type = baseType.GetGenericArguments().FirstOrDefault();
                        // continue skips the attribute and selection-generator checks below for
                        // this type, not just this registration.
                        if (type == null) continue;
                        initializerMap[type] = Activator.CreateInstance(scriptType) as IScriptGenerator;
                    }
                }

                // One generator type may carry several attributes; each names a scripter type that
                // maps to it, and a later type with the same attribute target replaces an earlier
                // one.
                foreach (var initializerType in scriptType.GetCustomAttributes(typeof(ScriptGeneratorTypeAttribute), false).OfType<ScriptGeneratorTypeAttribute>())
                    autoInitializerMap[initializerType.Type] = scriptType;

                // Unlike the name-based checks above, this uses the compile-time interface type.
                if (typeof(IScriptSelectionGenerator).IsAssignableFrom(scriptType))
                    _selectionGeneratorMap[apiVersion] = Activator.CreateInstance(scriptType) as IScriptSelectionGenerator;
            }
            // Only the count-0 table is replaced; per-count copies made earlier by GetInitializer
            // survive a rescan.
            if (!_initializerMap.TryGetValue(apiVersion, out var typetoGenerator))
                _initializerMap[apiVersion] = typetoGenerator = new ConcurrentDictionary<int, ConcurrentDictionary<Type, IScriptGenerator>>();
            typetoGenerator[0] = initializerMap;
            _autoInitializerMap[apiVersion] = autoInitializerMap;
        }

        /// <summary>
        /// Looks up the generator for a type under a given count, using the count-0 table from the
        /// scan as a template. For example, with count 2 and no entry for Widget or its base at
        /// count 2, it finds the count-0 generator for Widget (or for Widget's direct base),
        /// creates a fresh instance of that generator's class, caches it under Widget at count 2,
        /// and returns it; the next call with count 2 returns that same copy.
        /// </summary>
        public IScriptGenerator GetInitializer(Type initializerType, int apiVersion, int count = 0)
        {
            ConcurrentDictionary<Type, IScriptGenerator> countDictionary;
            if (!_initializerMap.TryGetValue(apiVersion, out var typeDictionary))
            {
                // The scan runs only when the version has no entry at all; later misses for
                // individual types do not rescan.
                CreateInitializerMaps(apiVersion);
                if (!_initializerMap.TryGetValue(apiVersion, out typeDictionary))
                    return null;
            }
            // The count dictionary is created even when the lookup later returns null, so empty
            // count tables can accumulate.
            if (!typeDictionary.TryGetValue(count, out countDictionary))
                typeDictionary[count] = countDictionary = new ConcurrentDictionary<Type, IScriptGenerator>();
            if (countDictionary.TryGetValue(initializerType, out var generator))
                return generator;
            // Only the direct base type is tried, not the full inheritance chain; a type with no
            // base, such as an interface, falls back to object.
            if (countDictionary.TryGetValue(initializerType.BaseType ?? typeof(Object), out generator))
                return generator;
            // At count 0 the table is the scan's own, so nothing further can be copied.
            if (count == 0)
                return null;
            if (!typeDictionary.TryGetValue(0, out var baseTypeDictionary)) return null;
            if (baseTypeDictionary == null) return null;
            // There wasn't a 1:1 between this type and a generator. Return a copy that has the same base type.
            if (!baseTypeDictionary.TryGetValue(initializerType, out generator))
                if (!baseTypeDictionary.TryGetValue(initializerType.BaseType ?? typeof(Object), out generator))
                    return null;
            if (generator == null)
                return null;
            try
            {
                // The copy is a new object built with the generator class's parameterless
                // constructor, so no state from the template is carried over. If construction
                // fails, nothing is cached and a later call tries again.
                var newGenerator = Activator.CreateInstance(generator.GetType()) as IScriptGenerator;
                if (newGenerator == null) return null;
                countDictionary[initializerType] = newGenerator;
                return newGenerator;
            }
            catch 
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the other selection methods, this one does not check for a script running first.
        /// </summary>
        public string GenerateFeatureTrackOutputParameter(MemberInfo info, string blockName, string newBlockName, int? apiVersion = null)
        {
            var version = apiVersion ?? ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).ApiVersion;
            if (_selectionGeneratorMap.TryGetValue(version, out var generator))
                return generator.GenerateCodeForFeatureTrackOutputParameter(info, blockName, newBlockName);

            // Runs the scan unconditionally on a miss, even if the version was scanned before and
            // simply has no selection generator.
            CreateInitializerMaps(version);

            return _selectionGeneratorMap.TryGetValue(version, out generator) ? generator.GenerateCodeForFeatureTrackOutputParameter(info, blockName, newBlockName) : null;
        }

        /// <summary>
        /// Turns a value into script text for a parameter through the version's selection
        /// generator.
        /// </summary>
        public string GenerateCodeForParameter(object obj, ScriptValueType? type, int? apiVersion = null, string name = null)
        {
            // The version is read from the session even when obj is null and the result does not
            // depend on it, so Session.Current must be usable on that path too.
            var version = apiVersion ?? ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).ApiVersion;
            // A null value becomes the literal None, e.g. name "depth" gives "depth = None" and no
            // name gives "None".
            if (obj == null)
                return (name == null) ? "None" : name + " = None";
            if (type == ScriptValueType.Complex)
                return obj.ToString(); // Do not generate anything for this.
            if (!_selectionGeneratorMap.TryGetValue(version, out var generator))
            {
                CreateInitializerMaps(version);
                if (!_selectionGeneratorMap.TryGetValue(version, out generator))
                    return null;
            }
            return generator.GenerateCodeForScriptParameter(obj, type, name);
        }

        /// <summary>
        /// Returns null while a script is running, unless ignoreRunning is set.
        /// </summary>
        public IScriptSelectionObject GenerateSelection(System.Collections.Generic.IList<ISelectionPoint> points, int? apiVersion = null, bool ignoreRunning = false )
        {
            if (!ignoreRunning && ScriptHelper.IsScriptRunning)
                return null;
            var version = apiVersion ?? ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).ApiVersion;
            if (!_selectionGeneratorMap.TryGetValue(version, out var generator))
            {
                CreateInitializerMaps(version);
                if (!_selectionGeneratorMap.TryGetValue(version, out generator))
                    return null;
            }
            return generator.GenerateScriptSelection(points, null, true);
        }

        public IFeatureTrackTypeManager GetFeatureTrackTypeGenerator(int? apiVersion)
        {
            var version = apiVersion ?? ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).ApiVersion;
            if (_featureTrackTypeManagerMap.TryGetValue(version, out var generator))
                return generator;
            CreateInitializerMaps(version);
            return _featureTrackTypeManagerMap.TryGetValue(version, out generator) ? generator : null;
        }
        /// <summary>
        /// Wraps a smart variable for the version's script API; for versions below 18, and for
        /// objects that are not smart variables, the input is returned unchanged.
        /// </summary>
        public object WrapObject(IScriptObject obj, object arg, int? apiVersion = null)
        {
            var version = apiVersion ?? ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).ApiVersion;
            if (version < 18) return obj;
            // The scan runs only if neither the wrapper type nor the wrapper factory is
            // registered, so a version with just one of them is not rescanned here.
            if (!_smartVariableWrapperMap.ContainsKey(version) && !_smartVariableWrapperFactoryMap.ContainsKey(version))
                CreateInitializerMaps(version);
            // The factory is preferred; if it returns null, the code falls through to constructing
            // the registered wrapper type.
            if (obj is IScriptSmartVariable value && _smartVariableWrapperFactoryMap.TryGetValue(version, out var factory))
            {
                var scriptWrapper = factory?.Create(value);
                if (scriptWrapper != null) return scriptWrapper;
            }
            if (!_smartVariableWrapperMap.TryGetValue(version, out var wrapperType))
            {
                // A second scan may run here when the factory exists but no wrapper type was
                // found.
                CreateInitializerMaps(version);
                if (!_smartVariableWrapperMap.TryGetValue(version, out  wrapperType))
                    return obj;
            }
            if (obj is IScriptSmartVariable smartVariable)
                return Activator.CreateInstance(wrapperType, smartVariable, arg);
            return obj;
        }

        /// <summary>
        /// Like GenerateSelection, returns null while a script is running, but this overload has no
        /// ignoreRunning switch.
        /// </summary>
        public IScriptSelectionObject GenerateSelectionPoint(System.Collections.Generic.IList<Tuple<IEvaluation, double?[]>> evalParams, int? apiVersion = null)
        {
            if (ScriptHelper.IsScriptRunning)
                return null;
            var version = apiVersion ?? ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).ApiVersion;
            if (!_selectionGeneratorMap.TryGetValue(version, out var generator))
            {
                CreateInitializerMaps(version);
                if (!_selectionGeneratorMap.TryGetValue(version, out generator))
                    return null;
            }
            return generator.GenerateScriptSelectionPoint(evalParams, null, true);
        }

        public IScriptSelectionObject GenerateSelection(string selection, int? apiVersion = null)
        {
            if (ScriptHelper.IsScriptRunning)
                return null;
            var version = apiVersion ?? ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).ApiVersion;
            if (!_selectionGeneratorMap.TryGetValue(version, out var generator))
            {
                CreateInitializerMaps(version);
                if (!_selectionGeneratorMap.TryGetValue(version, out generator))
                    return null;
            }
            return generator.GenerateScriptSelection(selection);
        }

        /// <summary>
        /// Wraps each evaluation in a new SelectionPoint and forwards to the point-list overload,
        /// so the running-script check and version rules are the same.
        /// </summary>
        public IScriptSelectionObject GenerateSelection(System.Collections.Generic.IList<IEvaluation> evals, int? apiVersion = null, bool ignoreRunning = false)
        {
            return GenerateSelection(evals.Select(e => (ISelectionPoint)new SelectionPoint(e)).ToList(), apiVersion, ignoreRunning);
        }

        /// <summary>
        /// Forwards without ignoreRunning, so it always declines while a script is running.
        /// </summary>
        public IScriptSelectionObject GenerateSelection(System.Collections.Generic.IList<SelectionPoint> points, int? apiVersion = null)
        {
            return GenerateSelection(points.Cast<ISelectionPoint>().ToList(), apiVersion);
        }

        /// <summary>
        /// Builds a replay parameter value through the version's value factory; it returns null if
        /// the scan registered none.
        /// </summary>
        public IReplayParameterValue GenerateReplayParameterValue(string value, int? apiVersion = null, bool pureNumeric = false)
        {
            var version = apiVersion ?? ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).ApiVersion;
            if (!_replayValueFactoryMap.TryGetValue(version, out var valueFactory))
            {
                CreateInitializerMaps(version);
            }
            return _replayValueFactoryMap.TryGetValue(version, out valueFactory)
                ? valueFactory.CreateParameterValue(value, false, pureNumeric)
                : null;
        }

        /// <summary>
        /// Each call for a version with no registered factory reruns the scan before returning
        /// null; the four getters below follow the same pattern.
        /// </summary>
        public IBlockResultFactory GetResultFactory(int apiVersion)
        {
            if (!_blockResultGeneratorMap.ContainsKey(apiVersion))
                CreateInitializerMaps(apiVersion);
            _blockResultGeneratorMap.TryGetValue(apiVersion, out var generator);
            return generator;
        }
        
        public Type GetSelectionType(int apiVersion)
        {
            if (!_selectionTypeMap.ContainsKey(apiVersion))
                CreateInitializerMaps(apiVersion);
            _selectionTypeMap.TryGetValue(apiVersion, out var type);
            return type;
        }

        public IFeatureTrackBlockValueHelper GetBlockValueHelper(int apiVersion)
        {
            if (!_blockValueMap.ContainsKey(apiVersion))
                CreateInitializerMaps(apiVersion);
            _blockValueMap.TryGetValue(apiVersion, out var generator);
            return generator;
        }

        public ISketchScriptGeneratorBase GetSketchGenerator(int apiVersion)
        {
            if (!_sketchGeneratorMap.ContainsKey(apiVersion))
                CreateInitializerMaps(apiVersion);
            _sketchGeneratorMap.TryGetValue(apiVersion, out var generator);
            return generator;
        }

        /// <summary>
        /// Creates a replay block of the type the scan mapped to the given ReplayBlockType, through
        /// its (moniker, blockNumber, addBlock) constructor. A version with a block map that lacks
        /// this ReplayBlockType returns null without rescanning.
        /// </summary>
        public IBlockBase GenerateScriptBlock(IFeatureTrackScriptMoniker moniker, int blockNumber, bool addBlock, ReplayBlockType type, int? apiVersion = null )
        {
            var version = apiVersion ?? ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).ApiVersion;
            if (!_replayBlockTypeMap.TryGetValue(version, out var blockTypeMap))
            {
                CreateInitializerMaps(version);
                if (!_replayBlockTypeMap.TryGetValue(version, out blockTypeMap))
                    return null;
            }
            if (!blockTypeMap.TryGetValue(type, out var blockType))
                return null;
            return Activator.CreateInstance(blockType, moniker, blockNumber, addBlock) as IBlockBase;
        }

        /// <summary>
        /// Only the exact runtime type of scripter is looked up; a subclass of a registered
        /// scripter type gets null.
        /// </summary>
        public string GenerateScript(IScripter scripter, int? apiVersion = null)
        {
            var version = apiVersion ?? ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).ApiVersion;
            if (!_autoInitializerMap.TryGetValue(version, out var autoInitializerMap))
            {
                CreateInitializerMaps(version);
                if (!_autoInitializerMap.TryGetValue(version, out autoInitializerMap))
                    return null;
            }
            return autoInitializerMap.TryGetValue(scripter.GetType(), out var generatorType) ? ScriptGenerator.GenerateScript(generatorType, scripter) : null;
        }

        /// <summary>
        /// Unlike GenerateScript, the lookup result is passed on even when it is null.
        /// </summary>
        public ScriptGenerator.InitializerInfo GetInitializerInfo(IScripter scripter, int? apiVersion = null)
        {
            var version = apiVersion ?? ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).ApiVersion;
            if (!_autoInitializerMap.TryGetValue(version, out var autoInitializerMap))
            {
                CreateInitializerMaps(version);
                if (!_autoInitializerMap.TryGetValue(version, out autoInitializerMap))
                    return null;
            }
            autoInitializerMap.TryGetValue(scripter.GetType(), out var generatorType);
            // The caller's apiVersion is forwarded as given, possibly null, not the version
            // resolved above.
            return ScriptGenerator.GetInitializerInfo(generatorType, scripter, apiVersion);
        }

    }
}
