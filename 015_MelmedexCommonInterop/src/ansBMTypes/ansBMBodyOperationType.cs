/*
 * Three body operation values numbered 0 to 2; eBMBodyOperationUndef is the default 0.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBMBodyOperationType
  {
    eBMBodyOperationUndef,
    eBMBodyOperationAddMaterial,
    eBMBodyOperationAddFrozen,
  }
}
