using System;

namespace OblaLio
{
	/// <summary>
	/// This is the interface for a custom attribute definition
	/// that has a string value.
	/// </summary>
	/// <remarks><para>This interface is the abstraction for custom attribute 
	/// definitions in the OblaLio API.
	/// The value for this custom attribute is a text string.</para></remarks>  
	public interface ICustomTextAttributeDef : ICustomAttributeDef, IDefinition, ICloneable, IHasName
    {
		/// <summary>
		/// Gets an evaluated instance of the definition for the provided <paramref name="context"/>.
		/// </summary>
		ICustomTextAttribute GetEvaluation(IEvalContext context);

		/// <summary>
		/// Gets or sets the text value for this custom attribute definition.
		/// </summary>
		/// <seealso cref="ICustomAttributeDef.Value"/>
		new string Value { get; set; }

		/// <summary>
		/// Copies the current custom attribute definition to an evaluated copy under the new definition parent
		/// </summary>
		new ICustomTextAttributeDef Copy(IDefinition newParent);
    }
}
