namespace OblaLio.Api.V19
{
	/// <summary>
	/// Enumerator of supported export formats related to DesignWindow functionality.
	/// </summary>
	public enum WindowExportFormat
	{
		/// <summary>
		/// AutoCAD DWG format
		/// </summary>
		AutoCadDwg,

		/// <summary>
		/// AutoCAD DXF format
		/// </summary>
		AutoCadDxf,

		/// <summary>
		/// Bitmap image (BMP) format
		/// </summary>
		Bmp,

		/// <summary>
		/// JPEG image (JPG) format
		/// </summary>
		Jpeg,

		/// <summary>
		/// Portable Network Graphics (PNG) format
		/// </summary>
		Png,

		/// <summary>
		/// Tagged Image File Format (TIF) format
		/// </summary>
		Tiff,

		/// <summary>
		/// Animated GIF image (GIF) format
		/// </summary>
		Gif,
		/// <summary>
		/// Additive Manufacturing File Format (AMF)
		/// </summary>
		Amf,

		/// <summary>
        /// Pov-Ray script file (POV) format
        /// </summary>
        Pov,

		/// <summary>
		/// ANF format
		/// </summary>
		Anf,

		/// <summary>
		/// The values below have no descriptions. They are sequential, so adding one in the middle
		/// renumbers every value after it and breaks callers that store the numbers.
		/// </summary>
		Amm,

		IcepakModel,
        
		QIF,
		
		MSH,

		INP,

		TGF,

		TIN,
		STL,
		FMD,
		DISCO
    }
}
