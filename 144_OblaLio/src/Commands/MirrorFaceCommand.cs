using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Mirrors faces about planes: the mirror image of the faces of each body, for each plane, in
    /// the body's part, merged into the body when asked; with relationships the faces that mirror
    /// each other about a mirror datum keep to it.
    /// </summary>
    public sealed class MirrorFaceCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;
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
        public MirrorFaceCommand(IInteractionWindow window, ICollection<INominalFace> faces, ICollection<IPlane> mirrorPlanes, IEvaluation mirrorPlaneEval,
            bool select, bool merge, bool createRelationships, CommandResults results)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            Argument.IsNotNull("mirrorPlanes", mirrorPlanes);
            this.faces = faces;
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
            var changed = new List<INominalBody>();
            foreach (IGrouping<INominalBody, INominalFace> group in faces.Where(f => !f.IsDeleted).GroupBy(f => Occurrence.GetMaster(f).Parent))
            {
                INominalBody master = group.Key;
                Matrix fromMaster = TransformOcc.GetTransformFromMaster(group.First());
                ICollection<IFace> modelerFaces = group.Select(f => Occurrence.GetMaster(f).ModelerFace).ToList();
                MirrorCommand.MirrorImages(Name, master, fromMaster, () => ((ISolidBodyInternal)master.Form.Body).CopyFaces(modelerFaces, null), mirrorPlanes,
                    mirrorPlaneEval, merge, createRelationships, changed);
            }

            List<INominalBody> alive = changed.Where(b => !b.IsDeleted).Distinct().ToList();
            results.AddBodies(alive);
            if (select)
                ((IHasSelection)Window.RootContext).Selection = alive.Cast<IEvaluation>().ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
