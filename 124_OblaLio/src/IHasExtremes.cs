/*
 * Declares derived geometry that can report an extreme point. The XmlFallback attribute names
 * StubHasExtremes as its XML fallback type.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	[XmlFallback(typeof(StubHasExtremes))]
	public interface IHasExtremes : IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
	{
		/// <summary>
		/// Takes three directions, a flag that forces paper space, and an evaluation context. The
		/// bool result says whether extremePoint was produced.
		/// </summary>
		bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint);
	}
}
