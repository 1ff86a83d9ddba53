/*
 * Describes a function taken from an IronPython runtime slot and builds its parameter list once,
 * in the constructor. Initialize asks ModuleManager for the argument spec and first tries
 * InitializeFromDocumentation. That path accepts a docstring signature line only if its name,
 * parameter count, parameter names and star-parameter kinds all agree with the spec, and it also
 * sets ReturnType. Otherwise the parameters come straight from the spec, with types guessed from
 * default values, and ReturnType stays null. IsGenerator and IsStatic are worked out on first read
 * and then cached.
 */
using IronPython.Runtime.Types;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.Namespace;
using Microsoft.Scripting.Utils;
using PythonDerivationContracts.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public sealed class PythonImportedFunction : ParsedTypeBase, IPythonFunction, IMethod, IImportedType
    {
        /// <summary>
        /// Both fields stay null until IsGenerator or IsStatic is first read; the cached answer is
        /// reused afterwards.
        /// </summary>
        private bool? _isGenerator;
        private bool? _isStatic;

        public PythonImportedFunction(string name, PythonTypeSlot function) : base(name)
        {
            this.Function = function;
            // Documentation and the empty Parameters list must be set before Initialize, which
            // reads the first and fills the second.
            this.Documentation = ModuleManager.Instance.GetDocumentation(function);
            Parameters = new List<IPythonParameter>();
            Initialize();
        }

        public IList<IParsedType> Decorators => new List<IParsedType>();

        public string Documentation { get; }

        public PythonTypeSlot Function { get; }

        public object ImportedObject => this.Function;

        public bool IsGenerator => (_isGenerator ?? (_isGenerator = ModuleManager.Instance.IsGeneratorFunction(this.Function))).Value;

        public bool IsLambda => false;

        public bool IsStatic
        {
            get
            {
                if (_isStatic.HasValue)
                {
                    return _isStatic.Value;
                }

                // A first parameter named self marks an instance method; otherwise ModuleManager's
                // IsFunction answer for the slot is taken as the static flag.
                IPythonParameter first = Parameters.FirstOrDefault();
                if (first != null && first.Name == "self")
                {
                    _isStatic = false;
                    return _isStatic.Value;
                }

                _isStatic = ModuleManager.Instance.IsFunction(this.Function);
                return _isStatic.Value;
            }
        }

        public IList<IPythonParameter> Parameters { get; }

        public IParsedType ReturnType { get; private set; }

        public static bool operator ==(PythonImportedFunction left, IParsedType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PythonImportedFunction left, IParsedType right)
        {
            return !Equals(left, right);
        }

        public bool AreParametersValid(IList<IParsedType> parameterTypes)
        {
            // More arguments than declared parameters can never match. Fewer are accepted, because
            // trailing parameters are not checked at all.
            if (parameterTypes.Count > Parameters.Count)
            {
                return false;
            }

            for (int i = 0; i < parameterTypes.Count; i++)
            {
                IParsedType type = parameterTypes[i];
                if (type == null)
                {
                    continue;
                }

                // The lifted ! and ?? make a null parameter, or one with no inner type, accept
                // anything; only a known type that is not assignable from the argument rejects.
                // The index stays in range because the count check above ensures Parameters.Count
                // >= parameterTypes.Count.
                if (!Parameters[i]?.InnerType?.IsAssignableFrom(type) ?? false)
                {
                    return false;
                }
            }

            return true;
        }

        public override IParsedType Assign()
        {
            return this;
        }

        public override IParsedType Call()
        {
            // Null unless a matching documentation line supplied a return type during
            // construction.
            return ReturnType;
        }

        public bool Equals(PythonImportedFunction other)
        {
            if (Equals(other, null))
            {
                return false;
            }

            // The names alone are not enough: besides base equality, the wrapped Function slots
            // must compare equal with ==.
            return base.Equals(other) && Function == other.Function;
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((PythonImportedFunction)other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((PythonImportedFunction)obj);
        }

        public override IDocumentation GetDocumentation()
        {
            // Null parameters are left out, and the return type is shown by name only when a
            // documentation line supplied one.
            List<ParameterDocumentation> parameters = Parameters.Where(p => p != null).Select(p => new ParameterDocumentation(p.GetDocumentation(), null)).ToList();
            return new FunctionDocumentation(Name, parameters, this.Documentation, ReturnType?.Name, null, true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            return ModuleManager.Instance.GetStaticFunctionMembers();
        }

        public IParsedType GetParameterType(int index)
        {
            // An index past the end yields null instead of throwing.
            if (index >= Parameters.Count)
            {
                return null;
            }

            return Parameters[index]?.InnerType;
        }

        public bool HasParameters()
        {
            return Parameters.Count > 0;
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            // Lookup ignores this function and the namespace and uses the static function-member
            // resolver that every imported function shares.
            return ModuleManager.ResolveStaticNameOnFunction(name);
        }

        public override IParsedType ToInstance()
        {
            return this;
        }

        private void Initialize()
        {
            // varArgs and keyArgs come back as parameter names or null; below, the first becomes a
            // list-style parameter and the second a dictionary-style one, matching the IsList and
            // IsDictionary checks in InitializeFromDocumentation.
            List<Tuple<string, object>> argList = ModuleManager.Instance.GetArgSpec(Function, out string varArgs, out string keyArgs);
            List<IPythonParameter> docParams = null;

            if (this.Documentation != null)
            {
                docParams = InitializeFromDocumentation(this.Documentation, argList, varArgs, keyArgs);
            }

            // A documented signature wins outright, and the reflection-only path below is skipped.
            if (docParams != null)
            {
                CollectionUtils.AddRange(Parameters, docParams);
                return;
            }

            if (argList != null)
            {
                foreach (Tuple<string, object> item in argList)
                {
                    // Entries without a name are dropped, so Parameters may hold fewer items than
                    // argList.
                    if (item?.Item1 == null)
                    {
                        continue;
                    }

                    // The default value's runtime type becomes the parameter type and its text the
                    // shown default. String defaults are quoted, so a default of abc shows as
                    // 'abc', while a default of 5 gives "5" with type Int32. A null default leaves
                    // both value and type null.
                    Type type = item.Item2?.GetType();
                    string value = item.Item2?.ToString();
                    if (type == typeof(string))
                    {
                        value = "'" + value + "'";
                    }

                    ReflectedMemberInfo typeFromValue = type == null ? null : new ReflectedMemberInfo(type, null, true);
                    Parameters.Add(new PythonParameter(item.Item1, value, typeFromValue));
                }
            }

            // The star parameters go last, the list-style one before the dictionary-style one, the
            // same order the documentation path produces.
            if (varArgs != null)
            {
                Parameters.Add(new PythonParameter(varArgs, null, null, false, true));
            }

            if (keyArgs != null)
            {
                Parameters.Add(new PythonParameter(keyArgs, null, null, true));
            }
        }

        private List<IPythonParameter> InitializeFromDocumentation(string documentation, List<Tuple<string, object>> argList, string varArgs, string keyArgs)
        {
            // This is the parameter count a documentation line must have; for example, two spec
            // entries plus a varArgs name and no keyArgs give 3.
            int argsExpected = (argList?.Count ?? 0) + (varArgs == null ? 0 : 1) + (keyArgs == null ? 0 : 1);
            // Each line is tried in turn as a signature. The first one that passes every check is
            // used, and the method returns null if none does.
            string[] lines = documentation.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            foreach (string line in lines)
            {
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }

                PythonFunction.ParseMethodDoc(line, out string methodName, out IList<IPythonParameter> docParams, out IParsedType returnType);
                // Applies only when the slot is an IronPython PythonFunction whose __name__ equals
                // the parsed method name; for any other slot every line is skipped and null is
                // returned.
                if (this.Function is IronPython.Runtime.PythonFunction function && methodName == function.__name__)
                {
                    if (argsExpected == docParams?.Count)
                    {
                        // Quick sanity check to make sure we don't do this incorrectly and get some unexpected behavior.
                        bool success = true;
                        int i;
                        // When all names match, i ends equal to the spec's entry count, which is
                        // where the star parameters should sit in docParams.
                        for (i = 0; i < (argList?.Count ?? 0); i++)
                        {
                            Tuple<string, object> reflParam = argList[i];
                            if (docParams[i]?.Name != reflParam?.Item1)
                            {
                                success = false;
                                break;
                            }
                        }

                        if (success)
                        {
                            // The post-increment moves i past the list parameter only when varArgs
                            // exists, so the dictionary check lands on the next slot. For example,
                            // with 2 named entries, index 2 must be the list and index 3 the
                            // dictionary. A failed check moves on to the next line, and the
                            // indexes stay in range because docParams.Count equals argsExpected.
                            if (varArgs != null && !(docParams[i++]?.IsList ?? false))
                            {
                                continue;
                            }

                            if (keyArgs != null && !(docParams[i]?.IsDictionary ?? false))
                            {
                                continue;
                            }

                            List<IPythonParameter> constructedParams = new List<IPythonParameter>();
                            // The result is rebuilt from the spec, since its names are known to
                            // match; only types can come from the documentation.
                            for (i = 0; i < (argList?.Count ?? 0); i++)
                            {
                                Tuple<string, object> reflParam = argList[i];
                                IPythonParameter docParam = docParams[i];
                                if (reflParam?.Item1 != null)
                                {
                                    Type type = reflParam.Item2?.GetType();
                                    string value = reflParam.Item2?.ToString();
                                    if (type == typeof(string))
                                    {
                                        value = "'" + value + "'";
                                    }

                                    ReflectedMemberInfo typeFromValue = type == null ? null : new ReflectedMemberInfo(type, null, true);
                                    // A type inferred from a default value takes precedence, and
                                    // the documented type is used only when the default is null.
                                    constructedParams.Add(new PythonParameter(reflParam.Item1, value, typeFromValue ?? docParam?.InnerType));
                                }
                            }

                            if (varArgs != null)
                            {
                                constructedParams.Add(new PythonParameter(varArgs, null, null, false, true));
                            }

                            if (keyArgs != null)
                            {
                                constructedParams.Add(new PythonParameter(keyArgs, null, null, true));
                            }

                            // ReturnType is set only here, as a side effect of accepting a
                            // documentation line.
                            ReturnType = returnType;
                            return constructedParams;
                        }
                    }
                }
            }

            return null;
        }
    }
}
