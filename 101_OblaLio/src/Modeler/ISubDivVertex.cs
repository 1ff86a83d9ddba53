/*
 * Vertex that also gives its position on the control cage.
 */
namespace OblaLio.Modeler
{
using OblaLio.Geometry;


	public interface  ISubDivVertex : IVertex
	{
		Point3D CageVertexPosition { get; }
	}
}
