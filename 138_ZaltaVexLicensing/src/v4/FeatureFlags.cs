using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>The features a FeatureLimit enables, one bit each; the licence names them (FeatureLimit.Names).</summary>
	[Flags]
	internal enum FeatureFlags
	{
		None = 0
	}
}
