/*
 * Lets the pull tool resize the region of a special-results calculation with one handle.
 * SetupHandles records the region's radius and frame, and creates the handle only when the
 * calculation has a region. Each Pull computes a radius with an eight-pixel floor, applies it
 * through ModifyCommand with SetRegion's flag false, and refreshes the preview. EndPull applies
 * the last radius again with the flag true. The frame passed is always the recorded one; only the
 * radius changes.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class SpecialResultsCalcRegionPuller : BasePuller
    {
        private SpecialResultsCalcRegionHandle pullHandle;

        private double initialRadius;
        private double currentRadius;

        private IFrame initialFrame;
        private ISpecialResultsCalculation calc;

        public override string Text => string.Empty;


        public SpecialResultsCalcRegionPuller(PullTool tool, ISpecialResultsCalculation calc)
            : base(tool)
        {
            // Ruler dimensions are removed here, and AllowRulerDimensions below keeps them off.
            tool.RemoveRulerDimension();
            this.calc = calc;
        }

        public override void SetupHandles()
        {
            base.SetupHandles();
            // With no region, nothing is recorded and no handle is added, so SelectedHandle stays
            // null.
            if (calc.Region != null)
            {
                IInteractionWindow window = base.Window;
                initialRadius = calc.Region.Radius;
                initialFrame = calc.Region.RegionFrame;
                pullHandle = SpecialResultsCalcRegionHandle.Create(window, this, calc);
                if (pullHandle != null)
                {
                    Handles.Add(pullHandle);
                }
            }
        }

        public override IInteractionHandler SelectedHandle => pullHandle;
        public override void StartPull(IInteractionHandler handle)
        {
            base.StartPull(handle);
            // Resetting here makes an EndPull with no Pull in between commit the starting radius.
            currentRadius = initialRadius;
        }

        public override void EndPull(IInteractionHandler handle)
        {
            base.EndPull(handle);

            GraphicsWindow w = (GraphicsWindow)Window;
            ModifyCommand.Execute(() =>
                {
                    // Commits the last radius computed by Pull. If no Pull has run, currentRadius
                    // is still the initial radius.
                    calc.Definition.SetRegion(initialFrame, currentRadius, true);
                },
                Resources.SrCalculatorToolResizeCalcRegion);
        }

        public static bool IsCopyFaces(PullTool tool, TrackTransformHandle handle)
        {
            return false;
        }

        public override ICommand Pull(IInteractionHandler handle, double offset, PullResults pullResults)
        {
            currentRadius = initialRadius + offset;
            // Same eight-pixel floor as the clip-view puller; e.g. initial 5, offset -6 and pixel
            // size 0.25 give -1, raised to 2.
            double minRadius = base.Window.ActiveView.PixelSize * 8.0;
            if (currentRadius < minRadius)
            {
                currentRadius = minRadius;
            }

            GraphicsWindow w = (GraphicsWindow)Window;
            // Each drag step calls SetRegion with false and passes an extra true to ModifyCommand;
            // EndPull repeats the call with true and without the extra argument.
            ModifyCommand.Execute(() =>
                {
                    calc.Definition.SetRegion(initialFrame, currentRadius, false);
                },
                Resources.SrCalculatorToolResizeCalcRegion, true);
            base.Window.UpdateScenes(UpdateSceneType.Preview);
            return null;
        }

        public override PullAction Action => PullAction.None;
        public override bool AllowRulerDimensions => false;

        public override bool TryPullUpTo(IInteractionHandler handle, IEvaluation target, PullResults pullResults, out ICommand command)
        {
            command = null;
            // Pulling up to a target is not supported, so no command is produced.
            return false;
        }
    }
}
