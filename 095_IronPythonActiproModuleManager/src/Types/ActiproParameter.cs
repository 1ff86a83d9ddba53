/*
 * Wraps an Actipro Python reflection parameter definition as a parsed type for the type-derivation
 * engine. The parameter's declared type is turned into an ActiproType only on the first read of
 * InnerType. Assigning, calling, listing members and resolving names are all passed to an instance
 * of that inner type, and each gives null when the definition has no type. Documentation marks
 * list and keyword parameters with the Python `*` and `**` prefixes, and two wrappers are equal
 * when they hold the same definition object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ActiproSoftware.Text.Languages.Python.Reflection;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.Types;

namespace IronPythonActiproModuleManager.Types
{
    /// <summary>
    /// Represents Python function arguments.
    /// </summary>
    public sealed class ActiproParameter : ParsedTypeBase, IPythonParameter, IEquatable<ActiproParameter>
    {
        /// <summary>
        /// Reflection definition this object wraps; equality compares it by reference and Complete
        /// reads its Type.
        /// </summary>
        readonly IParameterDefinition _parameter;

        /// <summary>
        /// Stays null until Complete runs, and stays null afterwards when the definition declares
        /// no type.
        /// </summary>
        IParsedType _innerType;

        /// <summary>
        /// Set once Complete has run, so the inner type is built at most once per object.
        /// </summary>
        bool _isComplete;

        /// <summary>
        /// The parameter is dereferenced in the base initializer, so a null definition throws
        /// NullReferenceException; a null Name becomes an empty name.
        /// </summary>
        public ActiproParameter(IParameterDefinition parameter)
            : base(parameter.Name ?? "")
        {
            _parameter = parameter;
        }

        #region Properties

        /// <summary>
        /// Lazy: the first read runs Complete, and later reads return the cached result, which may
        /// be null.
        /// </summary>
        public IParsedType InnerType
        {
            get
            {
                if (!_isComplete)
                    Complete();
                return _innerType;
            }
        }

        public bool IsDictionary => _parameter.IsDictionary;

        /// <summary>
        /// A tuple parameter in the reflection model is treated as the argument list, the `*args`
        /// form.
        /// </summary>
        public bool IsList => _parameter.IsTuple;

        public bool IsOptional => _parameter.IsOptional;

        #endregion

        #region Methods

        /// <summary>
        /// Equality test.
        /// </summary>
        /// <param name="left">
        /// Left parameter object.
        /// </param>
        /// <param name="right">
        /// Right parameter type.
        /// </param>
        /// <returns>
        /// "<c>true</c>" if the left parameter object equals the right type; otherwise "<c>false</c>".
        /// </returns>
        public static bool operator ==(ActiproParameter left, IParsedType right)
        {
            return Equals(left, right);
        }

        /// <summary>
        /// Inequality test.
        /// </summary>
        /// <param name="left">
        /// Left parameter object.
        /// </param>
        /// <param name="right">
        /// Right parameter type.
        /// </param>
        /// <returns>
        /// "<c>true</c>" if the left parameter object does not equal the right type; otherwise "<c>false</c>".
        /// </returns>
        public static bool operator !=(ActiproParameter left, IParsedType right)
        {
            return !Equals(left, right);
        }

        /// <inheritdoc />
        public override IParsedType Assign()
        {
            // Assigning a parameter yields an instance of its declared type, not the type itself;
            // with no declared type the result is null.
            return InnerType?.ToInstance();
        }

        /// <inheritdoc />
        public override IParsedType Call()
        {
            // Calls an instance of the declared type, so a parameter typed as a class yields
            // whatever that instance's Call returns; null when there is no type or no instance.
            return InnerType?.ToInstance()?.Call();
        }

        /// <inheritdoc />
        public bool Equals(ActiproParameter other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Two distinct wrappers count as equal only when they wrap the very same definition
            // object, not just one with equal content.
            return ReferenceEquals(_parameter, other._parameter);
        }

        /// <inheritdoc />
        public override bool Equals(IParsedType other)
        {
            // The cast runs only after base.Equals has accepted the other object, because `&&`
            // stops at the first false.
            return base.Equals(other) && Equals((ActiproParameter) other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((ActiproParameter) obj);
        }

        /// <inheritdoc />
        public override IDocumentation GetDocumentation()
        {
            // IsList is tested before IsDictionary, so a definition flagged as both is documented
            // as `*Name`.
            if (IsList)
                return new ParameterDocumentation($"*{Name}",
                                                  "Argument list",
                                                  InnerType?.Name,
                                                  null,
                                                  false,
                                                  false,
                                                  null,
                                                  true,
                                                  false,
                                                  false);
            if (IsDictionary)
                return new ParameterDocumentation($"**{Name}",
                                                  "Keyword argument list",
                                                  InnerType?.Name,
                                                  null,
                                                  false,
                                                  false,
                                                  null,
                                                  true,
                                                  false,
                                                  false);
            // Plain parameters are the only case that passes IsOptional; the list and keyword
            // cases always pass false in that position.
            return new ParameterDocumentation(Name,
                                              null,
                                              InnerType?.Name,
                                              null,
                                              false,
                                              false,
                                              null,
                                              true,
                                              IsOptional,
                                              false);
        }

        #region Object Equality

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Uses only the base hash; _parameter plays no part in it.
            return base.GetHashCode();
        }

        #endregion

        /// <inheritdoc />
        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            // Members are those of an instance of the declared type; null when the parameter has
            // no type.
            return InnerType?.ToInstance()?.GetMembers(ns);
        }

        /// <inheritdoc />
        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            return InnerType?.ToInstance()?.ResolveName(ns, name);
        }

        /// <inheritdoc />
        public override IParsedType ToInstance()
        {
            // A parameter already stands for a value, so it is its own instance.
            return this;
        }

        void Complete()
        {
            if (_isComplete)
                return;
            // A definition with no Type leaves _innerType null, and the object is still marked
            // complete so the check is not repeated.
            if (_parameter.Type != null)
                _innerType = new ActiproType(_parameter.Type);
            _isComplete = true;
        }

        #endregion
    }
}
