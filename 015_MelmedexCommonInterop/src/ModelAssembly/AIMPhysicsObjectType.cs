/*
 * Object kinds passed as type to IAIMPhysicsDataHelper; numbering starts at 1, so
 * default(AIMPhysicsObjectType) is an unnamed 0.
 */
namespace Melmedex.Common.Interop.ModelAssembly
{
    using System.Runtime;

    public enum AIMPhysicsObjectType
    {
        kObjectTypeContact = 1,
        kObjectTypeMaterialAssignment = 2,
        kObjectTypeComponent = 3,
        kObjectTypeCoordinateSystems = 4,
        kObjectTypeJoint = 5
    }
}
