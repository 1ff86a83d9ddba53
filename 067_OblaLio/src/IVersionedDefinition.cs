using System;

namespace OblaLio
{
	/// <summary>
	/// The equation definition.
	/// This is the main thing that is stored as format.
	/// </summary>
	public interface IVersionedDefinition : IDefinition, ICloneable
	{
		/// <summary>
		/// This is the release which this feature was originally created in.  For historical
		/// definitions which do not have a version, it will be written as Pre80.
		/// Features created in 8.0 or greater will have a non-trivial value.
		/// This property is used by the ProblemCheckCmd tool to alert the user if they load
		/// formats which are too old.
		/// </summary>
		BuildVersion.MajorReleaseVersions CreatedInVersion { get; }
	}
}
