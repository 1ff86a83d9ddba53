namespace OblaLio
{
	/// <summary>
	/// Represents a version of the custom user attribute object in an occurrence.
	/// </summary>
	// NOTE: always update the ICustomUserAttribute and derived interfaces and classes
	public interface ICustomUserNumberAttributeOcc : ICustomUserNumberAttribute, ICustomUserAttributeOcc, IOccurrence<ICustomUserNumberAttribute>
    {
		/// <summary>
		/// returns the original object for this occurrence
		/// </summary>
		new ICustomUserNumberAttribute Original { get; }

		/// <summary>
		/// returns the master object for this occurrence
		/// </summary>
		new ICustomUserNumberAttribute Master { get; }
    }
}
