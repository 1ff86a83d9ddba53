/*
 * Ways an object's geometry can be defined, each with an explicit value from 0 to 28, so member
 * order does not affect the numbers.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSGeometryDefineByType
    {
        /// <summary>
        /// Geometry is 0, which a default-initialized field holds.
        /// </summary>
        kGeometryDefineByGeometry = 0,
        kGeometryDefineByComponent = 1,
        kGeometryDefineByWorksheet = 2,
        /// <summary>
        /// kMinValues and kMaxValues take 3 and 4 among the define-by members; remote point
        /// continues at 5.
        /// </summary>
        kMinValues = 3,
        kMaxValues = 4,
        kGeometryDefineByRemotePoint = 5,
        kGeometryDefineByPath = 6,
        kGeometryDefineBySurface = 7,
        kGeometryDefineByMapping = 8,
        kGeometryDefineByFracture = 9,
        kGeometryDefineByImportedInterface = 10,
        kGeometryDefineByCoordinates = 11,
        kGeometryDefineByImportedAssembly = 12,
        kGeometryDefineByAnalysisPly = 13,
        kGeometryDefineByContactRegion = 14,
        kGeometryDefineByBoundaryCondition = 15,
        kGeometryDefineByOptimizationRegion = 16,
        kGeometryDefineByFreeStanding = 17,
        kGeometryDefineBySolverComponent = 18,
        kGeometryDefineByBeamConnection = 19,
        kGeometryDefineBySurfaceCoating = 20,
        kGeometryDefineByImportedPretensionSection = 21,
        kGeometryDefineByRemotePointAndGeometry = 22,
        kGeometryDefineByAllOptimizationRegion = 23,
        kGeometryDefineByCoordinateSystem = 24,
        kGeometryDefineByInteractiveMode = 25,
        kGeometryDefineByBodyConnection = 26,
        kGeometryDefineByImportedCondensedPartInterface = 27,
        /// <summary>
        /// Highest value, 28; since every value is explicit, a new member needs the next free
        /// number, 29.
        /// </summary>
        kGeometryDefineByVoltageCoupling = 28
    }
}
