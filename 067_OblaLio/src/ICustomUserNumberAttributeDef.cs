namespace OblaLio
{
	/// <summary>
	/// Represents the definition for a custom user attribute that has a double value.
	/// </summary>
	public interface ICustomUserNumberAttributeDef : ICustomUserAttributeDef
    {
		/// <summary>
		/// Gets the double evalutated object for the definition
		/// </summary>
		new ICustomUserNumberAttribute GetEvaluation(IEvalContext context);

		/// <summary>
		/// Gets or sets the double value for the definition
		/// </summary>
		double Value { get; set; }
    }
}
