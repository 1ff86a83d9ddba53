using System.Collections.Generic;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gives the selected faces, bodies and meshes a surface color material (a material of the library, or a
    /// textured color). A face's own color gives way to the material, and the part that holds the object keeps
    /// the material for it.
    /// </summary>
    public class SetSurfaceColorCommand : PresentationCommand
    {
        private readonly IColorMaterial material;

        public SetSurfaceColorCommand(IInteractionWindow window, IColorMaterial material)
            : base(window)
        {
            Argument.IsNotNull("material", material);
            this.material = material;
        }

        public static bool Execute(IInteractionWindow window, IColorMaterial material)
        {
            return Session.Current.ExecuteCommand(new SetSurfaceColorCommand(window, material));
        }

        /// <summary>
        /// Runs the material step of a journal: the material's full name, as the material library knows it. A
        /// name the library does not hold does nothing.
        /// </summary>
        public static void JournalExecute(object sender, JournalActionEventArgs e)
        {
            string[] parameters = e.Parameters;
            if (parameters.Length < 1 || InteractionWindow.ActiveWindow == null)
                return;
            IColorMaterial material;
            if (!ColorMaterialRepository.TryGetMaterial(parameters[0], out material))
                return;
            Execute(InteractionWindow.ActiveWindow, material);
        }

        public override string Name
        {
            get { return "Set Surface Color"; }
        }

        public override void Apply()
        {
            foreach (IEvaluation eval in new List<IEvaluation>(RootContext.Selection))
            {
                if (eval == null || eval.IsDeleted)
                    continue;
                IEvaluation master = Occurrence.GetMaster(eval);
                if (!(master is INominalFace || master is INominalBody || master is IMesh))
                    continue;
                IPart part = master.GetParent<IPart>();
                if (part != null)
                    part.AddColorMaterial(master, material);
            }
        }
    }
}
