/*
 * Three mesh recording states with implicit values 0, 1 and 2.
 */
namespace Melmedex.Common.Interop.MeshingController
{
    using System.Runtime;

    public enum _eMeshRecordingOrPlayback
    {
        kMeshNotRecording,
        kMeshRecording,
        kMeshPlayBack
    }
}
