using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a nominal thread on the face the picked edge bounds: a thread body of the edge's part,
    /// seeded by the edge, with the options' depth and size (NominalThread.Create on an empty body;
    /// the thread builds its geometry when it updates).
    /// </summary>
    public class CreateNominalThreadCommand : WindowCommand, ICommand
    {
        private readonly INominalEdge nomEdge;
        private readonly CreateNominalThreadOptions options;

        public CreateNominalThreadCommand(IInteractionWindow window, INominalEdge nomEdge, CreateNominalThreadOptions options)
            : base(window)
        {
            Argument.IsNotNull("nomEdge", nomEdge);
            Argument.IsNotNull("options", options);
            this.nomEdge = nomEdge;
            this.options = options;
        }

        /// <summary>The thread made, once the command has run.</summary>
        public INominalThread NewNominalThread { get; private set; }

        public string Name
        {
            get { return Properties.NameResources.NominalThread; }
        }

        public void Prepare()
        {
            if (nomEdge.IsDeleted || options.SizeChoice == null)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            INominalEdge masterEdge = Occurrence.GetMaster(nomEdge);
            IPart parent = ((IEvaluation)masterEdge).GetParent<IPart>();
            if (parent == null)
                throw CommandException.Create(Name);

            INominalThread thread = NominalThread.Create(parent, masterEdge, options.Depth, options.SizeChoice, ModelerHelper.CreateEmptySolidBody());
            if (thread == null)
                throw CommandException.Create(Name);
            NewNominalThread = Occurrence.GetEquivalentOccurrence((IEvaluation)nomEdge.GetParent<IPart>(), thread);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
