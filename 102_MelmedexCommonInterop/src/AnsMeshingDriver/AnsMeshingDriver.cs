/*
 * Declares the option sets for meshing: how element size is controlled, which size function
 * applies, and what defines a virtual body. Members take implicit values counting up from zero.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    public enum _SizeControl
    {
        ELEMENT_SIZE,
        NUMBER_OF_DIVISIONS,
        SPHERE_OF_INFLUENCE,
        BODY_OF_INFLUENCE
    }

    public enum _SizeFunctionOption
    {
        SIZE_FUNCTION_OFF,
        SIZE_FUNCTION_PROXIMITY_CURVATURE,
        SIZE_FUNCTION_CURVATURE,
        SIZE_FUNCTION_PROXIMITY,
        SIZE_FUNCTION_FIXED
    }

    public enum _VirtualBodyDefinedBy
    {
        VB_MaterialPoint,
        VB_MeshGroup,
        VB_MaterialPointAndMeshGroup
    }
}
