/*
 * A projected-extremes provider with no real answer: TryGetProjectionReferenceHeight leaves its
 * result and both out values to TryGetHelper.Failed, and the constructors only defer to
 * StubDerivedGeometry.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Xml;

namespace OblaLio
{
	internal class StubHasProjectedExtremes : StubDerivedGeometry, IHasProjectedExtremes, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>,
        OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
	{
		protected StubHasProjectedExtremes()
		{
		}

		protected StubHasProjectedExtremes(OblaLio.Xml.Serialization.IHasXmlUnknownData other) : base(other)
		{
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			// Plane, context and paper-space flag are not read; a single Failed call fills
			// heightRange and defaultHeight and gives the return value.
			return TryGetHelper.Failed(out heightRange, out defaultHeight);
		}
	}
}
