using System;

namespace OblaLio
{
	/// <summary>
	/// Represents the definition for a custom user attribute that has a DateTime value.
	/// </summary>
	public interface ICustomUserDateAttributeDef : ICustomUserAttributeDef
    {
		/// <summary>
		/// Gets the DateTime evalutated object for the definition
		/// </summary>
		new ICustomUserDateAttribute GetEvaluation(IEvalContext context);

		/// <summary>
		/// Gets or sets the DateTime value for the definition
		/// </summary>
		DateTime Value { get; set; }
    }
}
