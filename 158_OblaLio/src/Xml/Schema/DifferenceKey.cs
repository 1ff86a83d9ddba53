namespace OblaLio.Xml.Schema
{
	internal enum DifferenceKey // INTERNAL TO Schema
	{
		None,
		Optional,
		Required,
	}
}
