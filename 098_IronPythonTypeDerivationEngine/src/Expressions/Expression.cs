/*
 * Base for nodes that evaluate to a type. GetType memoizes DeriveType through the namespace cache
 * and then lets a registered cast replace the derived type; the cast is keyed by namespace name
 * and source text. GetContext returns a member-access context, typed by GetType, when the cursor
 * sits at or past the end of the expression.
 */
using System;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.Namespace;
using IronPythonTypeDerivationEngine.Types;
using ScriptFoundation.Source;
using ServiceProvider = ScriptFoundation.Services.IServiceProvider;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public abstract class Expression : Node, IExpression
    {
        protected Expression(INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan, source)
        {
        }

        /// <inheritdoc />
        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns, ServiceProvider provider,
            bool isMember)
        {
            // Passing this test means isMember is true and the location is outside the span or
            // exactly at its end, such as the position right after the expression.
            if (!isMember || SourceSpan.Contains(location) && !Equals(SourceSpan.End, location))
            {
                return base.GetContext(location, scope, ns, provider, isMember);
            }

            if (location.CompareTo(SourceSpan.Start) < 0)
            {
                return base.GetContext(location, scope, ns, provider, true);
            }

            var type = GetType(ns);
            return new MemberContext(scope, ns, location, provider, this, type?.Assign());
        }

        /// <inheritdoc />
        public IParsedType GetType(IDocumentNamespace documentNamespace)
        {
            if (!documentNamespace.TryGetFromCache(this, out var value))
            {
                value = DeriveType(documentNamespace);
                if (value == null)
                {
                    value = null;
                }
                else
                {
                    documentNamespace.CacheType(this, value);
                }
            }

            // A cached cast is returned as is, so a cast found once is not looked up again on
            // later calls.
            if (value is ITypeCast valueCast)
            {
                return valueCast;
            }

            var key = new TypeCastKey(documentNamespace.Name, Text);
            // NullType stands in when derivation failed, so a cast can still give a type to an
            // expression whose type could not be derived.
            if (!documentNamespace.TryGetCast(key, value ?? new NullType(), out var typeCast))
            {
                return value;
            }

            documentNamespace.CacheType(this, typeCast);
            return typeCast;
        }

        protected abstract IParsedType DeriveType(IDocumentNamespace documentNamespace);
    }
}
