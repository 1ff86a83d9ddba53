using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Slices bodies by the planar loops the split body tool previews: the faces picked on the
    /// previews' section sheets, or the loops the picked section edges bound, each make a cutting
    /// sheet; every target body is cut by it and its disjoint pieces become bodies of their own.
    /// The bodies cut and the pieces are the command's results. The section graphs are the
    /// previews the faces and edges come from.
    /// </summary>
    public sealed class SliceBodyByPlanarLoopsCommand : ICommand
    {
        private readonly ICollection<INominalBody> targetBodies;
        private readonly ICollection<IBodyIntersectionGraph> graphs;
        private readonly ICollection<IFace> faces;
        private readonly ICollection<IEdge> edges;
        private readonly CommandResults results;

        /// <summary>A slice by the faces picked on the section sheets.</summary>
        public SliceBodyByPlanarLoopsCommand(ICollection<INominalBody> targetBodies, ICollection<IBodyIntersectionGraph> graphs, ICollection<IFace> faces,
            CommandResults results)
            : this(targetBodies, graphs, faces, null, results)
        {
        }

        /// <summary>A slice by the loops the picked section edges bound.</summary>
        public SliceBodyByPlanarLoopsCommand(ICollection<INominalBody> targetBodies, ICollection<IBodyIntersectionGraph> graphs, List<IEdge> edges,
            CommandResults results)
            : this(targetBodies, graphs, null, edges, results)
        {
        }

        private SliceBodyByPlanarLoopsCommand(ICollection<INominalBody> targetBodies, ICollection<IBodyIntersectionGraph> graphs, ICollection<IFace> faces,
            ICollection<IEdge> edges, CommandResults results)
        {
            Argument.IsNotNull("targetBodies", targetBodies);
            this.targetBodies = targetBodies.ToList();
            this.graphs = graphs ?? new List<IBodyIntersectionGraph>();
            this.faces = faces ?? new List<IFace>();
            this.edges = edges ?? new List<IEdge>();
            this.results = results ?? new CommandResults();
        }

        /// <summary>The section graphs of the previews.</summary>
        public ICollection<IBodyIntersectionGraph> Graphs
        {
            get { return this.graphs; }
        }

        public string Name
        {
            get { return "Split Body"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalBody> bodies = this.targetBodies.Where(b => b != null && !b.IsDeleted).ToList();
            IModel model = DefaultModeler.Modeler.CreateModel();
            var cutters = new List<ISolidBody>();
            foreach (IFace face in this.faces.Where(f => !f.IsDeleted))
            {
                ISolidBody sheet = model.CreateTrimmedSheet(face.Geometry.Surface, face.Edges.Cast<ITrimmedCurve>().ToList(), Accuracy.LengthAccuracy);
                if (sheet != null)
                    cutters.Add(sheet);
            }
            List<ITrimmedCurve> loopCurves = this.edges.Where(e => !e.IsDeleted).Cast<ITrimmedCurve>().ToList();
            if (loopCurves.Count > 0)
            {
                ISolidBody sheet = model.CreateTrimmedSheet(null, loopCurves, Accuracy.LengthAccuracy);
                if (sheet != null)
                    cutters.Add(sheet);
            }
            if (bodies.Count == 0 || cutters.Count == 0)
                throw CommandException.Create(Name);

            var created = new List<INominalBody>();
            foreach (ISolidBody cutter in cutters)
            {
                foreach (INominalBody nomBody in bodies.Where(b => !b.IsDeleted))
                {
                    INominalBody master = Occurrence.GetMaster(nomBody);
                    ISolidBody tool = cutter.Copy();
                    tool.Transform(TransformOcc.GetTransformFromMaster(nomBody).Inverse);
                    var options = new BooleanOptions { SplitBody = true };
                    if (!master.Form.Body.Boolean(tool, BooleanOperation.Subtract, options, new BodyTracker(master), null))
                        continue;
                    this.results.AddBody(master);
                    created.AddRange(new BodyTracker(master).SeparateBodies());
                }
                cutter.Dispose();
            }
            if (created.Count == 0)
                throw CommandException.Create(Name);
            this.results.AddBodies(created);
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
