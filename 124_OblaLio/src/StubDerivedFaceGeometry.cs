/*
 * A derived face geometry that holds no state of its own: both constructors only defer to
 * StubDerivedGeometry, and GetDerivedGeometry yields no face.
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
	internal class StubDerivedFaceGeometry : StubDerivedGeometry, IDerivedFaceGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>,
        OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
	{
		protected StubDerivedFaceGeometry()
		{
		}

		protected StubDerivedFaceGeometry(OblaLio.Xml.Serialization.IHasXmlUnknownData other) : base(other)
		{
		}

		[SuppressMessage("Style Cop.Analyzers", "SA1601", Justification = "Do not need documentation.")]
		public IFace GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			// Neither argument is read; the result is always null.
			return null;
		}
	}
}
