/*
 * Builds and holds the IronPython scripting environment for the application's script editor and
 * console. A single shared manager is created on first use. Its constructor makes sure a
 * key-bindings file exists, creates the OblaLioScriptingContext, and adds one IronPythonApiContext
 * for each API version that has an init script. Each per-version context is assembled from that
 * init script, a snippet folder, the API assemblies, add-in command assemblies and any registered
 * proxies. It also gets replacement completion and snippet services and a click handler for smart
 * variables. Proxies registered through the static methods affect only managers built after
 * registration, so RegisterAPIContextProxy clears the shared instance so that the next read of
 * Instance rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Scripting;
using IronPythonScriptingContext.Api;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using INamespace = TypeDerivationContracts.Namespace.INamespace;
using ScriptingContext;
using ScriptingContext.Api;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Types;
using Snippets = ScriptingContext.Snippets;
using IronPythonScriptingContext.Snippets;
using PythonDerivationContracts.Types;
using CodeSnippet = IronPythonScriptingContext.Snippets.CodeSnippet;
using ApiVersion = ScriptingContext.Api.ApiVersion;
using IronPythonScriptingContext.Intellisense;
using IronPythonScriptingContext.Intellisense.Member;
using ScriptingContext.Intellisense;
using IronPythonScriptingContext.Intellisense.Info;
using IronPythonTypeDerivationEngine.Types;
using System.Collections;

namespace Melmedex.HistoryTracking.Managers
{
    /// <summary>
    /// Callers reach the manager through Instance or TempInstance because the constructor is
    /// private. Instance returns the shared manager, while every read of TempInstance builds a new
    /// one that is never stored.
    /// </summary>
    public class ScriptAPIContextManager
    {
        /// <summary>
        /// Offers a "For" surround snippet on a member whose reflected type is a selection. The
        /// type must implement an interface named ISelection and none named ITypedSelection, and
        /// the editor context must allow surrounding a selection.
        /// </summary>
        private class SelectionForSnippetBuilder : Snippets.IIntellisenseSnippetBuilder
        {
            public bool TryAddSnippet(IContext context, IIntellisenseInfo info)
            {
                // Both casts use 'as', so an info that is not a MemberIntellisenseInfo, or a type
                // that is not an IReflectedInstanceType, gives null and no snippet.
                IReflectedInstanceType type = (info as MemberIntellisenseInfo)?.Type as IReflectedInstanceType;
                if (type == null)
                {
                    return false;
                }
                // Interfaces are matched by simple name only, so an ISelection from any namespace
                // counts. A type implementing both ISelection and ITypedSelection is rejected by
                // the Any. A type with no interfaces makes All true and is also rejected.
                Type[] interfaces = type.Type?.GetInterfaces();
                if (interfaces == null || (interfaces.Any((Type i) => i.Name == "ITypedSelection") ||
                                           interfaces.All((Type i) => i?.Name != "ISelection")))
                {
                    return false;
                }
                // This check runs after the type checks, so the surround-type test is reached only
                // for types that already qualify.
                if (!SnippetHelper.IsValidSurroundType(Snippets.SnippetSurroundType.SurroundsSelection, context))
                {
                    return false;
                }
                // If Members is null, nothing is added, but the method still returns true.
                info.Members?.Add(new SnippetIntellisenseMember(new ForSnippet()));
                return true;
            }

            /// <summary>
            /// Surround template in which $selected$ is the selected expression and $name$ is the
            /// loop variable. The declaration pairs "item" with the "name" placeholder. For a
            /// selected expression sel and the name item, the body reads "for item in sel.Items:"
            /// followed by an indented line holding $end$.
            /// </summary>
            private class ForSnippet : CodeSnippet
            {
                public ForSnippet() : base("For", "python", "for $name$ in $selected$.Items:\n    $end$",
                    "Surround this expression in an for loop.", Snippets.SnippetSurroundType.SurroundsSelection, null)
                {
                    Declarations.Add(new SnippetDeclaration("item", "name", null, null));
                }

                /// <summary>
                /// Both hooks are left empty, so inserting the template text is the snippet's whole
                /// effect.
                /// </summary>
                public override void OnCancel()
                {
                }

                public override void OnComplete()
                {
                }
            }
        }

        /// <summary>
        /// Replaces the built-in scope provider. It lists the keywords and the names in scope at
        /// the caret, and in line contexts it tags types in command and helper namespaces so that
        /// they get their own filter tabs. On request, it also lists referenced types that are not
        /// loaded and caches that list on the context.
        /// </summary>
        private class OblaLioScopeProvider : IScopeProvider
        {
            public void GetScopeMembers(IContext context, IEnumerable<IIntellisenseMember> keywords,
                bool includeNonLoadedTypes, out IList<IIntellisenseMember> members,
                out IList<IIntellisenseFilter> filters)
            {
                // Both outputs are assigned before any early return, so callers always get
                // non-null lists. If the scope lookup fails, those lists hold only the keywords.
                members = new List<IIntellisenseMember>();
                filters = new List<IIntellisenseFilter>();
                // Keywords are added first, so they come before the scope names in the list.
                foreach (IIntellisenseMember keyword in keywords)
                {
                    members.Add(keyword);
                }

                // A null context makes the scope null, and the method then returns with only
                // keywords and no filters.
                IDictionary<string, ITypeProxy> namespaceScope =
                    context?.Namespace.GetScope(context.Location, true);
                if (namespaceScope == null)
                {
                    return;
                }

                // These flags make sure a Commands or Helpers filter tab is added only when at
                // least one entry received that tag.
                bool hasCommands = false;
                bool hasHelpers = false;
                foreach (KeyValuePair<string, ITypeProxy> key in namespaceScope)
                {
                    // Entries with a null name or null proxy are skipped entirely and are not
                    // listed.
                    if (key.Key == null || key.Value == null)
                    {
                        continue;
                    }

                    // Tagging applies only to TypeProxy values that resolve to reflected member
                    // info, and only in Line or LogicalLine contexts. Other entries are still
                    // listed below, just without a tag.
                    if (key.Value is TypeProxy tProxy)
                    {
                        if (tProxy.Resolve() is PythonDerivationContracts.Types.IReflectedMemberInfo memberInfo)
                        {
                            if (context.ContextType == ContextType.Line ||
                                context.ContextType == ContextType.LogicalLine)
                            {
                                // The namespace test is a suffix match. A type in
                                // "X.Scripting.Commands" is tagged, while one in
                                // "X.Scripting.CommandsExtra" is not. A type without a namespace
                                // gives a null bool, which GetValueOrDefault turns into false.
                                // Enums are excluded even when they live in the namespace.
                                if (memberInfo.MemberInfo is Type type &&
                                    (type.Namespace?.EndsWith("Scripting.Commands")).GetValueOrDefault() &&
                                    !type.IsEnum)
                                {
                                    tProxy.CustomFilterName = "Commands";
                                    hasCommands = true;
                                }

                                // This check is independent of the one above, but no namespace can
                                // end with both suffixes, so at most one tag applies.
                                if (memberInfo.MemberInfo is Type type2 &&
                                    (type2.Namespace?.EndsWith("Scripting.Helpers")).GetValueOrDefault() &&
                                    !type2.IsEnum)
                                {
                                    tProxy.CustomFilterName = "Helpers";
                                    hasHelpers = true;
                                }
                            }
                        }
                    }

                    // Every non-null entry is added, whether or not it was tagged.
                    var member = new IntellisenseMember(key.Key, key.Value);
                    members.Add(member);
                }

                // The Common filter is always present once the scope is found. Each filter
                // predicate guards against null members.
                filters.Add(new IntellisenseFilter(m => m != null && m.Filter == UsageFilter.Common, "Common"));
                if (hasCommands)
                {
                    filters.Add(
                        new IntellisenseFilter(m => m != null && m.CustomFilter == "Commands", "Commands"));
                }

                if (hasHelpers)
                {
                    filters.Add(new IntellisenseFilter(m => m != null && m.CustomFilter == "Helpers", "Helpers"));
                }

                // The not-loaded type list is cached in the context's PropertyCache under
                // "ReferencedTypes". A missing entry, or one of another type, triggers
                // GetTypeBranch. The result is then written back, so later calls on the same
                // context reuse it without recomputing.
                if (includeNonLoadedTypes)
                {
                    ICollection<IParsedType> value = null;

                    if (context.PropertyCache.TryGetValue("ReferencedTypes", out var value2) &&
                        value2 is ICollection<IParsedType>)
                    {
                        value = (ICollection<IParsedType>)value2;
                    }

                    if (value == null)
                    {
                        context.Namespace.GetTypeBranch(null, context.Location, out _, out value);
                    }

                    context.PropertyCache["ReferencedTypes"] = value;
                    // Null items are skipped. Each remaining type becomes a member tagged
                    // "NotLoaded", and the tag is set after the member has been added to the list.
                    foreach (IParsedType item in value)
                    {
                        if (item != null)
                        {
                            var intellisenseMember = new TypeIntellisenseMember(item.Name, item, false, true);
                            members.Add(intellisenseMember);
                            intellisenseMember.CustomFilter = "NotLoaded";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Offers the ToSelection expansion on an expression whose type is IDocObject or implements
        /// it. It also offers it on a generic enumerable whose single element type does.
        /// </summary>
        private class ToSelectionSnippetBuilder : Snippets.IIntellisenseSnippetBuilder
        {
            public bool TryAddSnippet(IContext context, IIntellisenseInfo info)
            {
                // Requires the info's type to be an IInstanceType whose InstanceType is reflected
                // member info. Anything else gives no snippet.
                if (!(((info as MemberIntellisenseInfo)?.Type as IInstanceType)?.InstanceType is IReflectedMemberInfo
                    type))
                {
                    return false;
                }

                // The type to test is taken from the member itself when it is a Type, from the
                // return type for a method, and from the property type for a property. Any other
                // member kind, such as a field, leaves baseType null and is rejected.
                Type baseType = type.MemberInfo as Type;
                if (type.MemberInfo is MethodInfo method)
                {
                    baseType = method.ReturnType;
                }

                if (type.MemberInfo is PropertyInfo prop)
                {
                    baseType = prop.PropertyType;
                }

                if (baseType == null)
                {
                    return false;
                }

                // A direct match is checked before the collection case. For example, a method
                // returning IDocObject, or a class implementing it, gets the snippet at once.
                if (baseType.Name == "IDocObject" || baseType.GetInterfaces().Any(i => i?.Name == "IDocObject"))
                {
                    info.Members?.Add(new SnippetIntellisenseMember(new ToSelection()));
                    return true;
                }

                // Apart from that direct match, only generic enumerables continue. Arrays are not
                // generic types, so X[] is rejected here even if X implements IDocObject.
                if (!typeof(IEnumerable).IsAssignableFrom(baseType) || !baseType.IsGenericType)
                {
                    return false;
                }

                Type innerType = null;
                // When the derivation engine recorded generic arguments, exactly one is required.
                // Its reflected Type becomes the element type, and 'type' is reassigned in the
                // process. If that lookup yields no Type, the reflection fallback below is tried.
                if (type is ReflectedGenericMemberInfo genericInfo)
                {
                    if (genericInfo.GenericTypes?.Count != 1)
                    {
                        return false;
                    }

                    type = genericInfo.GenericTypes.Values.FirstOrDefault() as IReflectedMemberInfo;
                    innerType = type?.MemberInfo as Type;
                }

                // The fallback uses the CLR generic arguments only when there is exactly one. For
                // example, List<X> gives X, but a two-argument type such as Dictionary<K,V> leaves
                // innerType null and is rejected.
                if (innerType == null && baseType.GetGenericArguments().Length == 1)
                {
                    innerType = baseType.GetGenericArguments().FirstOrDefault();
                }

                // Because && binds tighter than ||, the snippet is refused when the element type
                // is null or an open generic parameter. It is also refused when the element type
                // is neither named IDocObject nor implements an interface of that name.
                if (innerType == null || innerType.IsGenericParameter || innerType.Name != "IDocObject" &&
                    innerType.GetInterfaces().All(i => i?.Name != "IDocObject"))
                {
                    return false;
                }

                info.Members?.Add(new SnippetIntellisenseMember(new ToSelection()));
                return true;
            }

            /// <summary>
            /// Expansion snippet that wraps the expression in a call, so that "objs" becomes
            /// "Selection.Create(objs)". Its cancel and complete hooks do nothing.
            /// </summary>
            private class ToSelection : CodeSnippet
            {
                public ToSelection() : base("ToSelection", "python", "Selection.Create($selected$)",
                    "Create Selection from selection.", Snippets.SnippetSurroundType.Expansion, null)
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
        /// Registered as each API context's identifier click handler. It reacts only to
        /// smart-variable identifiers, looking the name up in the session's script object manager
        /// and opening the edit UI for it.
        /// </summary>
        private class ClickHandler : IIdentifierClickHandler, IService
        {
            public void Handle(IdentifierType type, string name)
            {
                // All other identifier kinds are ignored.
                if (type != IdentifierType.SmartVariable)
                {
                    return;
                }

                // A name with no script object, or one whose object is not an
                // IScriptSmartVariable, ends the click silently.
                if (!(OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetScriptObject(
                    name) is IScriptSmartVariable scriptSmartVariable))
                {
                    return;
                }

                BeginEditSmartVariableHandler(scriptSmartVariable);
            }

            /// <summary>
            /// Opens the editor with an empty title string.
            /// </summary>
            private static void BeginEditSmartVariableHandler(IScriptSmartVariable smartVariable)
            {
                OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptUiAdapter
                    .BeginEditSmartVariableHandler(smartVariable, "");
            }

            private static void BeginEditSmartVariableHandler(ISmartVariable smartVariable, string title)
            {
                OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptUiAdapter
                    .BeginEditSmartVariableHandler(smartVariable, title);
            }
        }

        /// <summary>
        /// Maps each API version to the API assembly returned for it by GetApiAssemblies. Each
        /// rebuild of that version overwrites the entry.
        /// </summary>
        private readonly Dictionary<int, Assembly> _coreAssemblies = new Dictionary<int, Assembly>();
        /// <summary>
        /// Set lazily by Instance and reset to null by RegisterAPIContextProxy, which forces a
        /// rebuild on the next read.
        /// </summary>
        private static ScriptAPIContextManager _instance;

        /// <summary>
        /// Assigned once, at the end of the constructor, after every API context has been added.
        /// </summary>
        public OblaLioScriptingContext Context { get; }

        /// <summary>
        /// Each read runs the full constructor, rebuilding every API context and possibly writing a
        /// temporary bindings file. The result is not cached.
        /// </summary>
        public static ScriptAPIContextManager TempInstance => new ScriptAPIContextManager();


        /// <summary>
        /// If the constructor throws, _instance stays null, so the next read tries to build the
        /// manager again.
        /// </summary>
        public static ScriptAPIContextManager Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                return _instance = new ScriptAPIContextManager();
            }
        }

        /// <summary>
        /// Static, so registrations outlive instance resets. Each list keeps registration order,
        /// and registering the same proxy twice adds it twice.
        /// </summary>
        private static readonly IDictionary<int, ICollection<IScriptAPIContextProxy>> _proxies =
            new Dictionary<int, ICollection<IScriptAPIContextProxy>>();

        /// <summary>
        /// Default editor key bindings, written out only when no bindings file exists. Each entry
        /// pairs a command with a key and modifiers, and Key None means the command has no
        /// shortcut. The optional Type limits a binding to documents or to the line console. This
        /// is how Ctrl+W can close the console in one and the document in the other, and Ctrl+N can
        /// open a new console or a new document.
        /// </summary>
        private static string KeyBindings => @"<?xml version=""1.0""?>
<ArrayOfCommandBinding xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <CommandBinding>
    <CommandName>Backspace</CommandName>
    <Key>Back</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>Backspace</CommandName>
    <Key>Back</Key>
    <ModifierKeys>Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>BackspaceToPreviousWord</CommandName>
    <Key>Back</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CancelMacroRecording</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>Capitalize</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CloseConsole</CommandName>
    <Key>W</Key>
    <ModifierKeys>Control</ModifierKeys>
    <Type>Line</Type>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CloseDocument</CommandName>
    <Key>W</Key>
    <ModifierKeys>Control</ModifierKeys>
    <Type>Document</Type>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CodeBlockSelectionContract</CommandName>
    <Key>Subtract</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CodeBlockSelectionExpand</CommandName>
    <Key>Add</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CollapseToDefinitions</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CommentLines</CommandName>
    <Key>K</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ConvertSpacesToTabs</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ConvertTabsToSpaces</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CopyAndAppendToClipboard</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CopyToClipboard</CommandName>
    <Key>Insert</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CopyToClipboard</CommandName>
    <Key>C</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CopyWithMetaData</CommandName>
    <Key>C</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CutAndAppendToClipboard</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CutLineToClipboard</CommandName>
    <Key>L</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CutToClipboard</CommandName>
    <Key>Delete</Key>
    <ModifierKeys>Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>CutToClipboard</CommandName>
    <Key>X</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>DebugScript</CommandName>
    <Key>F5</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>Delete</CommandName>
    <Key>Delete</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>DeleteBlankLines</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>DeleteHorizontalWhitespace</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>DeleteLine</CommandName>
    <Key>L</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>DeleteToLineEnd</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>DeleteToLineStart</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>DeleteToNextWord</CommandName>
    <Key>Delete</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>DuplicateLine</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>Find</CommandName>
    <Key>F</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>FormatDocument</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>FormatSelection</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>HideSelection</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>IncrementalSearch</CommandName>
    <Key>I</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>Indent</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>InsertLineBreak</CommandName>
    <Key>Return</Key>
    <ModifierKeys>None</ModifierKeys>
    <Type>Document</Type>
  </CommandBinding>
  <CommandBinding>
    <CommandName>InsertLineBreak</CommandName>
    <Key>Return</Key>
    <ModifierKeys>Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>InsertSelection</CommandName>
    <Key>I</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>InsertTabStopOrIndent</CommandName>
    <Key>Tab</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MakeLowercase</CommandName>
    <Key>U</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MakeUppercase</CommandName>
    <Key>U</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveDown</CommandName>
    <Key>Down</Key>
    <ModifierKeys>None</ModifierKeys>
    <Type>Document</Type>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveLeft</CommandName>
    <Key>Left</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MovePageDown</CommandName>
    <Key>Next</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MovePageUp</CommandName>
    <Key>Prior</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveRight</CommandName>
    <Key>Right</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveSelectedLinesDown</CommandName>
    <Key>Down</Key>
    <ModifierKeys>Alt</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveSelectedLinesUp</CommandName>
    <Key>Up</Key>
    <ModifierKeys>Alt</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveToDocumentEnd</CommandName>
    <Key>End</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveToDocumentStart</CommandName>
    <Key>Home</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveToLineEnd</CommandName>
    <Key>End</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveToLineStart</CommandName>
    <Key>Home</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveToLineStartAfterIndentation</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveToMatchingBracket</CommandName>
    <Key>Oem6</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveToNextLineStartAfterIndentation</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveToNextWord</CommandName>
    <Key>Right</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveToPreviousLineStartAfterIndentation</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveToPreviousWord</CommandName>
    <Key>Left</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveToVisibleBottom</CommandName>
    <Key>Next</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveToVisibleTop</CommandName>
    <Key>Prior</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>MoveUp</CommandName>
    <Key>Up</Key>
    <ModifierKeys>None</ModifierKeys>
    <Type>Document</Type>
  </CommandBinding>
  <CommandBinding>
    <CommandName>NewDocument</CommandName>
    <Key>N</Key>
    <ModifierKeys>Control</ModifierKeys>
    <Type>Document</Type>
  </CommandBinding>
  <CommandBinding>
    <CommandName>NewConsole</CommandName>
    <Key>N</Key>
    <ModifierKeys>Control</ModifierKeys>
    <Type>Line</Type>
  </CommandBinding>
  <CommandBinding>
    <CommandName>OpenLineAbove</CommandName>
    <Key>Return</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>OpenLineBelow</CommandName>
    <Key>Return</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
      <CommandName>OpenFile</CommandName>
      <Key>O</Key>
      <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>Outdent</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>PasteFromClipboard</CommandName>
    <Key>V</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>PasteFromClipboard</CommandName>
    <Key>Insert</Key>
    <ModifierKeys>Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>PauseResumeMacroRecording</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>PlayScript</CommandName>
    <Key>F5</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>Redo</CommandName>
    <Key>Y</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>Redo</CommandName>
    <Key>Z</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>RemoveTabStopOrOutdent</CommandName>
    <Key>Tab</Key>
    <ModifierKeys>Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>Replace</CommandName>
    <Key>H</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>RequestIntelliPromptAutoComplete</CommandName>
    <Key>Space</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>RequestIntelliPromptCompletionSession</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>RequestIntelliPromptInsertSnippetSession</CommandName>
    <Key>Insert</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>RequestIntelliPromptParameterInfoSession</CommandName>
    <Key>Space</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>RequestIntelliPromptQuickInfoSession</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>RequestIntelliPromptSurroundWithSession</CommandName>
    <Key>Insert</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ReverseIncrementalSearch</CommandName>
    <Key>I</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>RunMacro</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>Save</CommandName>
    <Key>S</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SaveAll</CommandName>
    <Key>S</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SaveAs</CommandName>
    <Key>S</Key>
    <ModifierKeys>Alt</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ScrollDown</CommandName>
    <Key>Down</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ScrollLeft</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ScrollLineToVisibleBottom</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ScrollLineToVisibleMiddle</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ScrollLineToVisibleTop</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ScrollPageDown</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ScrollPageUp</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ScrollRight</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ScrollToDocumentEnd</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ScrollToDocumentStart</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ScrollUp</CommandName>
    <Key>Up</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectAll</CommandName>
    <Key>A</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectBlockDown</CommandName>
    <Key>Down</Key>
    <ModifierKeys>Alt Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectBlockLeft</CommandName>
    <Key>Left</Key>
    <ModifierKeys>Alt Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectBlockRight</CommandName>
    <Key>Right</Key>
    <ModifierKeys>Alt Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectBlockToNextWord</CommandName>
    <Key>Right</Key>
    <ModifierKeys>Alt Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectBlockToPreviousWord</CommandName>
    <Key>Left</Key>
    <ModifierKeys>Alt Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectBlockUp</CommandName>
    <Key>Up</Key>
    <ModifierKeys>Alt Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectDown</CommandName>
    <Key>Down</Key>
    <ModifierKeys>Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectLeft</CommandName>
    <Key>Left</Key>
    <ModifierKeys>Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectPageDown</CommandName>
    <Key>Next</Key>
    <ModifierKeys>Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectPageUp</CommandName>
    <Key>Prior</Key>
    <ModifierKeys>Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectRight</CommandName>
    <Key>Right</Key>
    <ModifierKeys>Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectToDocumentEnd</CommandName>
    <Key>End</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectToDocumentStart</CommandName>
    <Key>Home</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectToLineEnd</CommandName>
    <Key>End</Key>
    <ModifierKeys>Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectToLineStart</CommandName>
    <Key>Home</Key>
    <ModifierKeys>Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectToLineStartAfterIndentation</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectToMatchingBracket</CommandName>
    <Key>Oem6</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectToNextWord</CommandName>
    <Key>Right</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectToPreviousWord</CommandName>
    <Key>Left</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectToVisibleBottom</CommandName>
    <Key>Next</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectToVisibleTop</CommandName>
    <Key>Prior</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectUp</CommandName>
    <Key>Up</Key>
    <ModifierKeys>Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>SelectWord</CommandName>
    <Key>W</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>StartAutomaticOutlining</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>Step</CommandName>
    <Key>F10</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>StepInto</CommandName>
    <Key>F11</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>StepOutOf</CommandName>
    <Key>F11</Key>
    <ModifierKeys>Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>Stop</CommandName>
    <Key>Escape</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>StopHidingCurrent</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>StopOutlining</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>TabifySelectedLines</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ToggleAllOutliningExpansion</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ToggleCharacterCasing</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ToggleMacroRecording</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ToggleOutliningExpansion</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>ToggleOverwriteMode</CommandName>
    <Key>Insert</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>TransposeCharacters</CommandName>
    <Key>T</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>TransposeLines</CommandName>
    <Key>T</Key>
    <ModifierKeys>Alt Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>TransposeWords</CommandName>
    <Key>T</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>TrimAllTrailingWhitespace</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>TrimTrailingWhitespace</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>UncommentLines</CommandName>
    <Key>K</Key>
    <ModifierKeys>Control Shift</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>Undo</CommandName>
    <Key>Z</Key>
    <ModifierKeys>Control</ModifierKeys>
  </CommandBinding>
  <CommandBinding>
    <CommandName>UntabifySelectedLines</CommandName>
    <Key>None</Key>
    <ModifierKeys>None</ModifierKeys>
  </CommandBinding>
</ArrayOfCommandBinding>
";

        /// <summary>
        /// Holds the most recent registration, because each call to
        /// RegisterHistoryTrackContextProxy replaces the previous value.
        /// </summary>
        public static IHistoryTrackContextProxy HistoryTrackContextProxy { get; private set; }

        public static ISmartVariableContextProxy SmartVariableContextProxy { get; private set; }

        /// <summary>
        /// No check is made, so a null proxy clears the property.
        /// </summary>
        public static void RegisterHistoryTrackContextProxy(IHistoryTrackContextProxy proxy)
        {
            HistoryTrackContextProxy = proxy;
        }

        /// <summary>
        /// Publishes a proxy's smart-variable types, name redirect and custom characteristics to
        /// the session's script object helpers and manager. The proxy itself must be non-null,
        /// because its members are read unconditionally.
        /// </summary>
        public static void RegisterSmartVariableContextProxy(ISmartVariableContextProxy proxy)
        {
            // A null type map skips type registration only. The name redirect and the
            // characteristics are still processed below.
            if (proxy.SmartVariableTypeMap != null)
            {
                foreach (Type key in proxy.SmartVariableTypeMap.Keys)
                {
                    OblaLio.Commands.ScriptObject.ScriptObjectHelper.SupportedSmartVariableTypesOrdered.Add(key);
                    // A type with no entry in the name map is registered under the name "Custom".
                    // Every key is also appended to the ordered list, in map order.
                    if (!proxy.SmartVariableTypeNameMap.TryGetValue(key, out var value))
                    {
                        value = "Custom";
                    }

                    OblaLio.Commands.ScriptObject.ScriptObjectHelper.SupportedSmartVariableTypes.Add(value, key);
                }
            }

            // The redirect is added on every call, regardless of whether the type map was present.
            OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.AddNameRedirect(proxy
                .NameRedirect);
            if (proxy.Characteristics != null)
            {
                foreach (ICustomRefineCharacteristic characteristic in proxy.Characteristics)
                {
                    global::OblaLio.Commands.ScriptObject.V2.ScriptObjectSerializer.AddCustomCharacteristic(
                        characteristic);
                    // Only the characteristic's direct base class is examined. If it is generic
                    // with one argument, that argument is the target type. For example, a class
                    // deriving from Base<Foo> targets Foo. Other characteristics are still added
                    // to the serializer but are not registered as refinements or searches.
                    Type baseType = characteristic.GetType().BaseType;
                    if (baseType.IsGenericType && baseType.GetGenericArguments().Length == 1)
                    {
                        Type type = baseType.GetGenericArguments()[0];
                        if (characteristic is IRefineCharacteristic refineCharacteristic)
                        {
                            OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager
                                .AddExternalRefinement(refineCharacteristic, type);
                        }

                        // This check is independent of the refine check, so a characteristic
                        // implementing both interfaces is registered both ways for the same type.
                        if (characteristic is ISearchCharacteristic searchCharacteristic)
                        {
                            OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager
                                .AddExternalSearch(searchCharacteristic, type);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the shared manager first, so the next read of Instance rebuilds it with these
        /// proxies. Max throws on an empty map, which leaves the instance cleared and nothing
        /// registered. With keys {17, 18}, MaxApiOverride becomes 18 and each proxy is appended to
        /// its version's list.
        /// </summary>
        public static void RegisterAPIContextProxy(Dictionary<int, IScriptAPIContextProxy> proxyMap)
        {
            _instance = null;
            ScriptHelper.MaxApiOverride = proxyMap.Keys.Max();
            foreach (KeyValuePair<int, IScriptAPIContextProxy> item in proxyMap)
            {
                var key = item.Key;
                IScriptAPIContextProxy value = item.Value;
                if (!_proxies.TryGetValue(key, out var value2))
                {
                    value2 = (_proxies[key] = new List<IScriptAPIContextProxy>());
                }

                value2.Add(value);
            }
        }

        /// <summary>
        /// Passes the manager straight to the session's scripting context without touching this
        /// class's state.
        /// </summary>
        public static void RegisterExternalSyncManager(OblaLio.IExternalSyncManager manager)
        {
            OblaLio.UserInterface.Session.Current.ScriptingContext.RegisterExternalSyncManager(manager);
        }

        /// <summary>
        /// Reading Instance here builds the manager if needed. The search returns the first context
        /// whose version equals id. If none matches, for example because that version had no init
        /// script and was skipped, the context's DefaultApiContext is returned instead.
        /// </summary>
        public static IApiContext GetContext(int id)
        {
            var version = new ApiVersion(id);
            IApiContext apiContext =
                 Instance.Context.ApiContexts.FirstOrDefault(c => c.Version?.Equals(version) ?? false);
            return apiContext ?? Instance.Context.DefaultApiContext;
        }

        /// <summary>
        /// Looks first in the Scripting subfolder of the executable folder. For api 18 that is
        /// "Scripting\UtilitiesOnLoadV18.py". If that file is absent, it returns
        /// "UtilitiesOnLoadV18.py" in the executable folder itself, without checking whether it
        /// exists; CreateApiContext makes that check.
        /// </summary>
        private static string GetInitFilePath(int api)
        {
            string text = Path.Combine(OblaLio.UserInterface.Session.Current.ScriptingContext.ExecutableFolder,
                string.Format("Scripting\\UtilitiesOnLoadV{0}.py", api));
            if (File.Exists(text))
            {
                return text;
            }

            text = Path.Combine(OblaLio.UserInterface.Session.Current.ScriptingContext.ExecutableFolder,
                $"UtilitiesOnLoadV{api}.py");
            return text;
        }

        private ScriptAPIContextManager()
        {
            // The library path is optional. When it is missing, the list stays empty, and this
            // same list is passed as the search paths for every version.
            string libraryPath = ScriptLocationHelper.GetLibraryPath()?.FullName;
            var libraryPaths = new List<string>();
            if (!string.IsNullOrEmpty(libraryPath))
            {
                libraryPaths.Add(libraryPath);
            }

            // A missing bindings file is replaced by a temp file filled with KeyBindings.
            // GetTempFileName creates an empty file, which WriteAllText then overwrites.
            FileInfo fileInfo = ScriptLocationHelper.GetBindingsFile();
            var usesTempBindings = false;
            if (!fileInfo.Exists)
            {
                usesTempBindings = true;
                fileInfo = new FileInfo(Path.GetTempFileName());
                File.WriteAllText(fileInfo.FullName, KeyBindings);
            }

            var oblaLioScriptingContext = new OblaLioScriptingContext(fileInfo?.FullName,
                ApplicationHelper.Instance.MainForm, libraryPath);
            // The temp bindings file is deleted right after OblaLioScriptingContext is built.
            // Anything that needs that path must read it inside the constructor.
            if (usesTempBindings)
            {
                fileInfo.Delete();
            }

            // The loop covers MinApiVersion to MaxApiVersion inclusive, and the upper bound is
            // read once. Versions without an init script are skipped. Only the maxApiVersion
            // context is added with true, so if min is 16 and max is 18 and only V17 exists, no
            // context is added with true.
            int maxApiVersion = ScriptHelper.MaxApiVersion;
            for (var apiVersion = ScriptHelper.MinApiVersion; apiVersion <= maxApiVersion; apiVersion++)
            {
                IApiContext apiContext = CreateApiContext(apiVersion, libraryPaths);
                if (apiContext != null)
                {
                    oblaLioScriptingContext.AddApiContext(apiContext, apiVersion == maxApiVersion);
                }
            }

            // Comments are added only when the helper returns a non-empty path.
            string commentsPath = ScriptLocationHelper.GetCommentsPath()?.FullName;
            if (!string.IsNullOrEmpty(commentsPath))
            {
                oblaLioScriptingContext.AddCommentPath(commentsPath);
            }

            Context = oblaLioScriptingContext;
        }

        /// <summary>
        /// Reads the shared registration map. An unknown version gets a fresh empty list that is
        /// not stored, so adding to it registers nothing. A known version returns the live list.
        /// </summary>
        public ICollection<IScriptAPIContextProxy> GetProxies(int version)
        {
            _proxies.TryGetValue(version, out ICollection<IScriptAPIContextProxy> value);
            return value ?? new List<IScriptAPIContextProxy>();
        }

        /// <summary>
        /// Builds one version's IronPython context from its init script, snippets, API and add-in
        /// assemblies and registered proxies. It then swaps in this class's completion, snippet and
        /// click services.
        /// </summary>
        private IApiContext CreateApiContext(int version, List<string> searchPaths)
        {
            string initFilePath = GetInitFilePath(version);
            // Returning null tells the constructor to skip this version entirely.
            if (!File.Exists(initFilePath))
            {
                return null;
            }

            string script = File.ReadAllText(initFilePath);
            // Snippets come from the version's folder, using both its subfolders and its files. A
            // missing folder, or any exception while building the container, falls back to an
            // empty container so the version still loads.
            DirectoryInfo snippetsPath = ScriptLocationHelper.GetSnippetsPath(version);
            Snippets.SnippetContainer snippets;
            try
            {
                snippets = snippetsPath != null && snippetsPath.Exists
                    ? new Snippets.SnippetContainer(snippetsPath.GetDirectories(), snippetsPath.GetFiles(), "python")
                    : new Snippets.SnippetContainer(new List<DirectoryInfo>(), new List<FileInfo>(), "python");
            }
            catch
            {
                snippets = new Snippets.SnippetContainer(new List<DirectoryInfo>(), new List<FileInfo>(), "python");
            }

            // The API assembly and the commands assembly always head the assembly list, and
            // everything else is appended after them.
            OblaLio.UserInterface.Session.Current.ScriptingContext.GetApiAssemblies(version,
                out Assembly apiAssembly, out Assembly apiCommandsAssembly, out IDescriptionResolver descriptionResolver);
            _coreAssemblies[version] = apiAssembly;
            var assemblies = new List<Assembly>
            {
                apiAssembly,
                apiCommandsAssembly
            };
            ICollection<APICommandInfo> value = null;
            // A null add-in table, or one with no entry for this version, leaves the script
            // untouched. Otherwise, each add-in's assembly files are loaded, and any load failure
            // propagates out of the constructor. Each add-in also adds an import line, so
            // CommandNamespace "A.Cmd" with AddinNamespace "cmd" appends "import A.Cmd as cmd".
            if (OblaLio.UserInterface.Session.Current.ScriptingContext.APICommandInfos?.TryGetValue(version,
                    out value) ?? false)
            {
                var stringBuilder = new StringBuilder(script);
                foreach (APICommandInfo item in value)
                {
                    foreach (string assembly in item.Assemblies)
                    {
                        assemblies.Add(Assembly.LoadFile(assembly));
                    }

                    // Ending the current line first makes sure the import starts on its own line
                    // even when the script has no trailing newline.
                    stringBuilder.AppendLine();
                    stringBuilder.AppendLine($"import {item.CommandNamespace} as {item.AddinNamespace}");
                }

                script = stringBuilder.ToString();
            }

            string documentHeader = null;
            string consoleHeader = null;
            // Proxies are applied in registration order. Their assemblies and init scripts are
            // appended in that order, each script after a newline. The first non-null header wins,
            // so if P1 returns null and P2 returns "X", "X" is used.
            if (_proxies.TryGetValue(version, out ICollection<IScriptAPIContextProxy> value2))
            {
                foreach (IScriptAPIContextProxy item2 in value2)
                {
                    assemblies.AddRange(item2.GetAssemblies());
                    script = script + "\n" + item2.GetInitializeScript();
                    documentHeader = documentHeader ?? item2.GetDocumentHeader();
                    consoleHeader = consoleHeader ?? item2.GetConsoleHeader();
                }
            }

            // The fallback headers for version 18 are "Python Script, API Version = V18\n" and
            // "Python Interpreter, API = V18". The interpolated string.Empty adds nothing.
            var ironPythonApiContext = new IronPythonApiContext(new ApiVersion(version), searchPaths, assemblies,
                script, snippets,
                documentHeader ?? $"Python Script, API Version = V{version.ToString()}{string.Empty}\n",
                consoleHeader ?? $"Python Interpreter, API = V{version.ToString()}{string.Empty}");
            // The explicit cast requires the resolver to implement IService, and a null resolver
            // passes the cast unchanged.
            ironPythonApiContext.ServiceProvider.RegisterService(typeof(IDescriptionResolver), (IService)descriptionResolver);
            // Each API context gets its own ClickHandler, though all handlers act on the current
            // session.
            ironPythonApiContext.ServiceProvider.RegisterService(typeof(IIdentifierClickHandler),
                new ClickHandler());
            // The built-in scope provider is removed before OblaLioScopeProvider is registered,
            // so completion lists come only from the replacement.
            ironPythonApiContext.ServiceProvider.UnRegisterService(ironPythonApiContext.ServiceProvider
                .RequestService<IScopeProvider>());
            ironPythonApiContext.ServiceProvider.RegisterService(new OblaLioScopeProvider());
            // Snippet builders are appended after any existing ones, ToSelection before For. A
            // missing provider or a null builder list skips both silently.
            IIntellisenseProvider intellisenseProvider = ironPythonApiContext.ServiceProvider
                .RequestService<IIntellisenseProvider>();
            intellisenseProvider?.SnippetBuilders?.Add(new ToSelectionSnippetBuilder());
            intellisenseProvider?.SnippetBuilders?.Add(new SelectionForSnippetBuilder());
            // The context is returned to the constructor, which adds it to the scripting context.
            return ironPythonApiContext;
        }
    }
}
