namespace OblaLio
{
	/// <summary>
	/// A handler of ThreeDConnexion.OnThreeDConnexionEvent: takes the event's data by reference.
	/// </summary>
	public delegate void TOnThreeDConnexionEvent(ref ThreeDConnexionData value0);
}
