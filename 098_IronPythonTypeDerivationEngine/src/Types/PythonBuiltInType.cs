/*
 * Represents an IronPython built-in type and keeps its .NET Type, so that inspection can turn the
 * type's public reflected methods into function entries. DoInspect runs the base inspection and
 * then ProcessMethods. ProcessMethods sorts methods into two buckets keyed by name and wraps each
 * in a PythonBuiltInFunction with no documentation. It then stores one function, or a
 * PythonFunctionGroup for overloads, in StaticMethodsDictionary. Calling the type yields a new
 * instance type of it, and names resolve through GetMember.
 */
namespace IronPythonTypeDerivationEngine.Types
{
    using Namespace;
    using PythonDerivationContracts.Types;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using TypeDerivationContracts.Namespace;
    using TypeDerivationContracts.Types;
    using IronPython.Runtime.Types;

    public sealed class PythonBuiltInType : PythonImportedType, IEquatable<PythonBuiltInType>
    {
        private readonly Type _type;

        public PythonBuiltInType(string name, IronPython.Runtime.Types.PythonType type)
            : base(name, type)
        {
            // The .NET Type is kept for GetMethods in ProcessMethods and for the equality check.
            _type = (Type)type;
        }

        public static bool operator ==(PythonBuiltInType left, IParsedType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PythonBuiltInType left, IParsedType right)
        {
            return !Equals(left, right);
        }

        public override IParsedType Assign()
        {
            return this;
        }

        public override IParsedType Call()
        {
            // Each call builds a new PythonInstanceType wrapping this type.
            return new PythonInstanceType(this);
        }

        public bool Equals(PythonBuiltInType other)
        {
            if (other == null) {
                return false;
            }

            if (ReferenceEquals(this, other)) {
                return true;
            }

            // Beyond the base comparison, both must wrap the same .NET Type.
            return base.Equals(other) && _type.Equals(other._type);
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((PythonBuiltInType)other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((PythonBuiltInType)obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            // The namespace is ignored; lookup goes to this type's own members.
            return GetMember(name);
        }

        protected override void DoInspect()
        {
            // Base inspection runs first. ProcessMethods then writes into StaticMethodsDictionary
            // by indexer, so its entries replace any earlier entry with the same name.
            base.DoInspect();
            ProcessMethods();
        }

        private void ProcessMethods()
        {
            var staticMethods = new Dictionary<string, List<MethodInfo>>();
            var instanceMethods = new Dictionary<string, List<MethodInfo>>();
            // Type.GetMethods returns the public methods, including inherited ones. Static methods
            // always go to the static bucket.
            foreach (var method in _type.GetMethods()) {
                if (method.IsStatic) {
                    if (!staticMethods.TryGetValue(method.Name, out var methodInfos)) {
                        staticMethods[method.Name] = methodInfos = new List<MethodInfo>();
                    }

                    methodInfos.Add(method);
                    continue;
                }

                var methodParameters = method.GetParameters();

                // A non-static method counts as an instance method only when its first parameter's
                // type is this type or assignable to it. With no parameters or any other first
                // type, it goes with the static ones. Example: Foo(int x) on type T lands in the
                // static bucket.
                var indentedAsStaticFunction = (methodParameters.Length == 0) ||
                                               (!_type.IsAssignableFrom(methodParameters.First()?.ParameterType));
                if (!indentedAsStaticFunction) {
                    if (!instanceMethods.TryGetValue(method.Name, out var methodInfos)) {
                        instanceMethods[method.Name] = methodInfos = new List<MethodInfo>();
                    }

                    methodInfos.Add(method);
                } else {
                    if (!staticMethods.TryGetValue(method.Name, out var methodInfos)) {
                        staticMethods[method.Name] = methodInfos = new List<MethodInfo>();
                    }

                    methodInfos.Add(method);
                }
            }

            foreach (var method in staticMethods) {
                if ((method.Key == null) || (method.Value == null) || !method.Value.Any()) {
                    continue;
                }

                var functions = new List<IPythonFunction>();
                foreach (var methodInfo in method.Value) {
                    if (methodInfo == null) {
                        continue;
                    }

                    functions.Add(new PythonBuiltInFunction(methodInfo.Name, methodInfo, null));
                }

                // A lone overload is stored as itself, while two or more are stored as one group
                // under their shared name.
                if (functions.Count == 1) {
                    var function = functions.First();
                    if (function != null) {
                        StaticMethodsDictionary[function.Name] = function;
                    }
                } else if (functions.Count > 1) {
                    var functionGroup = new PythonFunctionGroup(method.Key, functions);
                    StaticMethodsDictionary[functionGroup.Name] = functionGroup;
                }
            }

            // The instance bucket also writes into StaticMethodsDictionary. It runs second, so for
            // a name found in both buckets, its entry replaces the static one.
            foreach (var method in instanceMethods) {
                if ((method.Key == null) || (method.Value == null) || !method.Value.Any()) {
                    continue;
                }

                var functions = new List<IPythonFunction>();
                foreach (var methodInfo in method.Value) {
                    if (methodInfo == null) {
                        continue;
                    }

                    functions.Add(new PythonBuiltInFunction(methodInfo.Name, methodInfo, null));
                }

                if (functions.Count == 1) {
                    var function = functions.First();
                    if (function != null) {
                        StaticMethodsDictionary[function.Name] = function;
                    }
                } else if (functions.Count > 1) {
                    var functionGroup = new PythonFunctionGroup(method.Key, functions);
                    StaticMethodsDictionary[functionGroup.Name] = functionGroup;
                }
            }
        }
    }
}
