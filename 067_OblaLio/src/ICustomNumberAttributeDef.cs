using System;

namespace OblaLio
{
	/// <summary>
	/// This is the interface for a custom attribute definition
	/// that has a double value.
	/// </summary>
	/// <remarks><para>This interface is the abstraction for custom attribute
	/// definitions in the OblaLio API.
	/// The value type for this custom attribute is a double.</para></remarks>  
	public interface ICustomNumberAttributeDef : ICustomAttributeDef, IDefinition, ICloneable, IHasName
    {
		/// <summary>
		/// Gets an evaluated instance of the definition for the provided <paramref name="context"/>.
		/// </summary>
		ICustomNumberAttribute GetEvaluation(IEvalContext context);

		/// <summary>
		/// Gets or sets the double value for this custom attribute definition.
		/// </summary>
		/// <seealso cref="ICustomAttributeDef.Value"/>
		new double Value { get; set; }

		/// <summary>
		/// Copies the current custom attribute definition to an evaluated copy under the new definition parent
		/// </summary>
		new ICustomNumberAttributeDef Copy(IDefinition newParent);
    }
}
