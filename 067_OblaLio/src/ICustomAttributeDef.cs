using System;

namespace OblaLio
{
	/// <summary>
	/// Represents the definition for a custom user attribute.
	/// </summary>
	public interface ICustomAttributeDef : IDefinition, ICloneable, IHasName
    {
		/// <summary>
		/// Gets or sets the value for this custom attribute definition.
		/// </summary>
		/// <remarks>
		/// <para>If this property is set to a <c>null</c> then an exception is thrown.</para>
		/// </remarks>
		object Value { get; set; }

		/// <summary>
		/// Creates a copy of this custom attribute definition and puts it under the given parent
		/// </summary>
		ICustomAttributeDef Copy(IDefinition newParent);
    }
}
