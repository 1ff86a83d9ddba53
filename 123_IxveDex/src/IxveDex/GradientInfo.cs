namespace DxWrapper
{
	/// <summary>
	/// The background gradient shader's parameters: the two colours (ARGB), the centre and extent of the gradient
	/// (X, Y the centre, Z, W the half sizes), the scale of the distance to the centre and the grain's strength.
	/// </summary>
	public struct GradientInfo
	{
		public int Color1;
		public int Color2;
		public Vector4 Center;
		public float Scale;
		public float Grain;
	}
}
