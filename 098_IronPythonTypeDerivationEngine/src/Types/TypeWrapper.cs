/*
 * Wraps a raw runtime object from the IronPython host together with the name it was found under.
 * The object can be a Python object, type, function, module, script scope or .NET namespace
 * tracker. The constructor only classifies the object into a ProxyType and a usage filter, without
 * building a parsed type. Resolve builds a new parsed type from the object on each call and falls
 * back to a reflected instance of the object's runtime Type.
 */
using System.Reflection;

using IronPython.Runtime;
using IronPython.Runtime.Types;

using IronPythonTypeDerivationEngine.HelperTypes;

using JetBrains.Annotations;

using Microsoft.Scripting.Actions;
using Microsoft.Scripting.Hosting;

using PythonDerivationContracts.Types;

using ScriptFoundation.Source;

using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    /// <summary>
    ///     A type proxy which targets a type that is not bound to a node.
    /// </summary>
    [PublicAPI]
    public class TypeWrapper : INamedTypeProxy
    {
        /// <summary>
        /// The wrapped host object; it is classified in the constructor and converted only when
        /// Resolve is called.
        /// </summary>
        private readonly object _obj;

        /// <summary>
        ///     Initializes a new instance of the <see cref="TypeWrapper" /> class.
        /// </summary>
        /// <param name="obj">
        ///     The wrapped object.
        /// </param>
        /// <param name="name">
        ///     The expected name of the obj.
        /// </param>
        public TypeWrapper([NotNull] object obj, [NotNull] string name)
        {
            _obj = obj;
            Name = name;
            CustomFilterName = null;
            // Source is the default filter and is kept for Python objects and namespace trackers;
            // the other cases derive the filter from the name.
            FilterType = UsageFilter.Source;
            switch (_obj)
            {
                // An object matching more than one case takes the first match, so IPythonObject is
                // tested ahead of the type, function and module cases.
                case IPythonObject _:
                    FilterType = UsageFilter.Source;
                    ProxyType = ProxyType.Variable;
                    break;
                case IronPython.Runtime.Types.PythonType _:
                    FilterType = TypeHelper.GetFiltersPython(Name);
                    ProxyType = ProxyType.Class;
                    break;
                case BuiltinFunction _:
                case IronPython.Runtime.PythonFunction _:
                    FilterType = TypeHelper.GetFiltersPython(Name);
                    ProxyType = ProxyType.Function;
                    break;
                case IronPython.Runtime.PythonModule _:
                case ScriptScope _:
                    FilterType = TypeHelper.GetFiltersPython(Name);
                    ProxyType = ProxyType.Module;
                    break;
                case NamespaceTracker _:
                    ProxyType = ProxyType.Namespace;
                    break;
                default:
                    FilterType = TypeHelper.GetFiltersPython(Name);
                    ProxyType = ProxyType.Unknown;
                    break;
            }
        }

        /// <inheritdoc />
        public string CustomFilterName { get; set; }

        /// <inheritdoc />
        public UsageFilter FilterType { get; set; }

        /// <inheritdoc />
        public string Name { get; }

        /// <inheritdoc />
        public ProxyType ProxyType { get; }

        /// <inheritdoc />
        public IParsedType Resolve()
        {
            switch (_obj)
            {
                // A Python object resolves to the instance form of an imported type, while a
                // PythonType resolves to the imported type itself.
                case IPythonObject o:
                    return new PythonImportedType(Name, o).ToInstance();
                case IronPython.Runtime.Types.PythonType type:
                    return new PythonImportedType(Name, type);
                // Built-in functions are converted by TypeHelper using the wrapped name.
                case BuiltinFunction function:
                    return TypeHelper.GetParsedType(function, Name);
                case IronPython.Runtime.PythonFunction func:
                    return new PythonImportedFunction(Name, func);
                case IronPython.Runtime.PythonModule python:
                    return new PythonModule(Name, python);
                case ScriptScope scope:
                    return new PythonImportedModule(Name, scope);
                case NamespaceTracker tracker:
                    return new PythonNamespaceTracker(Name, tracker);
                // The constructor has no MemberInfo case, so such a wrapper reports Unknown, yet
                // it still resolves here to reflected member info.
                case MemberInfo member:
                    return new ReflectedMemberInfo(member, null, true);
            }

            // Any object that matches no case, for example a boxed int, is described by a new
            // reflected instance of its runtime Type.
            return new ReflectedInstanceType(_obj.GetType());
        }
    }
}
