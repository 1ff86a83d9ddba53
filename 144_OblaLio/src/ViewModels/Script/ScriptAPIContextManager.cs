/*
 * Builds one IronPython API context per scripting API version and looks contexts up by version
 * number. Each context gets its version's startup script plus import lines for add-in commands, a
 * snippet library, the version's reference assemblies and a set of editor services. The nested
 * classes are those services: hover descriptions resolved on the main thread, and clicks on
 * smart-variable identifiers that open an editor window. A completion scope provider sorts members
 * into Common, Commands and Helpers filters and caches referenced types, and two snippet builders
 * offer ToSelection and For snippets. GetContext goes through the lazily created singleton's
 * Context and falls back to its default context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using RalvoLio.ViewModels;
using RalvoLio.Controls.Generic;
using RalvoLio.Controls.Script;
using ScriptingContext.Api;
using ScriptingContext.Intellisense;
using ScriptingContext.Snippets;
using OblaLio.Api.Scripting;
using OblaLio.AddIns;
using OblaLio.Commands;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Namespace;
using IronPythonScriptingContext.Api;
using IronPythonScriptingContext.Intellisense;
using IronPythonScriptingContext.Intellisense.Info;
using IronPythonScriptingContext.Intellisense.Member;
using IronPythonScriptingContext.Snippets;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Types;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using OblaLio.Scripting;
using OblaLio.Scripting.Helpers;
using OblaLio.UserInterface;
using TypeDerivationContracts.Types;
using ApiVersion = ScriptingContext.Api.ApiVersion;
using APICommandInfo = OblaLio.UserInterface.APICommandInfo;

namespace OblaLio.ViewModels.Script
{
    /// <summary>
    /// Reached through the static Instance, so every caller shares one manager and one scripting
    /// context.
    /// </summary>
    public class ScriptAPIContextManager
    {
        /// <summary>
        /// Created on the first read of Instance through the null-coalescing assignment, and never
        /// reset afterwards.
        /// </summary>
        private static ScriptAPIContextManager _instance;

        public static ScriptAPIContextManager Instance
        {
            get { return _instance ?? (_instance = new ScriptAPIContextManager()); }
        }

        /// <summary>
        /// The lookup key is always built with beta set to false, so whether a beta context matches
        /// depends on ApiVersion.Equals. Contexts whose Version is null are skipped by the "??
        /// false". When nothing matches, the default context is returned rather than null.
        /// </summary>
        public static IApiContext GetContext(int id)
        {
            var version = new ApiVersion(id, false);

            var context = Instance.Context.ApiContexts.FirstOrDefault(c => (c.Version?.Equals(version)) ?? false);

            return context ?? Instance.Context.DefaultApiContext;
        }

        private readonly IViewModelsInstance _viewModels;

        public OblaLioScriptingContext Context { get; }

        /// <summary>
        /// Prefers the Scripting subfolder, for example Scripting\UtilitiesOnLoadV23.py for api 23.
        /// Otherwise it returns the executable-folder path without checking that it exists, so
        /// callers must test for the file themselves.
        /// </summary>
        private static string GetInitFilePath(int api)
        {
            var path = Path.Combine(Application.ExecutableFolder, $@"Scripting\UtilitiesOnLoadV{api}.py");

            if (File.Exists(path))
            {
                return path;
            }

            path = Path.Combine(Application.ExecutableFolder, $"UtilitiesOnLoadV{api}.py");

            return path;
        }

        /// <summary>
        /// Returns null when the version has no startup script, so no context exists for that
        /// version and callers have to handle null.
        /// </summary>
        private IApiContext CreateApiContext(int version, List<string> searchPaths, bool beta)
        {
            var resourcePath = GetInitFilePath(version);

            if (!File.Exists(resourcePath))
            {
                return null;
            }

            // The whole script becomes the context's initial code; add-in import lines may be
            // appended to it below.
            var initContent = File.ReadAllText(resourcePath);

            var snippetDir = ScriptLocationHelper.GetSnippetsPath(version);

            SnippetContainer container;

            // A missing snippet directory, or any exception while listing it, leaves the context
            // with an empty snippet container instead of failing context creation.
            try
            {
                container = snippetDir?.Exists == true
                    ? new SnippetContainer(snippetDir.GetDirectories(), snippetDir.GetFiles(), "python")
                    : new SnippetContainer(new List<DirectoryInfo>(), new List<FileInfo>(), "python");
            }
            catch
            {
                container = new SnippetContainer(new List<DirectoryInfo>(), new List<FileInfo>(), "python");
            }

            // The core and scripting assemblies always head the reference list; add-in assemblies
            // are appended after them.
            GetApiAssemblies(version, out var coreAssembly, out var scriptingAssembly, out var flyoutData);

            var flyoutResolver = new FlyoutResolver(flyoutData);

            var intialAssemblies = new List<Assembly>
            {
                coreAssembly, scriptingAssembly
            };

            // Runs only when an add-in manager exists and has command infos registered for this
            // exact version number.
            ICollection<APICommandInfo> infos = null;

            if (AddInManager.Instance?.APICommandInfos?.TryGetValue(version, out infos) == true)
            {
                var sb = new StringBuilder(initContent);

                // For each add-in command, its assembly files are loaded by path and an alias
                // import is appended after the startup script. For example, CommandNamespace
                // "A.Commands" with AddinNamespace "a" adds "import A.Commands as a".
                foreach (var com in infos)
                {
                    foreach (var tempAssembly in com.Assemblies)
                    {
                        intialAssemblies.Add(Assembly.LoadFile(tempAssembly));
                    }

                    sb.AppendLine();
                    sb.AppendLine($"import {com.CommandNamespace} as {com.AddinNamespace}");
                }

                initContent = sb.ToString();
            }

            // The beta flag only changes the version key and the two banner strings, for example
            // "Python Script, API Version = V23 Beta" followed by a newline.
            var context = new ApiVersion(version, beta);

            var apiContext = new IronPythonApiContext(
                context, searchPaths, intialAssemblies, initContent, container,
                $"Python Script, API Version = V{version}{(beta ? " Beta" : string.Empty)}\n",
                $"Python Interpreter, API = V{version}{(beta ? " Beta" : string.Empty)}");

            // Hover descriptions for this context come from the version's flyout data through
            // FlyoutResolver.
            apiContext.ServiceProvider.RegisterService(typeof(IDescriptionResolver), flyoutResolver);
            // Clicking an identifier in the editor goes to ClickHandler, which only reacts to
            // smart variables.
            apiContext.ServiceProvider.RegisterService(typeof(IIdentifierClickHandler),
                new ClickHandler(_viewModels));

            // The default scope provider is unregistered first so that completion scopes come only
            // from OblaLioScopeProvider.
            apiContext.ServiceProvider.UnRegisterService<IScopeProvider>(
                apiContext.ServiceProvider.RequestService<IScopeProvider>());
            apiContext.ServiceProvider.RegisterService<OblaLioScopeProvider>(new OblaLioScopeProvider());

            // The two snippet builders are attached only when the context supplies an intellisense
            // provider with a builder list; otherwise they are silently skipped.
            var intellisenseProvider = apiContext.ServiceProvider.RequestService<IIntellisenseProvider>();

            intellisenseProvider?.SnippetBuilders?.Add(new ToSelectionSnippetBuilder());
            intellisenseProvider?.SnippetBuilders?.Add(new SelectionForSnippetBuilder());

            return apiContext;
        }

        private void GetApiAssemblies(int version, out Assembly core, out Assembly scripting, out IFlyoutData flyoutData)
        {
            // Every API version is built into this assembly. Versions 16 to 19 take their own core
            // types and V16's scripting types and flyout data (V17 to V19 hold none of their own);
            // any other version takes V23's.
            switch (version)
            {
                // V16 to V19 share identical flyout and scripting choices and differ only in the
                // Window type used to find the core assembly.
                case 16:
                    flyoutData = new Api.V16.Scripting.Internal.FlyoutData();
                    core = typeof(Api.V16.Window).Assembly;
                    scripting = typeof(Api.V16.Scripting.DocObjectHelper).Assembly;
                    break;
                case 17:
                    flyoutData = new Api.V16.Scripting.Internal.FlyoutData();
                    core = typeof(Api.V17.Window).Assembly;
                    scripting = typeof(Api.V16.Scripting.DocObjectHelper).Assembly;
                    break;
                case 18:
                    flyoutData = new Api.V16.Scripting.Internal.FlyoutData();
                    core = typeof(Api.V18.Window).Assembly;
                    scripting = typeof(Api.V16.Scripting.DocObjectHelper).Assembly;
                    break;
                case 19:
                    flyoutData = new Api.V16.Scripting.Internal.FlyoutData();
                    core = typeof(Api.V19.Window).Assembly;
                    scripting = typeof(Api.V16.Scripting.DocObjectHelper).Assembly;
                    break;
                // Any unlisted version, including ones below 16, gets the V23 assemblies and
                // flyout data.
                default:
                    flyoutData = new Api.V23.Scripting.Internal.FlyoutData();
                    core = typeof(Api.V23.Window).Assembly;
                    scripting = typeof(Api.V23.Scripting.DocObjectHelper).Assembly;
                    break;
            }
        }

        /// <summary>
        /// Wraps the version's flyout data so that each hover description is built from a single
        /// object.
        /// </summary>
        private class FlyoutResolver : IDescriptionResolver
        {
            private readonly FlyoutData _data;

            public FlyoutResolver(IFlyoutData data)
            {
                _data = new FlyoutData(data);
            }

            /// <summary>
            /// Tells the editor that the resolved text must be HTML-escaped before display.
            /// </summary>
            public bool RequiresHtmlEscape => true;

            /// <summary>
            /// Clears the previous contents before adding, so each description reflects only the
            /// current object. The dynamic cast makes AddItem's overload chosen by the object's
            /// runtime type, and the work runs on the main thread.
            /// </summary>
            public string Resolve(object obj)
            {
                return ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    _data.Clear();
                    return _data.AddItem((dynamic)obj);
                });
            }

            public void Clear()
            {
                // Clearing also goes through the main-thread helper, here passed an unstarted Task
                // rather than a delegate.
                ScriptHelper.ExecuteAllOnMainThread(new Task(() => _data.Clear()));
            }
        }

        /// <summary>
        /// Turns clicks on variable identifiers into an editor window for the matching smart
        /// variable.
        /// </summary>
        private class ClickHandler : IIdentifierClickHandler, IService
        {
            private readonly IViewModelsInstance _viewModels;

            public ClickHandler(IViewModelsInstance viewModels)
            {
                _viewModels = viewModels;
            }

            /// <summary>
            /// Non-variable identifiers, and names whose script object is not an
            /// IScriptSmartVariable, are ignored.
            /// </summary>
            public void Handle(IdentifierType type, string name)
            {
                if(type != IdentifierType.Variable)
                {
                    return;
                }

                if (!((Session.Current.ScriptingContext.ScriptObjectManager.GetScriptObject(name)) is IScriptSmartVariable var))
                {
                    return;
                }

                BeginEditSmartVariableHandler(var);
            }

            /// <summary>
            /// Entry point for a script-level smart variable. The view model's callback goes to the
            /// titled overload, so editing a nested smart variable opens another window.
            /// </summary>
            private void BeginEditSmartVariableHandler(IScriptSmartVariable smartVariable)
            {
                var vm = new ScriptEditorSmartVariableViewModel(smartVariable, (sv, t) => BeginEditSmartVariableHandler(sv, t));
                vm.SelectMatch += SelectMatchesHandler;

                EditSmartVariable(vm);
            }

            /// <summary>
            /// Handles nested smart variables reached from an editor window; it wires the same
            /// callback, so nesting can repeat to any depth.
            /// </summary>
            private void BeginEditSmartVariableHandler(ISmartVariable smartVariable, string title)
            {
                var vm = new ScriptEditorSmartVariableViewModel(smartVariable, title,
                    (sv, t) => BeginEditSmartVariableHandler(sv, t));
                vm.SelectMatch += SelectMatchesHandler;

                EditSmartVariable(vm);
            }

            /// <summary>
            /// Opens a non-modal window 500 wide that sizes its height to content and can be
            /// resized. FormClose lets the view model close its own window.
            /// </summary>
            private void EditSmartVariable(ScriptEditorSmartVariableViewModel vm)
            {
                var window =
                    new StyleContainerWindow<ScriptEditorSmartVariableControl>(vm, _viewModels.ResourceManager,
                        _viewModels.AppearanceManager)
                    {
                        SizeToContent = SizeToContent.Height,
                        ResizeMode = ResizeMode.CanResize,
                        MinWidth = 500,
                        MinHeight = 400,
                        Width = 500
                    };

                vm.FormClose = () => window.Close();

                window.Title = vm.Title;

                window.Show();
                window.Activate();
                // Topmost is set after Show and Activate, so the editor stays above the main
                // window.
                window.Topmost = true;
            }

            /// <summary>
            /// Replaces the active window's selection with the non-deleted objects. The count test
            /// uses the unfiltered collection, so zooming is skipped only when no objects were
            /// passed at all.
            /// </summary>
            private void SelectMatchesHandler(ICollection<IEvaluation> objs)
            {
                ((IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).Selection =
                    objs.Where(obj => !obj.IsDeleted).ToList();

                if (objs.Count <= 0)
                {
                    return;
                }

                ZoomExtents.Execute(InteractionWindow.ActiveWindow, false, true, true);
            }
        }

        /// <summary>
        /// Replaces the default scope provider: it adds category filters and can list types that
        /// are not loaded yet.
        /// </summary>
        private class OblaLioScopeProvider : IScopeProvider
        {
            public void GetScopeMembers(IContext context, IEnumerable<IIntellisenseMember> keywords, bool includeNonLoadedTypes, out IList<IIntellisenseMember> members, out IList<IIntellisenseFilter> filters)
            {
                members = new List<IIntellisenseMember>();
                filters = new List<IIntellisenseFilter>();

                // Keywords are always listed first, even when no scope can be resolved.
                foreach (var keyword in keywords)
                {
                    members.Add(keyword);
                }

                // With a null context or no scope, the result holds just the keywords and no
                // filters.
                var scopes = context?.Namespace.GetScope(context.Location, true);

                if (scopes == null)
                {
                    return;
                }

                var containsCommands = false;
                var containsHelpers = false;
                
                foreach (var scope in scopes)
                {
                    if (scope.Key == null)
                    {
                        continue;
                    }

                    if (scope.Value == null)
                    {
                        continue;
                    }

                    // Tagging happens only after a dot or in an import, and only for non-enum
                    // reflected types. A namespace ending in "Scripting.Commands" gets the
                    // Commands tag and one ending in "Scripting.Helpers" gets the Helpers tag.
                    if(scope.Value is TypeProxy mod)
                    {
                        if (mod.Resolve() is IReflectedMemberInfo reflected)
                        {
                            if(context.ContextType == ContextType.Dot || context.ContextType == ContextType.Import)
                            {
                                var type = reflected.MemberInfo as Type;

                                if (type?.Namespace?.EndsWith("Scripting.Commands") == true && !type.IsEnum)
                                {
                                    mod.CustomFilterName = "Commands";
                                    containsCommands = true;
                                }

                                if (type?.Namespace?.EndsWith("Scripting.Helpers") == true && !type.IsEnum)
                                {
                                    mod.CustomFilterName = "Helpers";
                                    containsHelpers = true;
                                }
                            }
                        }
                    }

                    var member = new IntellisenseMember(scope.Key, scope.Value);
                    members.Add(member);
                }

                // Common is always offered. Commands and Helpers appear only when at least one
                // member in this scope got that tag.
                filters.Add(new IntellisenseFilter(m => m != null && m.Filter == UsageFilter.None, "Common"));

                if(containsCommands)
                {
                    filters.Add(new IntellisenseFilter(m => m != null && m.CustomFilter == "Commands", "Commands"));
                }

                if (containsHelpers)
                {
                    filters.Add(new IntellisenseFilter(m => m != null && m.CustomFilter == "Helpers", "Helpers"));
                }

                // Referenced types are listed only on request. They are computed once through
                // GetTypeBranch and then reused from the context's PropertyCache under
                // "ReferencedTypes".
                if (!includeNonLoadedTypes)
                {
                    return;
                }

                ICollection<IParsedType> referencedTypes = null;

                if(context.PropertyCache.TryGetValue("ReferencedTypes", out var value) && value is ICollection<IParsedType> types)
                {
                    referencedTypes = types;
                }

                if (referencedTypes == null)
                {
                    context.Namespace.GetTypeBranch(null, context.Location, out _, out referencedTypes);
                }

                context.PropertyCache["ReferencedTypes"] = referencedTypes;

                // Each referenced type is added under the NotLoaded custom filter. Null entries
                // are skipped.
                foreach (var parsedType in referencedTypes)
                {
                    if (parsedType == null)
                    {
                        continue;
                    }

                    var typeMember = new TypeIntellisenseMember(parsedType.Name, parsedType);

                    members.Add(typeMember);
                    typeMember.CustomFilter = "NotLoaded";
                }
            }
        }

        /// <summary>
        /// Offers the ToSelection snippet when a member's value is a document object, or a
        /// single-argument generic enumerable of them. The match is by interface name "IDocObject",
        /// not by type identity.
        /// </summary>
        private class ToSelectionSnippetBuilder : IIntellisenseSnippetBuilder
        {
            public bool TryAddSnippet(IContext context, IIntellisenseInfo info)
            {
                var type = ((info as MemberIntellisenseInfo)?.Type as TypeDerivationContracts.Types.IInstanceType)?.InstanceType as PythonDerivationContracts.Types.IReflectedMemberInfo;

                if (type == null)
                {
                    return false;
                }

                // For methods and properties, the return or property type is tested instead of the
                // member itself.
                var innerType = type.MemberInfo as Type;

                if (type.MemberInfo is System.Reflection.MethodInfo method)
                {
                    innerType = method.ReturnType;
                }

                if (type.MemberInfo is System.Reflection.PropertyInfo prop)
                {
                    innerType = prop.PropertyType;
                }

                if (innerType == null)
                {
                    return false;
                }

                if (innerType.Name == "IDocObject" ||
                    innerType.GetInterfaces().Any(i => i?.Name == "IDocObject"))
                {
                    info.Members?.Add(new SnippetIntellisenseMember(new ToSelection()));
                    return true;
                }

                if (!typeof(System.Collections.IEnumerable).IsAssignableFrom(innerType))
                {
                    return false;
                }

                if (!innerType.IsGenericType)
                {
                    return false;
                }

                Type genericType = null;
                
                // Generic information from the derivation engine is preferred, and it must name
                // exactly one type argument. Otherwise the CLR generic arguments are used when
                // there is exactly one, for example IEnumerable<T> but not Dictionary<K,V>.
                if(type is ReflectedGenericMemberInfo gen)
                {
                    if (gen.GenericTypes?.Count != 1)
                    {
                        return false;
                    }

                    type = gen.GenericTypes.Values.FirstOrDefault() as IReflectedMemberInfo;
                    genericType = type?.MemberInfo as Type;
                }

                if (genericType == null && innerType.GetGenericArguments().Length == 1)
                {
                    genericType = innerType.GetGenericArguments().FirstOrDefault();
                }

                // Open type parameters are rejected, because their interfaces do not show what the
                // collection will actually hold.
                if (genericType == null ||
                    genericType.IsGenericParameter ||
                    (
                    genericType.Name != "IDocObject" &&
                    genericType.GetInterfaces().All(i => i?.Name != "IDocObject")))
                {
                    return false;
                }                

                info.Members?.Add(new SnippetIntellisenseMember(new ToSelection()));
                return true;
            }

            /// <summary>
            /// Wraps the selected expression as Selection.Create(expression). Cancel and complete
            /// need no extra work.
            /// </summary>
            private class ToSelection : CodeSnippet
            {
                public ToSelection() : base("ToSelection", "python", "Selection.Create($selected$)", "Create Selection from selection.",
                    SnippetSurroundType.Selection, null)
                {
                }

                public override void OnCancel()
                {
                    
                }

                public override void OnComplete()
                {
                    
                }
            }
        }

        /// <summary>
        /// Offers a for-loop snippet over a value whose type implements an interface named
        /// "ISelection".
        /// </summary>
        private class SelectionForSnippetBuilder : IIntellisenseSnippetBuilder
        {
            public bool TryAddSnippet(IContext context, IIntellisenseInfo info)
            {
                var type = ((info as MemberIntellisenseInfo)?.Type as PythonDerivationContracts.Types.IReflectedInstanceType)?.Type;

                // A null type makes the comparison yield null, which is not false, so no snippet
                // is offered.
                if (type?.GetInterfaces().All(i => i?.Name != "ISelection") != false)
                {
                    return false;
                }

                // The snippet is also withheld when the editor context does not allow surrounding
                // an intellisense member.
                if (!SnippetHelper.IsValidSurroundType(SnippetSurroundType.IntellisenseMember, context))
                {
                    return false;
                }

                info.Members?.Add(new SnippetIntellisenseMember(new ForSnippet()));
                return true;
            }

            private class ForSnippet : CodeSnippet
            {
                /// <summary>
                /// Expands to "for item in &lt;selection&gt;.Items:" with the loop variable as an
                /// editable placeholder named "name", defaulting to "item".
                /// </summary>
                public ForSnippet() : base("For", "python", "for $name$ in $selected$.Items:\n    $end$",
                    "Surround this expression in an for loop.", SnippetSurroundType.IntellisenseMember, null)
                {
                    Declarations.Add(new SnippetDeclaration("item", "name", null, null));
                }

                public override void OnCancel()
                {

                }

                public override void OnComplete()
                {

                }
            }
        }
    }
}
