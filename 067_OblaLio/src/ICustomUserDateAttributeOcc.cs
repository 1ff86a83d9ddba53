namespace OblaLio
{
	/// <summary>
	/// Represents a version of the custom user attribute object in an occurrence.
	/// </summary>
	// NOTE: always update the ICustomUserAttribute and derived interfaces and classes
	public interface ICustomUserDateAttributeOcc : ICustomUserDateAttribute, ICustomUserAttributeOcc, IOccurrence<ICustomUserDateAttribute>
    {
		/// <summary>
		/// returns the original object for this occurrence
		/// </summary>
		new ICustomUserDateAttribute Original { get; }

		/// <summary>
		/// returns the master object for this occurrence
		/// </summary>
		new ICustomUserDateAttribute Master { get; }
    }
}
