/*
 * Builds a completion-list entry from a type proxy and, when the user accepts it, drives the
 * editor through named commands on the context's ICommandProvider to insert whatever should follow
 * the name. The constructor fixes the icon from the proxy kind. OnComplete resolves the proxy and
 * chooses between square brackets for unbound generic arguments, nothing for static types, or a
 * call bracket through InsertMethod. The proxy is shared state: the filter and the lazily resolved
 * documentation both read through it.
 */
using IronPythonScriptingContext.HelperTypes;
using IronPythonTypeDerivationEngine.Types;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using ScriptingContext.Intellisense;
using System;
using System.Linq;
using System.Reflection;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Types;
using IronPythonTypeDerivationEngine.HelperTypes;

namespace IronPythonScriptingContext.Intellisense
{
	/// <summary>
	/// The intellisense member.
	/// </summary>
	public class IntellisenseMember : IIntellisenseMember
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="IntellisenseMember" /> class.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="proxy">The proxy.</param>
		/// <exception cref="ArgumentOutOfRangeException">proxy</exception>
		public IntellisenseMember(string text, ITypeProxy proxy)
		{
			this.Name = text;
			// Module and Package both map to the namespace icon. Only Static resolves the proxy
			// here, because its icon depends on the resolved type. Any other proxy kind throws, so
			// a new ProxyType value must be handled here before members of that kind can be
			// listed.
			switch (proxy.ProxyType)
			{
				case ProxyType.Property:
					this.Image = IntellisenseImageType.Property;
					break;
				case ProxyType.Keyword:
					this.Image = IntellisenseImageType.Keyword;
					break;
				case ProxyType.Module:
					this.Image = IntellisenseImageType.Namespace;
					break;
				case ProxyType.Package:
					this.Image = IntellisenseImageType.Namespace;
					break;
				case ProxyType.Function:
					this.Image = IntellisenseImageType.Function;
					break;
				case ProxyType.Static:
					this.Image = IntellisenseHelper.GetImageType(proxy.Resolve(), true);
					break;
				case ProxyType.Variable:
					this.Image = IntellisenseImageType.Variable;
					break;
				case ProxyType.Snippet:
					this.Image = IntellisenseImageType.Snippet;
					break;
				case ProxyType.Field:
					this.Image = IntellisenseImageType.Field;
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(proxy));
			}

