using System;

namespace OblaLio.Configurations
{
	/// <summary>
	/// The definition of a document's configuration section: the root whose children are the
	/// configuration definitions.
	/// </summary>
	public interface IConfigurationSectionDef : IDefinition, ICloneable
	{
	}
}
