/*
 * Query flags, each a single bit, that combine by OR, e.g. kByIndex | kReturnIndex = 3; some share
 * values with commit flags, such as kQueryOption and kCommitOption at 536870912.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eQueryFilters
    {
        kByIndex = 1,
        kReturnIndex = 2,
        kByAssemblyIndex = 8,
        kReturnAssemblyIndex = 16,
        kByPartIndex = 32,
        kReturnPartIndex = 64,
        kReturnBodyIndex = 256,
        kForceCopy = 512,
        kCorner = 1024,
        kAccessExteriorFaces = 2048,
        kAccurateNodeList = 131072,
        kMid = 262144,
        kMP = 524288,
        kZombie = 1048576,
        kSP = 2097152,
        kIndependent = 8192,
        kCommitted = 65536,
        kDecoupled = 16384,
        kByPartId = 16777216,
        kByBodyId = 33554432,
        kByReference = 67108864,
        kQueryOption = 536870912
    }
}
