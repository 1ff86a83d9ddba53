using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Api.V23
{
	internal static class SymbolInsertHelper
	{
		public static Geometry.PointUV GetLocation(IBlockInstance subject)
		{
			// The parent is cast to IPlanarEvaluation, so the symbol must sit on a planar parent
			// such as a drawing sheet or datum plane.
			IPlanarEvaluation parent = (IPlanarEvaluation)subject.Parent;
			Point3D pt = subject.Frame.Origin;
			// The frame origin is projected onto the parent plane, so the returned UV ignores any
			// offset normal to the plane.
			return Geometry.PointUV.Wrap(parent.Plane.ProjectPoint(pt).Param);
		}

		public static void SetLocation(IBlockInstance subject, ParamUV location)
		{
			IPlanarEvaluation parent = (IPlanarEvaluation)subject.Parent;
			Point3D worldLocation = parent.Plane.Evaluate(location).Point;
			// Rebuilds the whole frame at the new point rather than moving the origin, so the
			// frame stays tied to the parent plane.
			subject.EvaluatedFrame = AnnotationOnPlaneFrame.CreateChildFrame(parent, worldLocation);
		}
	}
}
