/*
 * Derives the static type and editor context of a Python subscript expression such as `x[i]` or
 * `List[int]`. DoProcessChild fills the target and the index list, depending on ParsingIndex.
 * DeriveType asks the target for its type. A slice keeps that type, and TypeHelper's index type
 * wins next. If neither applies, a .NET generic type or method is closed over the index types.
 * GetGenMap pairs each generic parameter with the derived type of the index at the same position.
 * GetParameterIndex and GetParameterSpan locate the cursor among the indexes for parameter hints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Types;
using Microsoft.Scripting.Utils;
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;
using ScriptFoundation.Source;
using ScriptFoundation.Services;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using IServiceProvider = ScriptFoundation.Services.IServiceProvider;

namespace IronPythonTypeDerivationEngine.Expressions
{
    class IndexExpression : Expression, IIndexExpression
    {
        public IndexExpression(INode parent, ISourceSpan sourceSpan, string[] source)
            : base(parent, sourceSpan, source)
        {
        }

        /// <summary>
        /// Set by whoever feeds children: while it is true, each expression child is taken as the
        /// index part; while it is false, as the target.
        /// </summary>
        public bool ParsingIndex { private get; set; }

        public INode Target
        {
            get { return _target; }
        }

        /// <summary>
        /// When the target resolves to a reflected .NET member or member group, a Type context is
        /// returned, since the subscript names type arguments. Otherwise an Expression context is
        /// returned. Member lookups go straight to the base class.
        /// </summary>
        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns, IServiceProvider provider,
            bool isMember)
        {
            if (isMember)
                return base.GetContext(location, scope, ns, provider, true);
            var expressionTarget = Target as IExpression;
            if (expressionTarget != null)
            {
                var parsedType = expressionTarget.GetType(ns);
                if (parsedType is IReflectedMemberInfo || parsedType is IReflectedMemberGroup)
                    return new Context(scope, ns, location, provider, this, ContextType.Type);
            }
            return new Context(scope, ns, location, provider, this, ContextType.Expression);
        }

        /// <summary>
        /// Returns the position of the first non-null index that contains the location or starts
        /// after it; past every index it returns the count. Example: for `d[a, b]` with the cursor
        /// inside `b` it returns 1, and after `b` it returns 2. With no index list it returns 0.
        /// </summary>
        public int GetParameterIndex(ISourceLocation location)
        {
            if (_indexes == null)
                return 0;
            var index = 0;
            for (index = 0; index < _indexes.Count; index++)
            {
                var item = _indexes[index];
                if (item != null)
                {
                    if (item.SourceSpan.Contains(location))
                        return index;
                    if (item.SourceSpan.Start.CompareTo(location) > 0)
                        return index;
                }
            }
            return index;
        }

        /// <summary>
        /// The span runs from one column past the end of the target to the end of the expression,
        /// pulled back one column when the text ends with `]`. Example: an end at offset 10 becomes
        /// 9, while an end at offset 1 stays at 1 because of Math.Max.
        /// </summary>
        public ISourceSpan GetParameterSpan()
        {
            if (Target == null)
                return new NullSpan();
            var location1 = Target.SourceSpan.End;
            var sourceLocation1 = new SourceLocation(location1.Line, location1.LineOffset + 1);
            var end = SourceSpan.End;
            if (end is NullLocation)
                return new NullSpan();
            if (!Text.Trim().EndsWith("]"))
                return new SourceSpan(sourceLocation1, end);
            var sourceLocation2 = new SourceLocation(end.Line, Math.Max(end.LineOffset - 1, 1));
            return new SourceSpan(sourceLocation1, sourceLocation2);
        }

        public IParsedType GetTargetType(IDocumentNamespace documentNamespace)
        {
            var targetExpr = Target as IExpression;
            return targetExpr?.GetType(documentNamespace);
        }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            if (_target == null) return null;

            // see if this is a slice expression
            if (_indexes?.Any(i => i is ISliceExpression) == true)
                return _target.GetType(documentNamespace);

            var parsedType = _target.GetType(documentNamespace);
            // A type from TypeHelper takes precedence over the generic handling below. The null
            // check on the indexes is made only after it, so the TypeHelper result is used even
            // when no index was parsed.
            var fromType = TypeHelper.GetIndexType(parsedType);
            if (fromType != null) return fromType;
            if (_indexes == null) return null;

            switch (parsedType)
            {
                // An imported .NET type is closed only when it is generic and each generic
                // argument gets a derived index type.
                case PythonImportedType pythonImportedType:
                {
                    var importedType = pythonImportedType.ImportedType == null ? null : (Type) pythonImportedType.ImportedType;
                    if (importedType == null || !importedType.IsGenericType) return null;
                    var genParams = importedType.GetGenericArguments();
                    var gen = GetGenMap(genParams, documentNamespace);
                    if (gen == null) return null;
                    return new ReflectedGenericMemberInfo(importedType, gen);
                }
                // Only candidates whose generic arity equals the number of indexes are considered.
                // The first matching generic Type is chosen before any method.
                case IReflectedMemberGroup reflectedMemberGroup:
                {
                    // first see if we can find a generic class
                    var memberInfo =
                        reflectedMemberGroup.MemberInfos
                            .OfType<Type>()
                            .FirstOrDefault(t => t.IsGenericType && t.GetGenericArguments().Length == _indexes.Count);
                    if (memberInfo != null)
                    {
                        var gen = GetGenMap(memberInfo.GetGenericArguments(), documentNamespace);
                        if (gen == null) return null;
                        return new ReflectedGenericMemberInfo(memberInfo, gen);
                    }

                    var methodInfos = reflectedMemberGroup.MemberInfos
                        .OfType<MethodBase>()
                        .Where(m => m.IsGenericMethod && m.GetGenericArguments().Length == _indexes.Count).ToList();
                    if (methodInfos.Count <= 0) return null;
                    // The map is built from the first matching method's generic arguments. Several
                    // matches share it inside a ReflectedGenericGroup; a single match gets a
                    // ReflectedGenericMemberInfo.
                    var genMap = GetGenMap(methodInfos.First()?.GetGenericArguments(), documentNamespace);
                    if (genMap == null) return null;
                    if (methodInfos.Count > 1)
                        return new ReflectedGenericGroup(methodInfos.Cast<MemberInfo>().ToList(), genMap);
                    var genMethod = methodInfos.First();
                    return genMethod != null ? new ReflectedGenericMemberInfo(genMethod, genMap) : null;
                }
                case IReflectedMemberInfo reflectedMemberInfo:
                {
                    // A member that is both a generic Type and a generic method would take the
                    // method's arguments, because that check runs second.
                    Type[] genParams = null;
                    if (reflectedMemberInfo.MemberInfo is Type genericType && genericType.IsGenericType)
                        genParams = genericType.GetGenericArguments();
                    if (reflectedMemberInfo.MemberInfo is MethodBase genericMethod && genericMethod.IsGenericMethod)
                        genParams = genericMethod.GetGenericArguments();
                    if (genParams == null) return null;

                    var gen = GetGenMap(genParams, documentNamespace);
                    if (gen == null) return null;
                    return new ReflectedGenericMemberInfo(reflectedMemberInfo.MemberInfo, gen);
                }
                default:
                    return null;
            }
        }

        protected override void DoProcessChild(INode child)
        {
            var exprChild = child as IExpression;
            if (exprChild == null) return;
            if (ParsingIndex)
            {
                // Each index child replaces the previous list. A tuple child is flattened, so
                // `Dict[str, int]` yields two indexes rather than one.
                _indexes = new List<IExpression>();
                if (exprChild is ITupleExpression tuple) _indexes.AddRange(tuple.Expressions);
                else _indexes.Add(exprChild);
            }
            else _target = exprChild;
        }

        /// <summary>
        /// Returns null unless there are exactly as many indexes as generic parameters and every
        /// index has a derived type. Example: for Dictionary`2 with indexes `[str, int]`, TKey maps
        /// to the type of `str` and TValue to the type of `int`.
        /// </summary>
        private Dictionary<Type, IParsedType> GetGenMap(IList<Type> genParams, IDocumentNamespace documentNamespace)
        {
            if (_indexes == null) return null;
            if (genParams == null) return null;
            if (genParams.Count != _indexes.Count) return null;
            var genMap = new Dictionary<Type, IParsedType>();
            for (var i = 0; i < _indexes.Count; i++)
            {
                var type = genParams[i];
                var expr = _indexes[i];
                if (expr is null || type is null) return null;
                var exprType = expr.GetType(documentNamespace);
                if (exprType is null) return null;
                genMap[type] = exprType;
            }

            return genMap;
        }

        private IExpression _target;
        private IList<IExpression> _indexes;
    }
}
