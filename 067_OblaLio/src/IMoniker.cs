/*
 * Contract for references that resolve to evaluations in an IEvalContext. It covers survivor
 * lookup, resolvability checks against a document and definition, and inter-document relationship
 * data; the generic form redeclares Resolve and ResolveSurvivors with new so they return
 * TEvaluation.
 */
using System;
using System.Collections.Generic;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    public interface IMoniker
    {
        IEvaluation Resolve(IEvalContext context);
        ICollection<IEvaluation> ResolveSurvivors(IEvalContext context);
        /// <summary>
        /// Both checks take an IDocument and an IDefinition instead of an IEvalContext.
        /// </summary>
        Boolean IsDirectlyResolvable(IDocument doc, IDefinition def);
        Boolean IsResolvable(IDocument doc, IDefinition def);
        Boolean ResolvesTo(IEvaluation eval);

        InterDocRelationship InterDocRelationship { get; }
        Boolean HasInterDocRelationship { get; }

        Boolean SupportsMonikerSurvivors { get; }

        IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
            where TOtherEvaluation : class, IEvaluation;

        Boolean IsCanonical { get; }
    }

    [XmlFallback(typeof(StubMoniker<>))]
    public interface IMoniker<TEvaluation> : IMoniker
        where TEvaluation : class, IEvaluation
    {
        new TEvaluation Resolve(IEvalContext context);
        new ICollection<TEvaluation> ResolveSurvivors(IEvalContext context);
    }
}
