/*
 * Lets the pull tool resize the window's clip view by dragging one handle. SetupHandles records
 * the window's clip radius and frame and creates the handle. Each Pull sets the window's radius
 * directly to the recorded radius plus the drag offset, with a floor of eight pixels, and
 * refreshes the preview. EndPull then runs ResizeClipVolumeCommand. SetupHandles must run before
 * Pull so that the starting radius is captured.
 */
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class ClipViewPuller : BasePuller
    {
        private PullClipViewHandle pullHandle;

        private double initialRadius;

        private IFrame initialFrame;

        public override string Text => string.Empty;


        public ClipViewPuller(PullTool tool)
            : base(tool)
        {
            // Ruler dimensions are removed on construction and AllowRulerDimensions returns false,
            // so no ruler is shown while resizing.
            tool.RemoveRulerDimension();
        }

        public override void SetupHandles()
        {
            base.SetupHandles();
            IInteractionWindow window = base.Window;
            initialRadius = window.ClipViewRadius;
            initialFrame = window.ClipViewFrame;
            // Create may return null; then no handle is added and SelectedHandle is null.
            pullHandle = PullClipViewHandle.Create(window, this);
            if (pullHandle != null)
            {
                Handles.Add(pullHandle);
            }
        }

        public override IInteractionHandler SelectedHandle => pullHandle;
        public override void StartPull(IInteractionHandler handle)
        {
            base.StartPull(handle);
        }

        public override void EndPull(IInteractionHandler handle)
        {
            base.EndPull(handle);
            // The recorded starting frame and radius are passed together with the window's current
            // clip shape, whose radius the last Pull has already changed.
            ResizeClipVolumeCommand.Execute(base.Window, base.Window.ClipViewShape, initialFrame, initialRadius);
        }

        public static bool IsCopyFaces(PullTool tool, TrackTransformHandle handle)
        {
            return false;
        }

        public override ICommand Pull(IInteractionHandler handle, double offset, PullResults pullResults)
        {
            double radius = initialRadius + offset;
            // The floor is eight pixels at the current view scale; e.g. with pixel size 0.5, an
            // initial radius of 6 and an offset of -10 give -4, raised to 4.
            double minimumRadius = base.Window.ActiveView.PixelSize * 8.0;
            if (radius < minimumRadius)
            {
                radius = minimumRadius;
            }
            base.Window.ClipViewRadius = radius;
            base.Window.UpdateScenes(UpdateSceneType.Preview);
            // No command is returned: the radius is applied live for preview and committed in
            // EndPull.
            return null;
        }

        public override PullAction Action => PullAction.None;
        public override bool AllowRulerDimensions => false;

        public override bool TryPullUpTo(IInteractionHandler handle, IEvaluation target, PullResults pullResults, out ICommand command)
        {
            command = null;
            return false;
        }
    }
}
