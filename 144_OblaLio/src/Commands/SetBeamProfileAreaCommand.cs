using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the area of a beam profile: the profile part's section properties, as they are now,
    /// are saved as its custom beam properties with the new area.
    /// </summary>
    public sealed class SetBeamProfileAreaCommand : ICommand
    {
        private readonly SelectionPoint part;
        private readonly double area;

        private SetBeamProfileAreaCommand(SelectionPoint part, double area)
        {
            this.part = part;
            this.area = area;
        }

        /// <summary>
        /// The command for the profile part the selection point names.
        /// </summary>
        public static SetBeamProfileAreaCommand Create(SelectionPoint part, double area)
        {
            return new SetBeamProfileAreaCommand(part, area);
        }

        public string Name
        {
            get { return "Set Beam Profile Area"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IPart profilePart = part.Target as IPart;
            BeamProfileAspect aspect = profilePart == null ? null : BeamProfileAspect.GetBeamProfileAspect(Occurrence.GetMaster(profilePart));
            if (aspect == null || aspect.BeamProperties == null)
                throw CommandException.Create(Name);

            BeamProperties properties = new BeamProperties(aspect.BeamProperties);
            properties.Area = area;
            aspect.CustomBeamProperties = properties;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
