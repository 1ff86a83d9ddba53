/*
 * Picks the wrapper for a spline by the kind of modeler curve behind it: NURBS-backed ones go to
 * the NurbsCurve creator, procedural ones to the ProceduralCurve creator, and any other to the
 * Curve creator.
 */
using OblaLio.Geometry;
using ISpline = OblaLio.Geometry.ISpline;

namespace OblaLio.Api.V19.Geometry
{
	internal class SplineCurve
	{
		/// <summary>
		/// The three creators are built once and reused for every wrapped spline.
		/// </summary>
		private static readonly NurbsCurve.Creator nurbsCurveCreator = new NurbsCurve.Creator();
		private static readonly ProceduralCurve.Creator procCurveCreator = new ProceduralCurve.Creator();
		private static readonly Curve.Creator defaultCreator = new Curve.Creator();

		[Extension(typeof(OblaLio.Geometry.ISpline))]
		internal class Creator : WrapperCreator<object, Base>
		{
			public override Base CreateWrapper(object subject)
			{
				ISpline spline = (ISpline)subject;
				IModelerCurve modelerCurve = spline.GetModelerCurve();
				if (modelerCurve is IModelerNurbsCurve)
				{
					return SplineCurve.nurbsCurveCreator.CreateWrapper(spline);
				}
				else if (modelerCurve is IModelerProceduralCurve)
				{
					return SplineCurve.procCurveCreator.CreateWrapper(spline);
				}
				else
				{
					return SplineCurve.defaultCreator.CreateWrapper(spline);
				}
			}
		}
	}
}
