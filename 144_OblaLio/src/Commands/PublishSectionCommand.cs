using System.Linq;
using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Publishes the section of a section view to its model: a published planar cross section on
    /// the view's cutting plane is made in the view's root part, named as the view's section.
    /// </summary>
    public sealed class PublishSectionCommand : WindowCommand, ICommand
    {
        private readonly IDrawingView view;

        public PublishSectionCommand(IInteractionWindow window, IDrawingView view)
            : base(window)
        {
            Argument.IsNotNull("view", view);
            this.view = view;
        }

        /// <summary>Publishes the section of the view.</summary>
        public static bool Execute(IInteractionWindow window, IDrawingView view)
        {
            return Session.Current.ExecuteCommand(new PublishSectionCommand(window, view));
        }

        /// <summary>The published section, once the command has run.</summary>
        public IPublishedPlanarCrossSection PublishedSection { get; private set; }

        public string Name
        {
            get { return "Publish Section"; }
        }

        public void Prepare()
        {
            if (view.IsDeleted || view.RootPartMaster == null)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            IPlanarCrossSection section = view.CrossSectionInfoTable.Keys.OfType<IPlanarCrossSection>().FirstOrDefault();
            if (section == null || section.SectionPlaneDerivation == null)
                throw CommandException.Create(Name);
            string name = !string.IsNullOrEmpty(view.SectionName) ? view.SectionName : (view.ViewName ?? string.Empty);
            PublishedSection = PublishedPlanarCrossSection.Create(view.RootPartMaster, section.SectionPlaneDerivation, name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
