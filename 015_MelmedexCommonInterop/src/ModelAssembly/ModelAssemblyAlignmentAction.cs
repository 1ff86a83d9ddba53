/*
 * Three alignment actions numbered 1 to 3; default value 0 has no name.
 */
namespace Melmedex.Common.Interop.ModelAssembly
{
    using System.Runtime;

    public enum ModelAssemblyAlignmentAction
    {
        SetRigidTransforms = 1,
        SetRigidTransformsAndPreview = 2,
        SetRigidTransformsAndRefresh = 3
    }
}
