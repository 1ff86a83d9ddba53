using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Mirrors a body about planes: a mirror image of the body for each plane, in the body's part,
    /// merged into the body when asked; with relationships the faces that mirror each other about
    /// a mirror datum keep to it.
    /// </summary>
    public sealed class MirrorCommand : ContextCommand, ICommand
    {
        private readonly INominalBody body;
        private readonly ICollection<IPlane> mirrorPlanes;
        private readonly IEvaluation mirrorPlaneEval;
        private readonly bool select;
        private readonly bool merge;
        private readonly bool createRelationships;
        private readonly CommandResults results;

        /// <summary>
        /// With select the bodies made or changed are selected afterwards; results, when given,
        /// receives them.
        /// </summary>
        public MirrorCommand(IRootContext context, INominalBody body, ICollection<IPlane> mirrorPlanes, IEvaluation mirrorPlaneEval, bool select,
            bool merge, bool createRelationships, CommandResults results)
            : base(context)
        {
            Argument.IsNotNull("body", body);
            Argument.IsNotNull("mirrorPlanes", mirrorPlanes);
            this.body = body;
            this.mirrorPlanes = mirrorPlanes;
            this.mirrorPlaneEval = mirrorPlaneEval;
            this.select = select;
            this.merge = merge;
            this.createRelationships = createRelationships;
            this.results = results ?? new CommandResults();
        }

        public string Name
        {
            get { return "Mirror"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            INominalBody master = Occurrence.GetMaster(body);
            Matrix fromMaster = TransformOcc.GetTransformFromMaster(body);
            var changed = new List<INominalBody>();
            foreach (IPlane plane in mirrorPlanes)
            {
                Matrix mirror = fromMaster.Inverse * Matrix.CreateMirror(plane) * fromMaster;
                ISolidBody image = master.Form.Body.Copy();
                image.Transform(mirror);
                INominalBody mirrored = NominalBody.Create(master.Parent, image);
                if (merge)
                {
                    if (!PullHelper.UniteNominalBodies(master, mirrored, true, null, null))
                        throw CommandException.Create(Name, body);
                    changed.Add(master);
                }
                else
                {
                    changed.Add(mirrored);
                }
            }

            var datum = mirrorPlaneEval as IDatum;
            if (createRelationships && datum != null)
            {
                var faces = new Set<INominalFace>();
                foreach (INominalBody nomBody in changed.Concat(new[] { master }).Where(b => !b.IsDeleted).Distinct())
                    faces.AddRange(nomBody.Faces);
                PullHelper.FindReflections(faces, datum);
            }

            List<INominalBody> alive = changed.Where(b => !b.IsDeleted).Distinct().ToList();
            results.AddBodies(alive);
            if (select)
                Context.Selection = alive.Cast<IEvaluation>().ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
