namespace Gltf
{
	/// <summary>
	/// An orthographic projection: horizontal and vertical magnification, far and near plane.
	/// </summary>
	internal class Orthographic
	{
		public double XMag { get; set; }
		public double YMag { get; set; }
		public double FarPlane { get; set; }
		public double NearPlane { get; set; }

		public Orthographic(double xMag, double yMag, double farPlane, double nearPlane)
		{
			XMag = xMag;
			YMag = yMag;
			FarPlane = farPlane;
			NearPlane = nearPlane;
		}

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			Helper.WriteProperty(writer, "xmag", XMag);
			Helper.WriteProperty(writer, "ymag", YMag);
			Helper.WriteProperty(writer, "zfar", FarPlane);
			Helper.WriteProperty(writer, "znear", NearPlane);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
