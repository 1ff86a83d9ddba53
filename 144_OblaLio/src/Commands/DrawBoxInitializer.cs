using System;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a DrawBoxCommand from two points of the box (the scripts pass two opposite corners):
    /// the width is the box's extent along X and the height its extent along Z; the command draws the box about
    /// the origin (as the box scripts record it) and combines it with the bodies it meets as the extrude type says.
    /// </summary>
    public class DrawBoxInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IDesignContext context;

        public DrawBoxInitializer(IInteractionWindow window, IDesignContext context, Point3D centerPoint, Point3D startPoint, ExtrudeType extrudeType, ICommandInfo info = null, bool trackEvals = false)
            : base(trackEvals, info)
        {
            this.window = window;
            this.context = context;
            Width = Math.Abs(startPoint.X - centerPoint.X);
            Height = Math.Abs(startPoint.Z - centerPoint.Z);
            ExtrudeType = extrudeType;
        }

        /// <summary>The side of the box's square base.</summary>
        public double Width { get; private set; }

        /// <summary>The height of the box.</summary>
        public double Height { get; private set; }

        public ExtrudeType ExtrudeType { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow target = window ?? InteractionWindow.ActiveWindow;
            return new DrawBoxCommand(target, context ?? target.GetActiveContext<IDesignContext>(), Width, Height, ExtrudeType);
        }
    }
}
