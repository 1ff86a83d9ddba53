/*
 * Geometry association annotation: none 0, multiple matches 1, no matches 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSGeomAssocAnnotationType
    {
        kGeomAssocAnnotTypeNone = 0,
        kGeomAssocAnnotTypeMultiMatchFound,
        kGeomAssocAnnotTypeNoMatchesFound,
        /// <summary>
        /// Set to 4, leaving 3 unused.
        /// </summary>
        kGeomAssocAnnotTypeSingleMatchFound = 4
    }
}
