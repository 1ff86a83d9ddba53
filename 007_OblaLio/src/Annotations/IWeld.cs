namespace OblaLio.Annotations
{
	/// <summary>
	/// Contains the information about a weld.
	/// </summary>
	public interface IWeld
	{
		/// <summary>
		/// Gets the location.
		/// </summary>
		/// <value>The location.</value>
		JointReference Location { get; }

		/// <summary>
		/// Gets the weld symbol.
		/// </summary>
		/// <value>The weld symbol.</value>
		WeldSymbol WeldSymbol { get; }

		/// <summary>
		/// Gets the contour.
		/// </summary>
		/// <value>The contour.</value>
		IWeldContour Contour { get; }

		/// <summary>
		/// Gets the dimensions.
		/// </summary>
		/// <value>The dimensions for the symbol.</value>
		IWeldDimensions Dimensions { get; }

		/// <summary>
		/// Gets the removable.
		/// </summary>
		/// <value>The removable.</value>
		string Removable { get; }
	}
}
