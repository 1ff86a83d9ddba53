/*
 * Models a call in a parsed document. The parser sends each child through DoProcessChild, and the
 * ParsingArgs flag decides whether that child becomes an argument wrapper or the call target.
 * ArgExpressions flattens the wrappers into one argument list. GetParameterSpan, GetParameterIndex
 * and GetParameterTypes use that list to place a source location among the arguments and to type
 * each argument. DeriveType types the call from its target's type, unless the target is a
 * reflected method whose ArgumentTypeCastAttribute entries pick a result type from the argument
 * text. CheckForClrCalls passes reference and extension-import calls on the namespace's ClrNames
 * to the document namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Namespace;
using PythonDerivationContracts.Types;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using IServiceProvider = ScriptFoundation.Services.IServiceProvider;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class CallExpression : Expression, ICallExpression
    {
        /// <summary>
        /// Argument wrappers in the order the parser delivered them; an inner expression may be a
        /// tuple that stands for several arguments.
        /// </summary>
        private readonly List<IExpressionWrapper> _args=new List<IExpressionWrapper>();
        public CallExpression(INode parent, ISourceSpan sourceSpan, string[] source)
            : base(parent, sourceSpan, source)
        {
        }

        /// <summary>
        /// Builds a new list on every access. If a wrapper holds a tuple (a, b), the tuple is
        /// spread into two entries, a and b.
        /// </summary>
        public IList<IExpression> ArgExpressions {
            get
            {
                var list = new List<IExpression>();
                foreach (var arg in _args)
                {
                    if (arg.InnerExpression is ITupleExpression tuple)
                    {
                        list.AddRange(tuple.Expressions);
                    }
                    else
                    {
                        list.Add(arg.InnerExpression);
                    }
                }
                return list;
            }
        }
        /// <summary>
        /// While this is true, children are collected as arguments; while it is false, each child
        /// replaces Target.
        /// </summary>
        public bool ParsingArgs { private get; set; }
        public IExpression Target { get; private set; }

        /// <summary>
        /// For each CLR name n, the argument strings are built and the target text is matched
        /// against n plus a method suffix. Example: with n = "x", x.AddReference("A") passes ["A"]
        /// to AddClrReference.
        /// </summary>
        public void CheckForClrCalls(IPythonDocumentNamespace documentNamespace)
        {
            foreach (var name in documentNamespace.ClrNames)
            {
                var args = new List<string>();
                foreach (var arg in ArgExpressions)
                {
                    if (arg is IConstantExpression constant)
                    {
                        // Only string constants contribute their value; any other argument,
                        // including a numeric constant, contributes its raw source text.
                        if (constant.Value is string s)
                        {
                            args.Add(s);
                            continue;
                        }
                    }
                    var text = arg.Text;
                    args.Add(text);
                }

                // The trailing dot in the prefix stops an alias "x" from matching a target such as
                // "xy.AddReference".
                if ((Target!=null)&&Target.Text.StartsWith(name + "."))
                {
                    if (Target.Text == name + ".AddReference")
                    {
                        documentNamespace.AddClrReference(args);
                    }
                    else if (Target.Text == name + ".AddReferenceToFile" || Target.Text == name + ".AddReferenceToFileAndPath")
                    {
                        documentNamespace.AddClrReferenceFromFile(args);
                    }
                    else if (Target.Text == name + ".ImportExtensions")
                    {
                        documentNamespace.AddExtensionMethods(args);
                    }
                }
            }
        }

        /// <summary>
        /// For a non-member lookup whose location falls inside the argument span, the result is an
        /// AssignmentContext tied to this call. A null span compares unequal to true and falls
        /// through to the base context.
        /// </summary>
        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns, IServiceProvider provider, bool isMember)
        {
            if (!isMember)
            {
                if (GetParameterSpan()?.Contains(location) == true)
                {
                    return new AssignmentContext(scope, null, ns, location, provider,this);
                }
            }
            return base.GetContext(location, scope, ns, provider, isMember);
        }

        /// <summary>
        /// Returns the index of the first argument that contains the location or starts after it,
        /// or the argument count if the location is past every argument. Example: arguments at
        /// columns 3–4 and 7–8 with the caret at column 6 give 1, and a caret at column 10 gives 2.
        /// </summary>
        public int GetParameterIndex(ISourceLocation location)
        {
            var i = 0;
            for (; i < ArgExpressions.Count; i++)
            {
                var expression = ArgExpressions[i];
                if (expression.SourceSpan.Contains(location))
                {
                    return i;
                }
                if (expression.SourceSpan.Start.CompareTo(location) > 0)
                {
                    return i;
                }
            }
            return i;
        }

        /// <summary>
        /// The span runs from one offset past the target's end to the call's end. When the text
        /// ends in ')', the span stops one offset earlier so the parenthesis is left out. Example:
        /// target ends at (1,4) and the call ends at (1,10) → span (1,5)–(1,9).
        /// </summary>
        public ISourceSpan GetParameterSpan()
        {
            if (Target == null)
            {
                return new NullSpan();
            }
            var start = Target.SourceSpan.End;
            var parameterStart = new SourceLocation(start.Line, start.LineOffset + 1);
            var parameterEnd = SourceSpan.End;
            if (parameterEnd is NullLocation)
            {
                return new NullSpan();
            }
            // An unclosed call keeps its span up to the end of the call.
            if (!Text.Trim().EndsWith(")"))
            {
                return new SourceSpan(parameterStart, parameterEnd);
            }
            // Math.Max keeps the offset at 1 or more when the ')' is the first character on its
            // line.
            var problemStart = new SourceLocation(parameterEnd.Line, Math.Max(parameterEnd.LineOffset - 1, 1));
            return new SourceSpan(parameterStart, problemStart);
        }

        /// <summary>
        /// Returns the text before the first '(' or the whole text if there is none. Example:
        /// "a.b(1)" gives "a.b".
        /// </summary>
        public string GetMethodName()
        {
            var j = Text.IndexOf('(');
            if (j < 0)
            {
                return Text;
            }
            return Text.Substring(0, j);
        }

        /// <summary>
        /// Each argument's type is passed through Assign(), and an argument with no type yields a
        /// null entry. A trailing comma appends one null slot for the argument still being typed.
        /// Example: both "f(a," and "f(a,)" give [type of a, null].
        /// </summary>
        public IList<IParsedType> GetParameterTypes(IDocumentNamespace documentNamespace)
        {
            var types = new List<IParsedType>(ArgExpressions.Select(s => s.GetType(documentNamespace)?.Assign()));
            var trimmed = Text.Trim();
            if (trimmed.EndsWith(")"))
            {
                trimmed = trimmed.Substring(0, trimmed.Length - 1);
            }
            if (trimmed.Trim().EndsWith(","))
            {
                types.Add(null);
            }
            return types;
        }

        public IParsedType GetTargetType(IDocumentNamespace documentNamespace)
        {
            return Target?.GetType(documentNamespace);
        }

        /// <summary>
        /// Without a target the type is null. Otherwise the target's type is called.
        /// </summary>
        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            if (Target == null)
            {
                return null;
            }
            var targetType = Target.GetType(documentNamespace);
            if (targetType is IReflectedMemberInfo reflectedMemberInfo)
            {
                if (reflectedMemberInfo.MemberInfo is MethodInfo methodInfo)
                {
                    // The attributes hold fixed return types that are keyed by argument text.
                    var argumentTypes = methodInfo.GetCustomAttributes<ArgumentTypeCastAttribute>();
                    if (!argumentTypes.Any())
                    {
                        return targetType?.Call();
                    }
                    var argNames = GetArgumentTypeValueNames(documentNamespace);
                    // The match needs the joined argument string to equal ArgumentsString exactly.
                    // If nothing matches, or the match has no Type, the method falls back to
                    // targetType.Call().
                    var rt = argumentTypes.FirstOrDefault(a => a?.ArgumentsString == argNames);
                    if (rt?.Type != null)
                    {
                        return new ReflectedInstanceType(rt.Type);
                    }
                }
            }
            return targetType?.Call();
        }

        protected override void DoProcessChild(INode child)
        {
            if (ParsingArgs)
            {
                if (!(child is IExpressionWrapper arg))
                {
                    return;
                }
                _args.Add(arg);
                return;
            }
            // A non-expression child sets Target to null, and a later expression child replaces an
            // earlier one.
            Target = child as IExpression;
        }

        /// <summary>
        /// Joins the arguments with ", ". An argument whose type carries an IReflectedEnumType in
        /// AuxiliaryTypeInfo gives EnumType.Name + "." + Name; any other argument gives its trimmed
        /// text. Example: an enum member Red of Color, then " 3 " → "Color.Red, 3". No arguments →
        /// empty string.
        /// </summary>
        private string GetArgumentTypeValueNames(IDocumentNamespace docNamespace)
        {
            StringBuilder sb = null;
            foreach (var expression in ArgExpressions)
            {
                var argType = expression.GetType(docNamespace);
                if (argType?.AuxiliaryTypeInfo != null)
                {
                    var enumType = argType.AuxiliaryTypeInfo.OfType<IReflectedEnumType>().FirstOrDefault();
                    if (enumType != null)
                    {
                        if (sb == null)
                        {
                            sb = new StringBuilder(enumType.EnumType.Name + "." + enumType.Name);
                        }
                        else
                        {
                            sb.Append(", " + enumType.EnumType.Name + "." + enumType.Name);
                        }
                        continue;
                    }
                }
                if (sb == null)
                {
                    sb = new StringBuilder(expression.Text.Trim());
                }
                else
                {
                    sb.Append(", " + expression.Text.Trim());
                }
            }
            return sb?.ToString() ?? string.Empty;
        }
    }
}
