/*
 * Declares the face style control's parameters: the inherited element size, a nullable division
 * count, boundary constraint, map method, active size and mesh type.
 */
namespace BriveVik.MeshModeler
{
	public interface IMelmedexMeshFaceStyleControlParameters : IMelmedexMeshControl
	{
		System.Nullable<int>	                     NumberDivision 	{get;}
		BriveVik.MeshModeler.MapMeshConstrainBoundary	     ConstrainBoundary	{get;}
		BriveVik.MeshModeler.MapMeshMethod	                 Method			{get;}
		BriveVik.MeshModeler.ActiveMapSize	                 SizeActive		{get;}
		BriveVik.MeshModeler.MapMeshType	                     MeshType		{get;}
	}
}
