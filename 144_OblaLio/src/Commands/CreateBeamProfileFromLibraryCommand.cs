using System.Collections.Generic;
using OblaLio.Commands.CAE.Beams;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates the beam profile part of a cross-section item (of a section library, or made from
    /// a shape's dimensions) under the window's root part. With custom beam properties given,
    /// they are saved on the new profile, overriding the ones its section gives.
    /// </summary>
    public sealed class CreateBeamProfileFromLibraryCommand : WindowCommand, ICommand, ICreatedTrackerCommand
    {
        private readonly CrossSectionItem item;
        private readonly CrossSectionItem.eCreationType creationType;
        private readonly bool select;

        private CreateBeamProfileFromLibraryCommand(IInteractionWindow window, CrossSectionItem item, CrossSectionItem.eCreationType creationType, bool select)
            : base(window)
        {
            Argument.IsNotNull("item", item);
            this.item = item;
            this.creationType = creationType;
            this.select = select;
        }

        /// <summary>
        /// The command for the item; with select the new profile part is selected afterwards.
        /// </summary>
        public static CreateBeamProfileFromLibraryCommand Create(IInteractionWindow window, CrossSectionItem item, CrossSectionItem.eCreationType creationType, bool select)
        {
            return new CreateBeamProfileFromLibraryCommand(window, item, creationType, select);
        }

        /// <summary>Section properties to save on the new profile instead of its own; null keeps its own.</summary>
        public BeamProperties CustomBeamProperties { get; set; }

        /// <summary>The profile part made, once the command has run.</summary>
        public IPart CreatedPart { get; private set; }

        /// <summary>The profile part made (also when the script made it before the command ran), for the script's result.</summary>
        public IEnumerable<IEvaluation> CreatedEvals
        {
            get { return CreatedPart == null ? new IEvaluation[0] : new IEvaluation[] { CreatedPart }; }
        }

        public IEnumerable<IEvaluation> ModifiedEvals
        {
            get { return new IEvaluation[0]; }
        }

        public IEnumerable<IEvaluation> DeletedEvals
        {
            get { return new IEvaluation[0]; }
        }

        public string Name
        {
            get { return "Create Beam Profile"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // The scripts make the section (CreateCrossSection) before they run this command: that part is used.
            IPart profilePart = item.CreatedPart != null && !item.CreatedPart.IsDeleted ? item.CreatedPart : item.CreateCrossSection(CurrentPartHelper.GetRootPart(Window), creationType);
            if (profilePart == null)
                throw CommandException.Create(Name);

            if (CustomBeamProperties != null)
            {
                BeamProfileAspect aspect = BeamProfileAspect.GetBeamProfileAspect(Occurrence.GetMaster(profilePart));
                if (aspect != null)
                    aspect.CustomBeamProperties = new BeamProperties(CustomBeamProperties);
            }
            if (select)
                ((IHasSelection)Window.RootContext).Selection = new IEvaluation[] { profilePart };
            CreatedPart = profilePart;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
