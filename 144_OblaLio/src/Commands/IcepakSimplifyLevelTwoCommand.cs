using System.Collections.Generic;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Icepak simplify, level two: each body is replaced by the Icepak primitives the modeler makes
    /// of it at level two (polygons, curved edges approximated by pointsOnArc points, edges shorter
    /// than lengthThreshold dropped, aligned to the enforced axis), cleaned up and split when asked,
    /// in random colours when asked. With preserveOriginal the body is kept beside them.
    /// </summary>
    public sealed class IcepakSimplifyLevelTwoCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly bool cleanup;
        private readonly bool split;
        private readonly bool randomizeColors;
        private readonly int enforceAxis;
        private readonly int pointsOnArc;
        private readonly double lengthThreshold;
        private readonly bool preserveOriginal;

        public IcepakSimplifyLevelTwoCommand(IInteractionWindow window, ICollection<INominalBody> bodies, bool cleanup, bool split, bool randomizeColors,
            int enforceAxis, int pointsOnArc, double lengthThreshold, bool preserveOriginal)
            : base(window)
        {
            Argument.IsNotNull("bodies", bodies);
            this.bodies = bodies;
            this.cleanup = cleanup;
            this.split = split;
            this.randomizeColors = randomizeColors;
            this.enforceAxis = enforceAxis;
            this.pointsOnArc = pointsOnArc;
            this.lengthThreshold = lengthThreshold;
            this.preserveOriginal = preserveOriginal;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>The simplified bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return Resources.IcepakSimplifyLevelTwoCommand; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedBodies = IcepakSimplifyLevelZeroCommand.Simplify(Window, bodies, 2, cleanup, split, randomizeColors, enforceAxis, pointsOnArc, lengthThreshold, preserveOriginal);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
