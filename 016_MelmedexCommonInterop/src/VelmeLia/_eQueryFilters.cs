/*
 * Declares power-of-two query options, listed out of numeric order, that combine by bitwise OR;
 * for example, kByPartIndex | kReturnIndex gives 34.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eQueryFilters
{
    kByIndex = 1,
    kReturnIndex = 2,
    kByAssemblyIndex = 8,
    kReturnAssemblyIndex = 0x10,
    kByPartIndex = 32,
    kReturnPartIndex = 0x40,
    kReturnBodyIndex = 0x100,
    kForceCopy = 0x200,
    /// <summary>
    /// kCorner, kMid, kMP, kZombie and kSP are separate bits, so kCorner | kMid is 0x40400 and each
    /// bit can be tested with AND.
    /// </summary>
    kCorner = 1024,
    kAccessExteriorFaces = 0x800,
    kAccurateNodeList = 0x20000,
    kMid = 0x40000,
    kMP = 0x80000,
    kZombie = 0x100000,
    kSP = 0x200000,
    kIndependent = 0x2000,
    kCommitted = 0x10000,
    kDecoupled = 0x4000,
    kByPartId = 0x1000000,
    kByBodyId = 0x2000000,
    kByReference = 0x4000000,
    kQueryOption = 0x20000000
}
