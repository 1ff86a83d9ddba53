using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Offsets edges away from their faces by a distance: an open (laminar) edge extends its face
    /// outward, an edge between faces is offset within the face it is taken from. With natural
    /// extensions the extended faces follow their own surfaces.
    /// </summary>
    public sealed class OffsetEdgesCommand : WindowCommand, ICommand
    {
        private readonly double distance;
        private readonly bool naturalExtensions;
        private readonly ICollection<ISelectionPoint> edges;

        public OffsetEdgesCommand(IInteractionWindow window, double distance, ICollection<ISelectionPoint> edges)
            : this(window, distance, true, edges)
        {
        }

        public OffsetEdgesCommand(IInteractionWindow window, double distance, bool naturalExtensions, ICollection<ISelectionPoint> edges)
            : base(window)
        {
            Argument.IsNotNull("edges", edges);
            this.distance = distance;
            this.naturalExtensions = naturalExtensions;
            this.edges = edges;
        }

        /// <summary>
        /// The edges the offset made, once the command has run.
        /// </summary>
        public ICollection<INominalEdge> NewEdges { get; private set; }

        public string Name
        {
            get { return "Offset Edges"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ICollection<INominalEdge> nomEdges = this.edges.Select(sp => sp.Target).OfType<INominalEdge>().ToList();
            if (nomEdges.Count == 0)
                throw CommandException.Create(Name);

            ICollection<INominalEdge> newEdges;
            ApplyOffsetIndependently(nomEdges, this.distance, this.naturalExtensions, out newEdges);
            NewEdges = newEdges;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// As the overload with natural extensions.
        /// </summary>
        public static void ApplyOffsetIndependently(ICollection<INominalEdge> nomEdges, double distance, out ICollection<INominalEdge> newEdges)
        {
            ApplyOffsetIndependently(nomEdges, distance, true, out newEdges);
        }

        /// <summary>
        /// Offsets the edges of each body on their own (each edge from the first of its faces),
        /// body by body, tracking the changes on the bodies. newEdges are the edges the offsets
        /// made. A body whose edges can't be offset throws.
        /// </summary>
        public static void ApplyOffsetIndependently(ICollection<INominalEdge> nomEdges, double distance, bool naturalExtensions, out ICollection<INominalEdge> newEdges)
        {
            var created = new List<INominalEdge>();
            var edgesByBody = new MultiValueDictionary<INominalBody, INominalEdge>();
            foreach (INominalEdge nomEdge in nomEdges)
            {
                INominalEdge master = Occurrence.GetMaster(nomEdge);
                edgesByBody.Add(master.Parent, master);
            }

            foreach (KeyValuePair<INominalBody, ICollection<INominalEdge>> bodyEdges in edgesByBody)
            {
                INominalBody nomBody = bodyEdges.Key;
                ISolidBody body = nomBody.Form.Body;

                var faceEdgeLookup = new MultiValueDictionary<IFace, IEdge>();
                foreach (INominalEdge nomEdge in bodyEdges.Value)
                {
                    IEdge edge = nomEdge.ModelerEdge;
                    faceEdgeLookup.Add(edge.Faces.GetFirstMember(), edge);
                }

                var modelerNewEdges = new List<IEdge>();
                BodyTracker tracker = new BodyTracker(nomBody);
                if (!DoOffsetEdges(body, DesignBodyType.Solid, faceEdgeLookup, distance, naturalExtensions, modelerNewEdges, tracker))
                    throw CommandException.Create("Offset Edges", nomBody);

                created.AddRange(nomBody.GetNominalEdges(modelerNewEdges));
            }
            newEdges = created;
        }

        /// <summary>
        /// Offsets the edges of the body away from the faces they are listed under: the open
        /// (laminar) edges of a face extend it by the distance (naturally, along its surface, with
        /// naturalExtensions), an edge between two faces is offset within the face. A surface body
        /// (bodyType other than Solid) has only open edges to offset. The new edges go into
        /// newEdges when given. False when the modeler fails on a face.
        /// </summary>
        public static bool DoOffsetEdges(ISolidBody body, DesignBodyType bodyType, MultiValueDictionary<IFace, IEdge> faceEdgeLookup,
            double distance, bool naturalExtensions, ICollection<IEdge> newEdges, ITracker tracker)
        {
            Argument.IsNotNull("body", body);
            var options = new SheetExtendOptions { NaturalExtensions = naturalExtensions };
            foreach (KeyValuePair<IFace, ICollection<IEdge>> faceEdges in faceEdgeLookup)
            {
                var laminar = faceEdges.Value.Where(e => e.Faces.Count == 1).ToList();
                if (laminar.Count > 0 && !body.Extend(laminar, distance, options, newEdges, tracker))
                    return false;

                if (bodyType != DesignBodyType.Solid)
                    continue;

                foreach (IEdge edge in faceEdges.Value.Where(e => e.Faces.Count > 1))
                {
                    IEdge offsetEdge;
                    if (!edge.OffsetFaceEdge(tracker, faceEdges.Key, distance, out offsetEdge))
                        return false;
                    if (newEdges != null && offsetEdge != null)
                        newEdges.Add(offsetEdge);
                }
            }
            return true;
        }

        /// <summary>
        /// Offsets the modeler edges away from their faces, as DoOffsetEdges does with natural
        /// extensions: each edge from the first of its faces, on the solid body of the first
        /// edge's face. The modeler's failure throws.
        /// </summary>
        public static void OffsetEdges(ICollection<IEdge> edges, double distance)
        {
            ISolidBody body = null;
            var faceEdgeLookup = new MultiValueDictionary<IFace, IEdge>();
            foreach (IEdge edge in edges)
            {
                IFace face = edge.Faces.GetFirstMember();
                if (body == null)
                    body = face.Body as ISolidBody;
                faceEdgeLookup.Add(face, edge);
            }

            if (!DoOffsetEdges(body, DesignBodyType.Solid, faceEdgeLookup, distance, true, null, null))
                throw CommandException.Create("Offset Edges");
        }
    }
}
