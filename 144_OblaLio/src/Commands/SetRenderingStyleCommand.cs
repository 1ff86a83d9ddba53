using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the rendering style (plastic, metallic, sketch, hatch...) of the bodies and meshes
    /// selected in the window (those inside selected parts and components too), or, with nothing
    /// selected, of every body and mesh of the window's design.
    /// </summary>
    public sealed class SetRenderingStyleCommand : WindowCommand, ICommand
    {
        private readonly RenderingStyle style;

        /// <summary>
        /// substyle is the style's variant as the ribbon gives it (None for the plain style); it
        /// is kept with the command.
        /// </summary>
        public SetRenderingStyleCommand(IInteractionWindow window, RenderingStyle style, RenderingStyle substyle)
            : base(window)
        {
            this.style = style;
            Substyle = substyle;
        }

        public static bool Execute(IInteractionWindow window, RenderingStyle style, RenderingStyle substyle)
        {
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new SetRenderingStyleCommand(window, style, substyle));
        }

        /// <summary>The style's variant the command was given.</summary>
        public RenderingStyle Substyle { get; private set; }

        public string Name
        {
            get { return "Set Rendering Style"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var bodies = new List<INominalBody>();
            var meshes = new List<IMesh>();
            ICollection<IEvaluation> selection = Window.RootContext.Selection;
            if (selection != null && selection.Count > 0)
                CollectBodiesAndMeshes(selection, bodies, meshes);
            else
            {
                IPart rootPart = CurrentPartHelper.GetRootPart(Window);
                if (rootPart != null)
                    CollectBodiesAndMeshes(new List<IEvaluation> { rootPart }, bodies, meshes);
            }
            foreach (INominalBody body in bodies.Where(b => !b.IsDeleted && b.RenderingStyle != style))
                body.RenderingStyle = style;
            foreach (IMesh mesh in meshes.Where(m => !m.IsDeleted && m.RenderingStyle != style))
                mesh.RenderingStyle = style;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The master bodies and meshes the evaluations stand for: a body or mesh (or an object
        /// inside one) itself, a part or component all those under it.
        /// </summary>
        internal static void CollectBodiesAndMeshes(IEnumerable<IEvaluation> evals, ICollection<INominalBody> bodies, ICollection<IMesh> meshes)
        {
            foreach (IEvaluation eval in evals)
            {
                IEvaluation master = Occurrence.GetMaster(eval);
                IPart part = master as IPart;
                if (part == null && master is IComponent component)
                    part = component.Source;
                if (part != null)
                {
                    CollectBodiesAndMeshes(part.Components.Cast<IEvaluation>(), bodies, meshes);
                    CollectBodiesAndMeshes(part.GetChildren<INominalBody>().Cast<IEvaluation>(), bodies, meshes);
                    CollectBodiesAndMeshes(part.GetChildren<IMesh>().Cast<IEvaluation>(), bodies, meshes);
                    continue;
                }
                INominalBody body = master.GetParentOrSelf<INominalBody>();
                if (body != null)
                {
                    if (!bodies.Contains(body))
                        bodies.Add(body);
                    continue;
                }
                IMesh mesh = master.GetParentOrSelf<IMesh>();
                if (mesh != null && !meshes.Contains(mesh))
                    meshes.Add(mesh);
            }
        }
    }
}
