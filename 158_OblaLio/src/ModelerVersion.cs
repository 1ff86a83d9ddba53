/*
 * Immutable three-part version set by the constructor. ToString joins the parts with dots, so (2,
 * 5, 1) prints "2.5.1".
 */
namespace OblaLio
{
	public class ModelerVersion : IModelerVersion
	{
		public int MajorVersion { get; }

		public int MinorVersion { get; }

		public int PointVersion { get; }

		public ModelerVersion(int majorVersion, int minorVersion, int pointVersion) => (MajorVersion, MinorVersion, PointVersion) = (majorVersion, minorVersion, pointVersion);

		public override string ToString() => $"{MajorVersion}.{MinorVersion}.{PointVersion}";
	}
}
