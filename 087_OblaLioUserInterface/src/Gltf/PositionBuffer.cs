using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace Gltf
{
	/// <summary>
	/// Vertex positions, three floats a vertex: the facet vertices of each face in turn, the
	/// vertices of a connected mesh, or the points of a polyline.
	/// </summary>
	internal class PositionBuffer : Buffer
	{
		public PositionBuffer(int index, IBodyDisplay bodyDisplay, IEnumerable<IFaceInfo> faceInfos)
			: base(index)
		{
			data = Build(w =>
			{
				foreach (IFaceInfo faceInfo in faceInfos)
				{
					FacetsVertices vertices = faceInfo.GetFacetsVertices();
					for (int i = 0; i < vertices.Count; i++)
						Write(w, vertices[i].Position);
				}
			});
		}

		public PositionBuffer(int index, BodyDisplay bodyDisplay, ConnectedMesh connectedMesh)
			: base(index)
		{
			data = Build(w =>
			{
				ConnectedMesh.VerticesPositions positions = connectedMesh.GetVerticesPositions();
				for (int i = 0; i < positions.Count; i++)
					Write(w, positions[i]);
			});
		}

		public PositionBuffer(int index, Point3D[] polyline)
			: base(index)
		{
			data = Build(w =>
			{
				foreach (Point3D point in polyline)
					Write(w, point);
			});
		}

		static void Write(System.IO.BinaryWriter w, Point3D point)
		{
			w.Write((float)point.X);
			w.Write((float)point.Y);
			w.Write((float)point.Z);
		}
	}
}
