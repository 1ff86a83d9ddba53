namespace OblaLio
{
	/// <summary>
	/// Represents a version of the custom user attribute object in an occurrence.
	/// </summary>
	// NOTE: always update the ICustomUserAttribute and derived interfaces and classes
	public interface ICustomUserAttributeOcc : ICustomUserAttribute, IOccurrence<ICustomUserAttribute>
    {
		/// <summary>
		/// returns the original object for this occurrence
		/// </summary>
		ICustomUserAttribute Original { get; }

		/// <summary>
		/// returns the master object for this occurrence
		/// </summary>
		ICustomUserAttribute Master { get; }
    }
}
