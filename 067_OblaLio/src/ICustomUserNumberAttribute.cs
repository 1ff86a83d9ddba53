namespace OblaLio
{
	/// <summary>
	/// This is the interface for custom user attribute that contains double value
	/// </summary>
	// NOTE: always update the ICustomUserAttribute and derived interfaces and classes
	public interface ICustomUserNumberAttribute : ICustomUserAttribute
    {
		/// <summary>
		/// Gets the moniker for this instance.
		/// </summary>
		new IMoniker<ICustomUserNumberAttribute> Moniker { get; }

		/// <summary>
		/// Returns the moniker of this object in the source context.
		/// </summary>
		new IMoniker<ICustomUserNumberAttribute> GetTargetMoniker(IEvalContext sourceContext);

		/// <summary>
		/// Gets the evaluated double object definition for this custom attribute.
		/// </summary>
		new ICustomUserNumberAttributeDef Definition { get; }

		/// <summary>
		/// Gets or sets the double value for the custom attribute
		/// </summary>
		double Value { get; set; }
    }
}
