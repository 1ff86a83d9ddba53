namespace DxWrapper
{
	/// <summary>
	/// The mesh thickness shader's parameters (Device.SetMeshThicknessInfo): the colours of the thinnest and thickest
	/// parts and the normalised threshold in Min.X.
	/// </summary>
	public struct MeshThicknessInfo
	{
		public Vector4 MinColor;
		public Vector4 MaxColor;
		public Vector4 Min;
	}
}
