/*
 * Declares a contract that holds four collections of topology references for map meshing by face
 * style: the faces, corners, ends and sides.
 */
namespace BriveVik.MeshModeler
{
	using OblaLio.ElroNia.ComponentReferences;
	using System.Collections.Generic;

	public interface IMapMeshingCollection
	{
		ICollection<IMelmedexTopologyReference> FaceStyleFaces
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> FaceStyleCorners
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> FaceStyleEnds
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> FaceStyleSides
		{   
			get;
		}

		/// <summary>
		/// Each Add method takes a collection for the property of the same name above, and the four
		/// are independent of one another.
		/// </summary>
		void AddFaceStyleFaces  (ICollection<IMelmedexTopologyReference> modifiedFaces);
		void AddFaceStyleCorners(ICollection<IMelmedexTopologyReference> modifiedCorners);
		void AddFaceStyleEnds   (ICollection<IMelmedexTopologyReference> modifiedEnds);
		void AddFaceStyleSides  (ICollection<IMelmedexTopologyReference> modifiedSides);
	}
}
