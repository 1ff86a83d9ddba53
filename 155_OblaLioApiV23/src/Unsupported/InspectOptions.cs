using System;

namespace OblaLio.Api.V23.Unsupported
{
	/// <summary>
	/// Add-in copy of the modeler's check options. The fields are copied, so changes here only
	/// reach the modeler through UnWrap.
	/// </summary>
	[Serializable]
	public class InspectOptions
	{
		/// <summary>
		/// Constructs a set of inspect options with default settings.
		/// </summary>
		public InspectOptions()
		{
			// Defaults are taken from a new internal options object, so they follow the modeler's
			// own defaults.
			var options = new OblaLio.InspectOptions();

			this.CheckSelfIntersections = options.CheckSelfIntersections;
			this.FindG1Discontinuities = options.FindG1Discontinuities;
			this.CheckGeometry = options.CheckGeometry;
			this.SliverEdgeTolerance = options.SliverEdgeTolerance;
			this.SliverFaceTolerance = options.SliverFaceTolerance;
			this.MaxNumberOfIssues = options.MaxNumberOfIssues;
		}

		/// <summary>
		/// Gets or sets the maximum number of issues to find.
		/// </summary>
		public int MaxNumberOfIssues
		{ get; set; }

		/// <summary>
		/// Gets or sets whether or not to check for self-intersections.
		/// </summary>
		public bool CheckSelfIntersections
		{ get; set; }

		/// <summary>
		/// Gets or sets whether or not to check the underlying geometry.
		/// </summary>
		public bool CheckGeometry
		{ get; set; }

		/// <summary>
		/// Gets or sets whether or not to find G1 Discontinuities.
		/// </summary>
		public bool FindG1Discontinuities
		{ get; set; }

		/// <summary>
		/// Gets or sets the sliver face tolerance. 
		/// Faces where the smallest entity is smaller than this value are reported as slivers. 
		/// </summary>
		public double SliverFaceTolerance
		{ get; set; }

		/// <summary>
		/// Gets or sets the sliver edge tolerance.
		/// Edges that are less than this value are reported as slivers.
		/// </summary>
		public double SliverEdgeTolerance
		{ get; set; }

		/// <summary>
		/// The level is split into three bands: 50 and above gives Full, 30 to 49 gives Standard,
		/// and anything lower, including negative values, gives Quick. For example, 40 gives
		/// Standard.
		/// </summary>
		public static InspectOptions MakeOptions(int level)
		{
			if (level >= 50) return Wrap(OblaLio.InspectOptions.MakeOptions(OblaLio.ModelerCheckLevel.Full));

			if (level >= 30) return Wrap(OblaLio.InspectOptions.MakeOptions(OblaLio.ModelerCheckLevel.Standard));

			return Wrap(OblaLio.InspectOptions.MakeOptions(OblaLio.ModelerCheckLevel.Quick));
		}

		/// <summary>
		/// UnWrap and Wrap copy the same six fields. A new option must be added to both and to the
		/// constructor, or it will be lost in one direction.
		/// </summary>
		internal static OblaLio.InspectOptions UnWrap(InspectOptions opts)
		{
			var scOpt = new OblaLio.InspectOptions();

			scOpt.CheckSelfIntersections = opts.CheckSelfIntersections;
			scOpt.SliverFaceTolerance = opts.SliverFaceTolerance;
			scOpt.CheckGeometry = opts.CheckGeometry;
			scOpt.FindG1Discontinuities = opts.FindG1Discontinuities;
			scOpt.SliverEdgeTolerance = opts.SliverEdgeTolerance;
			scOpt.MaxNumberOfIssues = opts.MaxNumberOfIssues;

			return scOpt;
		}

		internal static InspectOptions Wrap(OblaLio.InspectOptions opts)
		{
			var scOpt = new InspectOptions();

			scOpt.CheckSelfIntersections = opts.CheckSelfIntersections;
			scOpt.SliverFaceTolerance = opts.SliverFaceTolerance;
			scOpt.CheckGeometry = opts.CheckGeometry;
			scOpt.FindG1Discontinuities = opts.FindG1Discontinuities;
			scOpt.SliverEdgeTolerance = opts.SliverEdgeTolerance;
			scOpt.MaxNumberOfIssues = opts.MaxNumberOfIssues;

			return scOpt;
		}
		   
		public override string ToString()
		{
			return string.Format("InspectOptions: CheckGeometry {0}, FindG1Discontinuities: {1}, CheckSelfIntersections: {2}, SliverEdgeTolerance: {3} SliverFaceTolerance: {4} MaxNumberOfIssues: {5}",
				CheckGeometry, FindG1Discontinuities, CheckSelfIntersections, SliverEdgeTolerance, SliverFaceTolerance, MaxNumberOfIssues);
		}
	}
}
