namespace Gltf
{
	/// <summary>
	/// A perspective projection: aspect ratio (width over height), vertical field of view, near
	/// plane and, when given, far plane.
	/// </summary>
	internal class Perspective
	{
		public double AspectRatio { get; set; }
		public double YFov { get; set; }
		public double NearPlane { get; set; }
		public double? FarPlane { get; set; }

		public Perspective(double aspectRatio, double yFov, double nearPlane, double? farPlane = null)
		{
			AspectRatio = aspectRatio;
			YFov = yFov;
			NearPlane = nearPlane;
			FarPlane = farPlane;
		}

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			Helper.WriteProperty(writer, "aspectRatio", AspectRatio);
			Helper.WriteProperty(writer, "yfov", YFov);
			if (FarPlane.HasValue)
				Helper.WriteProperty(writer, "zfar", FarPlane.Value);
			Helper.WriteProperty(writer, "znear", NearPlane);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
