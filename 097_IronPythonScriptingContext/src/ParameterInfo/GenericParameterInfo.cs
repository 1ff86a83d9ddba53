using System;
using System.Collections.Generic;
using System.Linq;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Types;
using ScriptingContext.ParameterInfo;
using TypeDerivationContracts.Types;

namespace IronPythonScriptingContext.ParameterInfo
{
	/// <summary>
	/// The generic parameter info.
	/// </summary>
	public class GenericParameterInfo : IParameterInfo
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GenericParameterInfo" /> class.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="index">The index.</param>
		/// <exception cref="InvalidOperationException">Thrown when the type is not valid.</exception>
		public GenericParameterInfo(IParsedType type, int index)
		{
			// Each entry is one candidate for the parameter-hint popup; the list is filled once
			// here and never changed afterwards.
			this.MethodOverloads = new List<IParsedType>();
			this.Index = index;
			switch (type)
			{
				// A single reflected member is kept as given, without rewrapping.
				case IReflectedMemberInfo reflectedMemberInfo:
					this.MethodOverloads.Add(reflectedMemberInfo);
					break;
				// Group members are wrapped one by one so each overload can be shown on its own;
				// null entries are skipped, so the list may end up shorter than the group or even
				// empty.
				case ReflectedMemberGroup reflectedMemberGroup:
					foreach (var m in reflectedMemberGroup.MemberInfos)
					{
						if (m != null)
						{
							this.MethodOverloads.Add(new ReflectedMemberInfo(m, null, true));
						}
					}

					break;
				// Generic group members get an empty map of type arguments, so every generic
				// parameter of each overload is still unbound.
				case ReflectedGenericGroup reflectedGenericGroup:
					foreach (var m in reflectedGenericGroup.MemberInfos)
					{
						if (m != null)
						{
							this.MethodOverloads.Add(new ReflectedGenericMemberInfo(m, new Dictionary<Type, IParsedType>()));
						}
					}

					break;
				// Only reflected members and groups can take generic arguments; anything else
				// makes construction fail rather than return an empty hint.
				default:
					throw new InvalidOperationException();
			}
		}

		#endregion
		#region Properties

		/// <summary>
		/// Gets the index.
		/// </summary>
		public int Index
		{
			get;
		}

		/// <summary>
		/// Gets the method overloads.
		/// </summary>
		public IList<IParsedType> MethodOverloads
		{
			get;
		}

		/// <summary>
		/// Gets the parameter types.
		/// </summary>
		public IList<IParsedType> ParameterTypes => new List<IParsedType>();

		#endregion
		#region Methods

		/// <summary>
		/// Gets the documentation.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="htmlEscape">The HTML escape function.</param>
		/// <param name="forceEscape">if set to <c>true</c> always escape html.</param>
		/// <returns>Returns the HTML for the documentation.</returns>
		public string GetDocumentation(IParsedType type, Func<string, string> htmlEscape, bool forceEscape = false)
		{
			// Only an open generic type gets generic documentation; closed types, methods and
			// other members give null, so the caller shows no generic hint.
			if (type is IReflectedMemberInfo reflectedMemberInfo && reflectedMemberInfo.MemberInfo is Type genericType && genericType.ContainsGenericParameters)
			{
				var genericArgs = genericType.GetGenericArguments().Select(t => t.Name).ToList();
				var doc = type.GetDocumentation();
				var definition = new GenericDefinitionDocumentation(type.Name, genericArgs, doc.Summary, doc.Remarks);
				// The index picks which generic argument is highlighted, counted from zero.
				return definition.GetMethodHtml(htmlEscape, this.Index, forceEscape);
			}

			return null;
		}

		/// <summary>
		/// Determines whether the specified type is valid.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns><c>true</c> if the type is valid, <c>false</c> otherwise.</returns>
		public bool IsValid(IParsedType type)
		{
			// Every overload is accepted, because the types of generic arguments are not checked
			// against anything.
			return true;
		}

		#endregion
	}
}
