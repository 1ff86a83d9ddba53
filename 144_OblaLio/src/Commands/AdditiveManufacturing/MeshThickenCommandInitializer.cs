using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands.AdditiveManufacturing
{
    /// <summary>
    /// Records and replays a MeshThickenCommand in the window: the mesh thickened (Mesh, as
    /// picked), the thickness, whether self-intersections are mended and whether both sides are
    /// offset. stopOnError makes a failed thicken fail the command.
    /// </summary>
    public class MeshThickenCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly bool stopOnError;

        public MeshThickenCommandInitializer(IInteractionWindow window, ISelectionPoint mesh, double thickness, bool fixupSelfIntersections, bool offsetBoth,
            bool stopOnError = false, ICommandInfo info = null)
            : base(info != null, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            this.stopOnError = stopOnError;
            Mesh = mesh;
            Thickness = thickness;
            FixupSelfIntersections = fixupSelfIntersections;
            OffsetBoth = offsetBoth;
        }

        /// <summary>The mesh thickened, as picked.</summary>
        public ISelectionPoint Mesh { get; private set; }

        public double Thickness { get; private set; }

        public bool FixupSelfIntersections { get; private set; }

        /// <summary>Whether both sides are offset.</summary>
        public bool OffsetBoth { get; private set; }

        public override ICommand GetCommand()
        {
            return new MeshThickenCommand(window, Mesh, Thickness, FixupSelfIntersections, OffsetBoth) { StopOnError = stopOnError };
        }
    }
}
