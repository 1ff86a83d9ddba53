namespace OblaLio
{
	/// <summary>
	/// The data of one 3D mouse event, handed by reference to the handlers of
	/// ThreeDConnexion.OnThreeDConnexionEvent and to IHostWindow.Process3DConnexionEvent. No caller
	/// reads a field of it.
	/// </summary>
	public struct ThreeDConnexionData
	{
	}
}
