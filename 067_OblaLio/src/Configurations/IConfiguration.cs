using System.Collections.Generic;

namespace OblaLio.Configurations
{
	/// <summary>
	/// A named configuration: an ordered set of operation wrappers applied to model items, stored
	/// in a configuration section and resolvable by moniker both as an evaluation and as a
	/// configuration.
	/// </summary>
	public interface IConfiguration : IHasName, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IConfiguration>
	{
		/// <summary>
		/// This is the definition of the equation.
		/// Implemented in the Definition.
		/// </summary>
		ICollection<IOperationWrapper> Operations { get; }

		/// <summary>
		/// The section in which the configuration is stored.
		/// </summary>
		IConfigurationSection Parent { get; set; }

		/// <summary>
		/// This must return a valid definition.
		/// Implemented directly in the Evaluation.
		/// </summary>
		IConfigurationDef Definition { get; }

		/// <summary>
		/// This leads back to the equation itself.
		/// Implemented in the Evaluation.
		/// </summary>
		IMoniker<IConfiguration> Moniker { get; }

		/// <summary>
		/// This returns the target moniker, which is typically the same as the moniker above.
		/// Implemented in the Evaluation.
		/// </summary>
		IMoniker<IConfiguration> GetTargetMoniker(IEvalContext context);

		/// <summary>
		/// Applies every operation in Operations to its targets; each wrapper applies its own
		/// parameters, so an empty collection changes nothing.
		/// </summary>
		void Apply();

		/// <summary>
		/// This is the overall place to get access to the document.
		/// </summary>
		IDocument ParentDocument { get; }

		/// <summary>
		/// This is the overall place to get access to the source document.
		/// </summary>
		Document SourceDocument { get; }

		/// <summary>
		/// This is the overall place to get access to the derived document.
		/// </summary>
		ConfigurationDerivedDocument DerivedDocument { get; }

		/// <summary>
		/// This is a dictionary of configurations that should be used for each external instance.
		/// </summary>
		IDictionary<IInstance, IConfiguration> ExternalInstanceConfigurations { get; }

		/// <summary>
		/// Records which configuration an external instance should use; the dictionary above holds
		/// at most one configuration per instance, so a second call for the same instance is
		/// expected to replace the first.
		/// </summary>
		void AddExternalInstanceConfiguration(IInstance instance, IConfiguration configuration);
	}
}
