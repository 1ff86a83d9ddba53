/*
 * A projected-point derived geometry whose every query comes back empty. The two
 * GetDerivedGeometry overloads and the projected and bounded getters return null, while the Try
 * methods leave their result and out values to TryGetHelper.Failed. No argument is read, and the
 * constructors only defer to StubDerivedPointGeometry.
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
	internal class StubDerivedProjectedPointGeometry : StubDerivedPointGeometry, IDerivedProjectedPointGeometry, IDerivedPointGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>,
        OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasExtremes, IHasTangent, IDerivedTrimmedCurveGeometry, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes
	{
		protected StubDerivedProjectedPointGeometry()
		{
		}

		protected StubDerivedProjectedPointGeometry(OblaLio.Xml.Serialization.IHasXmlUnknownData other) : base(other)
		{
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public IPointCurve GetDerivedGeometry(IEvalContext context, IPlane plane, bool forcePaperSpace)
		{
			// The overload with a plane is the point-curve form; it returns null like the
			// ITrimmedCurve overload without a plane.
			return null;
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public bool TryGetTangent(IEvalContext context, bool forcePaperSpace, out Direction tangent)
		{
			// Flag and tangent both come from TryGetHelper.Failed.
			return TryGetHelper.Failed(out tangent);
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public bool TryGetProjectedTangent(IEvalContext context, bool forcePaperSpace, IPlane plane, out Direction projectedTangent)
		{
			// Same as TryGetTangent; the plane is not read.
			return TryGetHelper.Failed(out projectedTangent);
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public ITrimmedCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			// Chosen when no plane is passed; still null.
			return null;
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			// Null for any plane or spline-projection flag.
			return null;
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			// The bounded form is null as well.
			return null;
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			// Both out values and the result come from a single TryGetHelper.Failed call.
			return TryGetHelper.Failed(out heightRange, out defaultHeight);
		}
	}
}
