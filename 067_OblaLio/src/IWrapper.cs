using System.Collections.Generic;

namespace OblaLio
{
	/// <summary>
	/// Implemented by evaluations which express an n->1 like lineage.
	/// </summary>
	public interface IWrapper : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWrapper>
	{
		/// <summary>
		/// Moniker that leads this wrapper.
		/// </summary>
		IMoniker<IWrapper> Moniker { get; }
		/// <summary>
		/// Resolves this wrapper's moniker as seen from the given source context; often the same as
		/// Moniker.
		/// </summary>
		IMoniker<IWrapper> GetTargetMoniker( IEvalContext sourceContext );

		/// <summary>
		/// This must return a valid definition.
		/// Implemented directly in the Evaluation.
		/// </summary>
		IWrapperDef Definition { get; }

		/// <summary>
		/// Subject from which the wrapper emanates.  This is single returned result.
		/// For n->n lineages, you can also separately implement IDefinitionGroup.
		/// </summary>
		IEvaluation Subject { get; }

		/// <summary>
		/// For wrappers of type n->1, there might be one or more subjects, of which only one "wins".
		/// This is a collection of the ones which lose.
		/// </summary>
		ICollection<IEvaluation> SurvivingSubjects { get; }
	}
}
