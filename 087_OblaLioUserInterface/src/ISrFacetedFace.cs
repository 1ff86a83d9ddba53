/*
 * A disposable faceted face that exposes its parent body, its face evaluation, its id and its
 * triangle facets.
 */
using System;

namespace OblaLio.UserInterface
{
    public interface ISrFacetedFace : IDisposable
    {
        ISrFacetedBody Parent { get; }
        IEvaluation Face { get; }
        uint Id { get; }
        System.Collections.Generic.IEnumerable<SrFacetData> Facets { get; }
    }
}
