using System;
using System.Collections.Generic;

namespace OblaLio
{
	/// <summary>
	/// The component definition.
	/// This is the main thing that is stored as format.
	/// </summary>
	public interface IWrapperDef : IDefinition, ICloneable
	{
		/// <summary>
		/// this must be declared virtual because the inheriting interfaces need the ability to override this
		/// and provide a (covariant) different return type.
		/// </summary>
		IWrapper GetEvaluation( IEvalContext context );

		/// <summary>
		/// Subject from which the wrapper emanates.  This is single returned result.
		/// For n->n lineages, you can also separately implement IDefinitionGroup.
		/// </summary>
		IDefinition Subject { get; }

		/// <summary>
		/// For wrappers of type n->1, there might be one or more subjects, of which only one "wins".
		/// This is a collection of the ones which lose.
		/// </summary>
		ICollection<IDefinition> SurvivingSubjects { get; }
	}
}
