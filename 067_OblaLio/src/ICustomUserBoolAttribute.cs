namespace OblaLio
{
	/// <summary>
	/// This is the interface for custom user attribute that contains bool value
	/// </summary>
	// NOTE: always update the ICustomUserAttribute and derived interfaces and classes
	public interface ICustomUserBoolAttribute : ICustomUserAttribute
    {
		/// <summary>
		/// Gets the moniker for this instance.
		/// </summary>
		new IMoniker<ICustomUserBoolAttribute> Moniker { get; }

		/// <summary>
		/// Returns the moniker of this object in the source context.
		/// </summary>
		new IMoniker<ICustomUserBoolAttribute> GetTargetMoniker(IEvalContext sourceContext);

		/// <summary>
		/// Gets the evaluated bool object definition for this custom attribute.
		/// </summary>
		new ICustomUserBoolAttributeDef Definition { get; }

		/// <summary>
		/// Gets or sets the bool value for the custom attribute
		/// </summary>
		bool Value { get; set; }
    }
}
