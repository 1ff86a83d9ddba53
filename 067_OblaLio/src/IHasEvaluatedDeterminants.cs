/*
 * Like IHasDeterminants, but keyed by an owner evaluation, whose type is constrained to class and
 * IEvaluation, instead of by an IEvalContext.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
	public interface IHasEvaluatedDeterminants<TEvaluation> : ICheckIsValid
		where TEvaluation : class, IEvaluation

    {
        ICollection<IEvaluation> Determinants(TEvaluation owner);

        Boolean IsDependentOn(TEvaluation owner, IEvaluation possibleDeterminant);
    }
}
