namespace OblaLio
{
	/// <summary>
	/// Represents the definition for a custom user attribute that has a bool value.
	/// </summary>
	public interface ICustomUserBoolAttributeDef : ICustomUserAttributeDef
    {
		/// <summary>
		/// Gets the bool evalutated object for the definition
		/// </summary>
		new ICustomUserBoolAttribute GetEvaluation(IEvalContext context);

		/// <summary>
		/// Gets or sets the bool value for the definition
		/// </summary>
		bool Value { get; set; }
    }
}
