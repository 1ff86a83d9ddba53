namespace OblaLio.SpecialResultsFoundation.Commands
{
    using System.Collections.Generic;

    using OblaLio.Commands;
    using OblaLio.UserInterface;

    /// <summary>
    /// Command to modify the boundary condition
    /// </summary>
    public class ModifyBoundaryConditionValueCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// Held by reference. Changes the caller makes to the collection before the command runs
        /// affect which conditions get the new value.
        /// </summary>
        private readonly ICollection<INominalBoundaryCondition> items;
        private readonly double value;
        private readonly BcProperty property;
        private readonly bool journaled;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifyBoundaryConditionValueCommand" /> class.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="value">The value.</param>
        /// <param name="property">The boundary condition property.</param>
        /// <param name="journaled">Journaling indicator.</param>
        public ModifyBoundaryConditionValueCommand(ICollection<INominalBoundaryCondition> items, double value, BcProperty property = BcProperty.NotApplicable, bool journaled = false)
        {
            this.items = items;
            this.value = value;
            this.journaled = journaled;
            this.property = property;
        }

        /// <summary>
        /// Prepares this instance.
        /// </summary>
        public void Prepare()
        {}

        /// <summary>
        /// Sets the value on every condition in one transaction: the property names which of a condition's values
        /// it is (the ambient temperature of a convection, the emissivity or far-field temperature of a radiation,
        /// the axial velocity of a swirl inlet); any other property is the condition's main value.
        /// </summary>
        public void Apply()
        {
            using (var transaction = new Transaction())
            {
                foreach (INominalBoundaryCondition bc in this.items)
                {
                    if (this.property == BcProperty.FullConvectionAmbientTemp && bc is IFullConvectionCondition convection)
                        convection.FullConvectionTemperature = this.value;
                    else if (this.property == BcProperty.Emissivity && bc is IFullConvectionRadiationCondition radiation)
                        radiation.Emissivity = this.value;
                    else if (this.property == BcProperty.FarfieldTemp && bc is IFullConvectionRadiationCondition farfield)
                        farfield.FarfieldTemperature = this.value;
                    else if (this.property == BcProperty.SwirlInletVelocity && bc is ISwirlInletCondition swirl)
                        swirl.Velocity = this.value;
                    else
                        bc.Value = this.value;
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Completes this instance.
        /// </summary>
        public void Complete()
        {
            // Undo entries are recorded here, after Apply, one per condition in the collection. An
            // empty selection records nothing.
            foreach (INominalBoundaryCondition bc in this.items)
                SrEditUndoAction.AddUndoAction(bc, UndoActionType.Modify);
        }

        /// <summary>
        /// Finally actions instance.
        /// </summary>
        /// <param name="succeeded">if set to <c>true</c> [succeeded].</param>
        public void Finally(bool succeeded)
        {}

        /// <summary>
        /// Gets the command name.
        /// </summary>
        public string Name
        {
            get { return Properties.Resources.ModifyBoundaryConditionValueCommandName; }
        }

        /// <summary>
        /// The command never reports itself as aborted.
        /// </summary>
        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// Executes the command with the specified boundary condition item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="value">The value to be modified.</param>
        /// <param name="property">The boundary condition properpty.</param>
        /// <param name="journaled">Journaling indicator.</param>
        /// <returns></returns>
        public static bool Execute(ICollection<INominalBoundaryCondition> item, double value, BcProperty property = BcProperty.NotApplicable, bool journaled = false)
        {
            var command = new ModifyBoundaryConditionValueCommand(item, value, property, journaled);
            return Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// Executes the command for all selected boundary conditions nominals.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <param name="value">The value to be modified.</param>
        /// <param name="property">The boundary condition properpty.</param>
        /// <param name="journaled">Journaling indicator.</param>
        /// <returns></returns>
        public static bool Execute(IInteractionWindow window, double value, BcProperty property = BcProperty.NotApplicable, bool journaled = false)
        {
            IDesignContext designContext = window.GetActiveContext<IDesignContext>();

            // Only a design context can supply a condition selection. Any other context fails
            // before a command is built.
            if (designContext == null)
                throw CommandException.Create(Properties.Resources.ModifyBcValueWrongContext);

            // Takes the current selection of nominal conditions. An empty selection still runs the
            // command.
            return Execute(designContext.FilterSelection<INominalBoundaryCondition>(), value, property, journaled);
        }

        public string Signature
        {
            get
            {
                // An empty signature means the command writes no journal options.
                if (!journaled)
                    return string.Empty;

                return ApplicationHelper.Instance.BuildJournalOptionsString(value, property);
            }
        }

        /// <summary>
        /// Journaled commands are written before they run, so the entry exists even if execution
        /// fails.
        /// </summary>
        public bool IsJournaledBeforeExecuted
        {
            get
            {
                return journaled;
            }
        }
    }
}
