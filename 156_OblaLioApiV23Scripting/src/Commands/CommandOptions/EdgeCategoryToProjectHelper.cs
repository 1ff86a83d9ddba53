/*
 * Converts edge-category values between the scripting EdgeCategoryToProject enum and the
 * OblaLio.Commands enum of the same name, with one extension method for each direction. Each
 * switch maps the three named members by name and sends any other value to AllEdges instead of
 * throwing.
 */
namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <exclude/>
    internal static class EdgeCategoryToProjectHelper
    {      
        /// <summary>
        /// Converts from the scripting enum to the command enum, so for example
        /// EdgeCategoryToProject.VisibleEdges becomes
        /// OblaLio.Commands.EdgeCategoryToProject.VisibleEdges.
        /// </summary>
        internal static OblaLio.Commands.EdgeCategoryToProject GetInternalEdgeCategoryToProjectType(this EdgeCategoryToProject type)
        {
            switch (type)
            {
                case EdgeCategoryToProject.AllEdges:
                    return OblaLio.Commands.EdgeCategoryToProject.AllEdges;
                case EdgeCategoryToProject.AllEdgesExceptExcluded:
                    return OblaLio.Commands.EdgeCategoryToProject.AllEdgesExceptExcluded;
                case EdgeCategoryToProject.VisibleEdges:
                    return OblaLio.Commands.EdgeCategoryToProject.VisibleEdges;
                // An unlisted value, such as an integer cast to the enum, becomes AllEdges rather
                // than raising an error.
                default:
                    return OblaLio.Commands.EdgeCategoryToProject.AllEdges;
            }
        }

        internal static EdgeCategoryToProject GetExternalEdgeCategoryToProjectType(this OblaLio.Commands.EdgeCategoryToProject type)
        {
            switch (type)
            {
                case OblaLio.Commands.EdgeCategoryToProject.AllEdges:
                    return EdgeCategoryToProject.AllEdges;
                case OblaLio.Commands.EdgeCategoryToProject.AllEdgesExceptExcluded:
                    return EdgeCategoryToProject.AllEdgesExceptExcluded;
                case OblaLio.Commands.EdgeCategoryToProject.VisibleEdges:
                    return EdgeCategoryToProject.VisibleEdges;
                // The reverse direction keeps the same fallback, so an unknown command value
                // reaches scripts as AllEdges.
                default:
                    return EdgeCategoryToProject.AllEdges;
            }
        }
    }

}
