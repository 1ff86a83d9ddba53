using System;

namespace OblaLio.Xml.Schema
{
	/// <summary>
	/// Flags; Compare | Match is 3.
	/// </summary>
	[Flags]
	internal enum DifferenceOption // INTERNAL TO Schema
	{
		Compare = 1 << 0,
		Match = 1 << 1,
	}

}
