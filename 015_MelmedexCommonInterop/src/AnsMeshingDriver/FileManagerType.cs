namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	/// <summary>
	/// The file manager mask ISelectiveMeshingDriver.SaveMeshOperation takes; DYNAMIC is the bit after the
	/// MelvirenMeshingDriver file manager types.
	/// </summary>
	public enum FileManagerType : uint
	{
		DYNAMIC = 0x80
	}
}
