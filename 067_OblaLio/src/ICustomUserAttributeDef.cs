using System;

namespace OblaLio
{
	/// <summary>
	/// Represents the definition for a custom user attribute.
	/// </summary>
	public interface ICustomUserAttributeDef : IDefinition, ICloneable, IHasName
    {
		/// <summary>
		/// Gets the evalutated object for the definition
		/// </summary>
		ICustomUserAttribute GetEvaluation(IEvalContext context);

		/// <summary>
		/// Gets or sets the value for the definition
		/// </summary>
		object Value { get; set; }

		/// <summary>
		/// Gets the type of the value
		/// </summary>
		Type Type { get; }
    }
}
