using System.Collections.Generic;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Icepak simplify, level one: each body is replaced by the Icepak primitives the modeler makes
    /// of it at level one, cleaned up and split when asked, in random colours when asked. With
    /// preserveOriginal the body is kept beside them.
    /// </summary>
    public sealed class IcepakSimplifyLevelOneCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly bool cleanup;
        private readonly bool split;
        private readonly bool randomizeColors;
        private readonly bool preserveOriginal;

        public IcepakSimplifyLevelOneCommand(IInteractionWindow window, ICollection<INominalBody> bodies, bool cleanup, bool split, bool randomizeColors, bool preserveOriginal)
            : base(window)
        {
            Argument.IsNotNull("bodies", bodies);
            this.bodies = bodies;
            this.cleanup = cleanup;
            this.split = split;
            this.randomizeColors = randomizeColors;
            this.preserveOriginal = preserveOriginal;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>The simplified bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return Resources.IcepakSimplifyLevelOneCommand; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedBodies = IcepakSimplifyLevelZeroCommand.Simplify(Window, bodies, 1, cleanup, split, randomizeColors, 0, 0, 0, preserveOriginal);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
