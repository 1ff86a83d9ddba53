/*
 * Turns a type-derivation context into an intellisense info object that lists the completions for
 * the caret position. GetIntellisenseInfo first sends member, assignment and import contexts to
 * their own overloads. Any other context gets a scope, class or namespace info chosen by its
 * context type, or null where no completion applies. GetKeywordMembers supplies the keyword list
 * for each context type, and the assignment path always uses its Unknown subset. When an
 * assignment has no known target type, the expected type comes from the resolver's current
 * argument or from the first valid overload reported by a parameter-info service.
 */
using IronPythonScriptingContext.Intellisense.Info;
using IronPythonScriptingContext.Snippets;
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;
using ScriptingContext.Intellisense;
using ScriptingContext.ParameterInfo;
using ScriptingContext.Snippets;
using ScriptFoundation.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Types;
using IronPythonTypeDerivationEngine;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.Types;

namespace IronPythonScriptingContext.Intellisense
{
	/// <summary>
	/// Provides <see cref="IIntellisenseMember"/>s
	/// </summary>
	public class IntellisenseProvider : IIntellisenseProvider
	{
		/// <summary>
		/// Initialize a new instance of the <see cref="IntellisenseProvider"/>
		/// </summary>
		public IntellisenseProvider()
		{
			// The builders live in a mutable list behind an ICollection, so callers can add or
			// remove builders after construction.
			SnippetBuilders = new List<IIntellisenseSnippetBuilder>
			                  {new CastCheckSnippetBuilder(), new CastSnippetBuilder(), new ForSnippetBuilder()};
		}

		/// <summary>
		/// A service for resolving argument types.
		/// </summary>
		public IArgumentResolver ArgumentResolver { get; set; }

		/// <summary>
		/// Whether or not to include not-loaded types.
		/// </summary>
		public bool IncludeNonLoadedTypes { get; set; } = true;

		/// <summary>
		/// A collection of builders that create snippets from the given context.
		/// </summary>
		public ICollection<IIntellisenseSnippetBuilder> SnippetBuilders { get; }

		/// <inheritdoc />
		public IIntellisenseInfo GetIntellisenseInfo(TypeDerivationContracts.Contexts.IContext context)
		{
			// A null context yields null instead of throwing, so callers must cope with a null
			// info.
			if (context == null) return null;

			// The three specialised context classes are matched before the ContextType switch, so
			// their ContextType value is never consulted here.
			if (context is MemberContext mContext)
				return GetIntellisenseInfo(mContext);
			if (context is AssignmentContext aContext)
				return GetIntellisenseInfo(aContext);
			if (context is ImportContext iContext)
				return GetIntellisenseInfo(iContext);

			// Keywords are built before the switch even for the cases that return null or ignore
			// them.
			var keywords = GetKeywordMembers(context.ContextType);

			switch (context.ContextType)
			{
				case ContextType.Unknown:
				case TypeDerivationContracts.Contexts.ContextType.FromImport:
				case ContextType.Module:
					return null;
				case TypeDerivationContracts.Contexts.ContextType.Type:
				case ContextType.Scope:
					// The first argument is false for Type and Scope contexts and true only for
					// Class.
					return new ScopeIntellisenseInfo(false, context, keywords, IncludeNonLoadedTypes);
				case ContextType.Import:
					return null;
				case ContextType.Class:
					return new ScopeIntellisenseInfo(true, context, keywords, IncludeNonLoadedTypes);
				case TypeDerivationContracts.Contexts.ContextType.Namespace:
					// Namespace contexts get a type listing with a null second argument and no
					// keywords.
					return new TypeIntellisenseInfo(context, null, IncludeNonLoadedTypes);
				case ContextType.Global:
					return null;
				default:
					return null;
			}
		}

		/// <summary>
		/// Each call builds a new list, so a caller can modify the result without affecting other
		/// callers. Class and Scope share the full set of 29 keywords.
		/// </summary>
		internal static List<IIntellisenseMember> GetKeywordMembers(ContextType type)
		{
			switch (type)
			{
				// All from class and all of not-module
				case ContextType.Class:
				case ContextType.Scope:
					return new List<IIntellisenseMember>
					       {
						       new KeywordIntellisenseMember("class"),
						       new KeywordIntellisenseMember("finally"),
						       new KeywordIntellisenseMember("is"),
						       new KeywordIntellisenseMember("return"),
						       new KeywordIntellisenseMember("continue"),
						       new KeywordIntellisenseMember("for"),
						       new KeywordIntellisenseMember("lambda"),
						       new KeywordIntellisenseMember("try"),
						       new KeywordIntellisenseMember("def"),
						       new KeywordIntellisenseMember("from"),
						       new KeywordIntellisenseMember("while"),
						       new KeywordIntellisenseMember("and"),
						       new KeywordIntellisenseMember("del"),
						       new KeywordIntellisenseMember("global"),
						       new KeywordIntellisenseMember("not"),
						       new KeywordIntellisenseMember("with"),
						       new KeywordIntellisenseMember("as"),
						       new KeywordIntellisenseMember("elif"),
						       new KeywordIntellisenseMember("if"),
						       new KeywordIntellisenseMember("or"),
						       new KeywordIntellisenseMember("yield"),
						       new KeywordIntellisenseMember("assert"),
						       new KeywordIntellisenseMember("else"),
						       new KeywordIntellisenseMember("import"),
						       new KeywordIntellisenseMember("pass"),
						       new KeywordIntellisenseMember("break"),
						       new KeywordIntellisenseMember("except"),
						       new KeywordIntellisenseMember("in"),
						       new KeywordIntellisenseMember("raise")
					       };
				// Some subset of module and class
				case ContextType.Unknown:
					// This eight-keyword set is also the one used for every assignment completion.
					return new List<IIntellisenseMember>
					       {
						       new KeywordIntellisenseMember("is"),
						       new KeywordIntellisenseMember("lambda"),
						       new KeywordIntellisenseMember("and"),
						       new KeywordIntellisenseMember("not"),
						       new KeywordIntellisenseMember("or"),
						       new KeywordIntellisenseMember("pass"),
						       new KeywordIntellisenseMember("in"),
						       new KeywordIntellisenseMember("raise")
					       };
				case TypeDerivationContracts.Contexts.ContextType.Type:
					// Type contexts only offer the comprehension-style keywords for, in and if.
					return new List<IIntellisenseMember>
					       {
						       new KeywordIntellisenseMember("for"),
						       new KeywordIntellisenseMember("in"),
						       new KeywordIntellisenseMember("if")
					       };
				case TypeDerivationContracts.Contexts.ContextType.FromImport:
					return new List<IIntellisenseMember>
					       {
						       new KeywordIntellisenseMember("import"),
						       new KeywordIntellisenseMember("from"),
						       new KeywordIntellisenseMember("as")
					       };
				default: // All others, none.
					// Module, Import, Namespace and Global land here and get an empty list, not
					// null.
					return new List<IIntellisenseMember>();
			}
		}

