namespace DxWrapper
{
	/// <summary>
	/// The tolerances an analysis image comparison allows: how far a color channel may differ (0 to 255) and how
	/// many pixels may differ before the images count as different. The default allows no difference.
	/// </summary>
	public struct AnalysisImageCompareTolerance
	{
		public double ColorTolerance;
		public int PixelCountTolerance;

		public static AnalysisImageCompareTolerance Default
		{
			get { return new AnalysisImageCompareTolerance { ColorTolerance = 0, PixelCountTolerance = 0 }; }
		}
	}
}
