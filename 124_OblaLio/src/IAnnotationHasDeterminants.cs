/*
 * Exposes an annotation's determinants as a collection of evaluations.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public interface IAnnotationHasDeterminants
    {
        ICollection<IEvaluation> Determinants { get; }
    }
}
