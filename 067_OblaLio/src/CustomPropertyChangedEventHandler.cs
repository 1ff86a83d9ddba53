namespace OblaLio
{
	/// <summary>
	///  The custom property changed event handler.
	/// </summary>
	/// <param name="name"> The name of the custom property. </param>
	public delegate void CustomPropertyChangedEventHandler(string name);
}
