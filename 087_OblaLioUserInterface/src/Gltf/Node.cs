using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace Gltf
{
	/// <summary>
	/// A node places a mesh or a camera, either by a full matrix or by translation, rotation
	/// (quaternion x, y, z, w) and scale; parts left null are not written.
	/// </summary>
	internal class Node : IJsonSerializable
	{
		public int Index { get; }
		public List<Node> Children { get; set; }
		public Camera Camera { get; set; }
		public Mesh Mesh { get; set; }
		public Matrix Matrix { get; set; }
		public double[] Translation { get; set; }
		public double[] Rotation { get; set; }
		public double[] Scale { get; set; }

		public Node(int index)
		{
			Index = index;
		}

		public Node(int index, List<Node> children, Camera camera, Mesh mesh, Matrix matrix)
		{
			Index = index;
			Children = children;
			Camera = camera;
			Mesh = mesh;
			Matrix = matrix;
		}

		public Node(int index, List<Node> children, Camera camera, Mesh mesh, double[] translation, double[] rotation, double[] scale)
		{
			Index = index;
			Children = children;
			Camera = camera;
			Mesh = mesh;
			Translation = translation;
			Rotation = rotation;
			Scale = scale;
		}

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			if (Children != null && Children.Count > 0)
				Helper.WriteProperty(writer, "children", Children.Select(n => n.Index));
			if (Camera != null)
				Helper.WriteProperty(writer, "camera", Camera.Index);
			if (Mesh != null)
				Helper.WriteProperty(writer, "mesh", Mesh.Index);
			if (Matrix != null)
			{
				// glTF matrices are column-major; the translation is in the last column (A03, A13, A23).
				Helper.WriteProperty(writer, "matrix", new double[] {
					Matrix.A00, Matrix.A10, Matrix.A20, Matrix.A30,
					Matrix.A01, Matrix.A11, Matrix.A21, Matrix.A31,
					Matrix.A02, Matrix.A12, Matrix.A22, Matrix.A32,
					Matrix.A03, Matrix.A13, Matrix.A23, Matrix.A33 });
			}
			if (Translation != null)
				Helper.WriteProperty(writer, "translation", Translation);
			if (Rotation != null)
				Helper.WriteProperty(writer, "rotation", Rotation);
			if (Scale != null)
				Helper.WriteProperty(writer, "scale", Scale);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
