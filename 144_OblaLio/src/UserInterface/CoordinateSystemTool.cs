/*
 * Creates a coordinate system in the current part, either at once from a frame it finds or by
 * starting an interactive tool. CreateCoordinateSystem is the static entry point. It tries its
 * frame sources in a fixed order, and the first one that gives a frame wins. It then runs
 * CreateOriginCommand with that frame and empties the selection. When no source gives a frame, it
 * appends a new CoordinateSystemTool through SetToolCommand, and that tool works through its
 * CoordinateSystemHandler. The tool instance itself only builds its option groups, turns
 * constraints off and declares the section modes it supports.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    [DefaultToolName("Tool.CoordinateSystem")]
    [ReferencedViewModel("UserInterface/ViewModels/Immersive/BaseHudViewModel.cs")]
    [ReferencedViewModel("UserInterface/ViewModels/Immersive/DesignModeler/BaseModelerHudViewModel.cs")]
    [ReferencedViewModel("UserInterface/ViewModels/Immersive/DesignModeler/CoordinateSystemToolHudViewModel.cs")]
    [ReferencedViewModel("UserInterface/ViewModels/Immersive/DesignModeler/HandleType.cs")]
    internal class CoordinateSystemTool : Sketch3dGeometryTool
    {
        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // The extended panel gets only an empty group. It is created only when the panel is
            // being enabled, so disabling does nothing here.
            if (enable)
                extended.CreateGroup(true);
        }

        public override void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                var group = expandedOptionsPanel.CreateGroup(true);
                PopulateCommonExpandedOptions(group, enable);
            }
        }

        /// <summary>
        /// Constraints are never offered while placing a coordinate system.
        /// </summary>
        protected override bool AreConstraintsSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Nothing happens without a current part. Frames are looked up in this order: the window
        /// state (an active transform tool, then the mass principal frame), then the selection,
        /// then the oriented box.
        /// </summary>
        public static void CreateCoordinateSystem(IInteractionWindow window, string commandName)
        {
            IPart currentPart = CurrentPartHelper.GetCurrentPart(window);
            if (currentPart == null)
                return;

            IFrame frame = GetFrameFromWindow(window);
            if (frame == null)
                frame = ToolHelper.GetFrameFromSelection(window.RootContext.Selection);
            if (frame == null)
                frame = ToolHelper.GetFrameFromOrientedBox(window);
            if (frame != null)
            {
                CreateOriginCommand.Execute(window, currentPart, frame);
                // The selection is cleared only after a frame was found and the origin command
                // ran; the interactive branch leaves it as it is.
                window.RootContext.Selection = EmptyCollection<IEvaluation>.Default;
            }
            else
                SetToolCommand.Execute(window, new CoordinateSystemTool(window), commandName, SetToolOperation.Append);
        }

        /// <summary>
        /// An active TransformTool that has a current context takes precedence, and its
        /// FlippedFrame is returned. Otherwise the mass principal frame is used only while it is
        /// shown. In every other case the result is null, so the caller falls back to the
        /// selection.
        /// </summary>
        private static IFrame GetFrameFromWindow(IInteractionWindow window)
        {
            TransformTool transformTool = window.ActiveTool as TransformTool;
            if (transformTool != null && transformTool.CurrentContext != null)
                return transformTool.FlippedFrame;
            if (window.IsShowMassPrincipalFrame)
                return window.MassPrincipalFrame;
            
            return null;
        }

        public CoordinateSystemTool(IInteractionWindow window)
            : base(window)
        {
            SetHandler(new CoordinateSystemHandler(window));
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.ThreeD | SectionMode.Sketch | SectionMode.Section; }
        }

        /// <summary>
        /// Lightweight faces are reported as supported exactly while the tool is enabled.
        /// </summary>
        public override bool SupportsLightweightFaces
        {
            get { return IsEnabled; }
        }
    }
}
