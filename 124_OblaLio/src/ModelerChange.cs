using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents a change that changes the modeler containing
    /// a body's geometry.
    /// </summary>
    /// <remarks>On placing a change state, the modeler changes to the destination modeler.
    /// The change is used to build up a series of undo-able operations.
    /// </remarks>
    public class ModelerChange : ChangeState
    {
        /// <summary>
        /// Gets the source modeler.
        /// </summary>
        public ModelerImplementation SourceModeler { get; }

        /// <summary>
        /// Gets the destination modeler.
        /// </summary>
        public ModelerImplementation DestinationModeler { get; }

        /// <summary>
        /// Initializes a new instance of <see cref="ModelerChange"/>
        /// </summary>
        /// <param name="sourceModeler">The source modeler.</param>
        /// <param name="destinationModeler">The destination modeler.</param>
        public ModelerChange(ModelerImplementation sourceModeler, ModelerImplementation destinationModeler)
        {
            // Source and destination are stored unchecked; a change whose two modelers are the
            // same is allowed and reverses to itself.
            this.SourceModeler = sourceModeler;
            this.DestinationModeler = destinationModeler;
        }

        /// <summary>
        /// Gets a <see cref="ChangeState"/> that reverses this change when applied.
        /// </summary>
        /// <remarks>This is used when we need to undo the change produced by this state.</remarks>
        public override ChangeState GetReverse()
        {
            // Swapping source and destination gives the undo; reversing twice yields a change
            // equal in content to the original.
            return new ModelerChange(this.DestinationModeler, this.SourceModeler);
        }
    }
}
