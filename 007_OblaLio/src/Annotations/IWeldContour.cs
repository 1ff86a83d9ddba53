namespace OblaLio.Annotations
{
	/// <summary>
	/// Contour for the weld.
	/// </summary>
	public interface IWeldContour
	{
		/// <summary>
		/// Gets the contour.
		/// </summary>
		/// <value>The contour.</value>
		ContourSymbol Contour { get; }

		/// <summary>
		/// Gets the method.
		/// </summary>
		/// <value>The method.</value>
		FinishingSymbol Method { get; }
	}
}
