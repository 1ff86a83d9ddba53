using System;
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
            var changed = new List<INominalBody>();
            MirrorImages(Name, master, TransformOcc.GetTransformFromMaster(body), () => master.Form.Body.Copy(), mirrorPlanes, mirrorPlaneEval, merge,
                createRelationships, changed);

            List<INominalBody> alive = changed.Where(b => !b.IsDeleted).Distinct().ToList();
            results.AddBodies(alive);
            if (select)
                Context.Selection = alive.Cast<IEvaluation>().ToList();
        }

        /// <summary>
        /// For each plane, the mirror image of what copy makes of master (an occurrence of it is seen
        /// through fromMaster), in master's part, merged into master when asked; the bodies made or
        /// changed are added to changed. With relationships the faces that mirror each other about a
        /// mirror datum keep to it.
        /// </summary>
        internal static void MirrorImages(string name, INominalBody master, Matrix fromMaster, Func<ISolidBody> copy, ICollection<IPlane> mirrorPlanes,
            IEvaluation mirrorPlaneEval, bool merge, bool createRelationships, List<INominalBody> changed)
        {
            var made = new List<INominalBody>();
            foreach (IPlane plane in mirrorPlanes)
            {
                ISolidBody image = copy();
                if (image == null)
                    throw CommandException.Create(name, master);
                image.Transform(fromMaster.Inverse * Matrix.CreateMirror(plane) * fromMaster);
                INominalBody mirrored = NominalBody.Create(master.Parent, image);
                if (merge)
                {
                    if (!PullHelper.UniteNominalBodies(master, mirrored, true, null, null))
                        throw CommandException.Create(name, master);
                    made.Add(master);
                }
                else
                {
                    made.Add(mirrored);
                }
            }

            var datum = mirrorPlaneEval as IDatum;
            if (createRelationships && datum != null)
            {
                var faces = new Set<INominalFace>();
                foreach (INominalBody nomBody in made.Concat(new[] { master }).Where(b => !b.IsDeleted).Distinct())
                    faces.AddRange(nomBody.Faces);
                PullHelper.FindReflections(faces, datum);
            }
            changed.AddRange(made);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
