using System.Collections.Generic;

namespace OblaLio.Configurations
{
	/// <summary>
	/// Groups the configurations of a document; each configuration points back here through its
	/// Parent property.
	/// </summary>
	public interface IConfigurationSection : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		/// <summary>
		/// This is the definition.
		/// Just returns Definition property.
		/// </summary>
		ICollection<IConfiguration> Configurations { get; }

		/// <summary>
		/// This must return a valid definition.
		/// Implemented directly in the Evaluation.
		/// </summary>
		IConfigurationSectionDef Definition { get; }
	}
}
