using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Mirrors components by copying (the mirror tool's way where components may not take a
    /// left-handed placement): for each component a mirror-copy part is made from a copy of its
    /// part's contents with the bodies mirrored in the part's own space, and placed as a new
    /// component beside it at the component's placement, so it stands as the mirror image.
    /// </summary>
    public sealed class CopyMirroredComponentsCommand : ContextCommand, ICommand
    {
        private readonly ICollection<IComponent> components;
        private readonly IPlane mirrorPlane;
        private readonly IEvaluation mirrorPlaneEval;

        public CopyMirroredComponentsCommand(IRootContext context, ICollection<IComponent> components, IPlane mirrorPlane, IEvaluation mirrorPlaneEval)
            : base(context)
        {
            Argument.IsNotNull("components", components);
            Argument.IsNotNull("mirrorPlane", mirrorPlane);
            this.components = components;
            this.mirrorPlane = mirrorPlane;
            this.mirrorPlaneEval = mirrorPlaneEval;
        }

        /// <summary>The object the mirror plane was taken from.</summary>
        public IEvaluation MirrorPlaneEval
        {
            get { return mirrorPlaneEval; }
        }

        /// <summary>The components made, once the command has run.</summary>
        public ICollection<IComponent> CreatedComponents { get; private set; }

        public string Name
        {
            get { return "Mirror"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var created = new List<IComponent>();
            foreach (IComponent component in components.Where(c => c != null && !c.IsDeleted))
            {
                IComponent master = Occurrence.GetMaster(component);
                IPart parent = master.GetParent<IPart>();
                if (master.Source == null || parent == null)
                    throw CommandException.Create(Name, component);
                IPart sourceMaster = Occurrence.GetMaster(master.Source);
                IPart part = Part.Create(Design.GetDesign(((IEvaluation)master).Context), Part.GetPartName(sourceMaster), PartType.MirrorCopy);
                SeparatePartHelper.CopyContents(sourceMaster, part, true);

                Matrix toWorld = TransformOcc.GetTransformFromMaster(component) * master.Transform;
                Matrix localMirror = toWorld.Inverse * Matrix.CreateMirror(mirrorPlane) * toWorld;
                foreach (INominalBody body in part.Bodies.ToList())
                    body.Transform(localMirror);

                IComponent copy = Component.Create(parent, part);
                copy.Transform = master.Transform;
                created.Add(copy);
            }
            CreatedComponents = created;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
