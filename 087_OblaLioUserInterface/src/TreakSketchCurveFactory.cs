/*
 * Adds no behavior: both constructors pass the curve, and optionally a nullable color, straight to
 * SketchCurveFactory.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Drawing;

namespace OblaLio.UserInterface
{
	public class TreakSketchCurveFactory : SketchCurveFactory
	{
		public TreakSketchCurveFactory(ITrimmedCurve curve) : base(curve) { }

		public TreakSketchCurveFactory(ITrimmedCurve curve, Color? color) : base(curve, color) { }
	}
}
