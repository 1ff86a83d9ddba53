namespace OblaLio
{
	/// <summary>
	/// Represents the definition for a custom user attribute that has a string value.
	/// </summary>
	public interface ICustomUserTextAttributeDef : ICustomUserAttributeDef
    {
		/// <summary>
		/// Gets the string evalutated object for the definition
		/// </summary>
		new ICustomUserTextAttribute GetEvaluation(IEvalContext context);

		/// <summary>
		/// Gets or sets the string value for the definition
		/// </summary>
		string Value { get; set; }
    }
}
