/*
 * Represents one completion entry for a type-like member. The constructor swaps in the class type
 * when one exists, then picks the image, documentation, usage filter and custom filter from the
 * kind of type. On completion, only reflected .NET types cause edits, and all of them go through
 * editor commands. A type already in scope gets only its appended name and, if generic, an opening
 * bracket. A type not in scope also gets a "from namespace import Name" line at the end of the
 * imports, aliased through a snippet when the name is taken, before the name is typed back at the
 * start location. OnComplete may switch off _makeInstance, so that flag is per-instance mutable
 * state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Scripting;
using ScriptingContext.Intellisense;
using ScriptFoundation.Commands;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using SourceSpan = ScriptFoundation.Source.SourceSpan;
using IronPythonScriptingContext.HelperTypes;
using IronPythonScriptingContext.Snippets;
using PythonDerivationContracts.Types;
using ScriptingContext.Snippets;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.HelperTypes;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using IronPythonTypeDerivationEngine.HelperTypes;

namespace IronPythonScriptingContext.Intellisense.Member
{
	/// <summary>
	/// Represents a IronPython type.
	/// </summary>
	public class TypeIntellisenseMember : IIntellisenseMember
	{
		/// <summary>
		/// An IPythonType whose name appears here gets the Declaration filter, while other Python
		/// types keep Code.
		/// </summary>
		private readonly List<string> _commandBuiltIns = new List<string>
		   {
			   "bool",
			   "complex",
			   "dict",
			   "file",
			   "float",
			   "frozenset",
			   "int",
			   "list",
			   "long",
			   "object",
			   "set",
			   "str",
			   "tuple",
			   "type"
		   };
		private readonly string _appendName;
		private readonly bool _isLoaded;
		private readonly IParsedType _type;
		private bool _makeInstance;

		/// <summary>
		/// Initialize a new instance of the <see cref="TypeIntellisenseMember"/>
		/// </summary>
		/// <param name="name">The name of the member</param>
		/// <param name="type">The type the member represents</param>
		/// <param name="isLoaded">Whether or not the member is already in scope</param>
		/// <param name="makeInstance">Whether or not the member should be turned into an instance</param>
		/// <param name="appendName">A name to append to the end of the select member</param>
		public TypeIntellisenseMember(string name, IParsedType type, bool isLoaded = true, bool makeInstance = false, string appendName = null)
		{
			// The incoming type is replaced by its class type whenever TypeHelpers returns one,
			// and every later step uses that result.
			var rtype = TypeHelpers.GetClassType(type);
			if (rtype != null) type = rtype;

			_type = type;
			_isLoaded = isLoaded;
			_appendName = appendName;
			Image = IntellisenseHelper.GetImageType(type, isLoaded);
			// A constructor call is only ever inserted for entries shown with a method or class
			// image.
			_makeInstance = makeInstance && (Image == IntellisenseImageType.Method || Image == IntellisenseImageType.Class);

			DescriptionProvider = new IntellisenseDocumentation(type);

			PostText = null;
			// Only loaded entries carry PreText.
			PreText = isLoaded ? name : null;
			Name = name;
			// For example, name "Color" with appendName "Red" gives the display name "Color.Red".
			if (appendName != null) Name = name + "." + appendName;
			CustomFilter = null;
			Filter = UsageFilter.Code;
			// Filter starts as Code and CustomFilter as null. User and Python types are marked
			// "Loaded" even when isLoaded is false.
			switch (type)
			{
				case IUserType _:
					Filter = UsageFilter.Declaration;
					CustomFilter = "Loaded";
					break;
				case IPythonType _:
					if (_commandBuiltIns.Contains(type.Name)) Filter = UsageFilter.Declaration;
					CustomFilter = "Loaded";
					break;
				case IReflectedMemberGroup _:
					// For reflected members, the (filter, custom filter) pair read from the
					// attribute wins, and each missing part falls back to Code and to "Loaded"
					// only if loaded.
					var res = TypeHelper.GetFiltersFromAttribute((type as IReflectedMemberGroup)?.First, isLoaded);
					CustomFilter = res?.Item2 ?? (isLoaded ? "Loaded" : null);
					Filter = res?.Item1 ?? UsageFilter.Code;
					break;
				case IReflectedMemberInfo _:
					var res2 = TypeHelper.GetFiltersFromAttribute((type as IReflectedMemberInfo)?.MemberInfo, isLoaded);
					CustomFilter = res2?.Item2 ?? (isLoaded ? "Loaded" : null);
					Filter = res2?.Item1 ?? UsageFilter.Code;
					break;
				default:
					if(isLoaded) CustomFilter = "Loaded";
					break;
			}
		}

		/// <inheritdoc />
		public string CustomFilter { get; set; }

		/// <inheritdoc />
		public IIntellisenseDescription DescriptionProvider { get; }

		/// <inheritdoc />
		public UsageFilter Filter { get; set; }

		/// <inheritdoc />
		public IntellisenseImageType Image { get; }

		/// <inheritdoc />
		public string Name { get; }

		/// <inheritdoc />
		public string PostText { get; }

		/// <inheritdoc />
		public virtual string PreText { get; }

		/// <inheritdoc />
		public ISourceLocation StartLocation { get; set; }

		/// <inheritdoc />
		public void OnCancel(IContext startContext, ISourceSpan currentLocation)
		{
		}

		/// <inheritdoc />
		public virtual void OnComplete(IContext startContext, ISourceSpan currentLocation)
		{
			// Nothing is inserted in from-import contexts.
			if (startContext.ContextType == ContextType.FromImport) return;
			// Only reflected members that are .NET Types continue; methods, properties and
			// non-reflected types return below.
			var netType = _type switch
			{
				IReflectedMemberInfo info when info.MemberInfo is Type type => type,
				IReflectedMemberGroup group when group.First is Type type => type,
				_ => null
			};

			if (netType == null) return;

			// A type with any public static member is completed without a constructor call.
			if (_makeInstance)
				if (netType.GetMembers(BindingFlags.Public | BindingFlags.Static).Length != 0)
					_makeInstance = false;

			var commandProvider = startContext.ServiceProvider?.RequestService<ICommandProvider>();
			if (commandProvider == null) return;

			// A loaded type is already typed and importable, so only the suffix is appended. An
			// open generic type additionally gets '[' and a new completion session.
			if (_isLoaded)
			{
				if (_appendName != null)
				{
					var command = new InsertText(new NullLocation(), "." + _appendName, InsertTextType.AutoComplete);
					commandProvider.ExecuteCommand("TextChange", command);
				}

				if (!netType.ContainsGenericParameters) return;

				commandProvider.ExecuteCommand("AddBracket", '[');
				commandProvider.ExecuteCommand("RequestIntelliPromptCompletionSession", null);
				commandProvider.ExecuteCommand("CancelSnippet", null);
				return;
			}

			// The import path needs StartLocation to return to the typed text.
			if (StartLocation == null) return;

			var netName = TypeHelper.GetSimpleName(netType);
			if (netName == null) return;
			var finalName = netName;

			var i = 1;
			// The suffix starts at 1, so if "Timer" is taken the loop tries "Timer1", then
			// "Timer2", until the namespace reports a free name.
			while (!startContext.Namespace.IsNameFree(finalName))
			{
				finalName = netName + i++;
			}

			// Collapses the selection at the start, marks it, then jumps to the import area.
			// MoveToMark later returns to the mark after the import line is written.
			commandProvider.ExecuteCommand("SetSelection", new SourceSpan(StartLocation, StartLocation));
			commandProvider.ExecuteCommand("MarkLocation", null);
			commandProvider.ExecuteCommand("MoveToImportEnd", null);

			// If the simple name is already taken, import the type under an alias.
			if (finalName != netName)
			{
				// The alias path does not return to the mark itself; the rest of the insertion is
				// left to the AsNameSnippet.
				HandleAsName(finalName, netType.Namespace, netName, commandProvider);
				return;
			}

			var finalCommand = new InsertText(new NullLocation(), "from " + netType.Namespace + " import " + TypeHelper.GetSimpleName(netType) + "\n",
			                             InsertTextType.AutoComplete);

			commandProvider.ExecuteCommand("TextChange", finalCommand);
			commandProvider.ExecuteCommand("MoveToMark", null);

			finalCommand = new InsertText(new NullLocation(), TypeHelper.GetSimpleName(netType) ?? "",
			                              InsertTextType.AutoComplete);

			commandProvider.ExecuteCommand("TextChange", finalCommand);

			if (_appendName != null)
			{
				var command = new InsertText(new NullLocation(), "." + _appendName, InsertTextType.AutoComplete);
				commandProvider.ExecuteCommand("TextChange", command);
			}

			if (!netType.ContainsGenericParameters)
			{
				var constructors = netType.GetConstructors();
				// The flag passed is true when there is more than one constructor or a single
				// constructor with parameters; a type whose only constructor is parameterless
				// gives false.
				if (_makeInstance) IntellisenseMember.InsertMethod(commandProvider, netType.Name, constructors.Length > 1 || (constructors.Length == 1 && constructors[0].GetParameters().Length != 0));
				return;
			}

			// Open generic types get generic-argument insertion, combined with a constructor call
			// only when _makeInstance is still set.
			if (_makeInstance) IntellisenseMember.InsertGenArgs(commandProvider);
			else IntellisenseMember.InsertGenArgsOnly(commandProvider);
		}

		/// <summary>
		/// Cancels any active snippet and opens a blank line above by inserting a newline and
		/// moving up. It then writes "from ns import name as " and lets AsNameSnippet supply the
		/// alias.
		/// </summary>
		private void HandleAsName(string asName, string ns, string name, ICommandProvider commandProvider)
		{
			commandProvider.ExecuteCommand("CancelSnippet", null);

			var command = new InsertText(new NullLocation(), "\n", InsertTextType.AutoComplete);
			commandProvider.ExecuteCommand("TextChange", command);
			commandProvider.ExecuteCommand("MoveUp", null);

			command = new InsertText(new NullLocation(), "from " + ns + " import " + name + " as ", InsertTextType.AutoComplete);
			commandProvider.ExecuteCommand("TextChange", command);
			commandProvider.ExecuteCommand("ExecuteSnippet", new AsNameSnippet(asName, commandProvider, _appendName));
		}
	}
}
