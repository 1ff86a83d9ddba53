using System;

namespace OblaLio
{
	/// <summary>
	/// Must be implemented on all value types which can exist as a defintion field.
	/// Normally, I would type these IEvalParam's, but the int and enum types are not evaluations.
	/// They are, however, part of the value type space of a DefinitionFields.
	/// </summary>
	public interface IStringValueProvider
	{
		/// <summary>
		/// This is the value in the current culture language.  Must return string in a specific format suitable
		/// for entry using StringValue( string ) to re-create the value.
		/// </summary>
		string StringValue();

		/// <summary>
		/// This is just like the one above, but overrides culture with the one passed in the argument.
		/// </summary>
		string StringValue( System.IFormatProvider formatProvider );
	}
}
