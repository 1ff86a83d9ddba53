/*
 * An extreme-point provider that never yields a point: its only query hands the result and out
 * value to TryGetHelper.Failed, and the constructors only defer to StubDerivedGeometry.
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
	internal class StubHasExtremes : StubDerivedGeometry, IHasExtremes, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>,
        OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
	{
		protected StubHasExtremes()
		{
		}

		protected StubHasExtremes(OblaLio.Xml.Serialization.IHasXmlUnknownData other) : base(other)
		{
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			// The context, the paper-space flag and all three directions are ignored; extremePoint
			// is whatever TryGetHelper.Failed sets.
			return TryGetHelper.Failed(out extremePoint);
		}
	}
}
