using System.Runtime.CompilerServices;

namespace OblaLio.Api.V23 {
	/// <summary>
	/// Converts numbers to text and back; TryParse returns false on input it cannot read.
	/// </summary>
	public interface INumericPresentation {
		string Format(double value);
        bool TryParse(string text, out double value);
	}
}
