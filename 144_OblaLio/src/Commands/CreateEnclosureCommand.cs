using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates the enclosure body of an enclosure around bodies and meshes: the enclosure's shape,
    /// hollowed by the contributing bodies when asked, each connected piece of it a new body that
    /// carries the enclosure aspect (its type, frame, cushion and contributing bodies), so that it
    /// can be regenerated.
    /// </summary>
    public sealed class CreateEnclosureCommand : WindowCommand, ICommand
    {
        /// <summary>How far the command got.</summary>
        public enum CreateEnclosureError
        {
            /// <summary>The enclosure was made in full.</summary>
            None,
            /// <summary>Some contributing bodies could not be taken out of the enclosure.</summary>
            Partial,
            /// <summary>Nothing of the enclosure was left to make a body of.</summary>
            NoConnectedComponents,
        }

        private readonly IEnclosure enclosure;
        private readonly ICollection<INominalBody> bodies;
        private readonly ICollection<IMesh> meshes;
        private readonly bool doBoolean;
        private readonly bool createShareTopology;
        private readonly bool select;
        private readonly CommandResults results;

        /// <summary>
        /// cushionProportion is the proportion the enclosure's cushion was made from (the
        /// enclosure holds the cushion itself). doBoolean takes the contributing bodies out of the
        /// enclosure; createShareTopology makes the part share topology between the enclosure and
        /// the bodies.
        /// </summary>
        public CreateEnclosureCommand(IInteractionWindow window, IEnclosure enclosure, ICollection<INominalBody> bodies, ICollection<IMesh> meshes,
            double cushionProportion, bool doBoolean = true, bool createShareTopology = false)
            : this(window, enclosure, bodies, meshes, doBoolean, createShareTopology, false, null)
        {
        }

        private CreateEnclosureCommand(IInteractionWindow window, IEnclosure enclosure, ICollection<INominalBody> bodies, ICollection<IMesh> meshes,
            bool doBoolean, bool createShareTopology, bool select, CommandResults results)
            : base(window)
        {
            Argument.IsNotNull("enclosure", enclosure);
            this.enclosure = enclosure;
            this.bodies = bodies ?? new List<INominalBody>();
            this.meshes = meshes ?? new List<IMesh>();
            this.doBoolean = doBoolean;
            this.createShareTopology = createShareTopology;
            this.select = select;
            this.results = results;
        }

        /// <summary>
        /// The command for the bodies and meshes the selection points name. With select the new
        /// bodies are selected afterwards; results, when given, receives them.
        /// </summary>
        public static CreateEnclosureCommand Create(IInteractionWindow window, IEnclosure enclosure, IEnumerable<ISelectionPoint> nominalSelection,
            IEnumerable<ISelectionPoint> meshSelection, double cushionProportion, bool doBoolean, bool createShareTopology, bool select, CommandResults results)
        {
            var bodies = nominalSelection.Select(p => p.Target).OfType<INominalBody>().ToList();
            var meshes = meshSelection.Select(p => p.Target).OfType<IMesh>().ToList();
            return new CreateEnclosureCommand(window, enclosure, bodies, meshes, doBoolean, createShareTopology, select, results);
        }

        /// <summary>The enclosure bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        /// <summary>How far the command got, once it has run.</summary>
        public CreateEnclosureError Error { get; private set; }

        public string Name
        {
            get { return "Create Enclosure"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ISolidBody body = enclosure.CreateBody();
            if (body == null)
                throw CommandException.Create(Name);

            Error = CreateEnclosureError.None;
            if (doBoolean && !SubtractBodies(body, bodies))
                Error = CreateEnclosureError.Partial;

            IPart parent = GetParent();
            INominalBody nomBody = NominalBody.Create(parent, body);
            var created = new List<INominalBody> { nomBody };
            created.AddRange(new BodyTracker(nomBody).SeparateBodies());
            created.RemoveAll(b => b.IsDeleted || b.Faces.Count == 0);
            if (created.Count == 0)
            {
                Error = CreateEnclosureError.NoConnectedComponents;
                CreatedBodies = created;
                return;
            }

            EnclosureInteriorTreatment interior = doBoolean ? EnclosureInteriorTreatment.BodiesSubtracted : EnclosureInteriorTreatment.Filled;
            foreach (INominalBody createdBody in created)
            {
                if (bodies.Count > 0)
                    EnclosureBodyAspect.Create(createdBody, enclosure.EnclosureType, enclosure.Frame, enclosure.Cushion, bodies, enclosure.CustomShape, interior);
                else
                    EnclosureBodyAspect.Create(createdBody, enclosure.EnclosureType, enclosure.Frame, enclosure.Cushion, meshes, enclosure.CustomShape, interior);
            }

            if (createShareTopology)
                parent.ShareTopology = ShareTopologyType.Share;
            if (results != null)
                results.AddBodies(created);
            if (select)
                ((IHasSelection)Window.RootContext).Selection = created.Cast<IEvaluation>().ToList();
            CreatedBodies = created;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The part the enclosure goes in: the part of the first contributing body or mesh, else
        /// the window's root part.
        /// </summary>
        private IPart GetParent()
        {
            INominalBody firstBody = bodies.FirstOrDefault();
            if (firstBody != null)
                return Occurrence.GetMaster(firstBody).Parent;
            IMesh firstMesh = meshes.FirstOrDefault();
            if (firstMesh != null)
                return Occurrence.GetMaster(firstMesh).Parent;
            return CurrentPartHelper.GetRootPart(Window);
        }

        /// <summary>
        /// Takes copies of the bodies, placed where they stand in the world, out of the enclosure
        /// body. False when the modeler fails on one of them (the rest are still taken out).
        /// </summary>
        internal static bool SubtractBodies(ISolidBody enclosureBody, ICollection<INominalBody> bodies)
        {
            bool all = true;
            foreach (INominalBody nomBody in bodies)
            {
                ISolidBody tool = Occurrence.GetMaster(nomBody).Form.Body.Copy();
                if (nomBody is IOccurrence)
                    tool.Transform(TransformOcc.GetTransformFromMaster(nomBody));
                if (!enclosureBody.Boolean(tool, BooleanOperation.Subtract, new BooleanOptions(), null, null))
                    all = false;
            }
            return all;
        }
    }
}
