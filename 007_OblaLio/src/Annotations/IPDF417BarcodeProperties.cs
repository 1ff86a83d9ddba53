
namespace OblaLio.Annotations
{
	/// <summary>
	/// Represents the settings required to create an PDF417 barcode.
	/// </summary>
	/// <remarks>
	/// All parameters have default values.
	/// </remarks>
	public interface IPDF417BarcodeProperties : IBarcodeProperties
	{
		/// <summary>
		/// Gets the barcode error correction level.
		/// </summary>
		PDF417ErrorCorrectionLevel ErrorCorrectionLevel { get; }

		/// <summary>
		/// Gets the number of barcode rows.
		/// </summary>
		int Rows { get; }

		/// <summary>
		/// Gets the number of barcode columns.
		/// </summary>
		int Columns { get; }

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <param name="ecLevel">The level of detail specified by the error correction code.  Null if no change.</param>
		/// <param name="rows">The number of rows for the barcode.  Null if no change.</param>
		/// <param name="columns">The number of columns for the barcode.  Null if no change.</param>
		/// <returns>The copy of this instance.</returns>
		IPDF417BarcodeProperties Copy(
			PDF417ErrorCorrectionLevel? ecLevel = default(PDF417ErrorCorrectionLevel?),
			int? rows = default(int?),
			int? columns = default(int?));
	}
}
