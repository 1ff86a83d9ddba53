using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Mirrors components about planes: for each component and plane a new component of the same
    /// part, beside it in its parent, placed at the mirror image of the component's placement.
    /// </summary>
    public sealed class MirrorComponentsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IComponent> components;
        private readonly ICollection<IPlane> mirrorPlanes;
        private readonly IEvaluation mirrorPlaneEval;
        private readonly bool select;

        /// <summary>
        /// With select the new components are selected afterwards. results are the mirror tool's
        /// results for the step (they hold bodies, faces, datums and curves, so no component goes
        /// in them); the new components are in CreatedComponents.
        /// </summary>
        public MirrorComponentsCommand(IInteractionWindow window, ICollection<IComponent> components, ICollection<IPlane> mirrorPlanes, IEvaluation mirrorPlaneEval,
            bool select, CommandResults results)
            : base(window)
        {
            Argument.IsNotNull("components", components);
            Argument.IsNotNull("mirrorPlanes", mirrorPlanes);
            this.components = components;
            this.mirrorPlanes = mirrorPlanes;
            this.mirrorPlaneEval = mirrorPlaneEval;
            this.select = select;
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
            foreach (IComponent component in components.Where(c => !c.IsDeleted))
            {
                IComponent master = Occurrence.GetMaster(component);
                IPart parent = master.GetParent<IPart>();
                if (parent == null || master.Source == null)
                    throw CommandException.Create(Name, component);
                Matrix fromMaster = TransformOcc.GetTransformFromMaster(component);
                foreach (IPlane plane in mirrorPlanes)
                {
                    IComponent mirrored = Component.Create(parent, master.Source);
                    mirrored.Transform = fromMaster.Inverse * Matrix.CreateMirror(plane) * fromMaster * master.Transform;
                    created.Add(mirrored);
                }
            }

            if (select)
                ((IHasSelection)Window.RootContext).Selection = created.Cast<IEvaluation>().ToList();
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
