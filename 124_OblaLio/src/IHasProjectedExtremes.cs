/*
 * Declares derived geometry that reports a reference height relative to a plane. The XmlFallback
 * attribute names StubHasProjectedExtremes as its XML fallback type.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	[XmlFallback(typeof(StubHasProjectedExtremes))]
	public interface IHasProjectedExtremes : IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
	{
		/// <summary>
		/// Passes back both an Interval of heights and a single default height through out
		/// parameters. The bool result says whether they were obtained, and forcePaperSpace is
		/// passed in as it is for extreme points.
		/// </summary>
		bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight);
	}
}
