using System;
using System.Collections.Generic;

namespace OblaLio.Configurations
{
	/// <summary>
	/// The equation definition.
	/// This is the main thing that is stored as format.
	/// </summary>
	public interface IConfigurationDef : IDefinition, ICloneable
	{
		/// <summary>
		/// This is the name of the equation.
		/// The name is used for forming the path of the equation in the UI tree later.
		/// It is also used for display in the Configurations flex pane.
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// This is the overall place to get access to the source document.
		/// </summary>
		Document SourceDocument { get; }

		/// <summary>
		/// This is the overall place to get access to the document.
		/// </summary>
		IDocument ParentDocument { get; }

		/// <summary>
		/// This is a dictionary of configurations that should be used for each external instance.
		/// </summary>
		IDictionary<IMoniker<IInstance>, IMoniker<IConfiguration>> ExternalInstanceConfigurations { get; }
		/// <summary>
		/// Stores the pairing by monikers rather than live objects, so the definition can be saved
		/// and resolved again later; the configuration counterpart works with resolved instances.
		/// </summary>
		void AddExternalInstanceConfiguration(IMoniker<IInstance> instanceMoniker, IMoniker<IConfiguration> configurationMoniker);
	}
}
