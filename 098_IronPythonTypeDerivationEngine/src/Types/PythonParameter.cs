using System.Collections.Generic;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Types;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.HelperTypes;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.Namespace;

namespace IronPythonTypeDerivationEngine.Types
{
    /// <summary>
    /// Represents a parameter that is provided to a callable item.
    /// </summary>
    public sealed class PythonParameter : ParsedTypeBase, IPythonParameter
    {
        /// <summary>
        /// Creates a new instance of the PythonParameter class.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="defaultExpression">Expression that is assigned to this parameter.</param>
        /// <param name="defaultType">The type of the value assigned to this parameter.</param>
        /// <param name="isDictionary">true if the parameter is a key word argument list, false otherwise.</param>
        /// <param name="isList">true if the parameter is an argument list, false otherwise.</param>
        /// <param name="isOptional">true if this parameter is optional, false otherwise.</param>
        public PythonParameter(string name, string defaultExpression, IParsedType defaultType, bool isDictionary = false, bool isList = false, bool isOptional = false)
            : base(name)
        {
            // Inference runs only when no type was supplied. A caller-given type is never replaced
            // by a guess from the default text.
            if (defaultExpression != null && defaultType == null)
            {
                // Only a literal wrapped in double quotes counts as a string. A single-quoted
                // default such as 'abc' matches neither branch and stays untyped.
                if (defaultExpression.StartsWith("\"") && defaultExpression.EndsWith("\""))
                {
                    // a string type
                    ModuleManager.Instance.TryGetBuiltIn("str", true, out defaultType);
                }
                else if (double.TryParse(defaultExpression, out double _))
                {
                    // Any text double.TryParse accepts maps to double, including whole numbers
                    // such as "3". Parsing follows the current culture's number format.
                    defaultType = new ReflectedInstanceType(typeof(double));
                }
            }
            // The class form is stored, not the instance. Assign, Call, GetMembers and ResolveName
            // turn it back into an instance with ToInstance().
            InnerType = defaultType.GetClassType();
            IsDictionary = isDictionary;
            IsList = isList;
            DefaultExpression = defaultExpression;
            // A non-empty default makes the parameter optional even when isOptional is false. An
            // empty default expression leaves it as passed.
            IsOptional = isOptional || !string.IsNullOrEmpty(DefaultExpression);
        }

        /// <summary>
        /// Gets the expression that is assigned to this parameter.
        /// </summary>
        public string DefaultExpression { get; }

        /// <summary>
        /// Gets the type information represented by this instance.
        /// </summary>
        public IParsedType InnerType { get; }

        /// <summary>
        /// Gets the parameters type as an instance.
        /// </summary>
        public IParsedType InstanceType => InnerType?.ToInstance();

        /// <summary>
        /// Gets a value that indicates whether or not this is an optional parameter.
        /// </summary>
        public bool IsOptional { get; }

        /// <summary>
        /// Gets a value that indicates whether or not this parameter is a key word argument list.
        /// </summary>
        public bool IsDictionary { get; }

        /// <summary>
        /// Gets a value that indicates whether or not this parameter is an argument list.
        /// </summary>
        public bool IsList { get; }

        /// <summary>
        /// Determines if the left and right instances are equal to each other.
        /// </summary>
        /// <param name="left">Instance to compare to right.</param>
        /// <param name="right">Instance to compare to left.</param>
        /// <returns>true if left is equal to right, false if they are not.</returns>
        public static bool operator ==(PythonParameter left, IParsedType right) => Equals(left, right);

        /// <summary>
        /// Determines if the left and right instances are not equal to each other.
        /// </summary>
        /// <param name="left">Instance to compare to right.</param>
        /// <param name="right">Instance to compare to left.</param>
        /// <returns>true if left is not equal to right, false if they are equal.</returns>
        public static bool operator !=(PythonParameter left, IParsedType right) => !Equals(left, right);

        /// <summary>
        /// Promotes this declaration instance to an assignment instance.
        /// </summary>
        /// <returns>A new instance of the current type that represents the assignment.</returns>
        public override IParsedType Assign() => InnerType?.ToInstance();

        /// <inheritdoc />
        public override IParsedType Call() => InnerType?.ToInstance()?.Call();

        /// <inheritdoc />
        public bool Equals(PythonParameter other) => !(other is null) && base.Equals(other) && Equals(InnerType, other.InnerType) && IsDictionary == other.IsDictionary && IsList == other.IsList;

        /// <inheritdoc />
        public override bool Equals(IParsedType other) => base.Equals(other) && Equals((PythonParameter)other);

        /// <inheritdoc />
        public override bool Equals(object obj) => base.Equals(obj) && Equals((PythonParameter)obj);

        /// <inheritdoc />
        public override IDocumentation GetDocumentation()
        {
            // The list flag is checked before the dictionary flag. A parameter with both set is
            // documented as "*name".
            if (IsList)
            {
                // The prefix mirrors Python call syntax: "*" for the positional argument list, and
                // "**" below for the keyword argument list.
                return new ParameterDocumentation("*" + Name, "Argument list", InnerType?.Name, null, false, false, null, true, false, false);
            }
            if (IsDictionary)
            {
                return new ParameterDocumentation("**" + Name, "Keyword argument list", InnerType?.Name, null, false, false, null, true, false, false);
            }
            // Only plain parameters report IsOptional. The two argument-list forms always pass
            // false in that slot.
            return new ParameterDocumentation(Name, null, InnerType?.Name, null, false, false, null, true, IsOptional, false);
        }

        /// <inheritdoc />
        public override int GetHashCode() => base.GetHashCode();

        /// <inheritdoc />
        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns) => InnerType?.ToInstance()?.GetMembers(ns);

        /// <inheritdoc />
        public override IParsedType ResolveName(IDocumentNamespace ns, string name) => InnerType?.ToInstance()?.ResolveName(ns, name);

        /// <inheritdoc />
        public override IParsedType ToInstance() => this;
    }
}
