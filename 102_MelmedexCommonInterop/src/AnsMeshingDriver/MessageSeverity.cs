/*
 * Codes meshing message outcomes, with success at zero and ignored at four.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	public enum MessageSeverity
	{
		MeshingError = 3,
		MeshingIgnored = 4,
		MeshingInfo = 1,
		MeshingSuccess = 0,
		MeshingWarning = 2
	}
}