			// The description gets the same proxy, so documentation is only resolved when the
			// description is first asked for its text or HTML.
			this.DescriptionProvider = new IntellisenseDocumentation(proxy);
			this.Proxy = proxy;
		}

		#endregion
		#region Properties

		/// <summary>
		/// Gets the custom filter.
		/// </summary>
		public string CustomFilter => this.Proxy.CustomFilterName;

		/// <summary>
		/// Gets the description provider.
		/// </summary>
		public IIntellisenseDescription DescriptionProvider
		{
			get;
		}

		/// <summary>
		/// Gets or sets the filter.
		/// </summary>
		public UsageFilter Filter
		{
			// The filter is stored on the proxy, not on this member, so setting it affects every
			// member built from the same proxy.
			get => this.Proxy.FilterType;

			set => this.Proxy.FilterType = value;
		}

		/// <summary>
		/// Gets the image.
		/// </summary>
		public IntellisenseImageType Image
		{
			get;
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Name
		{
			get;
		}

		/// <summary>
		/// Gets the post text.
		/// </summary>
		public virtual string PostText => null;

		/// <summary>
		/// Gets the pre text.
		/// </summary>
		public virtual string PreText => this.Name;

		/// <inheritdoc />
		public ISourceLocation StartLocation { get; set; }

		/// <summary>
		/// Gets the proxy.
		/// </summary>
		protected ITypeProxy Proxy
		{
			get;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Inserts the generic arguments.
		/// </summary>
		/// <param name="commandProvider">The command provider.</param>
		public static void InsertGenArgs(ICommandProvider commandProvider)
		{
			// The caret moves right once after '[' is added and left twice after '(' is added, so
			// the completion session is requested back at the square brackets where the type
			// arguments go.
			commandProvider.ExecuteCommand("AddBracket", '[');
			commandProvider.ExecuteCommand("MoveRight", null);
			commandProvider.ExecuteCommand("AddBracket", '(');
			commandProvider.ExecuteCommand("MoveLeft", null);
			commandProvider.ExecuteCommand("MoveLeft", null);
			commandProvider.ExecuteCommand("RequestIntelliPromptCompletionSession", null);
		}

		/// <summary>
		/// Inserts the generic arguments only.
		/// </summary>
		/// <param name="commandProvider">The command provider.</param>
		public static void InsertGenArgsOnly(ICommandProvider commandProvider)
		{
			// Static types get only the type-argument bracket, with no call bracket.
			commandProvider.ExecuteCommand("AddBracket", '[');
			commandProvider.ExecuteCommand("RequestIntelliPromptCompletionSession", null);
		}

		/// <summary>
		/// Inserts the method.
		/// </summary>
		/// <param name="commandProvider">The command provider.</param>
		/// <param name="name">The name.</param>
		/// <param name="hasParameters">if set to <c>true</c> has parameters.</param>
		public static void InsertMethod(
			ICommandProvider commandProvider,
			string name,
			bool hasParameters)
		{
			// Accepting print inserts no bracket at all.
			if (name == "print")
			{
				return;
			}

			commandProvider.ExecuteCommand("AddBracket", '(');
			// With parameters, a parameter-info session opens after '('; otherwise only MoveRight
			// is issued.
			if (hasParameters)
			{
				commandProvider.ExecuteCommand("RequestIntelliPromptParameterInfoSession", null);
			}
			else
			{
				commandProvider.ExecuteCommand("MoveRight", null);
			}
		}

		/// <summary>
		/// Processes any pre-cancel requirements.
		/// </summary>
		/// <param name="startContext">The start context.</param>
		/// <param name="currentLocation">The current location.</param>
		public virtual void OnCancel(IContext startContext, ISourceSpan currentLocation)
		{
		}

		/// <summary>
		/// Executes pre-completion actions.
		/// </summary>
		/// <param name="startContext">The start context.</param>
		/// <param name="currentLocation">The current location.</param>
		public virtual void OnComplete(IContext startContext, ISourceSpan currentLocation)
		{
			// Nothing is inserted in TypeToEnd contexts, and nothing for variable or macro
			// entries, which complete to their name alone.
			if (startContext.ContextType == ContextType.TypeToEnd)
			{
				return;
			}
			
			if (this.Image == IntellisenseImageType.Variable || this.Image == IntellisenseImageType.Macro)
			{
				return;
			}

			// Without a command provider the editor cannot be driven, so completion ends with the
			// name alone.
			var commandProvider = startContext.ServiceProvider?.RequestService<ICommandProvider>();
			if (commandProvider == null)
			{
				return;
			}

			var type = this.Proxy.Resolve();
			// Each reflected kind is checked in turn. A generic target needs '[' when it has type
			// parameters and at least one of them is missing from its map of bound generic types;
			// for example, a two-parameter definition with only the first bound still qualifies.
			if (type is ReflectedGenericMemberInfo reflectedGenericMemberInfo)
			{
				if (TypeHelper.ContainsTypeParameters(reflectedGenericMemberInfo.MemberInfo)
					&& TypeHelper.GetGenericParameters(reflectedGenericMemberInfo.MemberInfo).Any(p => p != null && !reflectedGenericMemberInfo.GenericTypes.ContainsKey(p)))
				{
					if (reflectedGenericMemberInfo.MemberInfo is Type t && TypeHelper.GetIsStatic(t))
					{
						InsertGenArgsOnly(commandProvider);
						return;
					}
	
					InsertGenArgs(commandProvider);
					return;
				}

				// With every type parameter bound, a type that is static or has any public static
				// method completes to its name alone. Any other type falls through to the call
				// check below.
				if (reflectedGenericMemberInfo.MemberInfo is Type declaredType
					&& (TypeHelper.GetIsStatic(declaredType) || declaredType.GetMethods(BindingFlags.Static | BindingFlags.Public).Length != 0))
				{
					return;
				}
			}
			else if (type is ReflectedGenericGroup reflectedGenericGroup)
			{
				if (TypeHelper.ContainsTypeParameters(reflectedGenericGroup.First)
					&& TypeHelper.GetGenericParameters(reflectedGenericGroup.First).Any(p => p != null && !reflectedGenericGroup.GenericMap.ContainsKey(p)))
				{
					if (reflectedGenericGroup.First is Type t && TypeHelper.GetIsStatic(t))
					{
						InsertGenArgsOnly(commandProvider);
						return;
					}

					InsertGenArgs(commandProvider);
					return;
				}

				if (reflectedGenericGroup.First is Type declaredType
					&& (TypeHelper.GetIsStatic(declaredType) || declaredType.GetMethods(BindingFlags.Static | BindingFlags.Public).Length != 0))
				{
					return;
				}
			}
			else if (type is ReflectedMemberGroup reflectedMemberGroup)
			{
				// Plain member groups and member infos have no binding map, so any type parameter
				// at all triggers the bracket insertion.
				if (TypeHelper.ContainsTypeParameters(reflectedMemberGroup.First))
				{
					if (reflectedMemberGroup.First is Type t && TypeHelper.GetIsStatic(t))
					{
						InsertGenArgsOnly(commandProvider);
						return;
					}

					InsertGenArgs(commandProvider);
					return;
				}

				if (reflectedMemberGroup.First is Type declaredType
					&& (TypeHelper.GetIsStatic(declaredType) || declaredType.GetMethods(BindingFlags.Static | BindingFlags.Public).Length != 0))
				{
					return;
				}
			}
			else if (type is ReflectedMemberInfo reflectedMemberInfo)
			{
				if (TypeHelper.ContainsTypeParameters(reflectedMemberInfo.MemberInfo))
				{
					if (reflectedMemberInfo.MemberInfo is Type t && TypeHelper.GetIsStatic(t))
					{
						InsertGenArgsOnly(commandProvider);
						return;
					}

					InsertGenArgs(commandProvider);
					return;
				}

				if (reflectedMemberInfo.MemberInfo is Type declaredType
					&& (TypeHelper.GetIsStatic(declaredType) || declaredType.GetMethods(BindingFlags.Static | BindingFlags.Public).Length != 0))
				{
					return;
				}
			}

			// && binds tighter than ||, so functions always get a call bracket, while Static
			// proxies get one only outside IndexEnd contexts. A Static proxy can reach here as a
			// type that fell through from above, such as a non-static type with no public static
			// methods.
			if (this.Proxy.ProxyType == ProxyType.Function || this.Proxy.ProxyType == ProxyType.Static && startContext.ContextType != ContextType.IndexEnd)
			{
				// Anything that is not an IMethod is treated as having parameters, so a
				// parameter-info session opens for it.
				if (this.Proxy.Resolve() is TypeDerivationContracts.Types.IMethod method)
				{
					InsertMethod(commandProvider, this.Proxy.Resolve()?.Name, method.HasParameters());
				}
				else
				{
					InsertMethod(commandProvider, this.Proxy.Resolve()?.Name, true);
				}
			}
		}

		#endregion
	}
}
