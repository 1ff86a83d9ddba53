using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateEnclosureCommand in the active window: the enclosure built
    /// around the picked bodies and meshes, the cushion proportion it was made from, whether the
    /// bodies are taken out of it (subtract) and whether it shares topology with them.
    /// </summary>
    public class CreateEnclosureCommandInitializer : EvalTrackerCommandInitializer
    {
        private CreateEnclosureCommand command;

        public CreateEnclosureCommandInitializer(ICollection<SelectionPoint> bodyItems, ICollection<SelectionPoint> meshes, IEnclosure enclosure,
            double cushion, bool subtract, bool createShareTopology, ICommandInfo info = null)
            : base(true, info)
        {
            BodyItems = bodyItems;
            Meshes = meshes;
            Enclosure = enclosure;
            Cushion = cushion;
            Subtract = subtract;
            CreateShareTopology = createShareTopology;
        }

        /// <summary>The bodies the enclosure is built around, as picked.</summary>
        public ICollection<SelectionPoint> BodyItems { get; private set; }

        /// <summary>The meshes the enclosure is built around, as picked.</summary>
        public ICollection<SelectionPoint> Meshes { get; private set; }

        /// <summary>The enclosure: its type, cushion, frame and custom shape.</summary>
        public IEnclosure Enclosure { get; private set; }

        /// <summary>The proportion the cushion was made from.</summary>
        public double Cushion { get; private set; }

        /// <summary>Whether the bodies are taken out of the enclosure.</summary>
        public bool Subtract { get; private set; }

        /// <summary>Whether the enclosure shares topology with the bodies.</summary>
        public bool CreateShareTopology { get; private set; }

        /// <summary>The enclosure bodies made, once the command has run (empty before).</summary>
        public ICollection<INominalBody> CreatedNomBodies
        {
            get
            {
                if (command != null && command.CreatedBodies != null)
                    return command.CreatedBodies;
                return new List<INominalBody>();
            }
        }

        public override ICommand GetCommand()
        {
            command = CreateEnclosureCommand.Create(InteractionWindow.ActiveWindow, Enclosure,
                (BodyItems ?? new List<SelectionPoint>()).Cast<ISelectionPoint>(),
                (Meshes ?? new List<SelectionPoint>()).Cast<ISelectionPoint>(),
                Cushion, Subtract, CreateShareTopology, false, null);
            return command;
        }
    }
}
