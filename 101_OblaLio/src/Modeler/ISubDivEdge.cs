/*
 * Edge giving its control-cage start and end points and whether it runs reversed within a given
 * face.
 */
namespace OblaLio.Modeler
{
using OblaLio.Geometry;


	public interface  ISubDivEdge : IEdge
	{
		Point3D StartPtControlCage();

		Point3D EndPtControlCage();

		bool IsReversedWithinFace(IFace face);
	}
}