		/// <summary>
		/// Reads the resolver's tuple, with Item1 as the called member and Item2 as the zero-based
		/// parameter index. It returns null when there is no resolver or tuple, when the member is
		/// not reflected or not a MethodBase, or when the index is out of range. For example, index
		/// 5 on a two-parameter method gives null through ElementAtOrDefault.
		/// </summary>
		private IParsedType GetArgumentType()
		{
			var ntype = ArgumentResolver?.ArgumentType;
			if (ntype == null) return null;
			if (!(ntype.Item1 is IReflectedMemberInfo mi)) return null; // Not a method anyway.
			if (!(mi.MemberInfo is MethodBase mb)) return null; // Or is it a class? return null either way

			var paramType = mb.GetParameters().ElementAtOrDefault(ntype.Item2)?.ParameterType;
			if (paramType == null) return null;

			// For generic members, the parameter type is resolved through the member's
			// GenericTypes. Other members get the raw parameter type wrapped as a reflected
			// instance type.
			if (ntype.Item1 is ReflectedGenericMemberInfo rgm) return ReflectedGenericMemberInfo.ResolveGenericType(paramType, true, rgm.GenericTypes);
			return new ReflectedInstanceType(paramType);
		}

		private IIntellisenseInfo GetIntellisenseInfo(AssignmentContext context)
		{
			if (context == null) return null;
			// The context's own assignment type wins, and the resolver's argument type is only a
			// fallback.
			var type = context.AssignmentType ?? GetArgumentType();

			if (type == null)
			{
				// As a second fallback, asks the context's service provider for parameter info and
				// takes the first non-null overload that the info reports as valid.
				var parameterInfoProvider = context.ServiceProvider?.RequestService<IParameterInfoProvider>();
				var parameterInfo = parameterInfoProvider?.GetParameterInfo(context);

				var method = parameterInfo?.MethodOverloads.FirstOrDefault(m => m != null && parameterInfo.IsValid(m));

				// Without parameter info or an IMethod overload, plain scope completion with the
				// Unknown keywords is returned.
				if (parameterInfo == null || !(method is IMethod baseMethod))
					return new ScopeIntellisenseInfo(false, context, GetKeywordMembers(ContextType.Unknown), IncludeNonLoadedTypes);

				var index = parameterInfo.Index;

				// The current argument index chosen by the parameter info selects which parameter
				// type is expected.
				var inParameterInfo = baseMethod.GetParameterType(index);

				if (inParameterInfo == null) return new ScopeIntellisenseInfo(false, context, GetKeywordMembers(ContextType.Unknown), IncludeNonLoadedTypes);
				// The same rule as the direct path below applies: the Assign() result is used when
				// it is non-null, otherwise the original type.
				var finalType = inParameterInfo.Assign() ?? inParameterInfo;
				return new AssignmentIntellisenseInfo(context, finalType, GetKeywordMembers(ContextType.Unknown), IncludeNonLoadedTypes);
			}

			return new AssignmentIntellisenseInfo(context, type.Assign() ?? type, GetKeywordMembers(ContextType.Unknown), IncludeNonLoadedTypes);
		}

		private IIntellisenseInfo GetIntellisenseInfo(ImportContext context)
		{
			if(context == null) return null;
			return new ImportIntellisenseInfo(context);
		}

		private IIntellisenseInfo GetIntellisenseInfo(MemberContext context)
		{
			// On a constant node, member completion is offered only when the context type accepts
			// a string; a null type or a non-string constant type yields null.
			if (context == null || (context.Node is IConstantExpression && 
				                        (context.Type == null || !context.Type.IsAssignableFrom(new ReflectedMemberInfo(typeof(string)))))) return null;
			// An unknown member type is passed on as a NullType rather than null.
			return new MemberIntellisenseInfo(context, context.Type ?? new NullType());
		}
	}
}
