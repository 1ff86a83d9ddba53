/*
 * Models a Python function for type derivation, holding its parameters, return type and flags, and
 * builds such functions from signature text. CreateFromDoc splits documentation into lines and
 * hands each line to ParseMethodDoc, which pulls a name, parameters and a return type out of text
 * shaped like "name(params) -> ret" and resolves type words through ModuleManager.Instance.
 * Calling the function yields its return type, wrapped in a generator type for generators. Name
 * and member lookups on a function go to ModuleManager's shared static function members rather
 * than to the function itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public sealed class PythonFunction : ParsedTypeBase, IPythonFunction, IMethod, IEquatable<PythonFunction>
    {
        public PythonFunction(string name, string documentation, bool isLambda, bool isGenerator, bool isStatic, IParsedType returnType, IList<IPythonParameter> parameters, IList<IParsedType> decorators)
            : base(name)
        {
            ReturnType = returnType;
            Parameters = parameters;
            Decorators = decorators;
            IsStatic = isStatic;
            Documentation = documentation;
            IsLambda = isLambda;
            IsGenerator = isGenerator;
        }

        public IList<IParsedType> Decorators { get; }

        public string Documentation { get; }

        public bool IsGenerator { get; }

        public bool IsLambda { get; }

        public bool IsStatic { get; }

        public IList<IPythonParameter> Parameters { get; }

        public IParsedType ReturnType { get; }

        /// <summary>
        /// Routes through the static object.Equals, which gives true for the same reference or two
        /// nulls, false when only one side is null, and otherwise calls the virtual Equals(object).
        /// </summary>
        public static bool operator ==(PythonFunction left, IParsedType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PythonFunction left, IParsedType right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Builds one function for each documentation line whose parsed name equals name. Each
        /// function gets the whole doc text as its documentation, no decorators, and the lambda and
        /// generator flags off. A single match is returned as it is, several are wrapped in a
        /// PythonFunctionGroup as overloads, and no match returns null.
        /// </summary>
        public static IPythonFunctionBase CreateFromDoc(string name, string doc)
        {
            string[] lines = doc.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            List<IPythonFunction> functions = new List<IPythonFunction>();
            foreach (string line in lines)
            {
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }
                ParseMethodDoc(line, out string funcName, out IList<IPythonParameter> paramTypes, out IParsedType returnType);
                if (funcName != name)
                {
                    continue;
                }
                // A function counts as static when it has no parameters or when its first
                // parameter is not named self, compared ignoring case; "area(self)" gives an
                // instance method and "area(x)" a static one.
                bool isStatic = paramTypes.Count == 0 || !string.Equals(paramTypes.First()?.Name, "self", StringComparison.InvariantCultureIgnoreCase);
                PythonFunction func = new PythonFunction(name, doc, false, false, isStatic, returnType, paramTypes, new List<IParsedType>());
                functions.Add(func);
            }
            if (functions.Count == 1)
            {
                return functions[0];
            }
            if (functions.Count > 0)
            {
                return new PythonFunctionGroup(name, functions);
            }
            return null;
        }

        /// <summary>
        /// Leaves all three outputs null when the text has no "word(...) op word" shape, where op
        /// is a run of =, -, &gt; or &lt; characters. Example: for "foo(int x, y=3) -&gt; str" the
        /// name is foo and returnStr is str. The parameter text "int x, y=3" yields x, typed by
        /// looking up int, and y with optional value 3 and no type. The return type is looked up
        /// last, after all parameters.
        /// </summary>
        public static void ParseMethodDoc(string doc, out string name, out IList<IPythonParameter> paramTypes, out IParsedType returnType)
        {
            const string mainPattern = @"\w+\s*\(.*?\)\s*[=\-><]+\s*\w+";
            const string preSearch = @"\w+\s*\(.*?\)\s*[=\-><]+\s*";
            const string namePattern = @"\w+\s*\(";
            const string paramsPattern = @"\(.*\)";
            name = null;
            paramTypes = null;
            returnType = null;

            Match m3 = Regex.Match(doc, mainPattern);
            if (!m3.Success)
            {
                return;
            }
            // Skips everything matched by preSearch, so the return text starts at the return
            // word and is passed to the type lookup in that form.
            string returnStr = m3.Value.Substring(Regex.Match(doc, preSearch).Value.Length);
            // Only the opening parenthesis is stripped from this match.
            name = Regex.Match(doc, namePattern).Value.Replace("(", string.Empty);
            // The greedy pattern runs on the main match, so it spans from its first ( to its last
            // ). Every parenthesis inside is then removed before the text is split on commas.
            string paramsStr = Regex.Match(m3.Value, paramsPattern).Value.Replace("(", string.Empty).Replace(")", string.Empty);
            string[] parmParts = paramsStr.Split(',');
            paramTypes = new List<IPythonParameter>();
            foreach (string parmPart in parmParts)
            {
                if (string.IsNullOrEmpty(parmPart))
                {
                    /* Empty parameter specifiers. */
                    continue;
                }
                // A default value is kept only when exactly two parts remain; with more parts it
                // is dropped, and the text before the first = always supplies the name and type.
                string[] parmKvp = parmPart.Split(new[] {'='}, StringSplitOptions.RemoveEmptyEntries);
                string optValue = null;
                if (parmKvp.Length == 2)
                {
                    optValue = parmKvp[1];
                }
                // Splitting on runs of characters other than word characters and * breaks "int x"
                // into int and x and keeps "*args" whole. A piece count other than one or two
                // matches no case, and that parameter is dropped.
                List<string> pieces = Regex.Split(parmKvp[0] ?? string.Empty, @"[^\w\*]+").Where(n => !string.IsNullOrEmpty(n)).ToList();
                switch (pieces.Count)
                {
                    case 1:
                    {
                        /* Parameter name with no specific type */
                        string parmName = pieces[0]?.Trim();
                        if (string.IsNullOrEmpty(parmName))
                        {
                            continue;
                        }
                        // Two leading stars mark a keyword-argument collection and one star a
                        // positional list; ** is tested first because "**kw" also starts with *.
                        bool isKeyList = parmName.StartsWith("**");
                        bool isList = !isKeyList && parmName.StartsWith("*");
                        paramTypes.Add(new PythonParameter(parmName, optValue, null, isKeyList, isList, false));
                        break;
                    }
                    case 2:
                    {
                        /* Order is normally (type, name) but check it for formatting just in case since it is kind of up in the air sometimes */
                        string parmOne = pieces[0];
                        string parmTwo = pieces[1];
                        if (string.IsNullOrEmpty(parmOne) || string.IsNullOrEmpty(parmTwo))
                        {
                            return;
                        }
                        string parmName = parmOne;
                        // Whichever word is a known type becomes the type and the other the name.
                        // When the first word is not a type it stays the name, and type is
                        // whatever the lookup of the second word outputs.
                        if (ModuleManager.Instance.TryGetType(parmOne, true,  out IParsedType type))
                        {
                            parmName = parmTwo;
                        }
                        else
                        {
                            ModuleManager.Instance.TryGetType(parmTwo, true, out type);
                        }
                        bool isKeyList = parmName.StartsWith("**");
                        bool isList = !isKeyList && parmName.StartsWith("*");
                        paramTypes.Add(new PythonParameter(parmName, optValue, type, isKeyList, isList, false));
                        break;
                    }
                }
            }
            ModuleManager.Instance.TryGetType(returnStr, true, out returnType);
        }

        /// <summary>
        /// Checks the passed argument types against the declared parameter types, position by
        /// position. More arguments than parameters fail, while fewer pass because defaults are not
        /// checked. Null argument types and untyped parameters are accepted, and only an explicit
        /// false from IsAssignableFrom rejects.
        /// </summary>
        public bool AreParametersValid(IList<IParsedType> parameterTypes)
        {
            if (parameterTypes.Count > Parameters.Count)
            {
                return false;
            }
            for (int i = 0; i < parameterTypes.Count; i++)
            {
                IParsedType passedType = parameterTypes[i];
                if (passedType == null)
                {
                    continue;
                }
                if (Parameters[i]?.InnerType?.IsAssignableFrom(passedType) == false)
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
            // A generator's call result is a PythonGeneratorType over the return type; a null
            // return type stays null even for generators.
            if (IsGenerator && ReturnType != null)
            {
                return new PythonGeneratorType(ReturnType);
            }
            return ReturnType;
        }

        public bool Equals(PythonFunction other)
        {
            if ((object)other == null)
            {
                return false;
            }

            // Documentation and decorators take no part in equality, and parameters must match in
            // order.
            return base.Equals(other) 
                   && IsGenerator == other.IsGenerator 
                   && IsLambda == other.IsLambda
                   && IsStatic == other.IsStatic
                   && Parameters.SequenceEqual(other.Parameters) 
                   && Equals(ReturnType, other.ReturnType);
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) 
                   && Equals((PythonFunction) other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) 
                   && Equals((PythonFunction) obj);
        }

        public override IDocumentation GetDocumentation()
        {
            List<ParameterDocumentation> requiredPieces = Parameters.Where(p => p != null).Select(p => new ParameterDocumentation(p.GetDocumentation(), null)).ToList();
            return new FunctionDocumentation(Name, requiredPieces, Documentation, ReturnType?.Name, null, true);
        }

        public override int GetHashCode()
        {
            // Hashing on the base alone stays consistent with Equals, since every Equals overload
            // here also requires base equality.
            return base.GetHashCode();
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            // Every function exposes the same ModuleManager static function members; neither ns
            // nor the function's own data is used.
            return ModuleManager.Instance.GetStaticFunctionMembers();
        }

        public IParsedType GetParameterType(int index)
        {
            // An index past the last parameter gives null, as does a parameter with no type.
            return index >= Parameters.Count ? null : Parameters[index]?.InnerType;
        }

        public bool HasParameters()
        {
            return Parameters.Count > 0;
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            return ModuleManager.ResolveStaticNameOnFunction(name);
        }

        public override IParsedType ToInstance()
        {
            return this;
        }
    }
}
