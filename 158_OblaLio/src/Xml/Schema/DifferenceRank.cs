namespace OblaLio.Xml.Schema
{
	/// <summary>
	/// Severity of a schema difference, from none to major.
	/// </summary>
	internal enum DifferenceRank // INTERNAL TO Schema
	{
		None,
		Minor,
		Major,
	}
}
