namespace DxWrapper
{
	/// <summary>
	/// The mesh deviation shader's parameters (Device.SetMeshDeviationInfo): the colours of negative, equal and positive
	/// deviation and the tolerance range they blend across.
	/// </summary>
	public struct MeshDeviationInfo
	{
		public Vector4 NegColor;
		public Vector4 EqlColor;
		public Vector4 PosColor;
		public Vector4 Range;
	}
}
