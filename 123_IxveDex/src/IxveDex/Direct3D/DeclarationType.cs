namespace DxWrapper.Direct3D
{
	/// <summary>
	/// The data type of a vertex element; the values are Direct3D 9's. Unused marks the end of a declaration.
	/// </summary>
	public enum DeclarationType
	{
		Float1 = 0,
		Float2 = 1,
		Float3 = 2,
		Float4 = 3,
		Color = 4,
		Unused = 17
	}
}
