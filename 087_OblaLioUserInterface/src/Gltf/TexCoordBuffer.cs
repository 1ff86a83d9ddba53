using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace Gltf
{
	/// <summary>
	/// Texture coordinates, two floats a vertex, in the order of the position buffer: the face
	/// infos are taken for the faces the way the writer takes them (every entry of an incomplete
	/// faceting, else the face's entry when it has one). Each UV goes through the colour
	/// material's texture transform (offset, angle, scale), as the OBJ writer maps it.
	/// </summary>
	internal class TexCoordBuffer : Buffer
	{
		public TexCoordBuffer(int index, IBodyDisplay bodyDisplay, IEnumerable<IFace> faces, IColorMaterial colorMaterial)
			: base(index)
		{
			DxWrapper.Transform4 texToUV = ObjWriter.GetColorMaterialUVTransform(colorMaterial);

			var faceInfos = new List<IFaceInfo>();
			if (bodyDisplay.PerFaceInfoIncomplete != null)
			{
				faceInfos.AddRange(bodyDisplay.PerFaceInfoIncomplete.Values);
			}
			else
			{
				foreach (IFace face in faces)
				{
					if (((IBodyFaceting)bodyDisplay).PerFaceInfo.TryGetValue(face, out IFaceInfo faceInfo) && faceInfo != null)
						faceInfos.Add(faceInfo);
				}
			}

			data = Build(w =>
			{
				foreach (IFaceInfo faceInfo in faceInfos)
				{
					FacetsVertices vertices = faceInfo.GetFacetsVertices();
					for (int i = 0; i < vertices.Count; i++)
					{
						ParamUV uv = vertices[i].ParamUV;
						Point3D pt = texToUV * new Point3D(uv.U, uv.V, 0);
						w.Write((float)pt.X);
						w.Write((float)pt.Y);
					}
				}
			});
		}
	}
}
