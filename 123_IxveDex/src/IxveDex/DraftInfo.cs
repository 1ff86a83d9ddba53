namespace DxWrapper
{
	/// <summary>
	/// What the draft analysis shader colours a face by: Dir the draft direction (in the space the faces are drawn
	/// in), Att the sine of the draft angle, the width of the colour transition and 1 when both directions count,
	/// PosColor and NegColor the colours of the faces that draw along and against the direction.
	/// </summary>
	public struct DraftInfo
	{
		public Vector4 Dir;
		public Vector4 Att;
		public Vector4 PosColor;
		public Vector4 NegColor;
	}
}
