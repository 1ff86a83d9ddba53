using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace Gltf
{
	/// <summary>
	/// Vertex normals, three floats a vertex, in the order of the position buffer made from the
	/// same face infos.
	/// </summary>
	internal class NormalBuffer : Buffer
	{
		public NormalBuffer(int index, IBodyDisplay bodyDisplay, IEnumerable<IFaceInfo> faceInfos)
			: base(index)
		{
			data = Build(w =>
			{
				foreach (IFaceInfo faceInfo in faceInfos)
				{
					FacetsVertices vertices = faceInfo.GetFacetsVertices();
					for (int i = 0; i < vertices.Count; i++)
					{
						Direction normal = vertices[i].Normal;
						w.Write((float)normal.X);
						w.Write((float)normal.Y);
						w.Write((float)normal.Z);
					}
				}
			});
		}
	}
}
