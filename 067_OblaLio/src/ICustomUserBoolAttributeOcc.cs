namespace OblaLio
{
	/// <summary>
	/// Represents a version of the custom user attribute object in an occurrence.
	/// </summary>
	// NOTE: always update the ICustomUserAttribute and derived interfaces and classes
	public interface ICustomUserBoolAttributeOcc : ICustomUserBoolAttribute, ICustomUserAttributeOcc, IOccurrence<ICustomUserBoolAttribute> 
    {
		/// <summary>
		/// returns the original object for this occurrence
		/// </summary>
		new ICustomUserBoolAttribute Original { get; }

		/// <summary>
		/// returns the master object for this occurrence
		/// </summary>
		new ICustomUserBoolAttribute Master { get; }
    }
}
