namespace DxWrapper.Direct3D
{
	/// <summary>
	/// What a vertex element holds; the values are Direct3D 9's.
	/// </summary>
	public enum DeclarationUsage
	{
		Position = 0,
		Normal = 3,
		TextureCoordinate = 5,
		PositionTransformed = 9,
		Color = 10
	}
}
