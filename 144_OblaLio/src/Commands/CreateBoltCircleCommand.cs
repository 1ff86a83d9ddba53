using OblaLio;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Command to create a bolt circle.
    /// </summary>
    [Command(AutoComplete = true)]
    public sealed class CreateBoltCircleCommand : ICommand
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="parent">Evaluation on which to create the bolt circle.</param>
        /// <param name="pattern">Pattern on which to create the bolt circle.</param>
        /// <param name="layer">Layer to use for the created bolt circle.</param>
        /// <param name="newBoltCircle">The new Bolt Circle created, or null if none could be created.</param>
        /// <returns>True, if the annotation was created.</returns>
        public static bool Execute(IEvaluation parent, IPattern pattern, ILayer layer, out IBoltCircle newBoltCircle)
        {
            // Runs through the session so Prepare, Apply, Complete and Finally run in the
            // session's order; the bolt circle is read back afterwards and stays null if Apply
            // never set it.
            CreateBoltCircleCommand command = new CreateBoltCircleCommand(parent, pattern, layer);
            bool commandResult = Session.Current.ExecuteCommand(command);
            newBoltCircle = command.boltCircle;
            return commandResult;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateBoltCircleCommand"/> class.
        /// </summary>
        /// <param name="parent">Evaluation on which to create the bolt circle.</param>
        /// <param name="pattern">Pattern on which to create the bolt circle.</param>
        /// <param name="layer">Layer to use for the created bolt circle.</param>
        public CreateBoltCircleCommand(IEvaluation parent, IPattern pattern, ILayer layer)
        {
            // Only parent is checked; a null pattern reaches TryCreateBoltCircle unchecked.
            Argument.IsNotNull("parent", parent);
            
            this.parent = parent;
            this.pattern = pattern;
            this.layer = layer;
        }

        /// <summary>
        /// Gets the newly created bolt circle.
        /// </summary>
        public IBoltCircle NewBoltCircle
        {
            get
            {
                return this.boltCircle;
            }
        }

        #region ICommand Members

        /// <summary>
        /// Gets the name of the command for accessibility and display.
        /// </summary>
        public string Name
        {
            get
            {
                return Properties.Resources.CreateBoltCircleCommandName;
            }
        }

        /// <summary>
        /// Does the command succeed?
        /// </summary>
        public bool Result
        {
            get
            {
                return this.commandResult;
            }
        }

        /// <summary>
        /// Step 1 - Set up actions; clear selection, etc.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Create annotation.
        /// </summary>
        public void Apply()
        {
            // Reset first so a repeated Apply reports failure unless this run creates the bolt
            // circle.
            commandResult = false;

            if (BoltCircleHelper.TryCreateBoltCircle(parent, pattern, out boltCircle))
            {
                commandResult = true;

                // Apply layer.
                if (layer != null)
                {
                    AppearanceHelper.SetLayer(this.boltCircle, this.layer);
                }
            }
        }

        /// <summary>
        /// Step 3 - Add completion actions here; do notify, zoom to selection, etc.
        /// </summary>
        public void Complete()
        {            
        }

        /// <summary>
        /// Finish - Occurs after Complete when the command succeeds, or after post rollback when the command fails.
        /// </summary>
        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Is the command cancelled?
        /// </summary>
        public bool IsAborted
        {
            get
            {
                return false;
            }
        }
        #endregion

        private readonly IEvaluation parent;
        private readonly IPattern pattern;
        private readonly ILayer layer;

        private IBoltCircle boltCircle;
        private bool commandResult;
    }
}
