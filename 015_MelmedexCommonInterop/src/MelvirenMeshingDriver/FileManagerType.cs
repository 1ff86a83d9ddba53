/*
 * File manager kinds, with zero meaning unknown and each other value a distinct bit from 1 to 64.
 */
namespace Melmedex.Common.Interop.MelvirenMeshingDriver;


public enum FileManagerType
{
    FILE_MGR_TYPE_UNKNOWN = 0,
    FILE_MGR_TYPE_ACMO_MESH = 1,
    FILE_MGR_TYPE_DRIVER_INPUT = 2,
    FILE_MGR_TYPE_SIZE_FUNCTION = 4,
    FILE_MGR_TYPE_CONNECTED_MESH = 8,
    FILE_MGR_TYPE_PART_MESH = 16,
    FILE_MGR_TYPE_MESHING_STATE = 32,
    FILE_MGR_TYPE_HYDRA_MESH = 64
}
