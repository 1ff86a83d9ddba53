/*
 * Converts EdgeCategoryToProject values between the scripting enum and
 * OblaLio.Commands.EdgeCategoryToProject as extension methods. Neither direction throws: any value
 * not listed falls through to AllEdges.
 */
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    internal static class EdgeCategoryToProjectHelper
    {
        internal static OblaLio.Commands.EdgeCategoryToProject GetInternalEdgeCategoryToProjectType(this EdgeCategoryToProject type)
        {
            switch (type)
            {
                case EdgeCategoryToProject.AllEdgesExceptExcluded:
                    return OblaLio.Commands.EdgeCategoryToProject.AllEdgesExceptExcluded;
                case EdgeCategoryToProject.VisibleEdges:
                    return OblaLio.Commands.EdgeCategoryToProject.VisibleEdges;
                case EdgeCategoryToProject.AllEdges:
                // AllEdges shares the default branch, so an out-of-range value, such as an integer
                // cast that matches no member, becomes AllEdges and raises no error.
                default:
                    return OblaLio.Commands.EdgeCategoryToProject.AllEdges;
            }
        }

        internal static EdgeCategoryToProject GetExternalEdgeCategoryToProjectType(this OblaLio.Commands.EdgeCategoryToProject type)
        {
            switch (type)
            {
                case OblaLio.Commands.EdgeCategoryToProject.AllEdgesExceptExcluded:
                    return EdgeCategoryToProject.AllEdgesExceptExcluded;
                case OblaLio.Commands.EdgeCategoryToProject.VisibleEdges:
                    return EdgeCategoryToProject.VisibleEdges;
                case OblaLio.Commands.EdgeCategoryToProject.AllEdges:
                // The same fallback applies in reverse: unknown internal values map to AllEdges.
                default:
                    return EdgeCategoryToProject.AllEdges;
            }
        }
    }
}
