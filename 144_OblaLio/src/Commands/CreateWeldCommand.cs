using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes weld surfaces between source edges and target faces: for each edge, the target face
    /// nearest its middle is found, the edge's ends are projected onto that face, and a surface
    /// bounded by the edge, the two projection lines and the line between the projected ends is
    /// made as a new surface body in the edge's part. Edges with no target face are left out.
    /// </summary>
    public sealed class CreateWeldCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalEdge> edges;
        private readonly ICollection<INominalFace> faces;

        public CreateWeldCommand(IInteractionWindow window, ICollection<INominalEdge> edges, ICollection<INominalFace> faces)
            : base(window)
        {
            this.edges = (edges ?? new List<INominalEdge>()).Where(e => e != null).ToList();
            this.faces = (faces ?? new List<INominalFace>()).Where(f => f != null).ToList();
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>
        /// The source edges (the selection) and the target faces (the secondary selection) of the
        /// window; false when either is empty.
        /// </summary>
        public static bool TryGetArguments(IInteractionWindow window, out ICollection<INominalEdge> edges, out ICollection<INominalFace> faces)
        {
            edges = new List<INominalEdge>();
            faces = new List<INominalFace>();
            if (window == null)
                return false;
            edges = window.RootContext.Selection.OfType<INominalEdge>().Where(e => !e.IsDeleted).Distinct().ToList();
            faces = window.RootContext.SecondarySelection.OfType<INominalFace>().Where(f => !f.IsDeleted).Distinct().ToList();
            return edges.Count > 0 && faces.Count > 0;
        }

        /// <summary>The weld surface bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Create Weld"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedBodies = CreateWelds(edges, faces);
        }

        /// <summary>Makes the weld surfaces of the edges on the faces; gives the bodies made.</summary>
        internal static ICollection<INominalBody> CreateWelds(ICollection<INominalEdge> edges, ICollection<INominalFace> faces)
        {
            var created = new List<INominalBody>();
            List<INominalFace> targets = faces.Where(f => !f.IsDeleted).ToList();
            foreach (INominalEdge edge in edges)
            {
                if (edge.IsDeleted || targets.Count == 0)
                    continue;
                INominalEdge master = edge.GetMaster();
                IEdge modelerEdge = master.ModelerEdge;
                if (modelerEdge == null)
                    continue;
                Matrix edgeToWorld = TransformOcc.GetTransformFromMaster(edge);

                Point3D start = modelerEdge.StartPoint;
                Point3D end = modelerEdge.EndPoint;
                Point3D middle = modelerEdge.EvalProportion(0.5).Point;
                INominalFace target = targets.OrderBy(f => (Project(f, edgeToWorld, middle) - middle).Magnitude).First();
                Point3D startOnFace = Project(target, edgeToWorld, start);
                Point3D endOnFace = Project(target, edgeToWorld, end);
                if ((startOnFace - start).Magnitude <= Accuracy.LinearResolution && (endOnFace - end).Magnitude <= Accuracy.LinearResolution)
                    continue;

                var boundary = new List<ITrimmedCurve>
                {
                    TrimmedCurve.Create(modelerEdge.Curve, modelerEdge.Interval),
                    new LineSegment(end, endOnFace),
                    new LineSegment(endOnFace, startOnFace),
                    new LineSegment(startOnFace, start)
                };
                ISolidBody sheet = DefaultModeler.Modeler.CreateSheetBodyFrom4Curves(boundary, new[] { true, true, true, true });
                if (sheet != null)
                    created.Add(NominalBody.Create(master.Parent.Parent, sheet));
            }
            return created;
        }

        /// <summary>The point (in the edge's master space) projected onto the face.</summary>
        private static Point3D Project(INominalFace face, Matrix edgeToWorld, Point3D point)
        {
            Matrix faceToWorld = TransformOcc.GetTransformFromMaster(face);
            INominalFace master = face.GetMaster();
            Point3D onFace = master.ModelerFace.ProjectPoint(faceToWorld.Inverse * (edgeToWorld * point)).Point;
            return edgeToWorld.Inverse * (faceToWorld * onFace);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
