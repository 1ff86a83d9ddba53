namespace OblaLio
{
	/// <summary>
	/// This is the interface for custom user attribute that contains string value
	/// </summary>
	// NOTE: always update the ICustomUserAttribute and derived interfaces and classes
	public interface ICustomUserTextAttribute : ICustomUserAttribute
    {
		/// <summary>
		/// Gets the moniker for this instance.
		/// </summary>
		new IMoniker<ICustomUserTextAttribute> Moniker { get; }

		/// <summary>
		/// Returns the moniker of this object in the source context.
		/// </summary>
		new IMoniker<ICustomUserTextAttribute> GetTargetMoniker(IEvalContext sourceContext);

		/// <summary>
		/// Gets the evaluated string object definition for this custom attribute.
		/// </summary>
		new ICustomUserTextAttributeDef Definition { get; }

		/// <summary>
		/// Gets or sets the string value for the custom attribute
		/// </summary>
		string Value { get; set; }
    }
}
