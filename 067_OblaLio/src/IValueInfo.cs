using System;

namespace OblaLio
{
	/// <summary>
	/// Type description for a configurable value: formatting, parsing, unit conversion, comparison
	/// and validation.
	/// </summary>
	public interface IValueInfo
	{
		/// <summary>
		/// Full display name of the value type.
		/// </summary>
		string LongName { get; }
		/// <summary>
		/// Abbreviated display name of the value type.
		/// </summary>
		string ShortName { get; }
		/// <summary>
		/// Format and TryParse are expected to round-trip for valid values in the same value
		/// context.
		/// </summary>
		string Format( object value, IEvalSpace valueContext );
		/// <summary>
		/// Returns false on bad input; ErrorText then describes the expected form.
		/// </summary>
		bool TryParse( string valueString, IEvalSpace valueContext, out object value );
		/// <summary>
		/// Text shown when parsing or validation fails.
		/// </summary>
		string ErrorText { get; }
		object ConvertTo( object systemValue, IEvalSpace valueContext );	// Configuration System to Physical CAD Modeling System
		object ConvertFrom( object userValue, IEvalSpace valueContext );	// Physical CAD Modeling System to Configuration System
		/// <summary>
		/// Ordering for two values, with the usual sign convention: negative, zero, positive.
		/// </summary>
		int Compare( object valueA, object valueB );
		/// <summary>
		/// Should be checked before a value is stored as a parameter.
		/// </summary>
		bool IsValid( object value );
		/// <summary>
		/// Converter used when the value is edited as text.
		/// </summary>
		Type TypeConverterType { get; }
		/// <summary>
		/// Editor used for interactive entry of the value.
		/// </summary>
		Type TypeEditorType { get; }
	}
}
