using System;

namespace OblaLio
{
    /// <summary>
    /// This interface specifies the ability to create a frozen copy of an evaluation in a certain context.
    /// </summary>
    /// <typeparam name="T"> the type of the evaluation </typeparam>
		public interface ICopyFreezeable<T>
    {

		/// <summary>
		/// Creates a copy frozen in the given context; the predicate selects which evaluations are
		/// frozen.
		/// </summary>
		T GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate);

    }
}
