/*
 * Declares a tool that is also a handle site and a holder of a current context. It reports
 * supported section modes, picks an initial mode from change info, and states its section
 * requirement and sketch type. It answers flags for undo, multi-touch, hit lists and view-only
 * curves. Cancel calls return flags, and PreTool links to another interaction tool.
 */
using System.Windows.Forms;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public interface IInteractionTool : ITool, IHasCurrentContext, IHandleSite
    {
        SectionMode SupportedModes { get; }

        SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo);

        ToolSectionRequirement SectionRequirement { get; }

        void SelectNewPlane();

        bool UndoCancelsInteraction { get; }

        bool CancelInteraction();

        bool CancelMode();

        bool MultiTouchHoldToActivate { get; }

        bool MultiTouchIsFirstTouchIndependent { get; }

        bool AddBodyToHitList { get; }

        /// <summary>
        /// Nullable, so it has a third state besides true and false.
        /// </summary>
        bool? CreateLayout { get; }
        /// <summary>
        /// Determines whether this tool can create "view only" curves
        /// </summary>
        bool CreateViewOnlyCurves { get; }

        SketchCurveContainerType SketchType { get; }

        void Initialize();

        bool ShowObjectMiniToolbarOnSelection(IEvaluation eval);

        bool SkipMouseFastMove { get; }

        bool SupportsLightweightFaces { get; }

        IInteractionTool PreTool { get; set; }
    }
}
