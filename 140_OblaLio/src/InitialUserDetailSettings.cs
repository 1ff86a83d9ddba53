using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace OblaLio
{
    /// <summary>
    /// The kinds of drawing line that carry a line style assignment, and the style and weight
    /// each starts with before the user or a standard's preset changes it.
    /// </summary>
    public static class InitialUserDetailSettings
    {
        /// <summary>
        /// Every kind of drawing line that has a line style assignment, in the order the detailing
        /// options list them. The cross-section cut line and the detail view boundary keep their
        /// style in their own settings fields, so they have no entry in
        /// <see cref="InitialLineStyleSettings"/>. Built on each call: UserDetailSettings' static
        /// constructor asks for the names, possibly while this class is still being set up.
        /// </summary>
        public static IEnumerable<string> GetInitialAssignmentNames()
        {
            return new[]
            {
                UserDetailSettings.AnnotationType,
                UserDetailSettings.CrossSectionCutLineType,
                UserDetailSettings.CrossHatchingType,
                UserDetailSettings.CrossHatchingBorderLinesType,
                UserDetailSettings.AreaCrossHatchingBorderLinesType,
                UserDetailSettings.DetailViewBoundaryType,
                UserDetailSettings.CenterLinesType,
                UserDetailSettings.DetailViewClippingEdges,
                UserDetailSettings.CrossSectionCutLineTipsType,
                UserDetailSettings.DatumTargetAreaBorderType,
                UserDetailSettings.DatumTargetLineType,
                UserDetailSettings.DrawingHiddenEdgesType,
                UserDetailSettings.DrawingVisibleEdgesType,
                UserDetailSettings.BrokenViewClippingEdgesType,
                UserDetailSettings.BrokenOutSectionClippingEdgesType,
                UserDetailSettings.ProjectionArrowTipsType,
                UserDetailSettings.ProjectionArrowType,
            };
        }

        /// <summary>
        /// Outlines, visible edges and arrows are thick; annotations, hatching, center lines,
        /// hidden and clipping edges thin (the weights the drawing code falls back to).
        /// </summary>
        public static readonly IReadOnlyDictionary<string, LineStyleAssignmentPair> InitialLineStyleSettings =
            new ReadOnlyDictionary<string, LineStyleAssignmentPair>(new Dictionary<string, LineStyleAssignmentPair>
            {
                { UserDetailSettings.AnnotationType, Pair(SystemLineStyleId.SystemSolidId, UserDetailSettings.ThinValue) },
                { UserDetailSettings.CrossHatchingType, Pair(SystemLineStyleId.SystemSolidId, UserDetailSettings.ThinValue) },
                { UserDetailSettings.CrossHatchingBorderLinesType, Pair(SystemLineStyleId.SystemSolidId, UserDetailSettings.ThickValue) },
                { UserDetailSettings.AreaCrossHatchingBorderLinesType, Pair(SystemLineStyleId.SystemSolidId, UserDetailSettings.ThickValue) },
                { UserDetailSettings.CenterLinesType, Pair(SystemLineStyleId.SystemLongDashDottedId, UserDetailSettings.ThinValue) },
                { UserDetailSettings.DetailViewClippingEdges, Pair(SystemLineStyleId.SystemDashId, UserDetailSettings.ThinValue) },
                { UserDetailSettings.CrossSectionCutLineTipsType, Pair(SystemLineStyleId.SystemSolidId, UserDetailSettings.ThickValue) },
                { UserDetailSettings.DatumTargetAreaBorderType, Pair(SystemLineStyleId.SystemLongDashDoubleDottedId, UserDetailSettings.ThinValue) },
                { UserDetailSettings.DatumTargetLineType, Pair(SystemLineStyleId.SystemLongDashDoubleDottedId, UserDetailSettings.ThinValue) },
                { UserDetailSettings.DrawingHiddenEdgesType, Pair(SystemLineStyleId.SystemDashId, UserDetailSettings.ThinValue) },
                { UserDetailSettings.DrawingVisibleEdgesType, Pair(SystemLineStyleId.SystemSolidId, UserDetailSettings.ThickValue) },
                { UserDetailSettings.BrokenViewClippingEdgesType, Pair(SystemLineStyleId.SystemDashId, UserDetailSettings.ThinValue) },
                { UserDetailSettings.BrokenOutSectionClippingEdgesType, Pair(SystemLineStyleId.SystemZigZagId, UserDetailSettings.ThinValue) },
                { UserDetailSettings.ProjectionArrowTipsType, Pair(SystemLineStyleId.SystemSolidId, UserDetailSettings.ThickValue) },
                { UserDetailSettings.ProjectionArrowType, Pair(SystemLineStyleId.SystemSolidId, UserDetailSettings.ThickValue) },
            });

        private static LineStyleAssignmentPair Pair(SystemLineStyleId style, string lineWeight)
        {
            return new LineStyleAssignmentPair(LineStyleAssignmentPair.GetLineStyleString(style), lineWeight);
        }
    }
}
