namespace OblaLio
{
	/// <summary>
	///  The Document managed property changed event handler.
	/// </summary>
	/// <param name="name"> The enumerated name of the property. </param>
	public delegate void DocumentPropertyChangedEventHandler(DocumentPropertyName name);

}
