/*
 * Two joint coordinate-system kinds numbered 1 and 2; default value 0 is unnamed.
 */
namespace Melmedex.Common.Interop.ModelAssembly
{
    using System.Runtime;

    public enum AIMPhysicsJointSubObjType
    {
        kObjectJointRefCoordinateSystem = 1,
        kObjectJointMobCoordinateSystem = 2
    }
}
