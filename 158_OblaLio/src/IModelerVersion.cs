/*
 * A three-part version number made up of major, minor and point parts.
 */
namespace OblaLio {
	public interface IModelerVersion {
		int MajorVersion { get; }
		int MinorVersion { get; }
		int PointVersion { get; }
	}
}
