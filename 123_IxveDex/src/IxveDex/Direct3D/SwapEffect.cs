namespace DxWrapper.Direct3D
{
	/// <summary>
	/// The Direct3D setting of this name that the present parameters and render states of m_direct3D.cs hold; no
	/// member is named by a caller.
	/// </summary>
	public enum SwapEffect
	{
	}
}
