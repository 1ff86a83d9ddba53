/*
 * Stored traceline settings: an optional override sequence of line segments, reference faces as
 * monikers, and the same optional segment lengths and extreme-point indices as ITraceline.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	public interface ITracelineDef : IDefinition, ICloneable, IHasLayerDef, IHasVisibilityDef, IHasMasterColorDef
	{
		IEnumerable<LineSegment> Override { get; }

		IMoniker<INominalFace> FirstReferenceMoniker { get; }

		IMoniker<INominalFace> SecondReferenceMoniker { get; }

		IEnumerable<IMoniker<INominalFace>> ReferenceMonikers { get; }

		double? FirstSegmentLength { get; set; }

		double? SecondSegmentLength { get; set; }

		double? SecondToLastSegmentLength { get; set; }

		double? LastSegmentLength { get; set; }

		int? FirstSegmentExtremePoint { get; set; }

		int? LastSegmentExtremePoint { get; set; }

		IEnumerable<Guid> NotAffiliatedWith { get; }

		/// <summary>
		/// Works on configuration Guids, where ITraceline works on IAssemblyConfiguration objects.
		/// </summary>
		bool TryAffiliateWith(Guid assemblyConfigurationId);

		void RemoveAffiliationWith(Guid assemblyConfigurationId);
	}
}
