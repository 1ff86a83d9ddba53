using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Slices bodies by faces: a sheet is made from the cutting faces (extended past the bodies
    /// when asked), each body is cut by it and its disjoint pieces become bodies of their own.
    /// The sources and pieces are the command's results.
    /// </summary>
    public sealed class SliceBodyByFacesCommand : ICommand
    {
        private readonly IDocument document;
        private readonly ICollection<INominalBody> targetBodies;
        private readonly ICollection<INominalFace> toolFaces;
        private readonly bool extendFaces;
        private readonly CommandResults results;
        private readonly bool select;

        private SliceBodyByFacesCommand(IDocument document, ICollection<INominalBody> targetBodies, ICollection<INominalFace> toolFaces, bool extendFaces,
            CommandResults results, bool select)
        {
            Argument.IsNotNull("targetBodies", targetBodies);
            Argument.IsNotNull("toolFaces", toolFaces);
            this.document = document;
            this.targetBodies = targetBodies;
            this.toolFaces = toolFaces;
            this.extendFaces = extendFaces;
            this.results = results ?? new CommandResults();
            this.select = select;
        }

        /// <summary>
        /// The command for the bodies and cutting faces of the document; with select the bodies
        /// made are selected in the active window afterwards.
        /// </summary>
        public static SliceBodyByFacesCommand Create(IDocument document, ICollection<INominalBody> targetBodies, ICollection<INominalFace> toolFaces,
            bool extendFaces, CommandResults results, bool select)
        {
            return new SliceBodyByFacesCommand(document, targetBodies, toolFaces, extendFaces, results, select);
        }

        /// <summary>The document the bodies are in.</summary>
        public IDocument Document
        {
            get { return this.document; }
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
            List<INominalFace> faces = this.toolFaces.Where(f => f != null && !f.IsDeleted).ToList();
            List<INominalBody> bodies = this.targetBodies.Where(b => b != null && !b.IsDeleted).ToList();
            if (faces.Count == 0 || bodies.Count == 0)
                throw CommandException.Create(Name);

            // The cutting sheet is made in world space, extended to reach across all target bodies.
            Box extents = Box.Create(bodies.Cast<IBounded>(), Matrix.Identity);
            IModel model = DefaultModeler.Modeler.CreateModel();
            var created = new List<INominalBody>();
            foreach (IGrouping<INominalBody, INominalFace> bodyFaces in faces.GroupBy(f => f.Parent))
            {
                INominalBody tool = SplitBodyHelper.CreateSplitterBodyFromFaces(model, bodyFaces.Key, bodyFaces.ToList(), this.extendFaces, extents.Size.Magnitude, extents);
                if (tool == null)
                    continue;
                foreach (INominalBody nomBody in bodies)
                {
                    if (bodyFaces.Key == nomBody || nomBody.IsDeleted)
                        continue;
                    INominalBody master = Occurrence.GetMaster(nomBody);
                    ISolidBody cutter = tool.Form.Body.Copy();
                    cutter.Transform(TransformOcc.GetTransformFromMaster(nomBody).Inverse);
                    var options = new BooleanOptions { SplitBody = true };
                    if (!master.Form.Body.Boolean(cutter, BooleanOperation.Subtract, options, new BodyTracker(master), null))
                        continue;
                    this.results.AddBody(master);
                    created.AddRange(new BodyTracker(master).SeparateBodies());
                }
                if (!tool.IsDeleted)
                    tool.Delete();
            }
            if (created.Count == 0)
                throw CommandException.Create(Name);
            this.results.AddBodies(created);
            if (this.select && InteractionWindow.ActiveWindow != null)
                ((IHasSelection)InteractionWindow.ActiveWindow.RootContext).Selection = created.Cast<IEvaluation>().ToList();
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
