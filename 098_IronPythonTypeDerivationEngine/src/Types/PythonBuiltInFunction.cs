/*
 * Describes a .NET method exposed by IronPython as a Python function, deriving its parameters and
 * return type either from reflection or from the signature text in its docstring. When the
 * method's first parameter is a CodeContext, the constructor parses the documentation, which may
 * prefill the cached parameter list and return type. Otherwise Parameters and ReturnType are built
 * lazily from reflection on first read and cached. Return types map PythonList, PythonDictionary
 * and string to the ModuleManager's Python list, dict and str types. A list's element type is
 * taken from a "-> list (of X)" note in the docstring. Equality compares the base and the
 * MethodBase.
 */
namespace IronPythonTypeDerivationEngine.Types
{
    using Documentation;
    using IronPython.Runtime;
    using Microsoft.Scripting.Utils;
    using Namespace;
    using PythonDerivationContracts.Types;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using TypeDerivationContracts.Documentation;
    using TypeDerivationContracts.Namespace;
    using TypeDerivationContracts.Types;

    public sealed class PythonBuiltInFunction : ParsedTypeBase, IPythonFunction, IMethod, IEquatable<PythonBuiltInFunction>, IImportedType
    {
        private IList<IPythonParameter> _parameters;
        private IParsedType             _returnType;

        public PythonBuiltInFunction(string name, MethodBase method, string doc)
            : base(name)
        {
            Documentation = doc;
            Method = method;
            // A leading CodeContext parameter switches to reading the signature from the
            // docstring. If that parsing fills _parameters or _returnType, the lazy getters return
            // those values instead of reflecting.
            var isInternalArguments = (Method.GetParameters().FirstOrDefault()?.ParameterType == typeof(CodeContext));
            if (isInternalArguments) {
                InitializeFromDocumentation();
            }
        }

