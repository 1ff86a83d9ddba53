using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a thicken of faces: the faces, the distance, the direction and whether
    /// the user picked it, both sides, the geometry command options and the extrude type.
    /// </summary>
    public class ThickenFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly PullResults results;
        private readonly bool doRBI;

        public ICollection<INominalFace> nomFaces;
        public double offset;
        public Direction direction;
        public bool isDirectionUseDefined;
        public bool thickenBothSides;
        public ExtrudeType extrudeType;

        public ThickenFacesCommandInitializer(IInteractionWindow window, IRootContext context, ICollection<INominalFace> faces, double offset, Direction direction,
            bool isDirectionUseDefined, bool thickenBothSides, GeometryCommandOptions commandOptions, ExtrudeType extrudeType, PullResults results, bool doRBI,
            ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("faces", faces);
            this.window = window;
            nomFaces = faces.ToList();
            this.offset = offset;
            this.direction = direction;
            this.isDirectionUseDefined = isDirectionUseDefined;
            this.thickenBothSides = thickenBothSides;
            CommandOptions = commandOptions;
            this.extrudeType = extrudeType;
            this.results = results;
            this.doRBI = doRBI;
            Name = "Thicken Faces";
        }

        public GeometryCommandOptions CommandOptions { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow ?? window;
            return new ThickenFacesCommand(activeWindow.RootContext, nomFaces, offset, direction, isDirectionUseDefined, thickenBothSides, CommandOptions,
                extrudeType, results, doRBI);
        }
    }
}
