/*
 * Declares a part-owned traceline. It has nominal face references, optional lengths for its first
 * two and last two segments, optional extreme-point indices for its end segments, and links to
 * assembly configurations. Segments yields line segments for a configurable root, optionally with
 * defaults.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	public interface ITraceline : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasLayer, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasMasterColor, IHasColor, IHasMoniker<ITraceline>
	{
		ITracelineDef Definition { get; }

		IPart Parent { get; set; }

		IMoniker<ITraceline> Moniker { get; }

		IMoniker<ITraceline> GetTargetMoniker(IEvalContext sourceContext);

		IEnumerable<LineSegment> Segments(IConfigurable configurableRoot, bool showDefaults);

		bool IsOverridden { get; }

		INominalFace FirstReference { get; }

		INominalFace SecondReference { get; }

		IEnumerable<INominalFace> References { get; }

		double? FirstSegmentLength { get; set; }

		double? SecondSegmentLength { get; set; }

		double? SecondToLastSegmentLength { get; set; }

		double? LastSegmentLength { get; set; }

		int? FirstSegmentExtremePoint { get; set; }

		int? LastSegmentExtremePoint { get; set; }

		/// <summary>
		/// Lists configuration objects, while ITracelineDef stores only the Guids it is not
		/// affiliated with.
		/// </summary>
		IEnumerable<IAssemblyConfiguration> AffiliatedWith { get; }

		/// <summary>
		/// Returns a bool, unlike RemoveAffiliationWith, which returns nothing.
		/// </summary>
		bool TryAffiliateWith(IAssemblyConfiguration assemblyConfiguration);

		void RemoveAffiliationWith(IAssemblyConfiguration assemblyConfiguration);
	}
}
