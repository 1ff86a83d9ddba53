/*
 * Adapts a LICToolWrapper to the visualization tool base class. Orientation, tracing, scale and
 * animation members forward to the wrapper, and visibility is read from the wrapper's IsOn flag.
 * Assigning a non-null Frame sends the frame's origin and three axis directions to the wrapper as
 * a plane, narrowed to floats. ResetTool and Dispose both hide the wrapper if it is on and then
 * dispose it. ResetTool then creates a fresh wrapper with the same constructor arguments.
 */
using ApolloAdapter;
using ApolloEngineManaged;
using OblaLio.Geometry;
using OblaLio.VisualizationTool;
using LICToolOrientationMode = OblaLio.VisualizationTool.LICToolOrientationMode;
using LICToolTracingMode = OblaLio.VisualizationTool.LICToolTracingMode;

namespace OblaLio.SpecialResultsFoundation
{
    public class SrLICTool : SrVisualizationToolBase, ILICTool, IHasVisPlane
    {
        private LICToolWrapper toolWrapper;
        private IFrame frame;

        public SrLICTool() : base()
        {
            toolWrapper = new LICToolWrapper(ApolloInputManager.GetInputManager(), false);
        }

        public LICToolOrientationMode OrientationMode { get => toolWrapper.OrientationMode; set => toolWrapper.OrientationMode = value; }

        public LICToolTracingMode TracingMode { get => toolWrapper.TracingMode; set => toolWrapper.TracingMode = value; }

        /// <summary>
        /// A null frame is stored but not sent to the wrapper, so the wrapper keeps whatever plane
        /// it had.
        /// </summary>
        public override IFrame Frame
        {
            get => frame;
            set
            {
                frame = value;
                if (frame != null)
                {
                    SetFrame(frame);
                }
            }
        }

        /// <summary>
        /// Reading returns the wrapper's live IsOn state rather than a stored field. Writing is
        /// handed to the base class.
        /// </summary>
        public override bool Visible { get => toolWrapper.IsOn; set => base.Visible = value; }

        /// <summary>
        /// The early return means the wrapper's Show is called only while the wrapper is off.
        /// </summary>
        protected override void Show()
        {
            if (toolWrapper.IsOn)
                return;

            toolWrapper.Show();
        }

        protected override void Hide()
        {
            if (!toolWrapper.IsOn)
                return;

            toolWrapper.Hide();
        }

        public float Scale
        {
            get => toolWrapper.Scale;
            set
            {
                // This is an exact float comparison, and an equal value skips the wrapper write.
                // ScaleX and ScaleY follow the same rule.
                if (toolWrapper.Scale == value)
                    return;

                toolWrapper.Scale = value;
            }
        }

        public float ScaleX
        {
            get => toolWrapper.ScaleX;
            set
            {
                if (toolWrapper.ScaleX == value)
                    return;

                toolWrapper.ScaleX = value;
            }
        }

        public float ScaleY
        {
            get => toolWrapper.ScaleY;
            set
            {
                if (toolWrapper.ScaleY == value)
                    return;

                toolWrapper.ScaleY = value;
            }
        }

        private void SetFrame(IFrame frame)
        {
            SetFrame(
                frame.Origin.X,
                frame.Origin.Y,
                frame.Origin.Z,
                frame.DirX.X,
                frame.DirX.Y,
                frame.DirX.Z,
                frame.DirY.X,
                frame.DirY.Y,
                frame.DirY.Z,
                frame.DirZ.X,
                frame.DirZ.Y,
                frame.DirZ.Z);
        }

        /// <summary>
        /// Each double is narrowed to float, so detail beyond single precision is lost. For
        /// example, an origin X of 1000000.06 becomes 1000000.0625, because floats near one million
        /// are spaced 0.0625 apart.
        /// </summary>
        private void SetFrame(
            double cx,
            double cy,
            double cz,
            double xnx,
            double xny,
            double xnz,
            double ynx,
            double yny,
            double ynz,
            double znx,
            double zny,
            double znz)
        {
            toolWrapper.SetPlane(
                (float)cx,
                (float)cy,
                (float)cz,
                (float)xnx,
                (float)xny,
                (float)xnz,
                (float)ynx,
                (float)yny,
                (float)ynz,
                (float)znx,
                (float)zny,
                (float)znz);
        }

        /// <summary>
        /// Returns false whenever the wrapper is off, whatever the wrapper's own animation flag
        /// says.
        /// </summary>
        public bool IsAnimating => toolWrapper.IsOn ? toolWrapper.IsAnimating : false;

        public void StartAnimation() => toolWrapper.StartAnimation();

        public void StopAnimation() => toolWrapper.StopAnimation();

        /// <summary>
        /// The new wrapper does not receive the old one's scale, modes or plane. The frame field is
        /// kept but is not sent to the new wrapper.
        /// </summary>
        public override void ResetTool()
        {
            DisposeToolWrapper();

            toolWrapper = new LICToolWrapper(ApolloInputManager.GetInputManager(), false);
        }

        public override void Dispose()
        {
            DisposeToolWrapper();
            base.Dispose();
        }

        /// <summary>
        /// The wrapper is hidden before it is disposed. Setting the field to null turns a second
        /// call into a no-op.
        /// </summary>
        private void DisposeToolWrapper()
        {
            if (toolWrapper != null)
            {
                if (toolWrapper.IsOn)
                {
                    toolWrapper.Hide();
                }

                toolWrapper.Dispose();
                toolWrapper = null;
            }
        }
    }
}
