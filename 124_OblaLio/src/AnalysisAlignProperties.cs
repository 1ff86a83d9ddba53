namespace OblaLio
{
	/// <summary>
	/// The alignment settings of a curvature analysis result: whether the result is aligned and, when it is
	/// not, the curvature tolerance it uses.
	/// </summary>
	public class AnalysisAlignProperties
	{
		public bool Enabled { get; set; }

		public double Tolerance { get; set; }
	}
}
