using System;

namespace OblaLio
{
	/// <summary>
	/// This is the interface for custom user attribute that contains DateTime value
	/// </summary>
	// NOTE: always update the ICustomUserAttribute and derived interfaces and classes
	public interface ICustomUserDateAttribute : ICustomUserAttribute
    {
		/// <summary>
		/// Gets the moniker for this instance.
		/// </summary>
		new IMoniker<ICustomUserDateAttribute> Moniker { get; }

		/// <summary>
		/// Returns the moniker of this object in the source context.
		/// </summary>
		new IMoniker<ICustomUserDateAttribute> GetTargetMoniker(IEvalContext sourceContext);

		/// <summary>
		/// Gets the evaluated DateTime object definition for this custom attribute.
		/// </summary>
		new ICustomUserDateAttributeDef Definition { get; }

		/// <summary>
		/// Gets or sets the DateTime value for the custom attribute
		/// </summary>
		DateTime Value { get; set; }
    }
}
