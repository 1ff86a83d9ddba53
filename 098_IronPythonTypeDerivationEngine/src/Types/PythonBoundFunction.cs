/*
 * Wraps a Python function together with the instance it was looked up on, so that the bound form's
 * signature leaves out the receiver. Most members forward to the wrapped function. Parameters
 * decides once whether to drop the first parameter and caches the result. AreParametersValid,
 * GetParameterType, HasParameters and GetDocumentation all read through that cached list. Equality
 * compares the base, the wrapped function and the instance, while hashing uses only the base.
 */
namespace IronPythonTypeDerivationEngine.Types
{
    using Documentation;
    using Namespace;
    using PythonDerivationContracts.Types;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TypeDerivationContracts.Documentation;
    using TypeDerivationContracts.Namespace;
    using TypeDerivationContracts.Types;

    public sealed class PythonBoundFunction : ParsedTypeBase, IPythonFunction, IMethod, IEquatable<PythonBoundFunction>
    {
        private readonly IPythonInstance _instance;
        /// <summary>
        /// Filled on the first read of Parameters and reused afterwards; nothing here resets it, so
        /// later changes to Function.Parameters are not seen.
        /// </summary>
        private IList<IPythonParameter>  _parameters;

        /// <summary>
        /// The bound function takes the wrapped function's name.
        /// </summary>
        public PythonBoundFunction(IPythonFunction pythonFunction, IPythonInstance instance)
            : base(pythonFunction.Name)
        {
            Function = pythonFunction;
            _instance = instance;
        }

        public static bool operator ==(PythonBoundFunction left, IParsedType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PythonBoundFunction left, IParsedType right)
        {
            return !Equals(left, right);
        }

        public IList<IParsedType> Decorators => Function.Decorators;

        public string Documentation => Function.Documentation;

        public IPythonFunction Function { get; }

        public bool IsGenerator => Function.IsGenerator;

        public bool IsLambda => Function.IsLambda;

        public bool IsStatic => Function.IsStatic;

        public IList<IPythonParameter> Parameters
        {
            get
            {
                if (_parameters != null) {
                    return _parameters;
                }

                // A static function has no receiver, so its full list is kept.
                if (IsStatic) {
                    return _parameters = Function.Parameters;
                }

                // The first parameter is kept only when it has a known type, that type is not
                // assignable from the instance, and it is not named self; otherwise it counts as
                // the receiver and is skipped. Example: def f(self, x) gives [x]. An empty list
                // gives an empty result.
                var firstParameter = Function.Parameters.FirstOrDefault();
                if ((firstParameter?.InnerType != null) && (!firstParameter.InnerType.IsAssignableFrom(_instance)) &&
                    (firstParameter.Name != "self")) {
                    return _parameters = Function.Parameters;
                }

                return _parameters = Function.Parameters.Skip(1).ToList();
            }
        }

        public IParsedType ReturnType => Function.ReturnType;

        public bool AreParametersValid(IList<IParsedType> parameterTypes)
        {
            // Fewer arguments than parameters still pass, but more fail. A null argument type, or
            // a parameter with no known type, accepts anything through the ?? true. Example:
            // parameters [x: int, y] with arguments [int, null] gives true.
            if (parameterTypes.Count > Parameters.Count) {
                return false;
            }

            for (var i = 0; i < parameterTypes.Count; i++) {
                var arg = parameterTypes[i];
                if ((arg != null) && !(Parameters[i]?.InnerType?.IsAssignableFrom(arg) ?? true)) {
                    return false;
                }
            }

            return true;
        }

        public override IParsedType Assign()
        {
            return this;
        }

        /// <summary>
        /// Binding does not change what a call returns; the wrapped function's result is used.
        /// </summary>
        public override IParsedType Call()
        {
            return Function.Call();
        }

        public bool Equals(PythonBoundFunction other)
        {
            if (other == null) {
                return false;
            }

            if (ReferenceEquals(this, other)) {
                return true;
            }

            // The instance is compared too, so the same function bound to two different instances
            // is unequal.
            return base.Equals(other) && Function.Equals(other.Function) && _instance.Equals(other._instance);
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((PythonBoundFunction)other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((PythonBoundFunction)obj);
        }

        public override IDocumentation GetDocumentation()
        {
            var args = Parameters.Where(p => p != null).Select(p => new ParameterDocumentation(p.GetDocumentation()))
                                 .ToList();

            // Create the function description
            var documentationProvider =
                new FunctionDocumentation(Name, args, Documentation, ReturnType?.Name);

            return documentationProvider;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Members come from the ModuleManager's shared static function members, not from the
        /// wrapped function.
        /// </summary>
        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            return ModuleManager.Instance.GetStaticFunctionMembers();
        }

        public IParsedType GetParameterType(int index)
        {
            if (index >= Parameters.Count) {
                return null;
            }

            return Parameters[index]?.InnerType;
        }

        public bool HasParameters()
        {
            return Parameters?.Count > 0;
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            return Function.ResolveName(ns, name);
        }

        public override IParsedType ToInstance()
        {
            return this;
        }
    }
}
