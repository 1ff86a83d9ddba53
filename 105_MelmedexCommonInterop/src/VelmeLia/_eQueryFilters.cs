namespace Melmedex.Common.Interop.VelmeLia;

public enum _eQueryFilters
{
    /// <summary>
    /// For example, kByIndex | kReturnIndex is 1 | 2 = 3, and (3 &amp; kReturnIndex) != 0 picks out
    /// the second flag.
    /// </summary>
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
    /// <summary>
    /// 536870912 is 2 to the 29th, the same value as kCommitOption in _eCommitFilters.
    /// </summary>
    kQueryOption = 536870912
}
