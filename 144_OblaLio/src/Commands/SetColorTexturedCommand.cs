using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gives the selected faces, bodies and meshes a textured color: a color with a texture image, its alpha,
    /// offset, scale, angle and address modes, as the color picker gives them.
    /// </summary>
    public class SetColorTexturedCommand : SetSurfaceColorCommand
    {
        public SetColorTexturedCommand(IInteractionWindow window, ColorTexturedInfo info)
            : base(window, ColorTextured.Create(info))
        {
        }

        public static bool Execute(IInteractionWindow window, ColorTexturedInfo info)
        {
            return Session.Current.ExecuteCommand(new SetColorTexturedCommand(window, info));
        }

        /// <summary>
        /// Runs the textured color step of a journal: the ten "Name|value" items of the textured color
        /// (<see cref="ColorTexturedInfo.ToParameters"/>). Items that do not make one do nothing.
        /// </summary>
        public static new void JournalExecute(object sender, JournalActionEventArgs e)
        {
            if (InteractionWindow.ActiveWindow == null)
                return;
            ColorTexturedInfo info = ColorTexturedInfo.FromParameters(e.Parameters);
            if (info == null)
                return;
            Execute(InteractionWindow.ActiveWindow, info);
        }

        public override string Name
        {
            get { return "Set Textured Color"; }
        }
    }
}
