using System.Collections.Generic;
using System.IO;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace Gltf
{
	/// <summary>
	/// Vertex indices, 32-bit unsigned. For faces the indices of each face are moved on by the
	/// vertices of the faces before it, as the position buffer holds them one after the other;
	/// in lines mode they are the index pairs of the face's edges. For a connected mesh they are
	/// the triangles of the given faces (all when none are given), in lines mode each triangle's
	/// three sides. For a polyline they number its points, for a line strip.
	/// </summary>
	internal class IndexBuffer : Buffer
	{
		public IndexBuffer(int index, IBodyDisplay bodyDisplay, IEnumerable<IFaceInfo> faceInfos, bool drawInLinesMode)
			: base(index)
		{
			data = Build(w =>
			{
				int vertexBase = 0;
				foreach (IFaceInfo faceInfo in faceInfos)
				{
					if (drawInLinesMode)
					{
						// Each range is a run of edge segments, two edge indices a segment.
						EdgesIndices edgesIndices = faceInfo.GetEdgesIndices();
						EdgesRanges edgesRanges = faceInfo.GetEdgesRanges();
						for (int i = 0; i < edgesRanges.Count; i++)
						{
							EdgeRange edgeRange = edgesRanges[i];
							for (int jj = 0, ii = edgeRange.Start; jj < edgeRange.Count; jj++)
							{
								Write(w, vertexBase + edgesIndices[ii++]);
								Write(w, vertexBase + edgesIndices[ii++]);
							}
						}
					}
					else
					{
						FacetsIndices facetsIndices = faceInfo.GetFacetsIndices();
						for (int i = 0; i < facetsIndices.Count; i++)
							Write(w, vertexBase + facetsIndices[i]);
					}

					vertexBase += faceInfo.GetFacetsVertices().Count;
				}
			});
		}

		public IndexBuffer(int index, BodyDisplay bodyDisplay, ConnectedMesh connectedMesh, int[] faceIds, bool drawInLinesMode)
			: base(index)
		{
			data = Build(w =>
			{
				ConnectedMesh.FaceList faces = connectedMesh.Faces;
				if (faceIds == null)
				{
					for (int i = 0; i < faces.Count; i++)
						Write(w, faces[i], drawInLinesMode);
				}
				else
				{
					foreach (int faceId in faceIds)
						Write(w, faces[faceId], drawInLinesMode);
				}
			});
		}

		public IndexBuffer(int index, Point3D[] polyline)
			: base(index)
		{
			data = Build(w =>
			{
				for (int i = 0; i < polyline.Length; i++)
					Write(w, i);
			});
		}

		static void Write(BinaryWriter w, ConnectedMeshFace face, bool drawInLinesMode)
		{
			if (drawInLinesMode)
			{
				Write(w, face.V0);
				Write(w, face.V1);
				Write(w, face.V1);
				Write(w, face.V2);
				Write(w, face.V2);
				Write(w, face.V0);
			}
			else
			{
				Write(w, face.V0);
				Write(w, face.V1);
				Write(w, face.V2);
			}
		}

		static void Write(BinaryWriter w, int vertexIndex)
		{
			w.Write((uint)vertexIndex);
		}
	}
}
