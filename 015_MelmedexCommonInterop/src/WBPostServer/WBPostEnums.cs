/*
 * Defines the integer enumerations the post-processing interfaces use for result drivers,
 * coordinate system modes and types, result dimension and domain, axis labels, integration point
 * results and shell faces. Each type reserves a negative Unknown member. The numbers must stay
 * equal to the native ones because enum arguments cross COM as plain integers.
 */
namespace Melmedex.Common.Interop.WBPostServer
{
    #region Enumerations

    public enum WBPostDataDriver
    {
        kDriver_Unknown = -1,
        kDriver_Iteration = 0,
        kDriver_DataSet = 1,
        kDriver_Time = 2
    }

    /// <summary>
    /// Unknown is -10 here, while -1 and -2 name the solution-system and local modes, so code that
    /// treats -1 as unknown would misread this enum.
    /// </summary>
    public enum WBPostCoordSystemMode
    {
        /// <summary>
        /// Unknown option
        /// </summary>
        kCoordSystemMode_Unknown = -10,
        kCoordSystemMode_Local = -2,
        kCoordSystemMode_SolutionSystem = -1,
        kCoordSystemMode_GlobalCartesian = 0
    }

    public enum WBPostCoordSystemType
    {
        /// <summary>
        /// Unknown coordinate system
        /// </summary>
        kCoordSystem_Unknown = -1,
        kCoordSystem_Cartesian = 0,
        kCoordSystem_Cylindrical = 1
    }

    public enum WBPostResultDimension
    {
        kDimension_Unknown = -1,
        kDimension_Scalar = 0,
        kDimension_Vector = 1,
        kDimension_Tensor = 2,
        kDimension_TensorStrain = 3,
        kDimension_EulerAngles = 4,
        kDimension_Coordinate = 5,
    }

    public enum WBPostResultDomain
    {
        kDomain_Unknown = -1,
        kDomain_Nodes = 0,
        kDomain_ElementNodal = 1,
        kDomain_Elements = 2,
    }

    public enum WBPostAxisLabel
    {
        kAxis_Unknown = -1,
        kAxis_X = 0,
        kAxis_Y = 1,
        kAxis_Z = 2,
    }

    /// <summary>
    /// C# accepts any integer in an enum variable, so a native value outside these seven members
    /// still casts without error, and a switch over them needs a default branch.
    /// </summary>
    public enum WBPostIntegrationPointResult
    {
        kIntegrationPointResult_Unknown = -1,
        kIntegrationPointResult_Unaveraged = 0,
        kIntegrationPointResult_NodalAveraged = 1,
        kIntegrationPointResult_NodalDifference = 2,
        kIntegrationPointResult_NodalFraction = 3,
        kIntegrationPointResult_ElementalAveraged = 4,
        kIntegrationPointResult_ElementalDifference = 5,
        kIntegrationPointResult_ElementalFraction = 6
    }

    public enum WBPostShellFace
    {
        kShellFace_Unknown = -1,
        kShellFace_Top = 0,
        kShellFace_Bottom = 1,
        kShellFace_Both = 2,
        kShellFace_Bending = 3
    }

    #endregion
}
