/*
 * A point-on-segment derived geometry that answers every query with no result. The Try methods
 * hand their return value and out parameters to TryGetHelper.Failed, and the geometry getters
 * return null. No method reads its arguments, and the constructors only defer to
 * StubDerivedPointGeometry.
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
	internal class StubDerivedPointOnSegmentGeometry : StubDerivedPointGeometry, IDerivedPointOnSegmentGeometry, IDerivedPointGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>,
        OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasExtremes, IHasTangent, IDerivedTrimmedCurveGeometry, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes
	{
		protected StubDerivedPointOnSegmentGeometry()
		{
		}

		protected StubDerivedPointOnSegmentGeometry(OblaLio.Xml.Serialization.IHasXmlUnknownData other) : base(other)
		{
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public bool TryGetTangent(IEvalContext context, bool forcePaperSpace, out Direction tangent)
		{
			// Both the returned flag and tangent come from TryGetHelper.Failed.
			return TryGetHelper.Failed(out tangent);
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public bool TryGetProjectedTangent(IEvalContext context, bool forcePaperSpace, IPlane plane, out Direction projectedTangent)
		{
			// The plane is ignored along with the other inputs; the result comes from
			// TryGetHelper.Failed.
			return TryGetHelper.Failed(out projectedTangent);
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public ITrimmedCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			// Returns null, so no trimmed curve is available from this object.
			return null;
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			// Null whatever the plane or spline-projection flag.
			return null;
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			// Null for the bounded form as well.
			return null;
		}
		
		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			// One TryGetHelper.Failed call fills both heightRange and defaultHeight and gives the
			// result.
			return TryGetHelper.Failed(out heightRange, out defaultHeight);
		}
	}
}
