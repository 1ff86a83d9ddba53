namespace DxWrapper
{
	/// <summary>
	/// A device result as an HRESULT, so callers may compare it with other Direct3D codes by
	/// number.
	/// </summary>
	public enum ResultCode
	{
		Success = 0,
		OK = Success
	}
}
