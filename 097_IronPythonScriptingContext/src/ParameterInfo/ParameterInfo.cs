using System;
using System.Collections.Generic;
using IronPythonTypeDerivationEngine.Documentation;
using PythonDerivationContracts.Types;
using ScriptingContext.ParameterInfo;
using TypeDerivationContracts.Types;

namespace IronPythonScriptingContext.ParameterInfo
{
	/// <summary>
	/// The parameter info.
	/// </summary>
	public class ParameterInfo : IParameterInfo
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ParameterInfo" /> class.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="parameterTypes">The parameter types.</param>
		/// <param name="index">The index.</param>
		public ParameterInfo(IParsedType type, IList<IParsedType> parameterTypes, int index)
		{
			var methodOverloads = new List<IParsedType>();
			this.ParameterTypes = parameterTypes;
			this.Index = index;
			// The first switch turns a callable into something with overloads: a Python class
			// becomes its constructor, and reflected members become method info.
			switch (type)
			{
				case IPythonType pythonType:
					type = pythonType.Constructor;
					break;
				case IReflectedMemberGroup reflectedMemberGroup:
					type = reflectedMemberGroup.GetMethodInfo();
					break;
				case IReflectedMemberInfo reflectedMemberInfo:
					type = reflectedMemberInfo.GetMethodInfo();
					break;
			}

			// This runs on the result of the first switch, so a class that was turned into its
			// constructor still lands in one of these cases. A type that matches none of them
			// leaves the overload list empty.
			switch (type)
			{
				case IPythonFunctionGroup pythonFunctionGroup:
					methodOverloads.AddRange(pythonFunctionGroup.Overloads);
					break;
				case IReflectedMemberGroup reflectedMemberGroup:
					methodOverloads.AddRange(reflectedMemberGroup.GetOverloads());
					break;
				case IMethod method:
					methodOverloads.Add(method);
					break;
			}

			this.MethodOverloads = methodOverloads;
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
		public IList<IParsedType> ParameterTypes
		{
			get;
		}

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
			var doc = type.GetDocumentation();
			if (doc is FunctionDocumentation functionDocumentation)
			{
				// The overload count is written onto the shared documentation object before
				// rendering, so the HTML can show how many overloads there are.
				functionDocumentation.OverloadCount = this.MethodOverloads.Count;
			}

			return doc.GetMethodHtml(htmlEscape, this.Index, forceEscape);
		}

		/// <summary>
		/// Determines whether the specified type is valid.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns><c>true</c> if the type is valid, <c>false</c> otherwise.</returns>
		public bool IsValid(IParsedType type) => type is IMethod method && method.AreParametersValid(this.ParameterTypes ?? new List<IParsedType>());

		#endregion
	}
}
