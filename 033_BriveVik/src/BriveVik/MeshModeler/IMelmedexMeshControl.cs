/*
 * Declares the nullable element size that the body, edge, face and face style control contracts
 * inherit.
 */
namespace BriveVik.MeshModeler
{
	public interface IMelmedexMeshControl
	{
		System.Nullable<double> ElementSize {get;}
	}
}