        public static bool operator ==(PythonBuiltInFunction left, IParsedType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PythonBuiltInFunction left, IParsedType right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// A new empty list is built on every read, so adding to it has no lasting effect.
        /// </summary>
        public IList<IParsedType> Decorators => new List<IParsedType>();

        public string Documentation { get; }

        public object ImportedObject => Method;

        public bool IsGenerator => false;

        public bool IsLambda => false;

        public bool IsStatic
        {
            get
            {
                // This reads the reflected parameters of Method, not the parsed ones. A method
                // with no parameters counts as static; otherwise it is static unless the first
                // parameter is named self.
                if (Method.GetParameters().Length == 0) {
                    return true;
                }

                return Method.GetParameters().First()?.Name != "self";
            }
        }

        public MethodBase Method { get; }

        public IList<IPythonParameter> Parameters
        {
            get
            {
                if (_parameters != null) {
                    return _parameters;
                }

                // This is the reflection path, reached only when docstring parsing left
                // _parameters null. CodeContext parameters are skipped. Each remaining parameter
                // becomes a ReflectedInstanceType and keeps its default value as text. A DBNull
                // default, meaning none, becomes null, and a null name becomes the empty string.
                _parameters = new List<IPythonParameter>();

                foreach (var parameter in Method.GetParameters()) {
                    if (parameter.ParameterType == typeof(CodeContext)) {
                        continue;
                    }

                    var parameterType = new ReflectedInstanceType(parameter.ParameterType);
                    _parameters.Add(new PythonParameter(parameter.Name ?? string.Empty,
                                                        parameter.DefaultValue is DBNull ? null : parameter.DefaultValue?.ToString(), parameterType, false, false, false));
                }

                return _parameters;
            }
        }

        public IParsedType ReturnType
        {
            get
            {
                if (_returnType != null) {
                    return _returnType;
                }

                var resultType = ReflectionUtils.GetReturnType(Method);
                // A void or unknown return gives null without caching, so the reflection repeats
                // on each read.
                if ((resultType == null) || (resultType == typeof(void))) {
                    return null;
                }

                // The list check runs before the dict and string checks. Example: a doc containing
                // "-> list (of str)" matches the pattern, and Substring(12, Length - 13) removes
                // the 12 characters "-> list (of " and the closing bracket: 16 - 13 = 3
                // characters, giving "str".
                if (typeof(PythonList).IsAssignableFrom(resultType)) {
                    // try to specify the type of content of the list
                    var returnedType = ModuleManager.Instance.GetPythonListType();
                    // With no Python list type registered, null is returned and nothing is cached.
                    if (returnedType == null) {
                        return null;
                    }
                    
                    var listInstance = returnedType.ToInstance();
                    if (Documentation != null) {
                        const string Pattern = "\\-> list \\(of \\w*?\\)";
                        var m = Regex.Match(Documentation, Pattern);
                        if (m.Success) {
                            var baseTypeName = m.Value.Substring(12, m.Value.Length - 13);
                            if (ModuleManager.Instance.TryGetType(baseTypeName, true, out var baseType)) {
                                // The element type is recorded on the list instance's
                                // AuxiliaryTypeInfo. If the name is unknown, the list stays
                                // without an element type.
                                listInstance?.AuxiliaryTypeInfo.Add(baseType);
                            }
                        }
                    }

                    return _returnType = listInstance;
                }

                if (typeof(PythonDictionary).IsAssignableFrom(resultType))
                {
                    return _returnType = ModuleManager.Instance.GetPythonDictType()?.ToInstance();
                }

                if (typeof(string).IsAssignableFrom(resultType)) {
                    return _returnType = ModuleManager.Instance.GetPythonStringType()?.ToInstance();
                }

                // Any other .NET return type is wrapped directly as a reflected instance.
                var reflectedType = new ReflectedInstanceType(resultType);
                return _returnType = reflectedType;
            }
        }

        public bool AreParametersValid(IList<IParsedType> parameterTypes)
        {
            if (parameterTypes.Count > Parameters.Count) {
                return false;
            }

            for (var i = 0; i < parameterTypes.Count; i++) {
                var arg = parameterTypes[i];
                // Same rule as the bound form: extra arguments fail, while null argument types and
                // untyped parameters accept anything.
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

        public override IParsedType Call()
        {
            // A call yields the return type, which may be null.
            return ReturnType;
        }

        public bool Equals(PythonBuiltInFunction other)
        {
            if (other == null) {
                return false;
            }

            if (ReferenceEquals(this, other)) {
                return true;
            }

            // The documentation is not compared; two wrappers of the same MethodBase with equal
            // base state are equal.
            return base.Equals(other) && Method.Equals(other.Method);
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((PythonBuiltInFunction)other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((PythonBuiltInFunction)obj);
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
            return Parameters.Count > 0;
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            // The namespace is ignored; names resolve against the ModuleManager's static function
            // names.
            return ModuleManager.ResolveStaticNameOnFunction(name);
        }

        public override IParsedType ToInstance()
        {
            return this;
        }

        /// <summary>
        /// Parses a one-line signature out of the docstring and may set _returnType and
        /// _parameters. It returns early, leaving the reflection path in place, when the doc is
        /// empty or no signature matches.
        /// </summary>
        private void InitializeFromDocumentation()
        {
            if (string.IsNullOrEmpty(Documentation)) {
                return;
            }

            // With Name filled in, the pattern matches an optional leading word, the start or
            // whitespace, the name, then the shortest bracketed text. Line breaks are replaced
            // first because '.' does not match them. Example: "int foo(str name, optional int
            // count=3)" with Name foo matches the whole text.
            const string Pattern       = "(\\w*)(^|\\s+)" + "{0}" + "\\(.*?\\)";
            var match =
                Regex.Match(Documentation.Replace('\n', ' ').Replace('\r', ' '), string.Format(Pattern, Name));
            var signature = match.Value;

            if (string.IsNullOrEmpty(signature)) {
                return;
            }

            // Text before the name is read as the return type, minus the separating character. In
            // the example, nameIndex is 4, Substring(0, 3) is "int", and that name is looked up. A
            // signature at the very start has nameIndex 0 and sets no return type.
            var nameIndex = signature.IndexOf(Name, StringComparison.InvariantCulture);
            if (nameIndex > 0) {
                var typeName = match.Value.Substring(0, nameIndex - 1).Trim();
                if (!string.IsNullOrEmpty(typeName)) {
                    ModuleManager.Instance.TryGetType(typeName, true, out _returnType);
                }
            }

            const string ParametersPattern = "\\(.*\\)";
            // The greedy match runs from the first to the last bracket of the signature. The outer
            // brackets are then stripped and the rest is split on commas.
            var          parametersMatch   = Regex.Match(signature, ParametersPattern);
            var          parameterValue    = parametersMatch.Value;
            if (string.IsNullOrEmpty(parameterValue)) {
                return;
            }

            // From here _parameters is non-null, so Parameters never falls back to reflection,
            // even if no item gets added.
            _parameters = new List<IPythonParameter>();
            foreach (var item in parameterValue.Substring(1, parameterValue.Length - 2).Split(new[] { ',' })) {
                var actualItem = item.Trim();
                if (!string.IsNullOrEmpty(actualItem)) {
                    // An item with exactly two '='-separated parts uses the second as its default
                    // text, for example "count=3" gives default "3".
                    var parameterItem = actualItem.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    string parameterValue1 = null;
                    if (parameterItem.Length == 2) {
                        parameterValue1 = parameterItem[1];
                    }

                    // Splitting on runs of characters other than word characters and '*' keeps
                    // star prefixes. For example "*args" stays one word, and "str name" gives
                    // ["str", "name"].
                    var parameterNameAndType = Regex.Split(parameterItem[0] ?? string.Empty, "[^\\w\\*]+")
                                                    .Where(n => !string.IsNullOrEmpty(n)).ToList();

                    bool isOptional = false;
                    // A leading "optional", in any case, marks the parameter optional and is
                    // dropped from the words. For example "optional int count" becomes ["int",
                    // "count"]. Removing it from actualItem only matters for the fallback branch
                    // below.
                    if (string.Compare(parameterNameAndType.FirstOrDefault()?.Trim(), "optional", StringComparison.InvariantCultureIgnoreCase) == 0) {
                        isOptional = true;
                        parameterNameAndType = parameterNameAndType.Skip(1).ToList();
                        actualItem = actualItem.Replace("optional", string.Empty);
                        actualItem = actualItem.Replace("Optional", string.Empty);
                    }

                    // A single word is a name without a type. A "**" prefix marks keyword pairs,
                    // and a lone "*" prefix marks the argument list.
                    if (parameterNameAndType.Count == 1) {
                        var parameterNameItem = parameterNameAndType[0]?.Trim();
                        if (!string.IsNullOrEmpty(parameterNameItem)) {
                            // Is it the beginning of (key,value) pairs
                            var isKeyValuePairsParametersBeginning = parameterNameItem.StartsWith("**");

                            // Is it the beginning of arguments list
                            var isArgumentListParametersBeginning =
                                !isKeyValuePairsParametersBeginning && parameterNameItem.StartsWith("*");

                            _parameters.Add(new PythonParameter(parameterNameItem, parameterValue1, null,
                                                                isKeyValuePairsParametersBeginning,
                                                                isArgumentListParametersBeginning, isOptional));
                        }
                    } else if (parameterNameAndType.Count == 2) {
                        // Whichever of the two words the ModuleManager knows as a type becomes the
                        // type. If the first is a type, the second is the name, so "int count"
                        // gives name count of type int. Otherwise the first word stays the name,
                        // and without a ModuleManager there is no type.
                        var firstParameterItem  = parameterNameAndType[0];
                        var secondParameterItem = parameterNameAndType[1];
                        if (string.IsNullOrEmpty(firstParameterItem) || string.IsNullOrEmpty(secondParameterItem)) {
                            return;
                        }

                        // The first parameter in the list could be a name or the type of name
                        var parameterName = firstParameterItem;

                        // Check type
                        var mm = ModuleManager.TryGetInstance();
                        IParsedType parameterType   = null;
                        if (mm != null) {
                            if (mm.TryGetType(firstParameterItem, true,
                                              out parameterType)) {
                                // The first one is type, second one is name
                                parameterName = secondParameterItem;
                            } else {
                                // Find a type name
                                mm.TryGetType(secondParameterItem, true, out parameterType);
                            }
                        }

                        // Is it the beginning of (key,value) pairs
                        var isKeyValuePairsParametersBeginning = parameterName.StartsWith("**");

                        // Is it the beginning of arguments list
                        var isArgumentListParametersBeginning =
                            !isKeyValuePairsParametersBeginning && parameterName.StartsWith("*");

                        _parameters.Add(new PythonParameter(parameterName, parameterValue1, parameterType,
                                                            isKeyValuePairsParametersBeginning,
                                                            isArgumentListParametersBeginning, isOptional));
                    } else {
                        // Three or more words keep the whole trimmed text, with "optional"
                        // removed, as the name, with no default and no type.
                        _parameters.Add(new PythonParameter(actualItem, null, null, false, false, isOptional));
                    }
                }
            }
        }
    }
}
