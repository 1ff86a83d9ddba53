/*
 * Lists the determinant evaluations for an IEvalContext and tests dependency on one IEvaluation.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{

    public interface IHasDeterminants : ICheckIsValid
    {
        ICollection<IEvaluation> Determinants(IEvalContext context);

        Boolean IsDependentOn(IEvaluation eval);
    }

}
